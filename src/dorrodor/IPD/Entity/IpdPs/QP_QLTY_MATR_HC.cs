/*
 * Holds one row of impact-test requirements for an order item, carrying the shared order-number
 * and item strings plus direction, temperature, test kind and limit columns named like their
 * properties. Unlike every other limit in the quality classes, two minimums are decimal.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HC (TELMEREX.QP_QLTY_MATR_HC), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HC")]
    [JsonObject]
    public class QP_QLTY_MATR_HC
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        [Persistent("IMPACT_DIR")]
        [DisplayName("IMPACT_DIR")]
        public string IMPACT_DIR { get; set; }

        /// <summary>
        /// IMPACT_MIN and IMPACT_MIN_MIN are decimal, so they compare numerically without parsing,
        /// but they can never be null: an unset instance holds 0m, which looks the same as a stated
        /// zero.
        /// </summary>
        [Persistent("IMPACT_MIN")]
        [DisplayName("IMPACT_MIN")]
        public decimal IMPACT_MIN { get; set; }

        [Persistent("IMPACT_MIN_MIN")]
        [DisplayName("IMPACT_MIN_MIN")]
        public decimal IMPACT_MIN_MIN { get; set; }

        [Persistent("IMPACT_RATE_MAX")]
        [DisplayName("IMPACT_RATE_MAX")]
        public string IMPACT_RATE_MAX { get; set; }

        [Persistent("IMPACT_RATE_MIN")]
        [DisplayName("IMPACT_RATE_MIN")]
        public string IMPACT_RATE_MIN { get; set; }

        [Persistent("IMPACT_TMP")]
        [DisplayName("IMPACT_TMP")]
        public string IMPACT_TMP { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }
    }
}
