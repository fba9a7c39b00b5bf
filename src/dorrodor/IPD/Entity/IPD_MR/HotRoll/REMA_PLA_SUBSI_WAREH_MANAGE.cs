/*
 * Defines a record mapped by the SOA.Persistent layer to the REMA_PLA_SUBSI_WAREH_MANAGE table,
 * with one column per property as named in its Persistent attribute. Each row holds substitution
 * settings for a warehouse class (WAREH_MANAGE_CLASS): a rate, a special rate, a substitution
 * kind, delivery-date offsets, a priority and a process code. All of these are strings, so numeric
 * values such as RATE or the offsets must be parsed by the caller, and nothing stops a null or
 * non-numeric entry. It uses the same column names as the location-level record for
 * WAREH_MANAGE_CLASS and SUB_KND.
 */
using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_MR.HotRoll{
    /// <summary>
    /// REMA_PLA_SUBSI_WAREH_MANAGE entity.
    /// </summary>
    [Serializable]
    [Table("REMA_PLA_SUBSI_WAREH_MANAGE")]
    [JsonObject]
    public class REMA_PLA_SUBSI_WAREH_MANAGE{

        /// <summary>
        /// 主键ID
        /// </summary>
        [Persistent("PK")]
        [DisplayName("主键ID")]
        public String PK { get; set; }
        /// <summary>
        /// 仓库库别
        /// </summary>
        [Persistent("WAREH_MANAGE_CLASS")]
        [DisplayName("仓库库别")]
        public String WAREH_MANAGE_CLASS { get; set; }
        /// <summary>
        /// 替代率
        /// </summary>
        [Persistent("RATE")]
        [DisplayName("替代率")]
        public String RATE { get; set; }
        /// <summary>
        /// 特殊替代率
        /// </summary>
        [Persistent("SPECIAL_RATE")]
        [DisplayName("特殊替代率")]
        public String SPECIAL_RATE { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入日期")]
        public String INS_DATE { get; set; }
        /// <summary>
        /// 录入时刻
        /// </summary>
        [Persistent("INS_TIME")]
        [DisplayName("录入时刻")]
        public String INS_TIME { get; set; }
        /// <summary>
        /// 录入人员
        /// </summary>
        [Persistent("INS_EMP")]
        [DisplayName("录入人员")]
        public String INS_EMP { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        [Persistent("UPD_DATE")]
        [DisplayName("修改日期")]
        public String UPD_DATE { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [Persistent("UPD_TIME")]
        [DisplayName("修改时间")]
        public String UPD_TIME { get; set; }
        /// <summary>
        /// 修改人员
        /// </summary>
        [Persistent("UPD_EMP")]
        [DisplayName("修改人员")]
        public String UPD_EMP { get; set; }

        /// <summary>
        /// Substitution kind for the warehouse class, with the same C and P codes in its label as
        /// the location-level record. No value is enforced here.
        /// </summary>
        [Persistent("SUB_KND")]
        [DisplayName("替代类型( C-完全替代，P-退判替代)")]
        public String SUB_KND { get; set; }

        /// <summary>
        /// Offset applied to the earliest delivery date. It is a string, so the unit and sign are
        /// left to whoever reads it.
        /// </summary>
        [Persistent("BEF_DEL_DIFF")]
        [DisplayName("最早交货期偏移量")]
        public String BEF_DEL_DIFF { get; set; }

        /// <summary>
        /// Offset applied to the latest delivery date. Like BEF_DEL_DIFF, it is stored as unparsed
        /// text.
        /// </summary>
        [Persistent("AFT_DEL_DIFF")]
        [DisplayName("最晚交货期偏移量")]
        public String AFT_DEL_DIFF { get; set; }

        /// <summary>
        /// Priority stored as text, so comparing "10" and "9" as strings puts "10" first.
        /// </summary>
        [Persistent("PRIORITY")]
        [DisplayName("优先级")]
        public String PRIORITY { get; set; }

        /// <summary>
        /// Maps the PROC_CD column, whose display label reads as the non-substitution status.
        /// </summary>
        [Persistent("PROC_CD")]
        [DisplayName("不替代状态")]
        public String PROC_CD { get; set; }

        /// <summary>
        /// Maps the EXP_DATE column as a string with no date format enforced.
        /// </summary>
        [Persistent("EXP_DATE")]
        [DisplayName("优先级")]
        public String EXP_DATE { get; set; }
    }
}
