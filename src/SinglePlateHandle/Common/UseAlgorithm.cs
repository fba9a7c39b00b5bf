/*
 * Builds an Instance from an item list and a plate, converting the plate's LEN and WID to doubles,
 * and runs the sorted-rotation search1 rather than the tabu search.
 */
using dorrodor.IPD.Entity.IpdPs;
using System;
using System.Collections.Generic;

namespace SinglePlateHandle.Common
{
    public class UseAlgorithm
    {
        public Solution solution(List<BP_ORDER_ITEM> list, GP_PLATE plate)
        {
            Instance instance = new Instance();
            instance.squareList = list;
            instance.plate_no = plate.PLATE_NO;
            instance.l = Convert.ToDouble(plate.LEN);
            instance.w = Convert.ToDouble(plate.WID);
            Search search = new Search(instance);
            Solution solution =  search.search1();

            return solution;
        }
    }
}
