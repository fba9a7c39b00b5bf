/*
 * Maps one standard header row to string properties through Persistent column attributes; even
 * GRAVITY is held as text. AddSupersede fills two separate unfiltered lists of this type,
 * gQP_STD_HEAD and gltQPSTDHEAD, from different loaders on every run.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// Standard header (TELMEREX.QP_STD_HEAD).
    /// </summary>
    [Serializable]
    [Table("QP_STD_HEAD")]
    [JsonObject]
    public class QP_STD_HEAD
    {
        [Persistent("STDSPEC")]
        [DisplayName("标准号")]
        public string STDSPEC { get; set; }

        [Persistent("STDSPEC_YY")]
        [DisplayName("标准颁发年")]
        public string STDSPEC_YY { get; set; }

        [Persistent("STDSPEC_STLGRD")]
        [DisplayName("STDSPEC_STLGRD")]
        public string STDSPEC_STLGRD { get; set; }

        [Persistent("STDSPEC_CHR_CD")]
        [DisplayName("STDSPEC_CHR_CD")]
        public string STDSPEC_CHR_CD { get; set; }

        [Persistent("GRAVITY")]
        [DisplayName("GRAVITY")]
        public string GRAVITY { get; set; }
    }
}
