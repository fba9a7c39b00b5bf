using System;
using SOA.Persistent;
using Newtonsoft.Json;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IPD_PS
{
    /// <summary>
    /// 订单化学成分表
    /// </summary>
    [Serializable, Table("QP_QLTY_CHEM"), JsonObject]
    public class QP_QLTY_CHEM
    {
        /// <summary>
        /// Parameterless constructor kept so the persistence layer and Newtonsoft.Json can create
        /// the row before filling properties by column name. CHEM_COMP_MIN, CHEM_COMP_MAX and
        /// CHEM_COMP_TGT are NUMBER(6,4) columns held as strings, so any comparison of a measured
        /// value against the limits must parse them first; string order is not numeric order, for
        /// example "0.1000" sorts before "0.0500" is false but "10.0" sorts before "9.0". Values
        /// must fit four decimals and six digits, so at most 99.9999.
        /// </summary>
        public QP_QLTY_CHEM() { }


        /**
         * ORD_NO 订单号
         * VARCHAR2(14) 
         * N
         * Y
         */
        [Persistent("ORD_NO"),DisplayName("订单号")]
        public string ORD_NO { get; set; }

        /**
         * ORD_ITEM 订单序列号
         * VARCHAR2(3) 
         * N
         * Y
         */
        [Persistent("ORD_ITEM"), DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /**
         * KND 分类
         * VARCHAR2(1) 
         * N
         * Y
         */
        [Persistent("KND"), DisplayName("分类")]
        public string KND { get; set; }

        /**
         * CHEM_COMP_CD 化学成分代码
         * VARCHAR2(4) 
         * N
         * Y
         */
        [Persistent("CHEM_COMP_CD"), DisplayName("化学成分代码")]
        public string CHEM_COMP_CD { get; set; }

        /**
         * FOMULA_CD 计算公式
         * VARCHAR2(1) 
         * N
         * Y
         */
        [Persistent("FOMULA_CD"), DisplayName("计算公式")]
        public string FOMULA_CD { get; set; }

        /**
         * CHEM_COMP_MIN 化学成分最小值
         * NUMBER(6,4) 
         * N
         * Y
         */
        [Persistent("CHEM_COMP_MIN"), DisplayName("化学成分最小值")]
        public string CHEM_COMP_MIN { get; set; }

        /**
         * CHEM_COMP_MAX 化学成分最大值
         * NUMBER(6,4) 
         * N
         * Y
         */
        [Persistent("CHEM_COMP_MAX"), DisplayName("化学成分最大值")]
        public string CHEM_COMP_MAX { get; set; }

        /**
         * CHEM_COMP_TGT 化学成分目标值
         * NUMBER(6,4) 
         * N
         * Y
         */
        [Persistent("CHEM_COMP_TGT"), DisplayName("化学成分目标值")]
        public string CHEM_COMP_TGT { get; set; }

        /**
         * INS_DATE 录入日期
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("INS_DATE"), DisplayName("录入日期")]
        public string INS_DATE { get; set; }

        /**
         * INS_TIME 录入时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("INS_TIME"), DisplayName("录入时间")]
        public string INS_TIME { get; set; }

        /**
         * UPD_DATE 修改日期
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("UPD_DATE"), DisplayName("修改日期")]
        public string UPD_DATE { get; set; }

        /**
         * UPD_TIME 修改时间
         * VARCHAR2(8) 
         * Y
         * Y
         */
        [Persistent("UPD_TIME"), DisplayName("修改时间")]
        public string UPD_TIME { get; set; }

        /**
         * UPD_EMP 修改人
         * VARCHAR2(6) 
         * Y
         * Y
         */
        [Persistent("UPD_EMP"), DisplayName("修改人")]
        public string UPD_EMP { get; set; }

        /**
         * RK KND最大排序
         * VARCHAR2(6) 
         * Y
         * Y
         */
        [Persistent("RK"), DisplayName("KND最大排序")]
        public string RK { get; set; }

       
    }
}
