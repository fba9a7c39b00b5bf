using Newtonsoft.Json;
using System;
using SOA.Persistent;
namespace SinglePlateHandle.Enity
{
    /// 实体类 TB_NEW_PLATE
    /// </summary>
    [Serializable]
    [TableAttribute("TB_NEW_PLATE")]
    public class TB_NEW_PLATE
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
        /// 钢板号
        /// </summary>
        [PersistentAttribute("PLATE_NO")]
        [System.ComponentModel.DisplayName("钢板号")]
        public   string   PLATE_NO      {   get;     set;   }

        /// <summary>
        /// 发送方写入N，读取成功后变0，异常变1
        /// </summary>
        [PersistentAttribute("STATUS")]
        [System.ComponentModel.DisplayName("发送方写入N，读取成功后变0，异常变1")]
        public   string   STATUS        {   get;     set;   }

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
        /// 更新日期
        /// </summary>
        [PersistentAttribute("UPD_DATE")]
		[System.ComponentModel.DisplayName("更新日期")]
        public   string   UPD_DATE      {   get;     set;   }

        /// <summary>
        /// 更新时刻
        /// </summary>
        [PersistentAttribute("UPD_TIME")]
		[System.ComponentModel.DisplayName("更新时刻")]
        public   string   UPD_TIME      {   get;     set;   }

        /// <summary>
        /// 更新人员
        /// </summary>
        [PersistentAttribute("UPD_EMP")]
		[System.ComponentModel.DisplayName("更新人员")]
        public   string   UPD_EMP       {   get;     set;   }
        #endregion Model
    }
}
