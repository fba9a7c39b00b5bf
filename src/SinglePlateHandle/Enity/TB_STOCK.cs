using Newtonsoft.Json;
using System;
using SOA.Persistent;
namespace SinglePlateHandle.Enity
{
    /// 实体类 TB_STOCK
    /// </summary>
    [Serializable]
    [TableAttribute("TB_STOCK")]
    public class TB_STOCK
    {
        #region Model
        /// <summary>
        /// 库存日期
        /// </summary>
        [PersistentAttribute("STOCK_DATE")]
        [System.ComponentModel.DisplayName("1970.1.1 8:00:00 至当前时间的毫秒数")]
        public   string   STOCK_DATE      {   get;     set;   }
        /// <summary>
        /// 余材库存
        /// </summary>
        [PersistentAttribute("PLATE_CNT")]
        [System.ComponentModel.DisplayName("余材库存数")]
        public   string   PLATE_CNT      {   get;     set;   }
        #endregion Model
    }
}
