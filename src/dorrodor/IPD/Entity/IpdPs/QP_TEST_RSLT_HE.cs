/*
 * Holds one sample's HE test results, five result strings plus a CHECK_FL flag, keyed by SMP_NO
 * and TEST_KND.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HE (TELMEREX.QP_TEST_RSLT_HE), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HE")]
    [JsonObject]
    public class QP_TEST_RSLT_HE
    {
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("BELT_STR_GRD_RST")]
        [DisplayName("BELT_STR_GRD_RST")]
        public string BELT_STR_GRD_RST { get; set; }

        /// <summary>
        /// CHECK_FL also appears in the HK, HN, HR and HZ result classes; here it is a plain
        /// string, so the type does not fix its allowed values.
        /// </summary>
        [Persistent("CHECK_FL")]
        [DisplayName("CHECK_FL")]
        public string CHECK_FL { get; set; }

        [Persistent("FE_RST")]
        [DisplayName("FE_RST")]
        public string FE_RST { get; set; }

        /// <summary>
        /// GRAIN_SIZE_RST and OST_GRAIN_SIZE_RST are separate columns; setting one leaves the other
        /// unchanged.
        /// </summary>
        [Persistent("GRAIN_SIZE_RST")]
        [DisplayName("GRAIN_SIZE_RST")]
        public string GRAIN_SIZE_RST { get; set; }

        [Persistent("OST_GRAIN_SIZE_RST")]
        [DisplayName("OST_GRAIN_SIZE_RST")]
        public string OST_GRAIN_SIZE_RST { get; set; }

        [Persistent("RMV_CAR_RST")]
        [DisplayName("RMV_CAR_RST")]
        public string RMV_CAR_RST { get; set; }
    }
}
