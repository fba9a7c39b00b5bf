using SOA.Persistent;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 存货档实体类
    /// </summary>
    public class COM_DATA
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
        /// 完全替代未找到信息
        /// </summary>
        [Persistent("NULL_FULL")]
        [DisplayName("完全替代未找到信息")]
        public string NULL_FULL { get; set; }

        /// <summary>
        /// 部分替代未找到信息
        /// </summary>
        [Persistent("NULL_PART")]
        [DisplayName("部分替代未找到信息")]
        public string NULL_PART { get; set; }

        /// <summary>
        /// 标准
        /// </summary>
        [Persistent("STDSPEC")]
        [DisplayName("标准")]
        public string STDSPEC { get; set; }

        /// <summary>
        /// 百分率
        /// </summary>
        [Persistent("Rate")]
        [DisplayName("百分率")]
        public string Rate { get; set; }

        /// <summary>
        /// 热处理
        /// </summary>
        [Persistent("Heat")]
        [DisplayName("热处理")]
        public string Heat { get; set; }

        /// <summary>
        /// 探伤
        /// </summary>
        [Persistent("Flaw")]
        [DisplayName("探伤")]
        public string Flaw { get; set; }

        /// <summary>
        /// 切边
        /// </summary>
        [Persistent("Cut")]
        [DisplayName("切边")]
        public string Cut { get; set; }

        /// <summary>
        /// 物理特性
        /// </summary>
        [Persistent("Phy")]
        [DisplayName("物理特性")]
        public string Phy { get; set; }

        /// <summary>
        /// 化学特性
        /// </summary>
        [Persistent("Chem")]
        [DisplayName("化学特性")]
        public string Chem { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        [Persistent("War")]
        [DisplayName("仓库")]
        public string War { get; set; }

        /// <summary>
        /// 厚度公差
        /// </summary>
        [Persistent("Thk")]
        [DisplayName("厚度公差")]
        public string Thk { get; set; }
    }
}
