using Newtonsoft.Json;
using System;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// 实体类
    /// </summary>
    [Serializable]
    [TableAttribute("ONWAY_PLA_FUNGIBLE_SPECI")]
    [JsonObjectAttribute]
    public class ONWAY_PLA_FUNGIBLE_SPECI
    {
        #region Model
        /// <summary>
        /// 主键ID
        /// </summary>
        [PersistentAttribute("PK")]
		[System.ComponentModel.DisplayName("主键ID")]
        public   string   PK            {   get;     set;   }

        /// <summary>
        /// 起始库
        /// </summary>
        [PersistentAttribute("START_LIBRARY")]
		[System.ComponentModel.DisplayName("起始库")]
        public   string   START_LIBRARY {   get;     set;   }

        /// <summary>
        /// 目标库
        /// </summary>
        [PersistentAttribute("END_LIBRARY")]
		[System.ComponentModel.DisplayName("目标库")]
        public   string   END_LIBRARY   {   get;     set;   }

        /// <summary>
        /// 切割能力
        /// </summary>
        [PersistentAttribute("CUT_ABILITY")]
		[System.ComponentModel.DisplayName("切割能力")]
        public   string   CUT_ABILITY   {   get;     set;   }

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
        /// 录入人员
        /// </summary>
        [PersistentAttribute("INS_EMP")]
		[System.ComponentModel.DisplayName("录入人员")]
        public   string   INS_EMP       {   get;     set;   }

        /// <summary>
        /// 修改日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
		[System.ComponentModel.DisplayName("修改日期")]
        public   string   UPD_DATE      {   get;     set;   }

        /// <summary>
        /// 修改时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
		[System.ComponentModel.DisplayName("修改时刻")]
        public   string   UPD_TIME      {   get;     set;   }

        /// <summary>
        /// 替代类型
        /// </summary>
        [PersistentAttribute("SUB_TYPE")]
		[System.ComponentModel.DisplayName("替代类型")]
        public   string   SUB_TYPE      {   get;     set;   }
        #endregion Model
    }
}
