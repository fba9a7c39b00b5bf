/*
 * Holds one sample's HM test result, a single BR_RST string; QP_QLTY_MATR_HM stores BR_MAX with
 * the same BR stem.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HM (TELMEREX.QP_TEST_RSLT_HM), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HM")]
    [JsonObject]
    public class QP_TEST_RSLT_HM
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        /// <summary>
        /// Text, like BR_MAX in QP_QLTY_MATR_HM; a numeric comparison between them needs both
        /// parsed.
        /// </summary>
        [Persistent("BR_RST")]
        [DisplayName("BR_RST")]
        public string BR_RST { get; set; }
    }
}
