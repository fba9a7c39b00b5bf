using Newtonsoft.Json;
using System;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// 实体类 TB_PLATE_MANUAL
    /// </summary>
    [Serializable]
    [TableAttribute("TB_PLATE_MANUAL")]
    public partial class TB_PLATE_MANUAL
    {
        #region Model
        /// <summary>
        /// 主键
        /// </summary>
        [PersistentAttribute("ID")]
		[System.ComponentModel.DisplayName("主键")]
		public  string  ID
		{get;set;}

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
        public   string   ORD_NO        {   get;     set;   }

        /// <summary>
        /// 序列号
        /// </summary>
        [PersistentAttribute("ORD_ITEM")]
        [System.ComponentModel.DisplayName("序列号")]
        public   string   ORD_ITEM      {   get;     set;   }

        /// <summary>
        /// 是否切割
        /// </summary>
        [PersistentAttribute("IS_CUTTING")]
        [System.ComponentModel.DisplayName("是否切割")]
        public   string   IS_CUTTING        {   get;     set;   }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("INS_DATE")]
		[System.ComponentModel.DisplayName("录入日期")]
        public   string   INS_DATE      {   get;     set;   }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("INS_TIME")]
		[System.ComponentModel.DisplayName("录入时刻")]
        public   string   INS_TIME      {   get;     set;   }

        /// <summary>
        /// 返回结果
        /// </summary>
        [PersistentAttribute("RETURN_RESULTS")]
        [System.ComponentModel.DisplayName("返回结果")]
        public   string   RETURN_RESULTS        {   get;     set;   }

        /// <summary>
        /// 工厂
        /// </summary>
        [PersistentAttribute("PLT")]
        [System.ComponentModel.DisplayName("工厂")]
        public   string   PLT        {   get;     set;   }

        /// <summary>
        /// 录入日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
        [System.ComponentModel.DisplayName("录入日期")]
        public string UPD_DATE { get; set; }

        /// <summary>
        /// 录入时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
        [System.ComponentModel.DisplayName("录入时刻")]
        public string UPD_TIME { get; set; }
        #endregion Model
    }
}
