/*
 * A piece on the plate: x and y give its corner, l and w its size as placed, swapped if rotated,
 * and BOI the order item it came from.
 */
using dorrodor.IPD.Entity.IpdPs;

namespace SinglePlateHandle.Common
{
    public  class PlaceSquare
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string Ord_no { get; set; }

        public string ORD_ITEM { get; set; }
        public double x { get; set; }

        public double y { get; set; }

        /// <summary>
        /// 长
        /// </summary>
        public double l { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public double w { get; set; }

        public BP_ORDER_ITEM BOI;



    }
}
