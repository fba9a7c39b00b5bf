/*
 * Holds one order item's HM quality design value, BR_MAX, as text that Json.NET writes under the
 * property names.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HM (TELMEREX.QP_QLTY_MATR_HM), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HM")]
    [JsonObject]
    public class QP_QLTY_MATR_HM
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// Kept as a string, so any numeric use needs parsing by the reader.
        /// </summary>
        [Persistent("BR_MAX")]
        [DisplayName("BR_MAX")]
        public string BR_MAX { get; set; }
    }
}
