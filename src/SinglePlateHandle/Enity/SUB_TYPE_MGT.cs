/*
 * Maps one row of the SUB_TYPE_MGT table to a plain object. Each property names its column through
 * PersistentAttribute and its Chinese label through DisplayName. Every value, including the IS_RUN
 * flag, is held as a string with no checks or defaults.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;



namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// The table name comes from TableAttribute rather than from the class name. The column strings
    /// in the attributes below must match that table.
    /// </summary>
    [Serializable]
    [TableAttribute("SUB_TYPE_MGT")]
    public class SUB_TYPE_MGT
    {
        [PersistentAttribute("PK")]
        [System.ComponentModel.DisplayName("主键ID")]
        public string PK { get; set; }
        [PersistentAttribute("PLT")]
        [System.ComponentModel.DisplayName("工厂")]
        public string PLT { get; set; }

        /// <summary>
        /// Insert and update moments are split into separate date and time strings, so ordering
        /// rows by moment needs both fields read together.
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [System.ComponentModel.DisplayName("录入日期")]
        public string INS_DATE { get; set; }
        [PersistentAttribute("INS_TIME")]
        [System.ComponentModel.DisplayName("录入时刻")]
        public string INS_TIME { get; set; }
        [PersistentAttribute("INS_EMP")]
        [System.ComponentModel.DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        [PersistentAttribute("UPD_DATE")]
        [System.ComponentModel.DisplayName("修改日期")]
        public string UPD_DATE { get; set; }
        [PersistentAttribute("UPD_TIME")]
        [System.ComponentModel.DisplayName("修改时间")]
        public string UPD_TIME { get; set; }
        [PersistentAttribute("UPD_EMP")]
        [System.ComponentModel.DisplayName("修改人员")]
        public string UPD_EMP { get; set; }

        [PersistentAttribute("SUB_TYPE")]
        [System.ComponentModel.DisplayName("替代类型")]
        public string SUB_TYPE { get; set; }
        [PersistentAttribute("IS_RUN")]
        [System.ComponentModel.DisplayName("是否启用")]
        public string IS_RUN { get; set; }
    }
}
