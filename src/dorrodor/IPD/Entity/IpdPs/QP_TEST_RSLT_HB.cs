/*
 * Holds one sample's HB test result, BEND_ANGLE, BEND_DIA and BEND_RST, as text keyed by SMP_NO
 * and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HB (TELMEREX.QP_TEST_RSLT_HB), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HB")]
    [JsonObject]
    public class QP_TEST_RSLT_HB
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        /// <summary>
        /// BEND_ANGLE and BEND_DIA are strings, so a value such as "180" is plain text and is not
        /// checked as a number here.
        /// </summary>
        [Persistent("BEND_ANGLE")]
        [DisplayName("BEND_ANGLE")]
        public string BEND_ANGLE { get; set; }

        [Persistent("BEND_DIA")]
        [DisplayName("BEND_DIA")]
        public string BEND_DIA { get; set; }

        [Persistent("BEND_RST")]
        [DisplayName("BEND_RST")]
        public string BEND_RST { get; set; }
    }
}
