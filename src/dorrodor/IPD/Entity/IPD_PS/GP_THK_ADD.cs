/*
 * Maps GP_THK_ADD rows through the Persistent attributes, binding each property to the column of
 * the same name with a display caption; every value, the numeric limits and the additive included,
 * is held as a string.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// Because the limits are strings, convert them before any range check, for example with
    /// CommonUtils.StrToDecimal, since as text "10" sorts before "9". Filling this type with
    /// CommonUtils.DataTableToList also needs string columns, because it copies cells without
    /// conversion.
    /// </summary>
    [Serializable]
    [Table("GP_THK_ADD")]
    public class GP_THK_ADD
    {
        /// <summary>
        /// 00用途
        /// </summary>
        [Persistent("ENDUSE_CD")]
        [DisplayName("用途")]
        public string ENDUSE_CD { get; set; }
        /// <summary>
        /// 01厚度最小 大于
        /// </summary>
        [Persistent("THK_MIN")]
        [DisplayName("厚度最小 大于")]
        public string THK_MIN { get; set; }
        /// <summary>
        /// 02厚度最大 小于等于
        /// </summary>
        [Persistent("THK_MAX")]
        [DisplayName("厚度最大 小于等于")]
        public string THK_MAX { get; set; }
        /// <summary>
        /// 03宽度最小 大于
        /// </summary>
        [Persistent("WID_MIN")]
        [DisplayName("宽度最小 大于")]
        public string WID_MIN { get; set; }
        /// <summary>
        /// 04宽度最大 小于等于
        /// </summary>
        [Persistent("WID_MAX")]
        [DisplayName("宽度最大 小于等于")]
        public string WID_MAX { get; set; }
        /// <summary>
        /// 05厚度负加值
        /// </summary>
        [Persistent("THK_ADD")]
        [DisplayName("厚度负加值")]
        public string THK_ADD { get; set; }
        /// <summary>
        /// 06录入日
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入日")]
        public string INS_DATE { get; set; }
        /// <summary>
        /// 07录入者
        /// </summary>
        [Persistent("INS_EMP")]
        [DisplayName("录入者")]
        public string INS_EMP { get; set; }
        /// <summary>
        /// 08是否再用
        /// </summary>
        [Persistent("USE_CD")]
        [DisplayName("是否再用")]
        public string USE_CD { get; set; }

    }
}
