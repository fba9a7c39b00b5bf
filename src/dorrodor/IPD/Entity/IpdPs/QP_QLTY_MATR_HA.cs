/*
 * Holds one row of quality limits for an order item: the order-number and item strings, followed
 * by limit columns that are all strings named like their properties. Most limits come as _MAX and
 * _MIN pairs, but RMA_MIN and ZRA_AVE_MIN have no upper partner, and A_STRESS_RT pairs FM1 with
 * MIN1, so code reading them should not assume a matching maximum exists. The class only carries
 * the values; it never checks that a minimum lies below its maximum.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HA (TELMEREX.QP_QLTY_MATR_HA), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HA")]
    [JsonObject]
    public class QP_QLTY_MATR_HA
    {
        /// <summary>
        /// This pair of columns opens each of the eight QP_QLTY_MATR_H* classes and repeats
        /// BP_ORDER_ITEM's fields of the same names.
        /// </summary>
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// This bound pairs with A_STRESS_RT_MIN1 through the shared 1 suffix rather than through a
        /// _MAX name.
        /// </summary>
        [Persistent("A_STRESS_RT_FM1")]
        [DisplayName("A_STRESS_RT_FM1")]
        public string A_STRESS_RT_FM1 { get; set; }

        [Persistent("A_STRESS_RT_MIN1")]
        [DisplayName("A_STRESS_RT_MIN1")]
        public string A_STRESS_RT_MIN1 { get; set; }

        /// <summary>
        /// Limits are text, so comparing them as strings fails: "9" sorts after "10.5"; parse
        /// before checking a measured value.
        /// </summary>
        [Persistent("EL_MAX")]
        [DisplayName("EL_MAX")]
        public string EL_MAX { get; set; }

        [Persistent("EL_MIN")]
        [DisplayName("EL_MIN")]
        public string EL_MIN { get; set; }

        [Persistent("RA_MAX")]
        [DisplayName("RA_MAX")]
        public string RA_MAX { get; set; }

        [Persistent("RA_MIN")]
        [DisplayName("RA_MIN")]
        public string RA_MIN { get; set; }

        [Persistent("RMA_MIN")]
        [DisplayName("RMA_MIN")]
        public string RMA_MIN { get; set; }

        [Persistent("SG_EL_MAX")]
        [DisplayName("SG_EL_MAX")]
        public string SG_EL_MAX { get; set; }

        [Persistent("SG_EL_MIN")]
        [DisplayName("SG_EL_MIN")]
        public string SG_EL_MIN { get; set; }

        [Persistent("SNPP_EL_MAX")]
        [DisplayName("SNPP_EL_MAX")]
        public string SNPP_EL_MAX { get; set; }

        [Persistent("SNPP_EL_MIN")]
        [DisplayName("SNPP_EL_MIN")]
        public string SNPP_EL_MIN { get; set; }

        [Persistent("SP_EL_MAX")]
        [DisplayName("SP_EL_MAX")]
        public string SP_EL_MAX { get; set; }

        [Persistent("SP_EL_MIN")]
        [DisplayName("SP_EL_MIN")]
        public string SP_EL_MIN { get; set; }

        /// <summary>
        /// TS_MAX and TS_MIN, like the other pairs, are two independent strings; an empty one has
        /// no meaning defined in this class.
        /// </summary>
        [Persistent("TS_MAX")]
        [DisplayName("TS_MAX")]
        public string TS_MAX { get; set; }

        [Persistent("TS_MIN")]
        [DisplayName("TS_MIN")]
        public string TS_MIN { get; set; }

        [Persistent("UEL_MAX")]
        [DisplayName("UEL_MAX")]
        public string UEL_MAX { get; set; }

        [Persistent("UEL_MIN")]
        [DisplayName("UEL_MIN")]
        public string UEL_MIN { get; set; }

        [Persistent("YP_MAX")]
        [DisplayName("YP_MAX")]
        public string YP_MAX { get; set; }

        [Persistent("YP_MIN")]
        [DisplayName("YP_MIN")]
        public string YP_MIN { get; set; }

        [Persistent("YR_MAX")]
        [DisplayName("YR_MAX")]
        public string YR_MAX { get; set; }

        [Persistent("YR_MIN")]
        [DisplayName("YR_MIN")]
        public string YR_MIN { get; set; }

        /// <summary>
        /// This limit, like RMA_MIN, is a lower bound only.
        /// </summary>
        [Persistent("ZRA_AVE_MIN")]
        [DisplayName("ZRA_AVE_MIN")]
        public string ZRA_AVE_MIN { get; set; }
    }
}
