using Newtonsoft.Json;
using System;
using SOA.Persistent;
using System.ComponentModel;
namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// 钢种，前端要展示库别名称
    /// </summary>
    [Serializable]
    [Table("GP_STLGRD")]
    [JsonObject]
    public class GP_STLGRD
    {
        /// <summary>
        /// 00钢种
        /// </summary>
        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD { get; set; }
        /// <summary>
        /// 01库别名称
        /// </summary>
        [Persistent("STEEL_GRD_DETAIL")]
        [DisplayName("库别名称")]
        public string STEEL_GRD_DETAIL { get; set; }

    }
}
