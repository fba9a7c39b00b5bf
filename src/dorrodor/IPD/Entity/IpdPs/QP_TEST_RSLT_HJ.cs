/*
 * Holds one sample's HJ test results as sixteen strings in four series of four: NON_METAL_ACD,
 * NON_METAL_ARST, NON_METAL_BCD and NON_METAL_BRST, each numbered 1 to 4. The A and B halves have
 * the same shape.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result, group HJ (TELMEREX.QP_TEST_RSLT_HJ), keyed by sample number.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT_HJ")]
    [JsonObject]
    public class QP_TEST_RSLT_HJ
    {
        /// <summary>
        /// Sample number, per its display name; with TEST_KND it is the only identifying data in
        /// the row.
        /// </summary>
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }

        [Persistent("TEST_KND")]
        [DisplayName("TEST_KND")]
        public string TEST_KND { get; set; }

        /// <summary>
        /// The ACD and ARST series share the suffixes 1 to 4, but the class does not tie a CD value
        /// to the RST value of the same number; any pairing by number is the reader's.
        /// </summary>
        [Persistent("NON_METAL_ACD1")]
        [DisplayName("NON_METAL_ACD1")]
        public string NON_METAL_ACD1 { get; set; }

        [Persistent("NON_METAL_ACD2")]
        [DisplayName("NON_METAL_ACD2")]
        public string NON_METAL_ACD2 { get; set; }

        [Persistent("NON_METAL_ACD3")]
        [DisplayName("NON_METAL_ACD3")]
        public string NON_METAL_ACD3 { get; set; }

        [Persistent("NON_METAL_ACD4")]
        [DisplayName("NON_METAL_ACD4")]
        public string NON_METAL_ACD4 { get; set; }

        /// <summary>
        /// A string like every value here; any of the sixteen slots may be null when never set.
        /// </summary>
        [Persistent("NON_METAL_ARST1")]
        [DisplayName("NON_METAL_ARST1")]
        public string NON_METAL_ARST1 { get; set; }

        [Persistent("NON_METAL_ARST2")]
        [DisplayName("NON_METAL_ARST2")]
        public string NON_METAL_ARST2 { get; set; }

        [Persistent("NON_METAL_ARST3")]
        [DisplayName("NON_METAL_ARST3")]
        public string NON_METAL_ARST3 { get; set; }

        [Persistent("NON_METAL_ARST4")]
        [DisplayName("NON_METAL_ARST4")]
        public string NON_METAL_ARST4 { get; set; }

        /// <summary>
        /// The B series repeats the A layout with B in place of A: four CD and four RST columns.
        /// </summary>
        [Persistent("NON_METAL_BCD1")]
        [DisplayName("NON_METAL_BCD1")]
        public string NON_METAL_BCD1 { get; set; }

        [Persistent("NON_METAL_BCD2")]
        [DisplayName("NON_METAL_BCD2")]
        public string NON_METAL_BCD2 { get; set; }

        [Persistent("NON_METAL_BCD3")]
        [DisplayName("NON_METAL_BCD3")]
        public string NON_METAL_BCD3 { get; set; }

        [Persistent("NON_METAL_BCD4")]
        [DisplayName("NON_METAL_BCD4")]
        public string NON_METAL_BCD4 { get; set; }

        [Persistent("NON_METAL_BRST1")]
        [DisplayName("NON_METAL_BRST1")]
        public string NON_METAL_BRST1 { get; set; }

        [Persistent("NON_METAL_BRST2")]
        [DisplayName("NON_METAL_BRST2")]
        public string NON_METAL_BRST2 { get; set; }

        [Persistent("NON_METAL_BRST3")]
        [DisplayName("NON_METAL_BRST3")]
        public string NON_METAL_BRST3 { get; set; }

        [Persistent("NON_METAL_BRST4")]
        [DisplayName("NON_METAL_BRST4")]
        public string NON_METAL_BRST4 { get; set; }
    }
}
