using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// 钢板替代品
    /// </summary>
    [Serializable]
    [Table("GP_PLATE_REPLACE")]
    [JsonObject]
    public class GP_PLATE_REPLACE
    {
        /// <summary>
        /// 00钢板号
        /// </summary>
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }
        /// <summary>
        /// 01是否余材替代
        /// </summary>
        [Persistent("TD_FL")]
        [DisplayName("是否余材替代")]
        public string TD_FL { get; set; }
        /// <summary>
        /// 02厚度
        /// </summary>
        [Persistent("THK")]
        [DisplayName("厚度")]
        public decimal THK { get; set; }
        /// <summary>
        /// 03宽度
        /// </summary>
        [Persistent("WID")]
        [DisplayName("宽度")]
        public decimal WID { get; set; }
        /// <summary>
        /// 04长度
        /// </summary>
        [Persistent("LEN")]
        [DisplayName("长度")]
        public decimal LEN { get; set; }
        /// <summary>
        /// 05录入时间
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入时间")]
        public string INS_DATE { get; set; }
        /// <summary>
        /// 06录入程序
        /// </summary>
        [Persistent("INS_PGM")]
        [DisplayName("录入程序")]
        public string INS_PGM { get; set; }

    }
}
