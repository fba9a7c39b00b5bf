/*
 * Describes one row of TB_ORD_NOSPE, identified by a string PK. It carries the customer code
 * ORD_CUST_CD and standard number STDSPEC instead of the order number and item that TB_ORD_SPE
 * uses. It also holds the two substitution flags IS_FULL and IS_PART, a reason ORD_CAUSE, a remark
 * and the usual insert/update audit stamps, all as strings.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// The column names sit in the PersistentAttribute strings, which here equal the property
    /// names; keep both in step with the table when editing. IS_FULL and IS_PART are separate
    /// columns, so nothing in this class stops both from being set or both from being empty.
    /// </summary>
    [Serializable]
    [TableAttribute("TB_ORD_NOSPE")]
    public class TB_ORD_NOSPE
    {
        /// <summary>
        /// 主键
        /// </summary>
        [PersistentAttribute("PK")]
        [DisplayName("主键")]
        public string PK { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("ORD_CON")]
        [DisplayName("备注")]
        public string ORD_CON { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
        [DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [DisplayName("更新日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [DisplayName("更新时刻")]
        public string UPD_TIME { get; set; }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
        [DisplayName("更新人员")]
        public string UPD_EMP { get; set; }
        /// <summary>
        /// 是否完全替代
        /// </summary>
        [PersistentAttribute("IS_FULL")]
        [DisplayName("是否完全替代")]
        public string IS_FULL { get; set; }

        /// <summary>
        /// 是否部分替代
        /// </summary>
        [PersistentAttribute("IS_PART")]
        [DisplayName("是否部分替代")]
        public string IS_PART { get; set; }
        /// <summary>
        /// 订单客户代码
        /// </summary>
        [PersistentAttribute("ORD_CUST_CD")]
        [DisplayName("订单客户代码")]
        public string ORD_CUST_CD { get; set; }
        /// <summary>
        /// 订单标准号 
        /// </summary>
        [PersistentAttribute("STDSPEC")]
        [DisplayName("订单标准号 ")]
        public string STDSPEC { get; set; }

        /// <summary>
        /// 原因 
        /// </summary>
        [PersistentAttribute("ORD_CAUSE")]
        [DisplayName("原因 ")]
        public string ORD_CAUSE { get; set; }
    }
}
