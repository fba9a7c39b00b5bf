using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// 质量系统：质量设计主表
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_MAIN")]
    [JsonObject]
    public class QP_QLTY_MATR_MAIN
    {
        /// <summary>
        /// KND最大排序
        /// </summary>
        [Persistent("RK")]
        [DisplayName("KND最大排序")]
        public string RK { get; set; }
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
        /// 质量设计分类
        /// </summary>
        [Persistent("KND")]
        [DisplayName("质量设计分类")]
        public string KND { get; set; }
        /// <summary>
        /// 试验项目大类
        /// </summary>
        [Persistent("ITEM_CLASS")]
        [DisplayName("试验项目大类")]
        public string ITEM_CLASS { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        [Persistent("UPD_DATE")]
        [DisplayName("")]
        public string UPD_DATE { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [Persistent("UPD_TIME")]
        [DisplayName("")]
        public string UPD_TIME { get; set; }
        /// <summary>
        /// 复样标记
        /// </summary>
        [Persistent("RE_TEST_FL")]
        [DisplayName("复样标记")]
        public string RE_TEST_FL { get; set; }
        /// <summary>
        /// 化验标准
        /// </summary>
        [Persistent("HAA")]
        [DisplayName("")]
        public string HAA { get; set; }
        /// <summary>
        /// 化学检验项目-C
        /// </summary>
        [Persistent("HAB")]
        [DisplayName("")]
        public string HAB { get; set; }
        /// <summary>
        /// 化学检验项目-SI
        /// </summary>
        [Persistent("HAC")]
        [DisplayName("")]
        public string HAC { get; set; }
        /// <summary>
        /// 化学检验项目-MN
        /// </summary>
        [Persistent("HAD")]
        [DisplayName("")]
        public string HAD { get; set; }
        /// <summary>
        /// 化学检验项目-S
        /// </summary>
        [Persistent("HAE")]
        [DisplayName("")]
        public string HAE { get; set; }
        /// <summary>
        /// 化学检验项目-P
        /// </summary>
        [Persistent("HAF")]
        [DisplayName("")]
        public string HAF { get; set; }
        /// <summary>
        /// 化学检验项目-AL
        /// </summary>
        [Persistent("HAG")]
        [DisplayName("")]
        public string HAG { get; set; }
        /// <summary>
        /// 化学检验项目-NB
        /// </summary>
        [Persistent("HAH")]
        [DisplayName("")]
        public string HAH { get; set; }
        /// <summary>
        /// 化学检验项目-V
        /// </summary>
        [Persistent("HAI")]
        [DisplayName("")]
        public string HAI { get; set; }
        /// <summary>
        /// 化学检验项目-TI
        /// </summary>
        [Persistent("HAJ")]
        [DisplayName("")]
        public string HAJ { get; set; }
        /// <summary>
        /// 化学检验项目-N
        /// </summary>
        [Persistent("HAK")]
        [DisplayName("")]
        public string HAK { get; set; }
        /// <summary>
        /// 化学检验项目-RE
        /// </summary>
        [Persistent("HAL")]
        [DisplayName("")]
        public string HAL { get; set; }
        /// <summary>
        /// 力学检验项目
        /// </summary>
        [Persistent("HBA")]
        [DisplayName("")]
        public string HBA { get; set; }
        /// <summary>
        /// 试样方向
        /// </summary>
        [Persistent("HCA")]
        [DisplayName("")]
        public string HCA { get; set; }
        /// <summary>
        /// 试样加工状态
        /// </summary>
        [Persistent("HCB")]
        [DisplayName("")]
        public string HCB { get; set; }
        /// <summary>
        /// 冲击试验条件
        /// </summary>
        [Persistent("HCC")]
        [DisplayName("")]
        public string HCC { get; set; }
        /// <summary>
        /// 冲击试样类别
        /// </summary>
        [Persistent("HCD")]
        [DisplayName("")]
        public string HCD { get; set; }
        /// <summary>
        /// 冲击试验方向
        /// </summary>
        [Persistent("HCE")]
        [DisplayName("")]
        public string HCE { get; set; }
        /// <summary>
        /// 冲击试样厚度
        /// </summary>
        [Persistent("HCF")]
        [DisplayName("")]
        public string HCF { get; set; }
        /// <summary>
        /// Z方向试验份数要求
        /// </summary>
        [Persistent("HCG")]
        [DisplayName("")]
        public string HCG { get; set; }
        /// <summary>
        /// 厚度特殊要求
        /// </summary>
        [Persistent("HCH")]
        [DisplayName("")]
        public string HCH { get; set; }
        /// <summary>
        /// 化学指标级
        /// </summary>
        [Persistent("HCI")]
        [DisplayName("")]
        public string HCI { get; set; }
        /// <summary>
        /// 力学指标级
        /// </summary>
        [Persistent("HCJ")]
        [DisplayName("")]
        public string HCJ { get; set; }
        /// <summary>
        /// 非金属夹杂物A级
        /// </summary>
        [Persistent("HCK")]
        [DisplayName("")]
        public string HCK { get; set; }
        /// <summary>
        /// 非金属夹杂物B级
        /// </summary>
        [Persistent("HCL")]
        [DisplayName("")]
        public string HCL { get; set; }
        /// <summary>
        /// 是否带工艺眼和操作条件要求
        /// </summary>
        [Persistent("HDA")]
        [DisplayName("")]
        public string HDA { get; set; }
        /// <summary>
        /// 是否有边交货要求
        /// </summary>
        [Persistent("HEA")]
        [DisplayName("")]
        public string HEA { get; set; }
        /// <summary>
        /// 是否有NACE要求，及NACE要求的内容
        /// </summary>
        [Persistent("HJA")]
        [DisplayName("")]
        public string HJA { get; set; }
        /// <summary>
        /// 其他特殊技术要求
        /// </summary>
        [Persistent("HZA")]
        [DisplayName("")]
        public string HZA { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [Persistent("INS_DATE")]
        [DisplayName("")]
        public string INS_DATE { get; set; }
        /// <summary>
        /// 录入时间
        /// </summary>
        [Persistent("INS_TIME")]
        [DisplayName("")]
        public string INS_TIME { get; set; }
        /// <summary>
        /// 试料设置标识
        /// </summary>
        [Persistent("HDB")]
        [DisplayName("")]
        public string HDB { get; set; }

        #region 对应订单的标准常规
        /// <summary>
        /// 交货状态
        /// </summary>
        [Persistent("HA0")]
        [DisplayName("（常规）")]
        public string HA0 { get; set; }
        /// <summary>
        /// 化学检验项目-C
        /// </summary>
        [Persistent("HA1")]
        [DisplayName("（常规）")]
        public string HA1 { get; set; }
        /// <summary>
        /// 化学检验项目-SI
        /// </summary>
        [Persistent("HA2")]
        [DisplayName("（常规）")]
        public string HA2 { get; set; }
        /// <summary>
        /// 化学检验项目-MN
        /// </summary>
        [Persistent("HA3")]
        [DisplayName("（常规）")]
        public string HA3 { get; set; }
        /// <summary>
        /// 化学检验项目-S
        /// </summary>
        [Persistent("HA4")]
        [DisplayName("（常规）")]
        public string HA4 { get; set; }
        /// <summary>
        /// 化学检验项目-P
        /// </summary>
        [Persistent("HA5")]
        [DisplayName("（常规）")]
        public string HA5 { get; set; }
        /// <summary>
        /// 化学检验项目-AL
        /// </summary>
        [Persistent("HA6")]
        [DisplayName("（常规）")]
        public string HA6 { get; set; }
        /// <summary>
        /// 化学检验项目-NB
        /// </summary>
        [Persistent("HA7")]
        [DisplayName("（常规）")]
        public string HA7 { get; set; }
        /// <summary>
        /// 化学检验项目-V
        /// </summary>
        [Persistent("HA8")]
        [DisplayName("（常规）")]
        public string HA8 { get; set; }
        /// <summary>
        /// 化学检验项目-TI
        /// </summary>
        [Persistent("HA9")]
        [DisplayName("（常规）")]
        public string HA9 { get; set; }
        /// <summary>
        /// 化学检验项目-N
        /// </summary>
        [Persistent("HB0")]
        [DisplayName("（常规）")]
        public string HB0 { get; set; }
        /// <summary>
        /// 化学检验项目-RE
        /// </summary>
        [Persistent("HB1")]
        [DisplayName("（常规）")]
        public string HB1 { get; set; }
        /// <summary>
        /// 化学检验项目-ON
        /// </summary>
        [Persistent("HB2")]
        [DisplayName("（常规）")]
        public string HB2 { get; set; }
        /// <summary>
        /// 化学检验项目-H
        /// </summary>
        [Persistent("HB3")]
        [DisplayName("（常规）")]
        public string HB3 { get; set; }
        /// <summary>
        /// 化学检验项目-CU
        /// </summary>
        [Persistent("HB4")]
        [DisplayName("（常规）")]
        public string HB4 { get; set; }
        /// <summary>
        /// 化学检验项目-CR
        /// </summary>
        [Persistent("HB5")]
        [DisplayName("（常规）")]
        public string HB5 { get; set; }
        /// <summary>
        /// 化学检验项目-NI
        /// </summary>
        [Persistent("HB6")]
        [DisplayName("（常规）")]
        public string HB6 { get; set; }
        /// <summary>
        /// 化学检验项目-MO
        /// </summary>
        [Persistent("HB7")]
        [DisplayName("（常规）")]
        public string HB7 { get; set; }
        /// <summary>
        /// 化学检验项目-OTHER
        /// </summary>
        [Persistent("HB8")]
        [DisplayName("（常规）")]
        public string HB8 { get; set; }
        /// <summary>
        /// 力学检验项目-YS
        /// </summary>
        [Persistent("HC0")]
        [DisplayName("（常规）")]
        public string HC0 { get; set; }
        /// <summary>
        /// 力学检验项目-TS
        /// </summary>
        [Persistent("HC1")]
        [DisplayName("（常规）")]
        public string HC1 { get; set; }
        /// <summary>
        /// 力学检验项目-EL
        /// </summary>
        [Persistent("HC2")]
        [DisplayName("（常规）")]
        public string HC2 { get; set; }
        /// <summary>
        /// 力学检验项目-YSP
        /// </summary>
        [Persistent("HC3")]
        [DisplayName("（常规）")]
        public string HC3 { get; set; }
        /// <summary>
        /// 力学检验项目-EL1
        /// </summary>
        [Persistent("HC4")]
        [DisplayName("（常规）")]
        public string HC4 { get; set; }
        /// <summary>
        /// 力学检验项目-EL2
        /// </summary>
        [Persistent("HC5")]
        [DisplayName("（常规）")]
        public string HC5 { get; set; }
        /// <summary>
        /// 力学检验项目-AKV1
        /// </summary>
        [Persistent("HC6")]
        [DisplayName("（常规）")]
        public string HC6 { get; set; }
        /// <summary>
        /// 力学检验项目-AKV2
        /// </summary>
        [Persistent("HC7")]
        [DisplayName("（常规）")]
        public string HC7 { get; set; }
        /// <summary>
        /// 试验方向-LAKV
        /// </summary>
        [Persistent("HD0")]
        [DisplayName("（常规）")]
        public string HD0 { get; set; }
        /// <summary>
        /// 试验方向-TAKV
        /// </summary>
        [Persistent("HD1")]
        [DisplayName("（常规）")]
        public string HD1 { get; set; }
        /// <summary>
        /// 试验方向-HAKV
        /// </summary>
        [Persistent("HD2")]
        [DisplayName("（常规）")]
        public string HD2 { get; set; }
        /// <summary>
        /// 无损检测类型及等级
        /// </summary>
        [Persistent("HE0")]
        [DisplayName("（常规）")]
        public string HE0 { get; set; }
        /// <summary>
        /// 取样方式
        /// </summary>
        [Persistent("HF0")]
        [DisplayName("（常规）")]
        public string HF0 { get; set; }
        /// <summary>
        /// 检测方法
        /// </summary>
        [Persistent("HFZ")]
        [DisplayName("（常规）")]
        public string HFZ { get; set; }
        /// <summary>
        /// 特殊检验-
        /// </summary>
        [Persistent("HJ0")]
        [DisplayName("（常规）")]
        public string HJ0 { get; set; }
        /// <summary>
        /// 特殊检验
        /// </summary>
        [Persistent("HR0")]
        [DisplayName("（常规）")]
        public string HR0 { get; set; }
        /// <summary>
        /// 带工艺眼试板
        /// </summary>
        [Persistent("HK0")]
        [DisplayName("（常规）")]
        public string HK0 { get; set; }
        /// <summary>
        /// 边部强制性交货
        /// </summary>
        [Persistent("HN0")]
        [DisplayName("（常规）")]
        public string HN0 { get; set; }
        /// <summary>
        /// 特殊要求
        /// </summary>
        [Persistent("HZ0")]
        [DisplayName("（常规）")]
        public string HZ0 { get; set; }
        /// <summary>
        /// 熔炼方法及浇祝方法
        /// </summary>
        [Persistent("HON")]
        [DisplayName("ON（常规）")]
        public string HON { get; set; }
        /// <summary>
        /// 质量系数
        /// </summary>
        [Persistent("HH")]
        [DisplayName("H（常规）")]
        public string HH { get; set; }
        /// <summary>
        /// 备注信息-OTHER
        /// </summary>
        [Persistent("HOTHER")]
        [DisplayName("OTHER（常规）")]
        public string HOTHER { get; set; }

        /// <summary>
        /// 取试料部位
        /// </summary>
        [Persistent("SMP_LOC")]
        [DisplayName("取试料部位（常规）")]
        public string SMP_LOC { get; set; }

        /// <summary>
        /// 取试料长度
        /// </summary>
        [Persistent("SMP_LEN")]
        [DisplayName("取试料长度（常规）")]
        public string SMP_LEN { get; set; }


        /// <summary>
        /// 复样数量，必须为整数。
        /// </summary>
        [Persistent("PRE_SMP_QTY")]
        [DisplayName("复样数量（常规）")]
        public string PRE_SMP_QTY { get; set; }

        /// <summary>
        /// 检验标识
        /// </summary>
        [Persistent("TEST_FL")]
        [DisplayName("检验标识（常规）")]
        public string TEST_FL { get; set; }
        /// <summary>
        /// 是否做普板。
        /// </summary>
        [Persistent("SMP_ADD_FL")]
        [DisplayName("是否做普（常规）")]
        public string SMP_ADD_FL { get; set; }
        /// <summary>
        /// 复样长度
        /// </summary>
        [Persistent("PRE_SMP_LEN")]
        [DisplayName("复样长度（常规）")]
        public string PRE_SMP_LEN { get; set; }
        /// <summary>
        /// 试料是否可以复用
        /// </summary>
        [Persistent("REUSE")]
        [DisplayName("是否复用（常规）")]
        public string REUSE { get; set; }
        /// <summary>
        /// 化学检验项目-FE
        /// </summary>
        [Persistent("HF1")]
        [DisplayName("HF1（常规）")]
        public string HF1 { get; set; }
        /// <summary>
        /// 化学成分允许波动范围
        /// </summary>
        [Persistent("HFA")]
        [DisplayName("HFA（PHWT）")]
        public string HFA { get; set; }
        /// <summary>
        /// 脱氧熔炼方法
        /// </summary>
        [Persistent("HFB")]
        [DisplayName("HFB（PHWT）")]
        public string HFB { get; set; }
        #endregion
    }
}
