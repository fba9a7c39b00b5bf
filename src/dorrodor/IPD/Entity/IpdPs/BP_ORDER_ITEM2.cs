/*
 * Holds one order line from table BP_ORDER_ITEM2 as a flat set of string properties, with no
 * logic, defaults or checks of its own. Every value is text, including prices, weights, sizes,
 * counts, flags and dates, so callers must parse and compare them, and any property that is never
 * set stays null. The Serializable and JsonObject attributes let the whole record travel through
 * runtime serialization and Json.NET, and the Table attribute names the table it belongs to.
 */
using Newtonsoft.Json;
using SOA.Persistent;
using System;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 订单
    /// </summary>
    [Serializable, Table("BP_ORDER_ITEM2"), JsonObject]
    public class BP_ORDER_ITEM2
    {
        /// <summary>
        /// Together with ORD_ITEM this names one order line. Neither property carries a key
        /// attribute, so nothing in this class enforces uniqueness or requires a value.
        /// </summary>
        public string ORD_NO { get; set; }     //”订单号”

        public string ORD_ITEM { get; set; }     //”订单序列号”

        public string REC_STS { get; set; }     //”记录状态”, “状态”

        /// <summary>
        /// PLN_ORD and PLN_ORD_ITEM form a second order-number pair that may differ from ORD_NO and
        /// ORD_ITEM; this class does not link or copy between them.
        /// </summary>
        public string PLN_ORD { get; set; }     //”计划用订单”, “订单号”

        public string PLN_ORD_ITEM { get; set; }     //”计划订单明细”, “订单序列号”

        public string ORD_STS { get; set; }     //”订单状态”

        public string HOLD_FL { get; set; }     //”保留标志”

        /// <summary>
        /// Date and time are kept in separate strings here and in every later DATE/TIME pair.
        /// Ordering two records needs both parts, and plain string comparison only sorts correctly
        /// when every value has the same fixed width.
        /// </summary>
        public string HOLD_DATE { get; set; }     //”保留日期”

        public string HOLD_TIME { get; set; }     //”保留时间”

        public string HOLD_EMP_ID { get; set; }     //”保留人员编号”

        public string CURRENCY { get; set; }     //”币种”

        public string EXTRA_FL { get; set; }     //”特别规格报价标志”

        /// <summary>
        /// Prices are strings, so arithmetic needs parsing first. For example, "100" + "20"
        /// concatenates to "10020" rather than adding to 120, and a null or empty value is not
        /// zero.
        /// </summary>
        public string DISCON_PRC { get; set; }     //”折扣单价”

        /// <summary>
        /// The total is stored as given; nothing here derives it from the unit price, weight or
        /// freight.
        /// </summary>
        public string TOT_PRC { get; set; }     //”合计金额”

        public string TRANS_PRC { get; set; }     //”运销费”

        public string EMP_ID { get; set; }     //”员工编号”

        public string PROD_PRC { get; set; }     //”销售单价”

        public string REG_DATE { get; set; }     //”接单日期”

        public string REG_TIME { get; set; }     //”接单时间”

        public string CONF_DATE { get; set; }     //”确认日期”

        public string CONF_TIME { get; set; }     //”确认时间”

        public string CONF_EMP_ID { get; set; }     //”确认人”

        public string CUST_CD { get; set; }     //”客户代码”

        public string ORD_CUST_CD { get; set; }     //”订货商代码”

        public string PROD_DGR { get; set; }     //”产品等级”

        public string SALE_WAY { get; set; }     //”销售方式”

        public string DEPT_CD { get; set; }     //”访窗单位代码”

        public string DEST_CD { get; set; }     //”到货地代码”

        public string DEST_DETAIL { get; set; }     //”到货地具体位置”

        public string ENDUSE_CD { get; set; }     //”用途代码”

        public string STLGRD { get; set; }     //”钢种代码”

        public string PAYMENT_COND { get; set; }     //”付款条件”

        public string DEL_COND { get; set; }     //”交货条件”

        public string DEL_TOL_UNIT { get; set; }     //”交货公差单位”

        /// <summary>
        /// Tolerance limits are text, so comparing them as strings is lexicographic: "9" sorts
        /// after "10". Parse both limits before checking that the minimum does not exceed the
        /// maximum.
        /// </summary>
        public string DEL_TOL_MAX { get; set; }     //”交货公差最大”

        public string DEL_TOL_MIN { get; set; }     //”交货公差最小”

        public string WGT_UNIT { get; set; }     //”重量代码”

        public string WGT_GRP { get; set; }     //”重量组”

        /// <summary>
        /// PROD_WGT, PROD_WGT_MIN and PROD_WGT_MAX are independent strings; no rule here keeps the
        /// weight inside its range.
        /// </summary>
        public string PROD_WGT { get; set; }     //”产品重量”

        public string PROD_WGT_MIN { get; set; }     //”产品最小重量”

        public string PROD_WGT_MAX { get; set; }     //”产品最大重量”

        public string TOT_WGT { get; set; }     //”总重量”

        public string STDSPEC { get; set; }     //”标准代码”

        public string STDSPEC_YY { get; set; }     //”标准颁发年”

        public string ORD_SIZE { get; set; }     //”订货尺寸”

        /// <summary>
        /// Width, length and thickness are kept as separate strings alongside ORD_SIZE, and nothing
        /// keeps them consistent with it.
        /// </summary>
        public string ORD_WID { get; set; }     //”订单宽度”

        public string ORD_LEN { get; set; }     //”订单长度”

        public string ORD_THK { get; set; }     //”订单厚度”

        public string INDIA { get; set; }     //”内径”

        public string OUTDIA { get; set; }     //”外径”

        /// <summary>
        /// The cancel flag and its date, time and employee fields are set independently, so a set
        /// flag does not guarantee the other three are filled.
        /// </summary>
        public string CAN_FL { get; set; }     //”取消标志”

        public string CAN_DATE { get; set; }     //”取消日期”

        public string CAN_TIME { get; set; }     //”取消时间”

        public string CAN_EMP_ID { get; set; }     //”取消人员编号”

        public string MOD_FL { get; set; }     //”变更标志”

        public string MOD_DATE { get; set; }     //”变更日期”

        public string MOD_TIME { get; set; }     //”变更时间”

        public string DEL_FR_DATE { get; set; }     //”交货期开始日期”

        public string DEL_TO_DATE { get; set; }     //”交货期结束日期”

        public string CUST_DEL_FR_DATE { get; set; }     //”客户交货期开始日期”

        public string CUST_DEL_TO_DATE { get; set; }     //”客户交货期结束日期”

        public string ORD_PROD_END_DATE { get; set; }     //”产成完成日期”

        public string ORD_PROD_END_TIME { get; set; }     //”产成完成时间”

        public string ORD_SHIP_END_DATE { get; set; }     //”船运出荷完成日期”

        public string ORD_SHIP_END_TIME { get; set; }     //”船运出荷完成时间”

        public string ORD_ACCP_DATE { get; set; }     //”订单受理日期”

        public string ORD_ACCP_TIME { get; set; }     //”订单受理时间”

        public string CUST_REQ_PLANT { get; set; }     //”客户指定工厂”

        public string TENT_REQ_PLANT { get; set; }     //”暂时指定工厂”

        public string CONF_PLANT { get; set; }     //”确认工厂”

        public string CUST_SPEC_NO { get; set; }     //”客户规格证书号”

        public string MARKING_WAY { get; set; }     //”喷印方式”

        public string STAMP { get; set; }     //”喷印内容”

        public string TRANSP_WAY { get; set; }     //”运送方式”

        public string ORD_KND { get; set; }     //”订单种类”

        public string TRIM_FL { get; set; }     //”边界”

        public string URGNT_FL { get; set; }     //”插单标志”

        public string UST_FL { get; set; }     //”超声波标志”

        public string PAYMENT_FL { get; set; }     //”付款标志”

        public string PAYMENT_DATE { get; set; }     //”付款日期”

        public string PAYMENT_TIME { get; set; }     //”付款时间”

        public string PAYMENT_EMP_ID { get; set; }     //”付款确认人”

        public string PACK_WAY { get; set; }     //”包装方式”

        public string PACK_WGT_MAX { get; set; }     //”包装重量上限”

        public string PACK_WGT_MIN { get; set; }     //”包装重量下限”

        /// <summary>
        /// A count held as text; "0", empty and null are three distinct values until parsed.
        /// </summary>
        public string NUM_PROD { get; set; }     //”收入品数量”

        public string SALE_EMP_ID { get; set; }     //”销售员”

        public string END_CUST_CD { get; set; }     //”最终用户”

        public string INSP_CD { get; set; }     //”监造方”

        public string DOME_FL { get; set; }     //”国内国外标准”

        public string PROD_CD { get; set; }     //”产品代码”

        public string PROD_THK_TGT { get; set; }     //”目标厚度 目标厚度”

        public string SIZE_KND { get; set; }     //”定尺种类”

        public string ORD_LEN_MIN { get; set; }     //”订单最小长度”

        public string ORD_LEN_MAX { get; set; }     //”订单最大长度”

        public string MATR_FL { get; set; }     //”等级标志”

        public string CONT_END_DATE { get; set; }     //”接单完了日期”

        public string CONT_END_TIME { get; set; }     //”接单完了时间”

        public string CONT_END_EMP_ID { get; set; }     //”接单完了确认人”

        public string VESSEL_NO { get; set; }     //”船级社代码”

        public string CUST_REQ_NO { get; set; }     //”客户要求代码”

        public string COLOR_STROKE { get; set; }     //”彩涂+划线”

        public string RELEASE_DATE { get; set; }     //”下达日期”

        public string RELEASE_TIME { get; set; }     //”下达时间”

        public string RELEASE_EMP_ID { get; set; }     //”下达人员执行编号”

        public string PLN_SMS_PLT { get; set; }     //”计划炼钢分厂代码”

        public string PLN_MILL_PLT { get; set; }     //”计划轧钢分厂”

        public string CFM_SMS_PLT { get; set; }     //”确认炼钢分厂”

        public string CFM_MILL_PLT { get; set; }     //”确认轧钢分厂”

        public string HTM_SHOT_BLAST { get; set; }     //”抛丸热处理编码”

        /// <summary>
        /// The three heat-treatment codes are separate properties; setting one does not fill or
        /// clear the others.
        /// </summary>
        public string HTM_METH1 { get; set; }     //”热处理代码1 用于记录结构钢生产线的最高温度热处理编码。制1780按 500:普化; 690:结构;800:结构钢生产线”

        public string HTM_METH2 { get; set; }     //”热处理代码2 用于制1780记录采购的的热处理编码”

        public string HTM_METH3 { get; set; }     //”热处理代码3 用于制1780记录现货的热处理编码”

        /// <summary>
        /// INS_* fields record the insertion and UPD_* fields the last change. This class fills
        /// neither, so whoever writes the record must stamp them.
        /// </summary>
        public string INS_DATE { get; set; }     //”录入日”

        public string INS_TIME { get; set; }     //”录入时刻”

        public string INS_EMPID { get; set; }     //”录入者”

        public string INS_PGMID { get; set; }     //”录入程序号”

        public string UPD_DATE { get; set; }     //”修改日”

        public string UPD_TIME { get; set; }     //”修改时刻”

        public string UPD_EMPID { get; set; }     //”修改者”

        public string UPD_PGMID { get; set; }     //”修改程序号”

        /// <summary>
        /// SEALMEMO and PACK_MEMO carry the same description but are separate properties; writing
        /// one leaves the other unchanged.
        /// </summary>
        public string SEALMEMO { get; set; }     //”包装备注”

        /// <summary>
        /// The A, B and C inspection codes line up with PRODSPECNOA to PRODSPECNOC and with SPECNOA
        /// to SPECNOC_YY further down, but only by matching letter; no structure ties each triple
        /// together.
        /// </summary>
        public string INSPUNITCODEA { get; set; }     //”指定监造代码A ”

        public string INSPUNITCODEB { get; set; }     //”指定监造代码B ”

        public string INSPUNITCODEC { get; set; }     //”指定监造代码C”

        public string PRODSPECNOA { get; set; }     //”产品规格证书号A”

        public string PRODSPECNOB { get; set; }     //”产品规格证书号B ”

        public string PRODSPECNOC { get; set; }     //”产品规格证书号C ”

        public string PAINTNUM { get; set; }     //”预涂膜”

        public string LP_HD_THK { get; set; }     //”首板极限厚度”

        public string LP_MD_THK { get; set; }     //”中板极限厚度”

        public string LP_TL_THK { get; set; }     //”尾板极限厚度”

        public string LP_LEN1 { get; set; }     //”长度指示1”

        public string LP_LEN2 { get; set; }     //”长度指示2”

        public string LP_LEN3 { get; set; }     //”长度指示3”

        public string LP_LEN4 { get; set; }     //”长度指示4”

        public string LP_LEN5 { get; set; }     //”长度指示5”

        public string IMP_CONT { get; set; }     //”重大性”

        public string INSPECT_ORGAN { get; set; }     //”申请机构”

        public string CONTRACT_NO { get; set; }     //”其他合同号”

        public string TRIAL_PRODUCT { get; set; }     //”试生产钢板”

        public string TRIAL_NUM { get; set; }     //”试生产数量”

        public string TRIAL_STR { get; set; }     //”试生产开始时间”

        public string TRIAL_END { get; set; }     //”试生产截止时间”

        public string SIDEMARK { get; set; }     //”侧刻码”

        public string JIT_STRINGA { get; set; }     //”JIT字符串A”

        public string JIT_STRINGB { get; set; }     //”JIT字符串B”

        public string JIT_STRINGC { get; set; }     //”JIT字符串C”

        public string JITID { get; set; }     //”JIT预测订单ID”

        public string JIT_FLAG { get; set; }     //”JIT订单标识”

        public string QO_FL { get; set; }     //”订单中止标志”

        public string SAMPLE_MEMO { get; set; }     //”取样备注”

        public string SIZE_MEMO { get; set; }     //”重量备注”

        public string PACK_MEMO { get; set; }     //”包装备注”

        public string FLUSH_FL { get; set; }     //”切损余量”

        public string APPOINT_PLT { get; set; }     //”坯子指定工厂代码”

        public string MORD_DESIGN_WGT { get; set; }     //”母板各产品总设计重量”

        /// <summary>
        /// The flag is a string code, so callers must compare it with "1" and not with the number
        /// 1.
        /// </summary>
        public string MORD_FL { get; set; }     //”母板标识 母板标识 母板标识：1-是母板--1-是母板；2-不是母板；3-既是母板也不是子板；4-既是母板也是子板”

        public string APPOINT_PLT_REASON { get; set; }     //”坯子指定工厂原因”

        public string SURFACE_REQUESTS { get; set; }     //”表面要求”

        public string STAMP_FL { get; set; }     //”喷印标识”

        public string UST_INSP_FL { get; set; }     //”用户自检标识”

        public string SPRAY_FL { get; set; }     //”喷涂标识”

        public string BUFPOOL_CD { get; set; }     //”缓冲区推送货位代码”

        public string MULTI_INSP_FL { get; set; }     //”自动化多工序风险件标志”

        /// <summary>
        /// Like the other dates, the contract date has no type or format enforced here.
        /// </summary>
        public string CONTRACT_DATE { get; set; }     //”NV数据同步的订单合同签定日期”

        public string DELIVERY_STATUS { get; set; }     //”出厂时是否由产品开发部确认状态”

        public string CUST_CLASS { get; set; }     //”客户等级”

        public string CUST_LEVEL { get; set; }     //”适用级别”

        public string SPECIAL_OPR_REQ { get; set; }     //”特殊操作要求”

        public string WITNESS_CONTENT { get; set; }     //”见证项目”

        public string COGGING_FLAG { get; set; }     //”坯子及补偿量标识”

        public string STD_DET_CLASS_CD { get; set; }     //”订单执行的标准级别”

        public string STD_DET_CLASS_LVL { get; set; }     //”执行的标准、细分等级”

        public string CERT_NOTE { get; set; }     //”质保书选项备注”

        public string INSPECT_FLAG { get; set; }     //”《5119B》标志”

        public string E2E_CUST { get; set; }     //”程序组客户号”

        public string CUST_PURCHASE { get; set; }     //”客户采购协议号”

        /// <summary>
        /// Stored as a string rather than System.Guid, so no format check happens when it is set or
        /// deserialized.
        /// </summary>
        public string GUID { get; set; }     //”GUID”

        public string NEW_CLASS_STATE { get; set; }     //”NEW_CLASS_STATE”

        public string FACEPAINT { get; set; }     //”挑选喷涂印批号”

        public string IS_JC { get; set; }     //” 换辊是否集批且实绩级别”

        public string UST_JC { get; set; }     //”换辊探伤判定标准”

        public string LEVEL_JM { get; set; }     //”AOD实物棒扇件执行的钢种”

        public string ORDER_NOFH { get; set; }     //”物理性能要求合并后的合并订单号 物理性能要求合并后的合并订单号”

        public string ITEM_NOFH { get; set; }     //”物理性能要求合并后的合并订单明细号 物理性能要求合并后的合并订单明细号”

        public string ORDER_THK_JC { get; set; }     //”计产厚度等级”

        public string ORDER_THK_FC { get; set; }     //” 发货厚度等级”

        public string TYPEFH { get; set; }     //”订单物性等级归类类型 1-新订单 2-复合订单”

        public string PRODTYPENO { get; set; }     //”复合代码或焊缝分析控制代码”

        public string STEEL_SPRAY { get; set; }     //”要求钢板喷漆”

        public string STEEL_PACK { get; set; }     //”钢板特殊包装要求”

        public string STEEL_SHOTBLAST { get; set; }     //”钢板抛丸要求”

        public string STEEL_SLOTEPROCESS { get; set; }     //”坡口要求”

        /// <summary>
        /// ORDERQTY and ORDER_CNT are separate counts, and neither is computed from the other.
        /// </summary>
        public string ORDERQTY { get; set; }     //”该订单身份代码在NV系统的订单总枚数”

        /// <summary>
        /// The sum in the description is not computed here. With 5 plates and 2 slabs, the caller
        /// must write "7" and keep it in step whenever either part changes.
        /// </summary>
        public string ORDER_CNT { get; set; }     //”订单中产品枚数 订单中产品枚数总枚数=钢板枚数+坯子枚数”

        /// <summary>
        /// Three spare text properties with no meaning fixed by this class.
        /// </summary>
        public string DELIVERY_STATUS1 { get; set; }     //”预留字段1”

        public string DELIVERY_STATUS2 { get; set; }     //”预留字段2”

        public string DELIVERY_STATUS3 { get; set; }     //”预留字段3”

        /// <summary>
        /// Each SPECNO letter pairs with a SPECNO*_YY year of the same letter. Both parts are plain
        /// strings, filled independently.
        /// </summary>
        public string SPECNOA { get; set; }     //”证书规格份数A”

        public string SPECNOB { get; set; }     //”证书规格份数B”

        public string SPECNOC { get; set; }     //”证书规格份数C”

        public string SPECNOA_YY { get; set; }     //”产品规格证书号标准年A”

        public string SPECNOB_YY { get; set; }     //”产品规格证书号标准年B”

        public string SPECNOC_YY { get; set; }     //”产品规格证书号标准年C”

        public string INSPUNITCODE { get; set; }     //”监造方编码”

        public string SUBCUSTNO { get; set; }     //”终客户编码”

        public string ISSHIPORDER { get; set; }     //”船版标识”

        public string SAILINGDATE { get; set; }     //”开航日期”

        public string MARINEBOARD { get; set; }     //”是否海工板”

        /// <summary>
        /// A third order-number pair besides ORD_NO and PLN_ORD; this class does not link the
        /// three.
        /// </summary>
        public string ORDERNOYPK { get; set; }     //”订单号”

        public string ORDERITEMYPK { get; set; }     //”订单明细号”

        /// <summary>
        /// The description points to ORD_LEN_MAX, but this class does not copy a value between the
        /// two properties.
        /// </summary>
        public string SORTINGMARK { get; set; }     //”喷漆标识 对应订单表ORD_LEN_MAX”

        public string UST_FL_PRINT { get; set; }     //”打印超探标志”

        public string PRINTUTLEVEL { get; set; }     //”打印超探级别”

        public string RULLBOARDCUT { get; set; }     //”划线标准”

        public string PAINTUPT { get; set; }     //”补喷类别”

        /// <summary>
        /// The quoted price and the concession amount are separate strings; no net price is derived
        /// from them here.
        /// </summary>
        public string ORDERPRICEB { get; set; }     //”订单报价含税本位币”

        public string ADJUSTPRICE { get; set; }     //”让价金额”

        public string HOTUT { get; set; }     //”热超标识 热超标识”

        /// <summary>
        /// The ratio's scale, percent or fraction, is not fixed by this class; callers must agree
        /// on how to read it.
        /// </summary>
        public string HOTUTRATE { get; set; }     //”热超比例”

        public string SPECIALSIGN { get; set; }     //”特殊标识”

        public string UST_MODE { get; set; }     //”超探方式”

        public string INSP_CD1 { get; set; }     //”特殊评级监造单位1”

        public string INSP_CD2 { get; set; }     //”特殊评级监造单位2”

        public string QKL_CUSTNO { get; set; }     //”前口料客户编码”

        /// <summary>
        /// The last property of the record; like the rest, it stays null unless it is set or
        /// deserialized.
        /// </summary>
        public string ISEX { get; set; }     //”I+F服务”
    }
}
