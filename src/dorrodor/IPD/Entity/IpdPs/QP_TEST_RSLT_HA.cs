/*
 * Holds one sample's HA test results, identified by SMP_NO and TEST_KND. The five A_STRESS_VAL
 * values are ints, while every other value, including the single A_STRESS_RT_VAL1, is a string.
 * Json.NET writes an instance with the property names as keys.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HA (TELMEREX.QP_TEST_RSLT_HA), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HA")]
    [JsonObject]
    public class QP_TEST_RSLT_HA
    {
        /// <summary>
        /// Sample number, per its display name; unlike the QP_QLTY_MATR classes, this class has no
        /// ORD_NO or ORD_ITEM.
        /// </summary>
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        /// <summary>
        /// TEST_KND sits beside SMP_NO in every QP_TEST_RSLT group class; its display name is only
        /// the column name.
        /// </summary>
        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        [Persistent("A_STRESS_RT_VAL1")]
        [DisplayName("A_STRESS_RT_VAL1")]
        public string A_STRESS_RT_VAL1 { get; set; }

        /// <summary>
        /// An int, so it cannot be null: on an instance where it was never set it reads 0, which
        /// looks the same as a measured 0.
        /// </summary>
        [Persistent("A_STRESS_VAL1")]
        [DisplayName("A_STRESS_VAL1")]
        public int A_STRESS_VAL1 { get; set; }

        [Persistent("A_STRESS_VAL2")]
        [DisplayName("A_STRESS_VAL2")]
        public int A_STRESS_VAL2 { get; set; }

        [Persistent("A_STRESS_VAL3")]
        [DisplayName("A_STRESS_VAL3")]
        public int A_STRESS_VAL3 { get; set; }

        [Persistent("A_STRESS_VAL4")]
        [DisplayName("A_STRESS_VAL4")]
        public int A_STRESS_VAL4 { get; set; }

        [Persistent("A_STRESS_VAL5")]
        [DisplayName("A_STRESS_VAL5")]
        public int A_STRESS_VAL5 { get; set; }

        /// <summary>
        /// From here on all results are strings, so a reader must parse them before any numeric
        /// comparison and decide what null or empty text means.
        /// </summary>
        [Persistent("EL_RST")]
        [DisplayName("EL_RST")]
        public string EL_RST { get; set; }

        [Persistent("RA_RST")]
        [DisplayName("RA_RST")]
        public string RA_RST { get; set; }

        /// <summary>
        /// RA_RST and RA_RST_AVE are stored separately; this class does not compute the average.
        /// </summary>
        [Persistent("RA_RST_AVE")]
        [DisplayName("RA_RST_AVE")]
        public string RA_RST_AVE { get; set; }

        [Persistent("RMA_RST")]
        [DisplayName("RMA_RST")]
        public string RMA_RST { get; set; }

        [Persistent("SG_EL_RST")]
        [DisplayName("SG_EL_RST")]
        public string SG_EL_RST { get; set; }

        [Persistent("SNPP_EL_RST")]
        [DisplayName("SNPP_EL_RST")]
        public string SNPP_EL_RST { get; set; }

        [Persistent("SP_EL_RST")]
        [DisplayName("SP_EL_RST")]
        public string SP_EL_RST { get; set; }

        [Persistent("TS_RST")]
        [DisplayName("TS_RST")]
        public string TS_RST { get; set; }

        [Persistent("UEL_VAL")]
        [DisplayName("UEL_VAL")]
        public string UEL_VAL { get; set; }

        [Persistent("YP_RST")]
        [DisplayName("YP_RST")]
        public string YP_RST { get; set; }

        [Persistent("YR_RST")]
        [DisplayName("YR_RST")]
        public string YR_RST { get; set; }

        [Persistent("ZRA_RST_AVE")]
        [DisplayName("ZRA_RST_AVE")]
        public string ZRA_RST_AVE { get; set; }

        /// <summary>
        /// Six Z_TS_RST slots against five A_STRESS_VAL slots, so loops over the two series cannot
        /// share one bound.
        /// </summary>
        [Persistent("Z_TS_RST1")]
        [DisplayName("Z_TS_RST1")]
        public string Z_TS_RST1 { get; set; }

        [Persistent("Z_TS_RST2")]
        [DisplayName("Z_TS_RST2")]
        public string Z_TS_RST2 { get; set; }

        [Persistent("Z_TS_RST3")]
        [DisplayName("Z_TS_RST3")]
        public string Z_TS_RST3 { get; set; }

        [Persistent("Z_TS_RST4")]
        [DisplayName("Z_TS_RST4")]
        public string Z_TS_RST4 { get; set; }

        [Persistent("Z_TS_RST5")]
        [DisplayName("Z_TS_RST5")]
        public string Z_TS_RST5 { get; set; }

        [Persistent("Z_TS_RST6")]
        [DisplayName("Z_TS_RST6")]
        public string Z_TS_RST6 { get; set; }
    }
}
