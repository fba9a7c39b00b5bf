using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// BASEPRICE1 entity.
    /// </summary>
    [Serializable]
    [Table("BASEPRICE1")]
    [JsonObject]
    public class BASEPRICE1{

        /// <summary>
        /// 钢种
        /// </summary>
        [Persistent("TRADENO")]
        [DisplayName("钢种")]
        public String TRADENO { get; set; }
        /// <summary>
        /// 交货状态
        /// </summary>
        [Persistent("DELIDESCRIPTION")]
        [DisplayName("交货状态")]
        public String DELIDESCRIPTION { get; set; }
        /// <summary>
        /// 品种
        /// </summary>
        [Persistent("TRADENOTYPE")]
        [DisplayName("品种")]
        public String TRADENOTYPE { get; set; }
        /// <summary>
        /// 基价
        /// </summary>
        [Persistent("BASEPRICE")]
        [DisplayName("基价")]
        public String BASEPRICE { get; set; }
    }
}
