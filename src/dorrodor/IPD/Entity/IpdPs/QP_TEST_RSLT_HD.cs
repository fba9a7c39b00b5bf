/*
 * Holds one sample's HD test result, a single HARD_RST string, keyed by SMP_NO and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HD (TELMEREX.QP_TEST_RSLT_HD), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HD")]
    [JsonObject]
    public class QP_TEST_RSLT_HD
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        /// <summary>
        /// The only result column of this group; as a string it takes any text, numeric or not.
        /// </summary>
        [Persistent("HARD_RST")]
        [DisplayName("HARD_RST")]
        public string HARD_RST { get; set; }
    }
}
