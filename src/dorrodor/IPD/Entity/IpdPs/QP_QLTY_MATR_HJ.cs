/*
 * Holds one row of NON_METAL requirements for an order item: the shared order-number and item
 * strings plus sixteen string columns arranged as a grid. The grid has two series, A and B, each
 * with a CD and a GRD column for slots 1 to 4, and every column is named like its property.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HJ (TELMEREX.QP_QLTY_MATR_HJ), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HJ")]
    [JsonObject]
    public class QP_QLTY_MATR_HJ
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// The CDn and GRDn columns are numbered in parallel, so NON_METAL_ACD2 lines up with
        /// NON_METAL_AGRD2 in slot 2; each series has exactly four slots, and a fifth would need
        /// new properties and columns.
        /// </summary>
        [Persistent("NON_METAL_ACD1")]
        [DisplayName("NON_METAL_ACD1")]
        public string NON_METAL_ACD1 { get; set; }

        [Persistent("NON_METAL_ACD2")]
        [DisplayName("NON_METAL_ACD2")]
        public string NON_METAL_ACD2 { get; set; }

        [Persistent("NON_METAL_ACD3")]
        [DisplayName("NON_METAL_ACD3")]
        public string NON_METAL_ACD3 { get; set; }

        [Persistent("NON_METAL_ACD4")]
        [DisplayName("NON_METAL_ACD4")]
        public string NON_METAL_ACD4 { get; set; }

        /// <summary>
        /// The A-series GRD values are stored as text, like the CD codes they follow.
        /// </summary>
        [Persistent("NON_METAL_AGRD1")]
        [DisplayName("NON_METAL_AGRD1")]
        public string NON_METAL_AGRD1 { get; set; }

        [Persistent("NON_METAL_AGRD2")]
        [DisplayName("NON_METAL_AGRD2")]
        public string NON_METAL_AGRD2 { get; set; }

        [Persistent("NON_METAL_AGRD3")]
        [DisplayName("NON_METAL_AGRD3")]
        public string NON_METAL_AGRD3 { get; set; }

        [Persistent("NON_METAL_AGRD4")]
        [DisplayName("NON_METAL_AGRD4")]
        public string NON_METAL_AGRD4 { get; set; }

        /// <summary>
        /// The B series mirrors the A series one slot for one slot, so any change to one series'
        /// slot count has to be made to the other as well.
        /// </summary>
        [Persistent("NON_METAL_BCD1")]
        [DisplayName("NON_METAL_BCD1")]
        public string NON_METAL_BCD1 { get; set; }

        [Persistent("NON_METAL_BCD2")]
        [DisplayName("NON_METAL_BCD2")]
        public string NON_METAL_BCD2 { get; set; }

        [Persistent("NON_METAL_BCD3")]
        [DisplayName("NON_METAL_BCD3")]
        public string NON_METAL_BCD3 { get; set; }

        [Persistent("NON_METAL_BCD4")]
        [DisplayName("NON_METAL_BCD4")]
        public string NON_METAL_BCD4 { get; set; }

        [Persistent("NON_METAL_BGRD1")]
        [DisplayName("NON_METAL_BGRD1")]
        public string NON_METAL_BGRD1 { get; set; }

        [Persistent("NON_METAL_BGRD2")]
        [DisplayName("NON_METAL_BGRD2")]
        public string NON_METAL_BGRD2 { get; set; }

        [Persistent("NON_METAL_BGRD3")]
        [DisplayName("NON_METAL_BGRD3")]
        public string NON_METAL_BGRD3 { get; set; }

        [Persistent("NON_METAL_BGRD4")]
        [DisplayName("NON_METAL_BGRD4")]
        public string NON_METAL_BGRD4 { get; set; }
    }
}
