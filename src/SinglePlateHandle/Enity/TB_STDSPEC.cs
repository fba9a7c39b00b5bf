using Newtonsoft.Json;
using System;
using SOA.Persistent;

namespace SinglePlateHandle.Enity
{
    /// 实体类 TB_STDSPEC
    /// </summary>
    [Serializable]
    [TableAttribute("TB_STDSPEC")]
    public class TB_STDSPEC
    {
        #region Model
        /// <summary>
        /// 标准号
        /// </summary>
        [PersistentAttribute("STDSPEC")]
        [System.ComponentModel.DisplayName("标准号")]
        public string STDSPEC { get; set; }
        #endregion Model
    }
}
