/*
 * Holds one outbound interface message row; all eight columns are strings, TIMESTAMP and
 * PROCESSTIME included.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Outbound interface message row (TBDIPDO), built by GetTBDIBKDPDO and inserted.
    /// </summary>
    [Serializable]
    [Table("TBDIPDO")]
    [JsonObject]
    public class TBDIPDO
    {
        [Persistent("TIMESTAMP")]
        [DisplayName("TIMESTAMP")]
        public string TIMESTAMP { get; set; }

        [Persistent("SERIALNO")]
        [DisplayName("SERIALNO")]
        public string SERIALNO { get; set; }

        /// <summary>
        /// Per its display name this is the key, a queue id such as BKDYC0001, and messages that
        /// must keep their order share one QUEUEID.
        /// </summary>
        [Persistent("QUEUEID")]
        [DisplayName("主键，BKDYC0001 ，有时序先后顺序的必须用同一个QUEUEID")]
        public string QUEUEID { get; set; }

        [Persistent("HEADER")]
        [DisplayName("HEADER")]
        public string HEADER { get; set; }

        /// <summary>
        /// Per its display name the sender writes N, a successful read sets 0 and an error sets 1.
        /// </summary>
        [Persistent("STATUS")]
        [DisplayName("发送方写入N，读取成功后变0，异常变1")]
        public string STATUS { get; set; }

        [Persistent("PROCESSTIME")]
        [DisplayName("PROCESSTIME")]
        public string PROCESSTIME { get; set; }

        [Persistent("DESCRIPTION")]
        [DisplayName("DESCRIPTION")]
        public string DESCRIPTION { get; set; }

        /// <summary>
        /// Per its display name the first 10 characters record the FORMID, for example BKD001 or
        /// BKD002.
        /// </summary>
        [Persistent("DATA")]
        [DisplayName("前10位记录FORMID(例如：BKD001/BKD002)")]
        public string DATA { get; set; }
    }
}
