/*
 * Plain record whose five string properties map, through the Table and Persistent attributes, to
 * the YCTD_WH_NO_TIME table and its columns, pairing a standard number with its substitute
 * standard, substitution category and entry and change dates; it holds no logic.
 */
using SOA.Persistent;
using System;
using System.ComponentModel;
using Newtonsoft.Json;
namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 预处理替代对照信息表
    /// </summary>
    [Serializable]
    [Table("YCTD_WH_NO_TIME")]
    [JsonObject]
    public class YCTD_WH_NO_TIME
    {
        /// <summary>
        /// Leaves every property null until it is assigned.
        /// </summary>
        public YCTD_WH_NO_TIME() { }

        /// <summary>
        /// 更改前标准号
        /// </summary>
        [Persistent("STANDARD_NO")]
        [DisplayName("标准号")]
        public String STANDARD_NO
        {
            get;
            set;
        }

        /// <summary>
        /// 替代标准
        /// </summary>
        [Persistent("TD_STANDARD_NO")]
        [DisplayName("替代标准")]
        public String TD_STANDARD_NO
        {
            // No property is validated, so null or empty values pass through unchanged.
            get;
            set;
        }
        /// <summary>
        /// 替代分类
        /// </summary>
        [Persistent("TD_FL")]
        [DisplayName("替代分类")]
        public String TD_FL
        {
            get;
            set;
        }

        /// <summary>
        /// 录入日期
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public String INS_DATE
        {
            // Stored as a plain string, so no date format or range is checked here.
            get;
            set;
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Persistent("UPD_DATE")]
        [DisplayName("修改日期")]
        public String UPD_DATE
        {
            // Also a plain string, with no check against INS_DATE.
            get;
            set;
        }
    }


}
