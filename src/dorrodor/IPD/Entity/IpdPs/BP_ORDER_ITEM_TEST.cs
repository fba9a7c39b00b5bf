using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 查询平台缓冲区上台件数目
    /// </summary>
    [Serializable, Table("BP_ORDER_ITEM_TEST"), JsonObject]
    public class BP_ORDER_ITEM_TEST
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /// <summary>
        /// 订单序列号
        /// </summary>
        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// 厚度公差最小
        /// </summary>
        [Persistent("THK_TOL_MIN")]
        [DisplayName("厚度公差最小值")]
        public string THK_TOL_MIN { get; set; }

        /// <summary>
        /// 厚度公差最大
        /// </summary>
        [Persistent("THK_TOL_MAX")]
        [DisplayName("厚度公差最大值")]
        public string THK_TOL_MAX { get; set; }

        /// <summary>
        /// 记录状态
        /// </summary>
        [Persistent("REC_STS")]
        [DisplayName("状态")]
        public string REC_STS { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [Persistent("ORD_STS")]
        [DisplayName("订单状态")]
        public string ORD_STS { get; set; }

        /// <summary>
        /// 产品等级
        /// </summary>
        [Persistent("PROD_DGR")]
        [DisplayName("产品等级")]
        public string PROD_DGR { get; set; }

        /// <summary>
        /// 钢种代码
        /// </summary>
        [Persistent("STLGRD")]
        [DisplayName("钢种代码")]
        public string STLGRD { get; set; }

        /// <summary>
        /// 标准
        /// </summary>
        [Persistent("STDSPEC")]
        [DisplayName("标准代码")]
        public string STDSPEC { get; set; }

        /// <summary>
        /// 订单尺寸
        /// </summary>
        [Persistent("ORD_SIZE")]
        [DisplayName("订单尺寸")]
        public string ORD_SIZE { get; set; }

        /// <summary>
        /// 订单宽度
        /// </summary>
        [Persistent("ORD_WID")]
        [DisplayName("订单宽度")]
        public string ORD_WID { get; set; }

        /// <summary>
        /// 订单长度
        /// </summary>
        [Persistent("ORD_LEN")]
        [DisplayName("订单长度")]
        public string ORD_LEN { get; set; }

        /// <summary>
        /// 订单厚度
        /// </summary>
        [Persistent("ORD_THK")]
        [DisplayName("订单厚度")]
        public string ORD_THK { get; set; }

        /// <summary>
        /// 订单种类
        /// </summary>
        [Persistent("ORD_KND")]
        [DisplayName("订单种类")]
        public string ORD_KND { get; set; }

        /// <summary>
        /// 产品代码
        /// </summary>
        [Persistent("PROD_CD")]
        [DisplayName("产品代码")]
        public string PROD_CD { get; set; }

        /// <summary>
        /// 定尺种类
        /// </summary>
        [Persistent("SIZE_KND")]
        [DisplayName("定尺")]
        public string SIZE_KND { get; set; }

        /// <summary>
        /// 订单最小长度
        /// </summary>
        [Persistent("ORD_LEN_MIN")]
        [DisplayName("订单最小长度")]
        public string ORD_LEN_MIN { get; set; }

        /// <summary>
        /// 订单最大长度
        /// </summary>
        [Persistent("ORD_LEN_MAX")]
        [DisplayName("订单最大长度")]
        public string ORD_LEN_MAX { get; set; }

        /// <summary>
        /// 替代欠量数量
        /// </summary>
        [Persistent("SUB_LACK_NUM")]
        [DisplayName("替代欠量数量")]
        public int SUB_LACK_NUM { get; set; }

        /// <summary>
        /// 炼钢缓冲区欠量
        /// </summary>
        [Persistent("SLAB_LACK_NUM")]
        [DisplayName("炼钢缓冲区欠量")]
        public int SLAB_LACK_NUM { get; set; }

        /// <summary>
        /// 总欠量
        /// </summary>
        [Persistent("LACK_NUM")]
        [DisplayName("总欠量")]
        public int LACK_NUM { get; set; }

        /// <summary>
        /// 录入日
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("录入日")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [Persistent("INS_TIME")]
        [DisplayName("录入日")]
        public string INS_TIME { get; set; }

    }

}
