/*
 * Holds one row of requirements for an order item: the shared order-number and item strings plus a
 * CRYSTALLINITY lower bound and a FLOW_LINE upper bound, both stored as text.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HK (TELMEREX.QP_QLTY_MATR_HK), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HK")]
    [JsonObject]
    public class QP_QLTY_MATR_HK
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("CRYSTALLINITY_MIN")]
        [DisplayName("CRYSTALLINITY_MIN")]
        public string CRYSTALLINITY_MIN { get; set; }

        [Persistent("FLOW_LINE_MAX")]
        [DisplayName("FLOW_LINE_MAX")]
        public string FLOW_LINE_MAX { get; set; }
    }
}
