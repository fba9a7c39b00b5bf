using SOA.Persistent;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 资材管理_临时数据表
    /// B_PS_050
    /// </summary>
    public class TEMP_DATA
    {
        /// <summary>
        /// 钢板号
        /// </summary>
        [Persistent("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }

        /// <summary>
        /// 替代率
        /// </summary>
        [Persistent("SUB_RATE")]
        [DisplayName("订单替代率")]
        public decimal? SUB_RATE { get; set; }

        /// <summary>
        /// 有效替代率
        /// </summary>
        [Persistent("EFF_RATE")]
        [DisplayName("有效替代率")]
        public decimal? EFF_RATE { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /// <summary>
        /// 订单明细
        /// </summary>
        [Persistent("ORD_ITEM")]
        [DisplayName("订单明细号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// 订单欠量
        /// </summary>
        [Persistent("DEF_NUM")]
        [DisplayName("欠量")]
        public int? DEF_NUM { get; set; }


        /// <summary>
        /// 缓冲区钢板欠量
        /// </summary>
        [Persistent("SLAB_LACK_NUM")]
        [DisplayName("缓冲区欠量")]
        public int? SLAB_LACK_NUM { get; set; }

        /// <summary>
        /// 实际订单欠量
        /// </summary>
        [Persistent("LACK_NUM")]
        [DisplayName("实际欠量")]
        public int? LACK_NUM { get; set; }

        /// <summary>
        /// 缓冲区欠量区分
        /// </summary>
        [Persistent("SLAB_LACK_FLG")]
        [DisplayName("缓冲区欠量区分")]
        public string SLAB_LACK_FLG { get; set; }

        /// <summary>
        /// 替代数量
        /// </summary>
        [Persistent("SUB_NUM")]
        [DisplayName("替代数量")]
        public int? SUB_NUM { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        [Persistent("SUB_PRI")]
        [DisplayName("优先级")]
        public string SUB_PRI { get; set; }

        /// <summary>
        /// 最终确定FLG
        /// </summary>
        [Persistent("CON_FLG")]
        [DisplayName("确认FLG")]
        public string CON_FLG { get; set; }

        /// <summary>
        /// 使用FLG
        /// </summary>
        [Persistent("USE_FLG")]
        [DisplayName("使用FLG")]
        public string USE_FLG { get; set; }

        /// <summary>
        /// 替代类型
        /// </summary>
        [Persistent("SUB_KND")]
        [DisplayName("替代类型")]
        public string SUB_KND { get; set; }
        /// <summary>
        /// 缺失内容
        /// </summary>
        [Persistent("SUB_LACK_CON")]
        [DisplayName("缺失内容")]
        public string SUB_LACK_CON { get; set; }

        /// <summary>
        /// 钢板长
        /// </summary>
        [Persistent("LEN")]
        [DisplayName("钢板长")]
        public string LEN { get; set; }
        /// <summary>
        /// 钢板宽
        /// </summary>
        [Persistent("WID")]
        [DisplayName("钢板宽")]
        public string WID { get; set; }

        /// <summary>
        /// 订单长
        /// </summary>
        [Persistent("ORD_LEN")]
        [DisplayName("订单长")]
        public string ORD_LEN { get; set; }

        /// <summary>
        /// 订单宽
        /// </summary>
        [Persistent("ORD_WID")]
        [DisplayName("订单宽")]
        public string ORD_WID { get; set; }

        /// <summary>
        /// 分板
        /// </summary>
        [Persistent("SPLITTING")]
        [DisplayName("分板")]
        public string SPLITTING { get; set; }
        /// <summary>
        /// 钢种
        /// </summary>
        [Persistent("STLGRD")]
        [DisplayName("钢种")]
        public string STLGRD { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        [Persistent("INV")]
        [DisplayName("仓库")]
        public string INV { get; set; }
        /// <summary>
        /// 标准
        /// </summary>
        [Persistent("STDSPEC")]
        [DisplayName("订单标准")]
        public string STDSPEC { get; set; }
        /// <summary>
        /// 客户交货期结束
        /// </summary>
        [Persistent("CUST_DEL_TO_DATE")]
        [DisplayName("客户交货期结束")]
        public string CUST_DEL_TO_DATE { get; set; }
        /// <summary>
        /// 试样号
        /// </summary>
        [Persistent("SMP_NO")]
        [DisplayName("试样号")]
        public string SMP_NO { get; set; }
        /// <summary>
        /// 是否并号
        /// </summary>
        [Persistent("IS_MERGE")]
        [DisplayName("是否并号")]
        public string IS_MERGE { get; set; }
        /// <summary>
        /// 是否替代
        /// </summary>
        [Persistent("IS_REPLACE")]
        [DisplayName("是否替代")]
        public string IS_REPLACE { get; set; }
        /// <summary>
        /// 科学替代
        /// </summary>
        [Persistent("Scientific_substitution")]
        [DisplayName("是否科学替代")]
        public string Scientific_substitution { get; set; }
        /// <summary>
        /// 替代价格
        /// </summary>
        [Persistent("ALTERNATIVE_PRICE")]
        [DisplayName("替代价格")]
        public string ALTERNATIVE_PRICE { get; set; }
        /// <summary>
        /// 现货价格
        /// </summary>
        [Persistent("GENUINE_PRICE")]
        [DisplayName("现货价格")]
        public string GENUINE_PRICE { get; set; }
        /// <summary>
        /// 损耗费
        /// </summary>
        [Persistent("BREAKAGE_COSTS")]
        [DisplayName("损耗费")]
        public string BREAKAGE_COSTS { get; set; }
        /// <summary>
        /// 切割费
        /// </summary>
        [Persistent("CUTTING_COSTS")]
        [DisplayName("切割费")]
        public string CUTTING_COSTS { get; set; }
        /// <summary>
        /// 运输费
        /// </summary>
        [Persistent("TRANSPORT_COSTS")]
        [DisplayName("运输费")]
        public string TRANSPORT_COSTS { get; set; }
        /// <summary>
        /// 检验费
        /// </summary>
        [Persistent("INSPECT_COSTS")]
        [DisplayName("检验费")]
        public string INSPECT_COSTS { get; set; }
        /// <summary>
        /// 牌号价格
        /// </summary>
        [Persistent("PRICE")]
        [DisplayName("牌号价格")]
        public string PRICE { get; set; }
        /// <summary>
        /// 现货价
        /// </summary>
        [Persistent("Spot_Price")]
        [DisplayName("现货价")]
        public string Spot_Price { get; set; }
        /// <summary>
        /// 废钢价
        /// </summary>
        [Persistent("Scrap_Price")]
        [DisplayName("废钢价")]
        public string SCRAP_PRICE { get; set; }
        /// <summary>
        /// 废钢重量
        /// </summary>
        [Persistent("STEEL_SCRAP_WGT")]
        [DisplayName("废钢重量")]
        public string STEEL_SCRAP_WGT { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        [Persistent("WGT")]
        [DisplayName("废钢重量")]
        public string WGT { get; set; }
        /// <summary>
        /// 吊装仓库
        /// </summary>
        [Persistent("HOISTING_WAREHOUSE", true)]
        [DisplayName("吊装仓库")]
        public string HOISTING_WAREHOUSE { get; set; }
        /// <summary>
        /// 吊装费用
        /// </summary>
        [Persistent("HOISTING_COSTS", true)]
        [DisplayName("吊装费用")]
        public string HOISTING_COSTS { get; set; }
        /// <summary>
        /// 是否小尺板
        /// </summary>
        [Persistent("IS_SMALL_PLATE", true)]
        [DisplayName("是否小尺板")]
        public string IS_SMALL_PLATE { get; set; }
        /// <summary>
        /// 毛利润
        /// </summary>
        [Persistent("PROFIT", true)]
        [DisplayName("毛利润")]
        public decimal PROFIT { get; set; }
        /// <summary>
        /// 有效信息-协议替代
        /// </summary>
        [Persistent("AGREEMENT", true)]
        [DisplayName("协议替代")]
        public string AGREEMENT { get; set; }

        /// <summary>
        /// 是否切割替代
        /// </summary>
        [Persistent("IsSMPLens", true)]
        [DisplayName("是否切割替代")]
        public string IsSMPLens { get; set; }

        /// <summary>
        /// 是否切割替代
        /// </summary>
        [Persistent("IsXAC", true)]
        [DisplayName("是否切割替代")]
        public string IsXAC { get; set; }
        /// <summary>
        /// 标记是否WG仓库替代
        /// </summary>
        [Persistent("IsWG", true)]
        [DisplayName("标记是否WG仓库替代")]
        public string IsWG { get; set; }
    }
}
