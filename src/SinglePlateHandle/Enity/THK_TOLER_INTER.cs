/*
 * Represents a row of THK_TOLER_INTER for one plant PLT. It holds a thickness band from THK_MIN to
 * THK_MAX, a tolerance intersection INTER_RANGE and a lower-limit exceeding amount, plus insert
 * and update audit stamps. The integer PK is the only non-string field; all limits and ranges stay
 * text, so any reader has to parse them before doing arithmetic.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// Because THK_MIN and THK_MAX are strings, a plain string comparison misorders them. Ordinally
    /// "10" is less than "9", so a band from "9" to "10" would look inverted unless both are parsed
    /// as numbers first. An empty or null limit also passes into the object unchanged, and nothing
    /// here fixes the text format of INTER_RANGE.
    /// </summary>
    [Serializable]
    [TableAttribute("THK_TOLER_INTER")]
    public class THK_TOLER_INTER
    {
        /// <summary>
        /// 主键
        /// </summary>
        [PersistentAttribute("PK")]
        [System.ComponentModel.DisplayName("主键")]
        public int PK { get; set; }

        /// <summary>
        /// 工厂号
        /// </summary>
        [PersistentAttribute("PLT")]
        [System.ComponentModel.DisplayName("工厂号")]
        public string PLT { get; set; }

        /// <summary>
        /// 公差交集
        /// </summary>
        [PersistentAttribute("INTER_RANGE")]
        [System.ComponentModel.DisplayName("公差交集")]
        public string INTER_RANGE { get; set; }

        /// <summary>
        /// 厚度公差超限量
        /// </summary>
        [PersistentAttribute("LOWER_LIMIT_EXCEEDING")]
        [System.ComponentModel.DisplayName("厚度公差超限量")]
        public string LOWER_LIMIT_EXCEEDING { get; set; }

        /// <summary>
        /// 厚度上限
        /// </summary>
        [PersistentAttribute("THK_MAX")]
        [System.ComponentModel.DisplayName("厚度上限")]
        public string THK_MAX { get; set; }

        /// <summary>
        /// 厚度下限
        /// </summary>
        [PersistentAttribute("THK_MIN")]
        [System.ComponentModel.DisplayName("厚度下限")]
        public string THK_MIN { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [System.ComponentModel.DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
        [System.ComponentModel.DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [System.ComponentModel.DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [System.ComponentModel.DisplayName("更新日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [System.ComponentModel.DisplayName("更新时刻")]
        public string UPD_TIME { get; set; }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
        [System.ComponentModel.DisplayName("更新人员")]
        public string UPD_EMP { get; set; }
    }
}
