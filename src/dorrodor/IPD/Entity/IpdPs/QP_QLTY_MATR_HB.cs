/*
 * Holds one row of bend requirements for an order item: the order-number and item strings plus a
 * bend angle and a bend diameter, both kept as text in columns named like their properties.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HB (TELMEREX.QP_QLTY_MATR_HB), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HB")]
    [JsonObject]
    public class QP_QLTY_MATR_HB
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("BEND_ANGLE")]
        [DisplayName("BEND_ANGLE")]
        public string BEND_ANGLE { get; set; }

        [Persistent("BEND_DIA")]
        [DisplayName("BEND_DIA")]
        public string BEND_DIA { get; set; }
    }
}
