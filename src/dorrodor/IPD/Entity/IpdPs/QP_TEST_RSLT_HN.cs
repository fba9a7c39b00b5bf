/*
 * Holds one sample's HN test results, BOND_RSLT, SS1_RM and SS2_RM strings and a CHECK_FL flag,
 * keyed by SMP_NO and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HN (TELMEREX.QP_TEST_RSLT_HN), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HN")]
    [JsonObject]
    public class QP_TEST_RSLT_HN
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("BOND_RSLT")]
        [DisplayName("BOND_RSLT")]
        public string BOND_RSLT { get; set; }

        [Persistent("CHECK_FL")]
        [DisplayName("CHECK_FL")]
        public string CHECK_FL { get; set; }

        /// <summary>
        /// QP_QLTY_MATR_HN names its bounds S1S_MAX/S1S_MIN and S2S_MAX/S2S_MIN, while these
        /// columns are SS1_RM and SS2_RM; the stems differ, so matching them by name finds nothing.
        /// </summary>
        [Persistent("SS1_RM")]
        [DisplayName("SS1_RM")]
        public string SS1_RM { get; set; }

        [Persistent("SS2_RM")]
        [DisplayName("SS2_RM")]
        public string SS2_RM { get; set; }
    }
}
