/*
 * Carries filter values for a plate query: a START_TIME/END_TIME window, plus optional string
 * filters for plate number, plant, process code, steel grade and applied standard. DateTime is a
 * value type, so when the dates are not set they hold DateTime.MinValue rather than null.
 */
using System;

namespace dorrodor.IPD.Entity.IPD_PS.QueryArgs
{
    public class GpPlateQueryArgs
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime START_TIME
        {
            get;set;
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime END_TIME
        {
            get; set;
        }

        /// <summary>
        /// 钢板号
        /// </summary>
        public string PLATE_NO { get; set; }

        /// <summary>
        /// 轧制厂
        /// </summary>
        public string PLT
        {
            get;set;
        }

        public string PROC_CD
        {
            get;set;
        }

        public string STLGRD
        {
            get;set;
        }

        public string APLY_STDSPEC
        {
            get;set;
        }
    }
}
