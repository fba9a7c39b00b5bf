/*
 * Maps one plate row to a serializable object in which every property is a string column spelled
 * like the property, including sizes, weight, dates and counts, so numeric use always needs
 * parsing. Besides the plate's own attributes it carries three groups: BOB_* fields that the
 * labels tie to the order before substitution, BOO_* fields for the original order, and SUB_*
 * fields recording a substitution's cut geometry, remaining size, loss, time and person. The class
 * has no behaviour of its own; any rule linking these groups belongs to the code that fills them.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Plate (TELMEREX.GP_PLATE) as GetPlate and the GetAllMat/GetAllCGB/GetGP_PLATE queries return it, with the SUB_* working columns the controller fills in.
    /// </summary>
    [Serializable]
    [Table("GP_PLATE")]
    [JsonObject]
    public class GP_PLATE
    {
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }

        /// <summary>
        /// The same tolerance column names appear on BP_ORDER_ITEM; both are text, so comparing a
        /// plate with an order needs numeric parsing on each side.
        /// </summary>
        [Persistent("THK_TOL_MIN")]
        [DisplayName("厚度公差最小值")]
        public string THK_TOL_MIN { get; set; }

        [Persistent("THK_TOL_MAX")]
        [DisplayName("厚度公差最大值")]
        public string THK_TOL_MAX { get; set; }

        [Persistent("PLT")]
        [DisplayName("工厂代码")]
        public string PLT { get; set; }

        [Persistent("PROC_CD")]
        [DisplayName("进程代码")]
        public string PROC_CD { get; set; }

        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD { get; set; }

        /// <summary>
        /// Thickness, width and length are strings: sorted as text, "100" comes before "20".
        /// </summary>
        [Persistent("THK")]
        [DisplayName("厚度")]
        public string THK { get; set; }

        [Persistent("WID")]
        [DisplayName("宽度")]
        public string WID { get; set; }

        [Persistent("LEN")]
        [DisplayName("长度")]
        public string LEN { get; set; }

        [Persistent("WGT")]
        [DisplayName("重量")]
        public string WGT { get; set; }

        /// <summary>
        /// The label describes this field as the code that separates order material from surplus
        /// material; WOO_RSN, which follows, holds the surplus-reason code.
        /// </summary>
        [Persistent("ORD_FL")]
        [DisplayName("订单材/余材代码")]
        public string ORD_FL { get; set; }

        [Persistent("WOO_RSN")]
        [DisplayName("余材原因代码")]
        public string WOO_RSN { get; set; }

        [Persistent("LOC")]
        [DisplayName("垛位号")]
        public string LOC { get; set; }

        [Persistent("SMP_NO")]
        [DisplayName("取样号")]
        public string SMP_NO { get; set; }

        [Persistent("PROD_GRD")]
        [DisplayName("产品等级")]
        public string PROD_GRD { get; set; }

        [Persistent("SURF_GRD")]
        [DisplayName("外观等级")]
        public string SURF_GRD { get; set; }

        [Persistent("APLY_STDSPEC")]
        [DisplayName("标准号")]
        public string APLY_STDSPEC { get; set; }

        /// <summary>
        /// The display label itself documents the coding: 2 means spot stock, while 1 or an empty
        /// value means not spot stock.
        /// </summary>
        [Persistent("PRICE_GRD")]
        [DisplayName("2 现货、1 或者空 非现货")]
        public string PRICE_GRD { get; set; }

        [Persistent("CUR_INV")]
        [DisplayName("堆放工厂")]
        public string CUR_INV { get; set; }

        [Persistent("SIZE_KND")]
        [DisplayName("定尺代码")]
        public string SIZE_KND { get; set; }

        /// <summary>
        /// SLAB_NO uses the same column name as FP_SLAB.SLAB_NO, which is the field that class
        /// carries next to the heat number.
        /// </summary>
        [Persistent("SLAB_NO")]
        [DisplayName("SLAB_NO")]
        public string SLAB_NO { get; set; }

        [Persistent("PROD_TIME")]
        [DisplayName("PROD_TIME")]
        public string PROD_TIME { get; set; }

        [Persistent("TRIM_FL")]
        [DisplayName("边界")]
        public string TRIM_FL { get; set; }

        [Persistent("UST_FL")]
        [DisplayName("超声波标志")]
        public string UST_FL { get; set; }

        [Persistent("UST_RLT_CD")]
        [DisplayName("UST_RLT_CD")]
        public string UST_RLT_CD { get; set; }

        [Persistent("GAS_FL")]
        [DisplayName("GAS_FL")]
        public string GAS_FL { get; set; }

        [Persistent("CL_FL")]
        [DisplayName("CL_FL")]
        public string CL_FL { get; set; }

        /// <summary>
        /// HTM_CNT is a string, and nothing in the class ties it to how many of the three HTM_METH
        /// slots that follow are filled.
        /// </summary>
        [Persistent("HTM_CNT")]
        [DisplayName("HTM_CNT")]
        public string HTM_CNT { get; set; }

        /// <summary>
        /// Heat treatment is stored as three numbered pairs, HTM_METHn next to HTM_RLT_METHn for n
        /// from 1 to 3, matching the three HTM_METH slots on BP_ORDER_ITEM.
        /// </summary>
        [Persistent("HTM_METH1")]
        [DisplayName("热处理代码1")]
        public string HTM_METH1 { get; set; }

        [Persistent("HTM_RLT_METH1")]
        [DisplayName("HTM_RLT_METH1")]
        public string HTM_RLT_METH1 { get; set; }

        [Persistent("HTM_METH2")]
        [DisplayName("热处理代码2")]
        public string HTM_METH2 { get; set; }

        [Persistent("HTM_RLT_METH2")]
        [DisplayName("HTM_RLT_METH2")]
        public string HTM_RLT_METH2 { get; set; }

        [Persistent("HTM_METH3")]
        [DisplayName("热处理代码3")]
        public string HTM_METH3 { get; set; }

        [Persistent("HTM_RLT_METH3")]
        [DisplayName("HTM_RLT_METH3")]
        public string HTM_RLT_METH3 { get; set; }

        /// <summary>
        /// The labels mark GP_THK through GP_WGT as the plate's size and weight before
        /// substitution, so the older values can be kept alongside THK, WID, LEN and WGT.
        /// </summary>
        [Persistent("GP_THK")]
        [DisplayName("替代前物料信息厚度")]
        public string GP_THK { get; set; }

        [Persistent("GP_WID")]
        [DisplayName("替代前物料信息宽度")]
        public string GP_WID { get; set; }

        [Persistent("GP_LEN")]
        [DisplayName("替代前物料信息长度")]
        public string GP_LEN { get; set; }

        [Persistent("GP_WGT")]
        [DisplayName("替代前物料信息重量")]
        public string GP_WGT { get; set; }

        /// <summary>
        /// The BOB_* group repeats an order item's number, item, standard, sizes, customer, end-use
        /// and kind for the order before substitution, as separate strings rather than as a linked
        /// BP_ORDER_ITEM.
        /// </summary>
        [Persistent("BOB_ORD_NO")]
        [DisplayName("替代前订单订单号")]
        public string BOB_ORD_NO { get; set; }

        [Persistent("BOB_ORD_ITEM")]
        [DisplayName("替代前订单序列")]
        public string BOB_ORD_ITEM { get; set; }

        [Persistent("BOB_STDSPEC")]
        [DisplayName("替代前订单订单标准")]
        public string BOB_STDSPEC { get; set; }

        [Persistent("BOB_ORD_THK")]
        [DisplayName("替代前订单厚度")]
        public string BOB_ORD_THK { get; set; }

        [Persistent("BOB_ORD_WID")]
        [DisplayName("替代前订单宽度")]
        public string BOB_ORD_WID { get; set; }

        [Persistent("BOB_ORD_LEN")]
        [DisplayName("替代前订单长度")]
        public string BOB_ORD_LEN { get; set; }

        [Persistent("BOB_WGT_UNIT")]
        [DisplayName("替代前订单重量")]
        public string BOB_WGT_UNIT { get; set; }

        [Persistent("BOB_CUST_CD")]
        [DisplayName("替代前订单客户名称")]
        public string BOB_CUST_CD { get; set; }

        [Persistent("BOB_ENDUSE_CD")]
        [DisplayName("替代前订单订单用途")]
        public string BOB_ENDUSE_CD { get; set; }

        [Persistent("BOB_ORD_KND")]
        [DisplayName("替代前订单订单种类")]
        public string BOB_ORD_KND { get; set; }

        /// <summary>
        /// The BOO_* group covers the original order with fewer fields than BOB_*: it has no
        /// end-use or order-kind column.
        /// </summary>
        [Persistent("BOO_ORD_NO")]
        [DisplayName("原始订单订单号")]
        public string BOO_ORD_NO { get; set; }

        [Persistent("BOO_ORD_ITEM")]
        [DisplayName("原始订单序列")]
        public string BOO_ORD_ITEM { get; set; }

        [Persistent("BOO_STDSPEC")]
        [DisplayName("原始订单订单标准")]
        public string BOO_STDSPEC { get; set; }

        [Persistent("BOO_ORD_THK")]
        [DisplayName("原始订单厚度")]
        public string BOO_ORD_THK { get; set; }

        [Persistent("BOO_ORD_WID")]
        [DisplayName("原始订单宽度")]
        public string BOO_ORD_WID { get; set; }

        [Persistent("BOO_ORD_LEN")]
        [DisplayName("原始订单长度")]
        public string BOO_ORD_LEN { get; set; }

        [Persistent("BOO_WGT_UNIT")]
        [DisplayName("原始订单重量")]
        public string BOO_WGT_UNIT { get; set; }

        [Persistent("BOO_CUST_CD")]
        [DisplayName("原始订单客户名称")]
        public string BOO_CUST_CD { get; set; }

        [Persistent("HJ_FLG")]
        [DisplayName("HJ_FLG")]
        public string HJ_FLG { get; set; }

        [Persistent("IS_UST")]
        [DisplayName("IS_UST")]
        public string IS_UST { get; set; }

        /// <summary>
        /// The mill end date is a string with no format fixed here, like PROD_TIME and SUB_DATE.
        /// </summary>
        [Persistent("MILL_END_DATE")]
        [DisplayName("MILL_END_DATE")]
        public string MILL_END_DATE { get; set; }

        [Persistent("REMARK")]
        [DisplayName("REMARK")]
        public string REMARK { get; set; }

        [Persistent("ROUNDSTD")]
        [DisplayName("ROUNDSTD")]
        public string ROUNDSTD { get; set; }

        /// <summary>
        /// The _1 and _2 suffixes give exactly two slots for cut positions and for the SUB_SUR_*
        /// length, width and STA values; a third would need new properties and columns.
        /// </summary>
        [Persistent("SUB_CUT_POS_1")]
        [DisplayName("SUB_CUT_POS_1")]
        public string SUB_CUT_POS_1 { get; set; }

        [Persistent("SUB_CUT_POS_2")]
        [DisplayName("SUB_CUT_POS_2")]
        public string SUB_CUT_POS_2 { get; set; }

        [Persistent("SUB_SUR_LEN_1")]
        [DisplayName("SUB_SUR_LEN_1")]
        public string SUB_SUR_LEN_1 { get; set; }

        [Persistent("SUB_SUR_WID_1")]
        [DisplayName("SUB_SUR_WID_1")]
        public string SUB_SUR_WID_1 { get; set; }

        [Persistent("SUB_SUR_LEN_2")]
        [DisplayName("SUB_SUR_LEN_2")]
        public string SUB_SUR_LEN_2 { get; set; }

        [Persistent("SUB_SUR_WID_2")]
        [DisplayName("SUB_SUR_WID_2")]
        public string SUB_SUR_WID_2 { get; set; }

        [Persistent("SUB_SUR_STA_1")]
        [DisplayName("SUB_SUR_STA_1")]
        public string SUB_SUR_STA_1 { get; set; }

        [Persistent("SUB_SUR_STA_2")]
        [DisplayName("SUB_SUR_STA_2")]
        public string SUB_SUR_STA_2 { get; set; }

        /// <summary>
        /// The substitution time is stored as text, so ordering substitutions by time needs
        /// parsing.
        /// </summary>
        [Persistent("SUB_DATE")]
        [DisplayName("替代时间")]
        public string SUB_DATE { get; set; }

        /// <summary>
        /// The count of substituted pieces is a string, so arithmetic on it needs parsing first.
        /// </summary>
        [Persistent("SUB_NUM")]
        [DisplayName("替代块数")]
        public string SUB_NUM { get; set; }

        /// <summary>
        /// The label calls this the layout direction; the allowed values are not defined in this
        /// class.
        /// </summary>
        [Persistent("SUB_DIR")]
        [DisplayName("排列方向")]
        public string SUB_DIR { get; set; }

        /// <summary>
        /// Per the labels, SUB_US_WID and SUB_US_LEN hold the remaining usable width and length,
        /// stored as text.
        /// </summary>
        [Persistent("SUB_US_WID")]
        [DisplayName("剩余可用宽度")]
        public string SUB_US_WID { get; set; }

        [Persistent("SUB_US_LEN")]
        [DisplayName("剩余可用长度")]
        public string SUB_US_LEN { get; set; }

        /// <summary>
        /// SUB_CUT_X and SUB_CUT_Y hold a cut point's coordinates as strings; the origin and units
        /// are not fixed by this class.
        /// </summary>
        [Persistent("SUB_CUT_X")]
        [DisplayName("切割点X坐标")]
        public string SUB_CUT_X { get; set; }

        [Persistent("SUB_CUT_Y")]
        [DisplayName("切割点Y坐标")]
        public string SUB_CUT_Y { get; set; }

        /// <summary>
        /// The substitution loss weight is stored, not computed: nothing here derives it from WGT
        /// and GP_WGT.
        /// </summary>
        [Persistent("SUB_LOS_WGT")]
        [DisplayName("替代损失重量")]
        public string SUB_LOS_WGT { get; set; }

        /// <summary>
        /// The label reads "fully substituted or not"; the flag's encoding is not defined in this
        /// class.
        /// </summary>
        [Persistent("SUB_FULL")]
        [DisplayName("是否全部替代")]
        public string SUB_FULL { get; set; }

        [Persistent("SUB_LACK_CON")]
        [DisplayName("替代缺少内容")]
        public string SUB_LACK_CON { get; set; }

        /// <summary>
        /// The person who made the substitution is kept as free text next to SUB_DATE.
        /// </summary>
        [Persistent("SUB_USER")]
        [DisplayName("替代人员")]
        public string SUB_USER { get; set; }
    }
}
