/*
 * Carries what one packing run needs: the order items, the plate number, the plate size l by w,
 * and whether items may be turned 90°.
 */
using dorrodor.IPD.Entity.IpdPs;
using System.Collections.Generic;

namespace SinglePlateHandle.Common
{
    public  class Instance
    {
       public List<BP_ORDER_ITEM> squareList;

        /// <summary>
        /// 钢板号
        /// </summary>
        public string plate_no { get; set; }


        public double l { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public double w { get; set; }


        public bool isRotateEnable = true;
    }
}
