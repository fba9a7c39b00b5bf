/*
 * Holds one sample's HF test results, DWTT_TMP, three DWTT_YP_RST readings and their stored
 * average, all as strings.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HF (TELMEREX.QP_TEST_RSLT_HF), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HF")]
    [JsonObject]
    public class QP_TEST_RSLT_HF
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("DWTT_TMP")]
        [DisplayName("DWTT_TMP")]
        public string DWTT_TMP { get; set; }

        /// <summary>
        /// The first reading has no digit suffix, while the next are DWTT_YP_RST2 and DWTT_YP_RST3,
        /// so code that builds the names from an index must treat 1 apart.
        /// </summary>
        [Persistent("DWTT_YP_RST")]
        [DisplayName("DWTT_YP_RST")]
        public string DWTT_YP_RST { get; set; }

        [Persistent("DWTT_YP_RST2")]
        [DisplayName("DWTT_YP_RST2")]
        public string DWTT_YP_RST2 { get; set; }

        [Persistent("DWTT_YP_RST3")]
        [DisplayName("DWTT_YP_RST3")]
        public string DWTT_YP_RST3 { get; set; }

        /// <summary>
        /// Stored, not derived here; nothing in this class keeps it in line with the three
        /// readings.
        /// </summary>
        [Persistent("DWTT_YP_RST_AVE")]
        [DisplayName("DWTT_YP_RST_AVE")]
        public string DWTT_YP_RST_AVE { get; set; }
    }
}
