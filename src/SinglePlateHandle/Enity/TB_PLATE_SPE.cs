using SOA.Persistent;
using System;
using System.ComponentModel;

namespace SinglePlateHandle.Enity
{
    /// <summary>
    /// 实体类 TB_PLATE_SPE
    /// </summary>
    [Serializable]
    [TableAttribute("TB_PLATE_SPE")]
    public class TB_PLATE_SPE
    {

        /// <summary>
        /// 钢板index
        /// </summary>
        [PersistentAttribute("PK")]
        [DisplayName("主键")]
        public int PK { get; set; }

        /// <summary>
        /// 钢板号
        /// </summary>
        [PersistentAttribute("PLATE_NO")]
        [DisplayName("钢板号")]
        public string PLATE_NO { get; set; }

        /// <summary>
        /// 钢板状态
        /// </summary>
        [PersistentAttribute("PLATE_FLG")]
        [DisplayName("钢板状态")]
        public string PLATE_FLG { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [PersistentAttribute("PLATE_CON")]
        [DisplayName("备注")]
        public string PLATE_CON { get; set; }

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
        /// 进程代码
        /// </summary>
        [PersistentAttribute("PROC_CD")]
        [DisplayName("进程代码")]
        public string PROC_CD { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [PersistentAttribute("IS_DELETE")]
        [DisplayName("是否删除")]
        public string IS_DELETE { get; set; }
    }
}
