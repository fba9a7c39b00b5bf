using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Quality design (QP_QLTY_MATR) as GetQP_QLTY_MATR returns it; no column is read by the code.
    /// </summary>
    [Serializable]
    [Table("QP_QLTY_MATR")]
    [JsonObject]
    public class QP_QLTY_MATR
    {
    }
}
