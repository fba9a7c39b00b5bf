/*
 * Holds one slab row as two string columns, the slab number and its heat number, mapped by the
 * Table and Persistent attributes and serializable by .NET and Json.NET.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using SOA.Persistent;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// Slab (TELMEREX.FP_SLAB).
    /// </summary>
    [Serializable]
    [Table("FP_SLAB")]
    [JsonObject]
    public class FP_SLAB
    {
        [Persistent("SLAB_NO")]
        [DisplayName("SLAB_NO")]
        public string SLAB_NO { get; set; }

        [Persistent("HEAT_NO")]
        [DisplayName("HEAT_NO")]
        public string HEAT_NO { get; set; }
    }
}
