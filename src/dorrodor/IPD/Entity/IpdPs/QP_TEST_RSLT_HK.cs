/*
 * Holds one sample's HK test results, CRYSTALLINITY_RSLT and FLOW_LINE_RSLT, with a CHECK_FL flag,
 * keyed by SMP_NO and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HK (TELMEREX.QP_TEST_RSLT_HK), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HK")]
    [JsonObject]
    public class QP_TEST_RSLT_HK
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
        /// Spelled with RSLT, not RST as in HA to HF, so code that builds column names from a
        /// suffix must use the exact spelling.
        /// </summary>
        [Persistent("CRYSTALLINITY_RSLT")]
        [DisplayName("CRYSTALLINITY_RSLT")]
        public string CRYSTALLINITY_RSLT { get; set; }

        [Persistent("FLOW_LINE_RSLT")]
        [DisplayName("FLOW_LINE_RSLT")]
        public string FLOW_LINE_RSLT { get; set; }
    }
}
