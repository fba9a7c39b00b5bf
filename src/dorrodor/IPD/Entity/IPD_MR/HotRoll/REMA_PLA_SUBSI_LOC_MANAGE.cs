/*
 * Defines a record that the SOA.Persistent layer maps to the REMA_PLA_SUBSI_LOC_MANAGE table
 * through the Table attribute, binding each property to the column named in its Persistent
 * attribute. Each row ties a warehouse class (WAREH_MANAGE_CLASS) and a storage location (LOC) to
 * substitution settings, SUB_MODE and SUB_KND, under the key PK. Every value is held as a string,
 * including the insert and update dates, times and staff fields, so nothing here parses or checks
 * formats. Serializable and JsonObject let instances cross process and JSON boundaries unchanged.
 */
using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_MR.HotRoll{
    /// <summary>
    /// REMA_PLA_SUBSI_LOC_MANAGE entity.
    /// </summary>
    [Serializable]
    [Table("REMA_PLA_SUBSI_LOC_MANAGE")]
    [JsonObject]
    public class REMA_PLA_SUBSI_LOC_MANAGE{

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
        /// 货位
        /// </summary>
        [Persistent("LOC")]
        [DisplayName("货位")]
        public String LOC { get; set; }
        /// <summary>
        /// 是否可替代
        /// </summary>
        [Persistent("SUB_MODE")]
        [DisplayName("是否可替代")]
        public String SUB_MODE { get; set; }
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
        /// Substitution kind for this location. The display label lists the codes C and P, but the
        /// property accepts any string, so code that branches on this value must handle other
        /// values, including null.
        /// </summary>
        [Persistent("SUB_KND")]
        [DisplayName("替代类型( C-完全替代，P-退判替代)")]
        public String SUB_KND { get; set; }
    }
}
