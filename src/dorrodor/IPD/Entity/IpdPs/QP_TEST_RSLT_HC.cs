/*
 * Holds one sample's HC test results: IMPACT_DIR and IMPACT_TMP, six numbered IMPACT_RST readings,
 * their IMPACT_RST_AVE and an IMPACT_RATE_RST, all strings.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HC (TELMEREX.QP_TEST_RSLT_HC), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HC")]
    [JsonObject]
    public class QP_TEST_RSLT_HC
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("IMPACT_DIR")]
        [DisplayName("IMPACT_DIR")]
        public string IMPACT_DIR { get; set; }

        /// <summary>
        /// IMPACT_RATE_RST has no numbered series: one value per row.
        /// </summary>
        [Persistent("IMPACT_RATE_RST")]
        [DisplayName("IMPACT_RATE_RST")]
        public string IMPACT_RATE_RST { get; set; }

        /// <summary>
        /// Six numbered slots, IMPACT_RST1 to IMPACT_RST6; slots never set stay null.
        /// </summary>
        [Persistent("IMPACT_RST1")]
        [DisplayName("IMPACT_RST1")]
        public string IMPACT_RST1 { get; set; }

        [Persistent("IMPACT_RST2")]
        [DisplayName("IMPACT_RST2")]
        public string IMPACT_RST2 { get; set; }

        [Persistent("IMPACT_RST3")]
        [DisplayName("IMPACT_RST3")]
        public string IMPACT_RST3 { get; set; }

        [Persistent("IMPACT_RST4")]
        [DisplayName("IMPACT_RST4")]
        public string IMPACT_RST4 { get; set; }

        [Persistent("IMPACT_RST5")]
        [DisplayName("IMPACT_RST5")]
        public string IMPACT_RST5 { get; set; }

        [Persistent("IMPACT_RST6")]
        [DisplayName("IMPACT_RST6")]
        public string IMPACT_RST6 { get; set; }

        /// <summary>
        /// A column of its own, not computed from the six readings by this class, so it can
        /// disagree with them when only one side is changed.
        /// </summary>
        [Persistent("IMPACT_RST_AVE")]
        [DisplayName("IMPACT_RST_AVE")]
        public string IMPACT_RST_AVE { get; set; }

        [Persistent("IMPACT_TMP")]
        [DisplayName("IMPACT_TMP")]
        public string IMPACT_TMP { get; set; }
    }
}
