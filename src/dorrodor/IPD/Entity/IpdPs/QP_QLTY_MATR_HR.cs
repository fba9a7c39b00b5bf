/*
 * Holds one order item's HR quality design values, two numbered grade fields and two numbered type
 * fields, all strings.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design requirement, group HR (TELMEREX.QP_QLTY_MATR_HR), per order item.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR_HR")]
    [JsonObject]
    public class QP_QLTY_MATR_HR
    {
        [Persistent("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }

        [Persistent("ORD_ITEM")]
        [DisplayName("订单序列号")]
        public string ORD_ITEM { get; set; }

        /// <summary>
        /// Numbered 1 and 2 with no third slot; a third value would need its own column and
        /// property.
        /// </summary>
        [Persistent("ACD_DFT_GRD1")]
        [DisplayName("ACD_DFT_GRD1")]
        public string ACD_DFT_GRD1 { get; set; }

        [Persistent("ACD_DFT_GRD2")]
        [DisplayName("ACD_DFT_GRD2")]
        public string ACD_DFT_GRD2 { get; set; }

        /// <summary>
        /// The same column names, ACD_DFT_TYP1 and ACD_DFT_TYP2, also appear in QP_TEST_RSLT_HR.
        /// </summary>
        [Persistent("ACD_DFT_TYP1")]
        [DisplayName("ACD_DFT_TYP1")]
        public string ACD_DFT_TYP1 { get; set; }

        [Persistent("ACD_DFT_TYP2")]
        [DisplayName("ACD_DFT_TYP2")]
        public string ACD_DFT_TYP2 { get; set; }
    }
}
