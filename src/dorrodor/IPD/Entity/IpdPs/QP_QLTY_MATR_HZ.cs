/*
 * Holds one order item's HZ quality design limits, the upper bounds HIC_CLR_MAX, HIC_CSR_MAX and
 * HIC_CTR_MAX, as text.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HZ (TELMEREX.QP_QLTY_MATR_HZ), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HZ")]
    [JsonObject]
    public class QP_QLTY_MATR_HZ
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// QP_TEST_RSLT_HZ has result columns with the same stems (HIC_CLR_RST, HIC_CSR_RST,
        /// HIC_CTR_RST); this class compares nothing itself.
        /// </summary>
        [Persistent("HIC_CLR_MAX")]
        [DisplayName("HIC_CLR_MAX")]
        public string HIC_CLR_MAX { get; set; }

        [Persistent("HIC_CSR_MAX")]
        [DisplayName("HIC_CSR_MAX")]
        public string HIC_CSR_MAX { get; set; }

        [Persistent("HIC_CTR_MAX")]
        [DisplayName("HIC_CTR_MAX")]
        public string HIC_CTR_MAX { get; set; }
    }
}
