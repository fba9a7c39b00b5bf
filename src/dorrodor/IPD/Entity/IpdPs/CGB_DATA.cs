using SOA.Persistent;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 存货档实体类
    /// </summary>
    public class CGB_DATA
    {
        /// <summary>
        /// 钢板号
        /// </summary>
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /// <summary>
        /// 订单明细号
        /// </summary>
        [Persistent("ORD_ITEM")]
        [DisplayName("订单明细号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// 欠量
        /// </summary>
        [Persistent("DEF_NUM")]
        [DisplayName("欠量")]
        public int? DEF_NUM { get; set; }
    }
}
