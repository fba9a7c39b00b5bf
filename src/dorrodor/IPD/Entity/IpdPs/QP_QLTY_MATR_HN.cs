/*
 * Holds one order item's HN quality design values, a BOND_STR_MIN bound and MAX/MIN pairs for S1S
 * and S2S, all as text.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HN (TELMEREX.QP_QLTY_MATR_HN), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HN")]
    [JsonObject]
    public class QP_QLTY_MATR_HN
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// Text like every value here; a value never set is null, not zero.
        /// </summary>
        [Persistent("BOND_STR_MIN")]
        [DisplayName("BOND_STR_MIN")]
        public string BOND_STR_MIN { get; set; }

        /// <summary>
        /// S1S_MAX and S1S_MIN are separate strings, so nothing in this class keeps MIN at or below
        /// MAX; the same holds for the S2S pair.
        /// </summary>
        [Persistent("S1S_MAX")]
        [DisplayName("S1S_MAX")]
        public string S1S_MAX { get; set; }

        [Persistent("S1S_MIN")]
        [DisplayName("S1S_MIN")]
        public string S1S_MIN { get; set; }

        [Persistent("S2S_MAX")]
        [DisplayName("S2S_MAX")]
        public string S2S_MAX { get; set; }

        [Persistent("S2S_MIN")]
        [DisplayName("S2S_MIN")]
        public string S2S_MIN { get; set; }
    }
}
