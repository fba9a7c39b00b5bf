/*
 * Holds one price entry keyed only by the standard number STDSPEC, with a remark and insert/update
 * audit stamps. Each property names its column through PersistentAttribute and its label through
 * DisplayName. Unlike the other entities here, the class has neither TableAttribute nor
 * Serializable, and it has no PK property.
 */
using Newtonsoft.Json;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// PRICE is a string like every other field, so a value such as "12.50" must be parsed before
    /// any sum or comparison; as text, "9" sorts after "12". A null or empty price passes through
    /// untouched, since no setter validates it.
    /// </summary>
    public class TB_BRAND_PRICE
    {


        /// <summary>
        /// 标准号
        /// </summary>
        [PersistentAttribute("STDSPEC")]
        [System.ComponentModel.DisplayName("标准号")]
        public string STDSPEC { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [PersistentAttribute("PRICE")]
        [System.ComponentModel.DisplayName("价格")]
        public string PRICE { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("ORD_CON")]
        [System.ComponentModel.DisplayName("备注")]
        public string ORD_CON { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [System.ComponentModel.DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
        [System.ComponentModel.DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [System.ComponentModel.DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [System.ComponentModel.DisplayName("更新日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [System.ComponentModel.DisplayName("更新时刻")]
        public string UPD_TIME { get; set; }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
        [System.ComponentModel.DisplayName("更新人员")]
        public string UPD_EMP { get; set; }




    }
}
