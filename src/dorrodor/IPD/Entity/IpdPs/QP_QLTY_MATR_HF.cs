/*
 * Holds one row of DWTT requirements for an order item: the shared order-number and item strings
 * plus a temperature and two lower bounds, all as text.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HF (TELMEREX.QP_QLTY_MATR_HF), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HF")]
    [JsonObject]
    public class QP_QLTY_MATR_HF
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("DWTT_TMP")]
        [DisplayName("DWTT_TMP")]
        public string DWTT_TMP { get; set; }

        /// <summary>
        /// DWTT_YP_AVE_MIN and DWTT_YP_MIN are two independent lower bounds, and nothing here
        /// relates one to the other.
        /// </summary>
        [Persistent("DWTT_YP_AVE_MIN")]
        [DisplayName("DWTT_YP_AVE_MIN")]
        public string DWTT_YP_AVE_MIN { get; set; }

        [Persistent("DWTT_YP_MIN")]
        [DisplayName("DWTT_YP_MIN")]
        public string DWTT_YP_MIN { get; set; }
    }
}
