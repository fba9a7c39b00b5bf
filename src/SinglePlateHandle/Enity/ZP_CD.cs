/*
 * Maps one row of the ZP_CD table to an object. Each property is bound to a column by its
 * Persistent attribute and carries a DisplayName label for display. The class holds data only,
 * with no logic.
 */
using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// Serializable and JsonObject together let instances be binary-serialized and also written by
    /// Newtonsoft.Json.
    /// </summary>
    [Serializable]
    [Table("ZP_CD")]
    [JsonObject]
    public class ZP_CD
    {
        [Persistent("CD_MANA_NO")]
        [DisplayName("代码管理号")]
        public string CD_MANA_NO { get; set; }

        [Persistent("CD")]
        [DisplayName("代码")]
        public string CD { get; set; }

        [Persistent("CD_SHORT_NAME")]
        [DisplayName("代码简称")]
        public string CD_SHORT_NAME { get; set; }

        [Persistent("CD_NAME")]
        [DisplayName("代码名称")]
        public string CD_NAME { get; set; }

        [Persistent("CD_SHORT_ENG")]
        [DisplayName("代码/英文简称")]
        public string CD_SHORT_ENG { get; set; }

        [Persistent("CD_FULL_ENG")]
        [DisplayName("代码/英文名称")]
        public string CD_FULL_ENG { get; set; }

        [Persistent("APLY_STD")]
        [DisplayName("适用标准")]
        public string APLY_STD { get; set; }

        /// <summary>
        /// Shares its DisplayName with APLY_STD but maps to a different column, so the display
        /// labels alone cannot tell the two apart.
        /// </summary>
        [Persistent("APPLICATION_STD")]
        [DisplayName("适用标准")]
        public string APPLICATION_STD { get; set; }

        /// <summary>
        /// The entry date and time are kept as strings, so nothing here checks their format.
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        [Persistent("INS_TIME")]
        [DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        [Persistent("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP { get; set; }
    }
}
