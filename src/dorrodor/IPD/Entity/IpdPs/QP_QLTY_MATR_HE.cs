/*
 * Holds one row of quality limits for an order item, carrying the shared order-number and item
 * strings plus string columns named like their properties. The columns include FE_CONTENT and
 * grain-size pairs, one upper bound and one grade value.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HE (TELMEREX.QP_QLTY_MATR_HE), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HE")]
    [JsonObject]
    public class QP_QLTY_MATR_HE
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// BELT_STR_GRD is a single value rather than a min/max pair.
        /// </summary>
        [Persistent("BELT_STR_GRD")]
        [DisplayName("BELT_STR_GRD")]
        public string BELT_STR_GRD { get; set; }

        [Persistent("FE_CONTENT_MAX")]
        [DisplayName("FE_CONTENT_MAX")]
        public string FE_CONTENT_MAX { get; set; }

        [Persistent("FE_CONTENT_MIN")]
        [DisplayName("FE_CONTENT_MIN")]
        public string FE_CONTENT_MIN { get; set; }

        /// <summary>
        /// GRAIN_SIZE and OST_GRAIN_SIZE are two separate max/min pairs, so they must not be mixed
        /// up.
        /// </summary>
        [Persistent("GRAIN_SIZE_MAX")]
        [DisplayName("GRAIN_SIZE_MAX")]
        public string GRAIN_SIZE_MAX { get; set; }

        [Persistent("GRAIN_SIZE_MIN")]
        [DisplayName("GRAIN_SIZE_MIN")]
        public string GRAIN_SIZE_MIN { get; set; }

        [Persistent("OST_GRAIN_SIZE_MAX")]
        [DisplayName("OST_GRAIN_SIZE_MAX")]
        public string OST_GRAIN_SIZE_MAX { get; set; }

        [Persistent("OST_GRAIN_SIZE_MIN")]
        [DisplayName("OST_GRAIN_SIZE_MIN")]
        public string OST_GRAIN_SIZE_MIN { get; set; }

        /// <summary>
        /// This limit has an upper bound only.
        /// </summary>
        [Persistent("RMV_CAR_MAX")]
        [DisplayName("RMV_CAR_MAX")]
        public string RMV_CAR_MAX { get; set; }
    }
}
