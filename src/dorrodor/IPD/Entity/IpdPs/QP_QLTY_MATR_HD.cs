/*
 * Holds one row of hardness limits for an order item: the shared order-number and item strings
 * plus a maximum and a minimum, both kept as text with no check between them.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HD (TELMEREX.QP_QLTY_MATR_HD), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HD")]
    [JsonObject]
    public class QP_QLTY_MATR_HD
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("HARD_MAX")]
        [DisplayName("HARD_MAX")]
        public string HARD_MAX { get; set; }

        [Persistent("HARD_MIN")]
        [DisplayName("HARD_MIN")]
        public string HARD_MIN { get; set; }
    }
}
