using SOA.Persistent;
using System;
using System.ComponentModel;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// 实体类 TB_SPECIAL_ORD
    /// </summary>
    [Serializable]
    [TableAttribute("TB_SPECIAL_ORD")]
    public class TB_SPECIAL_ORD
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [PersistentAttribute("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /// <summary>
        /// 订单探项次号
        /// </summary>
        [PersistentAttribute("ORD_ITEM")]
        [DisplayName("订单探项次号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [PersistentAttribute("ORD_FLG")]
        [DisplayName("订单状态")]
        public string ORD_FLG { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("ORD_CON")]
        [DisplayName("备注")]
        public string ORD_CON { get; set; }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
        [DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
        [DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /// <summary>
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
        [DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [DisplayName("更新日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [DisplayName("更新时刻")]
        public string UPD_TIME { get; set; }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
        [DisplayName("更新人员")]
        public string UPD_EMP { get; set; }
        /// <summary>
        /// 是否完全替代
        /// </summary>
        [PersistentAttribute("IS_FULL")]
        [DisplayName("是否完全替代")]
        public string IS_FULL { get; set; }

        /// <summary>
        /// 是否部分替代
        /// </summary>
        [PersistentAttribute("IS_PART")]
        [DisplayName("是否部分替代")]
        public string IS_PART { get; set; }

    }
}
