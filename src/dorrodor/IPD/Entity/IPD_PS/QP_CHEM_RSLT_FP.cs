/*
 * Holds one chemical composition result record as a plain property bag with no logic of its own.
 * Each property is tagged with a Persistent column name and a DisplayName label, and the class is
 * tagged with the table name QP_CHEM_RSLT_FP.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// Serializable and JsonObject mark instances for runtime serialization and for
    /// Newtonsoft.Json. CHEM_RSLT is a non-nullable decimal, so a new instance holds 0 until it is
    /// set. Every other field, including update date and time, is a string that starts as null.
    /// </summary>
    [Serializable]
    [Table("QP_CHEM_RSLT_FP")]
    [JsonObject]
    public class QP_CHEM_RSLT_FP
    {
        /// <summary>
        /// 00试样号
        /// </summary>
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }
        /// <summary>
        /// 01取样位置
        /// </summary>
        [Persistent("SMP_CUT_LOC")]
        [DisplayName("取样位置")]
        public string SMP_CUT_LOC { get; set; }
        /// <summary>
        /// 02成分代码
        /// </summary>
        [Persistent("CHEM_COMP_CD")]
        [DisplayName("成分代码")]
        public string CHEM_COMP_CD { get; set; }
        /// <summary>
        /// 03计算公式
        /// </summary>
        [Persistent("FOMULA_CD")]
        [DisplayName("计算公式")]
        public string FOMULA_CD { get; set; }
        /// <summary>
        /// 04修约值
        /// </summary>
        [Persistent("CHEM_RSLT")]
        [DisplayName("修约值")]
        public decimal CHEM_RSLT { get; set; }
        /// <summary>
        /// 05成分是否合格（Y/N）
        /// </summary>
        [Persistent("CHEM_DSC")]
        [DisplayName("成分是否合格（Y/N）")]
        public string CHEM_DSC { get; set; }
        /// <summary>
        /// 06修改日期
        /// </summary>
        [Persistent("UPD_DATE")]
        [DisplayName("修改日期")]
        public string UPD_DATE { get; set; }
        /// <summary>
        /// 07修改时间
        /// </summary>
        [Persistent("UPD_TIME")]
        [DisplayName("修改时间")]
        public string UPD_TIME { get; set; }
        /// <summary>
        /// 08修改人
        /// </summary>
        [Persistent("UPD_EMP")]
        [DisplayName("修改人")]
        public string UPD_EMP { get; set; }
        /// <summary>
        /// 09检验设备
        /// </summary>
        [Persistent("TEST_EQT")]
        [DisplayName("检验设备")]
        public string TEST_EQT { get; set; }

    }
}
