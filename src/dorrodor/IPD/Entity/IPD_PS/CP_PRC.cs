/*
 * Serializable, JSON-enabled mapping for table CP_PRC that declares no columns.
 */
using Newtonsoft.Json;
using System;
using SOA.Persistent;
namespace dorrodor.IPD.Entity.IPD_PS
{
    [Serializable]
    [Table("CP_PRC")]
    [JsonObject]
    public class CP_PRC
    {

    }
}
