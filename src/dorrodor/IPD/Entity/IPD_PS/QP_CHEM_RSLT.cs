/*
 * Maps one heat chemistry row to string properties through Persistent column attributes: the heat,
 * a component code, a formula code and the rounded result. AddSupersede fills gQP_CHEM_RSLT with
 * these rows for the run's plates.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// Heat chemistry result (TELMEREX.QP_CHEM_RSLT).
    /// </summary>
    [Serializable]
    [Table("QP_CHEM_RSLT")]
    [JsonObject]
    public class QP_CHEM_RSLT
    {
        [Persistent("HEAT_NO")]
        [DisplayName("HEAT_NO")]
        public string HEAT_NO { get; set; }

        [Persistent("CHEM_COMP_CD")]
        [DisplayName("成分代码")]
        public string CHEM_COMP_CD { get; set; }

        [Persistent("FOMULA_CD")]
        [DisplayName("计算公式")]
        public string FOMULA_CD { get; set; }

        [Persistent("CHEM_RSLT")]
        [DisplayName("修约值")]
        public string CHEM_RSLT { get; set; }
    }
}
