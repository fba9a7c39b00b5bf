/*
 * Holds one sample's HZ test results, HIC_CLR_RST, HIC_CSR_RST and HIC_CTR_RST, with a CHECK_FL
 * flag, all strings keyed by SMP_NO and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HZ (TELMEREX.QP_TEST_RSLT_HZ), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HZ")]
    [JsonObject]
    public class QP_TEST_RSLT_HZ
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("CHECK_FL")]
        [DisplayName("CHECK_FL")]
        public string CHECK_FL { get; set; }

        /// <summary>
        /// Each of the three shares its stem with a HIC_*_MAX column of QP_QLTY_MATR_HZ;
        /// HIC_CLR_RST goes with HIC_CLR_MAX by name only, and the class links nothing.
        /// </summary>
        [Persistent("HIC_CLR_RST")]
        [DisplayName("HIC_CLR_RST")]
        public string HIC_CLR_RST { get; set; }

        [Persistent("HIC_CSR_RST")]
        [DisplayName("HIC_CSR_RST")]
        public string HIC_CSR_RST { get; set; }

        [Persistent("HIC_CTR_RST")]
        [DisplayName("HIC_CTR_RST")]
        public string HIC_CTR_RST { get; set; }
    }
}
