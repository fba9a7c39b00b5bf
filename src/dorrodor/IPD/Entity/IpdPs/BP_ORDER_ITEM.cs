/*
 * Maps one order-item row to a plain object: the Table attribute names the table, each property's
 * Persistent attribute names a column spelled exactly like the property, and DisplayName supplies
 * a Chinese label for display. Apart from three shortfall counts typed int, every column is held
 * as a string, so sizes, weights, tolerances and dates arrive as text and must be parsed by any
 * code that compares or adds them. Serializable and JsonObject let the same object travel through
 * .NET serialization or through Json.NET, which writes every public property under its own name
 * because no property renames it.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Order item (TELMEREX.BP_ORDER_ITEM) as GetOrder/GetOrder1/GetOrders return it, with the joined and computed columns; AddOrder inserts it into the local BP_ORDER_ITEM.
    /// </summary>
    [Serializable]
    [Table("BP_ORDER_ITEM")]
    [JsonObject]
    public class BP_ORDER_ITEM
    {
        /// <summary>
        /// ORD_NO and ORD_ITEM are the same pair of string columns that opens each QP_QLTY_MATR_H*
        /// class in this folder, so they are the fields these records have in common.
        /// </summary>
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("REC_STS")]
        [DisplayName("记录状态")]
        public string REC_STS { get; set; }

        [Persistent("ORD_STS")]
        [DisplayName("订单状态")]
        public string ORD_STS { get; set; }

        [Persistent("CUST_CD")]
        [DisplayName("客户代码")]
        public string CUST_CD { get; set; }

        [Persistent("ENDUSE_CD")]
        [DisplayName("用途代码")]
        public string ENDUSE_CD { get; set; }

        [Persistent("STLGRD")]
        [DisplayName("钢种代码")]
        public string STLGRD { get; set; }

        [Persistent("WGT_UNIT")]
        [DisplayName("重量代码")]
        public string WGT_UNIT { get; set; }

        [Persistent("STDSPEC")]
        [DisplayName("标准代码")]
        public string STDSPEC { get; set; }

        /// <summary>
        /// Width, length and thickness are text, so sorting or comparing them as strings puts "12"
        /// before "9"; parse them first.
        /// </summary>
        [Persistent("ORD_WID")]
        [DisplayName("订单宽度")]
        public string ORD_WID { get; set; }

        [Persistent("ORD_LEN")]
        [DisplayName("订单长度")]
        public string ORD_LEN { get; set; }

        [Persistent("ORD_THK")]
        [DisplayName("订单厚度")]
        public string ORD_THK { get; set; }

        /// <summary>
        /// The date is a plain string, and this class fixes no format for it, so comparing two
        /// dates needs the caller to parse them.
        /// </summary>
        [Persistent("CUST_DEL_TO_DATE")]
        [DisplayName("客户交货期结束日期")]
        public string CUST_DEL_TO_DATE { get; set; }

        [Persistent("ORD_PROD_END_TIME")]
        [DisplayName("产成完成时间")]
        public string ORD_PROD_END_TIME { get; set; }

        [Persistent("ORD_KND")]
        [DisplayName("订单种类")]
        public string ORD_KND { get; set; }

        [Persistent("TRIM_FL")]
        [DisplayName("边界")]
        public string TRIM_FL { get; set; }

        [Persistent("UST_FL")]
        [DisplayName("超声波标志")]
        public string UST_FL { get; set; }

        [Persistent("DOME_FL")]
        [DisplayName("国内国外标准")]
        public string DOME_FL { get; set; }

        [Persistent("PROD_CD")]
        [DisplayName("产品代码")]
        public string PROD_CD { get; set; }

        [Persistent("SIZE_KND")]
        [DisplayName("定尺种类")]
        public string SIZE_KND { get; set; }

        /// <summary>
        /// The length range is two independent strings, and nothing here checks that the minimum is
        /// not above the maximum.
        /// </summary>
        [Persistent("ORD_LEN_MIN")]
        [DisplayName("订单最小长度")]
        public string ORD_LEN_MIN { get; set; }

        [Persistent("ORD_LEN_MAX")]
        [DisplayName("订单最大长度")]
        public string ORD_LEN_MAX { get; set; }

        [Persistent("VESSEL_NO")]
        [DisplayName("船级社代码")]
        public string VESSEL_NO { get; set; }

        [Persistent("COLOR_STROKE")]
        [DisplayName("彩涂+划线")]
        public string COLOR_STROKE { get; set; }

        /// <summary>
        /// Heat-treatment codes have exactly three fixed slots; a fourth would need a new property
        /// and column.
        /// </summary>
        [Persistent("HTM_METH1")]
        [DisplayName("热处理代码1")]
        public string HTM_METH1 { get; set; }

        [Persistent("HTM_METH2")]
        [DisplayName("热处理代码2")]
        public string HTM_METH2 { get; set; }

        [Persistent("HTM_METH3")]
        [DisplayName("热处理代码3")]
        public string HTM_METH3 { get; set; }

        [Persistent("SEALMEMO")]
        [DisplayName("包装备注")]
        public string SEALMEMO { get; set; }

        [Persistent("INSPECT_ORGAN")]
        [DisplayName("申请机构")]
        public string INSPECT_ORGAN { get; set; }

        [Persistent("SIDEMARK")]
        [DisplayName("侧刻码")]
        public string SIDEMARK { get; set; }

        [Persistent("SURFACE_REQUESTS")]
        [DisplayName("表面要求")]
        public string SURFACE_REQUESTS { get; set; }

        [Persistent("FACEPAINT")]
        [DisplayName("挑选喷涂印批号")]
        public string FACEPAINT { get; set; }

        [Persistent("MARINEBOARD")]
        [DisplayName("是否海工板")]
        public string MARINEBOARD { get; set; }

        /// <summary>
        /// The weight is text like the other sizes, so any total over several items needs each
        /// value parsed first.
        /// </summary>
        [Persistent("ORD_WGT")]
        [DisplayName("订单重量")]
        public string ORD_WGT { get; set; }

        [Persistent("REMARK")]
        [DisplayName("REMARK")]
        public string REMARK { get; set; }

        /// <summary>
        /// These tolerance bounds use the same column names as on GP_PLATE; because both sides are
        /// strings, matching a plate's tolerance to an order's needs both parsed.
        /// </summary>
        [Persistent("THK_TOL_MIN")]
        [DisplayName("厚度公差最小值")]
        public string THK_TOL_MIN { get; set; }

        [Persistent("THK_TOL_MAX")]
        [DisplayName("厚度公差最大值")]
        public string THK_TOL_MAX { get; set; }

        [Persistent("ROUNDSTD")]
        [DisplayName("ROUNDSTD")]
        public string ROUNDSTD { get; set; }

        /// <summary>
        /// As an int this count can never be null: an instance that was never filled holds 0, so
        /// "no shortfall" and "not loaded" look the same.
        /// </summary>
        [Persistent("SUB_LACK_NUM")]
        [DisplayName("替代欠量数量")]
        public int SUB_LACK_NUM { get; set; }

        /// <summary>
        /// The shortfall weight is a string even though the shortfall counts beside it are int, so
        /// the two need different handling.
        /// </summary>
        [Persistent("SUB_LACK_WGT")]
        [DisplayName("欠重")]
        public string SUB_LACK_WGT { get; set; }

        [Persistent("SLAB_LACK_NUM")]
        [DisplayName("炼钢缓冲区欠量")]
        public int SLAB_LACK_NUM { get; set; }

        /// <summary>
        /// The display label calls this the total shortfall, but the class does not derive it from
        /// SUB_LACK_NUM and SLAB_LACK_NUM: with 3 and 2 stored there, LACK_NUM still holds whatever
        /// was loaded.
        /// </summary>
        [Persistent("LACK_NUM")]
        [DisplayName("总欠量")]
        public int LACK_NUM { get; set; }
    }
}
