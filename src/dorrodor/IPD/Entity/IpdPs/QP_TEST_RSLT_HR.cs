/*
 * Holds one sample's HR test results, two type fields, four numbered ACD_RST values and a CHECK_FL
 * flag, all strings keyed by SMP_NO and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HR (TELMEREX.QP_TEST_RSLT_HR), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HR")]
    [JsonObject]
    public class QP_TEST_RSLT_HR
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        /// <summary>
        /// Same column names as in QP_QLTY_MATR_HR, where the order item's ACD_DFT_TYP1 and
        /// ACD_DFT_TYP2 sit next to ACD_DFT_GRD1 and ACD_DFT_GRD2.
        /// </summary>
        [Persistent("ACD_DFT_TYP1")]
        [DisplayName("ACD_DFT_TYP1")]
        public string ACD_DFT_TYP1 { get; set; }

        [Persistent("ACD_DFT_TYP2")]
        [DisplayName("ACD_DFT_TYP2")]
        public string ACD_DFT_TYP2 { get; set; }

        /// <summary>
        /// Four ACD_RST slots against two type slots; the class does not say which result goes with
        /// which type.
        /// </summary>
        [Persistent("ACD_RST1")]
        [DisplayName("ACD_RST1")]
        public string ACD_RST1 { get; set; }

        [Persistent("ACD_RST2")]
        [DisplayName("ACD_RST2")]
        public string ACD_RST2 { get; set; }

        [Persistent("ACD_RST3")]
        [DisplayName("ACD_RST3")]
        public string ACD_RST3 { get; set; }

        [Persistent("ACD_RST4")]
        [DisplayName("ACD_RST4")]
        public string ACD_RST4 { get; set; }

        [Persistent("CHECK_FL")]
        [DisplayName("CHECK_FL")]
        public string CHECK_FL { get; set; }
    }
}
