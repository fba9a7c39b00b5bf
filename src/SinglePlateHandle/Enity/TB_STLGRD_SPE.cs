/*
 * Stores one steel-grade entry of TB_STLGRD_SPE: the grade code STLGRD with a remark, the IS_FULL
 * and IS_PART substitution flags, and insert/update audit stamps. Its flag and stamp fields mirror
 * those of TB_ORD_SPE and TB_ORD_NOSPE, so code handling the flags can treat the three tables
 * alike.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// PK is a string here, unlike the int PK of TB_PLATE_SPE and THK_TOLER_INTER, so keys from
    /// those tables need converting before they can be compared with it. No setter trims or checks
    /// STLGRD, so "AB" and "AB " are kept as different values.
    /// </summary>
    [Serializable]
    [TableAttribute("TB_STLGRD_SPE")]
    public class TB_STLGRD_SPE
    {
        /// <summary>
        /// 主键
        /// </summary>
        [PersistentAttribute("PK")]
        [DisplayName("主键")]
        public string PK { get; set; }

        /// <summary>
        /// 钢种
        /// </summary>
        [PersistentAttribute("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("STLGRD_CON")]
        [DisplayName("备注")]
        public string STLGRD_CON { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
        [DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [DisplayName("更新日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [DisplayName("更新时刻")]
        public string UPD_TIME { get; set; }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
        [DisplayName("更新人员")]
        public string UPD_EMP { get; set; }
        /// <summary>
        /// 是否完全替代
        /// </summary>
        [PersistentAttribute("IS_FULL")]
        [DisplayName("是否完全替代")]
        public string IS_FULL { get; set; }

        /// <summary>
        /// 是否部分替代
        /// </summary>
        [PersistentAttribute("IS_PART")]
        [DisplayName("是否部分替代")]
        public string IS_PART { get; set; }
    }
}
