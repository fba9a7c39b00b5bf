using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Test result (QP_TEST_RSLT) as GetQP_TEST_RSLT returns it; no column is read by the code.
    /// </summary>
    [Serializable]
    [Table("QP_TEST_RSLT")]
    [JsonObject]
    public class QP_TEST_RSLT
    {
    }
}
