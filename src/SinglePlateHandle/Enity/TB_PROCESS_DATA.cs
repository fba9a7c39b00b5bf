using Newtonsoft.Json;
using System;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// 实体类 TB_PROCESS_DATA
    /// </summary>
    [Serializable]
    [TableAttribute("TB_PROCESS_DATA")]
    public class TB_PROCESS_DATA
    {
        #region Model
        /// <summary>
        /// 主键
        /// </summary>
        [PersistentAttribute("TIMESTAMP")]
        [System.ComponentModel.DisplayName("1970.1.1 8:00:00 至当前时间的毫秒数")]
		public  string  TIMESTAMP
		{get;set;}

        /// <summary>
        /// 现货钢板总数
        /// </summary>
        [PersistentAttribute("PLATE_CNT")]
        [System.ComponentModel.DisplayName("订单数")]
        public   int   PLATE_CNT     {   get;     set;   }
        /// <summary>
        /// 特殊订单总数
        /// </summary>
        [PersistentAttribute("ORD_CNT")]
        [System.ComponentModel.DisplayName("订单数")]
        public   int   ORD_CNT      {   get;     set;   }

        /// <summary>
        /// 最终结果数量
        /// </summary>
        [PersistentAttribute("RESULTS_CNT")]
        [System.ComponentModel.DisplayName("结果数")]
        public   int   RESULTS_CNT        {   get;     set;   }

        /// <summary>
        /// 暂时匹配数量
        /// </summary>
        [PersistentAttribute("TEMP_CNT")]
        [System.ComponentModel.DisplayName("初步匹配数量")]
        public   int   TEMP_CNT     {   get;     set;   }

        /// <summary>
        /// 开始时间
        /// </summary>
        [PersistentAttribute("START_TIME")]
        [System.ComponentModel.DisplayName("开始时间")]
        public   string   START_TIME      {   get;     set;   }

        /// <summary>
        /// 结束时间
        /// </summary>
        [PersistentAttribute("END_TIME")]
        [System.ComponentModel.DisplayName("结束时间")]
        public   string   END_TIME      {   get;     set;   }

        /// <summary>
        /// 替代系统类型
        /// </summary>
        [PersistentAttribute("TYPE")]
        [System.ComponentModel.DisplayName("替代系统")]
        public   string   TYPE      {   get;     set;   }

        /// <summary>
        /// 钢板号
        /// </summary>
        [PersistentAttribute("PLATE_NO")]
        [System.ComponentModel.DisplayName("钢板号")]
        public   string   PLATE_NO      {   get;     set;   }

        /// <summary>
        /// 订单号
        /// </summary>
        [PersistentAttribute("ORD_NO")]
        [System.ComponentModel.DisplayName("订单号")]
        public   string   ORD_NO      {   get;     set;   }

        /// <summary>
        /// 订单项次号
        /// </summary>
        [PersistentAttribute("ORD_ITEM")]
        [System.ComponentModel.DisplayName("订单项次号")]
        public   string   ORD_ITEM      {   get;     set;   }
        #endregion Model
    }
}
