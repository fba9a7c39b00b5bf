/*
 * Describes one cut point, given by X and Y, together with the order and order item it belongs to
 * and that order's length and width.
 */
using SOA.Persistent;
using System.ComponentModel;

namespace dorrodor.IPD.Entity.IpdPs
{
    /// <summary>
    /// All six properties are strings, coordinates and sizes included, unlike the decimal
    /// coordinates in CUT_POS_INFO, so callers must parse them before doing arithmetic. This class
    /// has no TableAttribute, Serializable or JsonObject attribute.
    /// </summary>
    public class CUT_ORD_INFO
    {
        /// <summary>
        /// 切割点X
        /// </summary>
        [PersistentAttribute("POS_X")]
        [DisplayName("切割点X")]
        public string POS_X { get; set; }
        /// <summary>
        /// 切割点Y
        /// </summary>
        [PersistentAttribute("POS_Y")]
        [DisplayName("切割点Y")]
        public string POS_Y { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [PersistentAttribute("ORD_NO")]
        [DisplayName("订单号")]
        public string ORD_NO { get; set; }
        /// <summary>
        /// 订单项次号
        /// </summary>
        [PersistentAttribute("ORD_ITEM")]
        [DisplayName("订单项次号")]
        public string ORD_ITEM { get; set; }
        /// <summary>
        /// 订单长
        /// </summary>
        [PersistentAttribute("ORD_LEN")]
        [DisplayName("订单长")]
        public string ORD_LEN { get; set; }
        /// <summary>
        /// 订单宽
        /// </summary>
        [PersistentAttribute("ORD_WID")]
        [DisplayName("订单宽")]
        public string ORD_WID { get; set; }
    }
}
