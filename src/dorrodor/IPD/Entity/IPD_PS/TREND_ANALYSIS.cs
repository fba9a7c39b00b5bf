using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_PS {
    /// <summary>
    /// TREND_ANALYSIS entity.
    /// </summary>
    [Serializable]
    [Table("TREND_ANALYSIS")]
    [JsonObject]
    public class TREND_ANALYSIS{

        /// <summary>
        /// 钢板号
        /// </summary>
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public String PLATE_NO { get; set; }
        /// <summary>
        /// 钢种
        /// </summary>
        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public String STLGRD { get; set; }
        /// <summary>
        /// 替代日期
        /// </summary>
        [Persistent("SUPERSED_TIME")]
        [DisplayName("替代日期")]
        public String SUPERSED_TIME { get; set; }
        /// <summary>
        /// 钢板规格
        /// </summary>
        [Persistent("PLATE_SIZE")]
        [DisplayName("钢板规格")]
        public String PLATE_SIZE { get; set; }
        /// <summary>
        /// 订单重量
        /// </summary>
        [Persistent("ORD_WGT")]
        [DisplayName("订单重量")]
        public String ORD_WGT { get; set; }
        /// <summary>
        /// 平均替代率
        /// </summary>
        [Persistent("AVE_SUP_RATE")]
        [DisplayName("平均替代率")]
        public String AVE_SUP_RATE { get; set; }
        /// <summary>
        /// 替代块数
        /// </summary>
        [Persistent("SUP_NUM")]
        [DisplayName("替代块数")]
        public String SUP_NUM { get; set; }
        /// <summary>
        /// 成材率
        /// </summary>
        [Persistent("YIELD_RATIO")]
        [DisplayName("成材率")]
        public String YIELD_RATIO { get; set; }
    }
}
