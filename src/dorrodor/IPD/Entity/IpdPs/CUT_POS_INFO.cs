/*
 * Holds two cut points, (POS_X_1, POS_Y_1) and (POS_X_2, POS_Y_2), and maps each coordinate to its
 * own column.
 */
using SOA.Persistent;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// The coordinates are decimal, so they default to 0 rather than null. An unset point therefore
    /// reads as the origin.
    /// </summary>
    public  class CUT_POS_INFO
    {
        /// <summary>
        /// 切割点X1
        /// </summary>
        [PersistentAttribute("POS_X_1")]
        [DisplayName("切割点X1")]
        public decimal POS_X_1 { get; set; }

        /// <summary>
        /// 切割点Y1
        /// </summary>
        [PersistentAttribute("POS_Y_1")]
        [DisplayName("切割点Y1")]
        public decimal POS_Y_1 { get; set; }
        /// <summary>
        /// 切割点X2
        /// </summary>
        [PersistentAttribute("POS_X_2")]
        [DisplayName("切割点X2")]
        public decimal POS_X_2 { get; set; }
        /// <summary>
        /// 切割点Y2
        /// </summary>
        [PersistentAttribute("POS_Y_2")]
        [DisplayName("切割点Y2")]
        public decimal POS_Y_2 { get; set; }
    }
}
