using System;
using SOA.Persistent;
using Newtonsoft.Json;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    ///钢板替代_确认表
    /// </summary>
    [Serializable, Table("SUPERSEDE_CONFIRAM"), JsonObject]
    public class SUPERSEDE_CONFIRAM
    {
        /// <summary>
        /// Parameterless constructor used by the persistence layer and JSON deserialisation.
        /// PLATE_NO and STATE are the only columns marked not null; STATE records the confirmation
        /// outcome, Y for a confirmed substitution and N for a refused one, so code reading it
        /// should not treat other or empty values as either. SURPLUS_THK, SURPLUS_WID, SURPLUS_LEN
        /// and SURPLUS_PER are VARCHAR2(50), whereas THK, WID and LEN are NUMBER columns, so the
        /// surplus figures must be parsed before any comparison with the plate size.
        /// </summary>
        public SUPERSEDE_CONFIRAM() { }

        /**
         * PLATE_NO 钢板号
         * VARCHAR2(14)
         * N
         * Y
         */
        [Persistent("PLATE_NO"), DisplayName("钢板号")]
        public string PLATE_NO { get; set; }


        /**
         * PROC_CD 进程代码
         * VARCHAR2(1) 
         * Y
         * Y
         */
        [Persistent("PROC_CD"), DisplayName("进程代码")]
        public string PROC_CD { get; set; }

        /**
         * THK 厚度
         * NUMBER(2) 
         * Y
         * Y
         */
        [Persistent("THK"), DisplayName("厚度")]
        public string THK { get; set; }

        /**
         * WID 宽度
         * NUMBER(4) 
         * Y
         * Y
         */
        [Persistent("WID"), DisplayName("宽度")]
        public string WID { get; set; }

        /**
         * LEN 长度
         * NUMBER(6) 
         * Y
         * Y
         */
        [Persistent("LEN"), DisplayName("长度")]
        public string LEN { get; set; }

        /**
         * SURPLUS_THK 剩余厚度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_THK"), DisplayName("剩余厚度")]
        public string SURPLUS_THK { get; set; }

        /**
         * SURPLUS_WID 剩余宽度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_WID"), DisplayName("剩余宽度")]
        public string SURPLUS_WID { get; set; }

        /**
         * SURPLUS_LEN 剩余长度
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_LEN"), DisplayName("剩余长度")]
        public string SURPLUS_LEN { get; set; }

        /**
         * SURPLUS_Per 剩余百分比
         * VARCHAR2(50) 
         * Y
         * Y
         */
        [Persistent("SURPLUS_PER"), DisplayName("剩余百分比")]
        public string SURPLUS_PER { get; set; }

        /**
         * ORD_NO 订单号
         * VARCHAR2(14) 
         * Y
         * Y
         */
        [Persistent("ORD_NO"), DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /**
         * ORD_ITEM 订单序列号
         * VARCHAR2(3) 
         * Y
         * Y
         */
        [Persistent("ORD_ITEM"), DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /**
         * INS_DATE 录入日期
         * VARCHAR2(8)
         * Y
         * Y
         */
        [Persistent("INS_DATE"), DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /**
         * INS_TIME 录入时刻
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("INS_TIME"), DisplayName("录入时刻")]
        public string INS_TIME { get; set; }

        /**
         * INS_EMP 录入人员
         * VARCHAR2(60) 
         * Y
         * Y
         */
        [Persistent("INS_EMP"), DisplayName("录入人员")]
        public string INS_EMP { get; set; }

        /**
         * 替代记录状态
         * VARCHAR2(50)
         * N
         * Y
         */
        [Persistent("STATE"), DisplayName("替代记录状态(Y 确认替代 / N 拒绝替代)")]
        public string STATE { get; set; }
    }
}
