/*
 * Maps GP_ZZP_YJ rows to string properties for persistence and JSON; the Persistent attribute
 * binds each property to the column of the same name, and DisplayName gives it a caption.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// Every property is a string, flags, dates and status included. A check such as whether BL_FL
    /// is set or whether JZ_DATE has passed needs the caller to parse the text, for example with
    /// CommonUtils.StrToDateTime, which returns the given fallback for text it cannot read.
    /// </summary>
    [Serializable]
    [Table("GP_ZZP_YJ")]
    [JsonObject]
    public class GP_ZZP_YJ
    {
        /// <summary>
        /// 00钢板号
        /// </summary>
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }
        /// <summary>
        /// 01处置意见部门
        /// </summary>
        [Persistent("CZYJ_BM")]
        [DisplayName("处置意见部门")]
        public string CZYJ_BM { get; set; }
        /// <summary>
        /// 02处置意见
        /// </summary>
        [Persistent("CZYJ_NR")]
        [DisplayName("处置意见")]
        public string CZYJ_NR { get; set; }
        /// <summary>
        /// 03是否保留
        /// </summary>
        [Persistent("BL_FL")]
        [DisplayName("是否保留")]
        public string BL_FL { get; set; }
        /// <summary>
        /// 04截止保留时间
        /// </summary>
        [Persistent("JZ_DATE")]
        [DisplayName("截止保留时间")]
        public string JZ_DATE { get; set; }
        /// <summary>
        /// 05保留责任人
        /// </summary>
        [Persistent("JZ_EMP_CD")]
        [DisplayName("保留责任人")]
        public string JZ_EMP_CD { get; set; }
        /// <summary>
        /// 06处置单位
        /// </summary>
        [Persistent("CZ_CLASS")]
        [DisplayName("处置单位")]
        public string CZ_CLASS { get; set; }
        /// <summary>
        /// 07最迟处置结束日期
        /// </summary>
        [Persistent("CZ_DATE")]
        [DisplayName("最迟处置结束日期")]
        public string CZ_DATE { get; set; }
        /// <summary>
        /// 08最迟处置结束日期
        /// </summary>
        [Persistent("CZYJ_DATE")]
        [DisplayName("最迟处置结束日期")]
        public string CZYJ_DATE { get; set; }
        /// <summary>
        /// 09状态
        /// </summary>
        [Persistent("PROC_CD")]
        [DisplayName("状态")]
        public string PROC_CD { get; set; }

    }
}
