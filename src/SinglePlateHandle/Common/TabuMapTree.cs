/*
 * Stores recorded item orders as paths in a tree, so an order already tried can be recognised.
 * Each node holds one item and keys its children by ORD_NO + ORD_ITEM; add extends the path for a
 * sequence from a given index, and contains follows it. Search keeps one tree per first item and
 * calls both from index 1.
 */
using dorrodor.IPD.Entity.IpdPs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinglePlateHandle.Common
{
    /// <summary>
    /// 禁忌表存储使用树形结构，
    /// 将重复的根结点存储在一个子树下
    /// </summary>
   public class TabuMapTree
    {
        /// <summary>
        /// 当前节点
        /// </summary>
        public BP_ORDER_ITEM nodeSquare;

        /// <summary>
        /// Children keyed by ORD_NO + ORD_ITEM; items with the same joined key share one child.
        /// </summary>
        private Dictionary<string, TabuMapTree> sonTreeMap = new Dictionary<string, TabuMapTree>();

        public void add(IList<BP_ORDER_ITEM> squareList,int index)
        {
            if (index >= squareList.Count)
            {
                return;
            }


            // A node without an item takes the one at index as its own and goes on with the next.
            if (nodeSquare == null)
            {
                nodeSquare = squareList[index];
                index++;
                if (index >= squareList.Count)
                {
                    return;
                }
            }

            var squareNode = squareList[index];
            var id = squareNode.ORD_NO + squareNode.ORD_ITEM;
            if (sonTreeMap.Keys.Contains(id))
            {
                sonTreeMap[id].add(squareList, index + 1);
            }
            else
            {
                // A new child is created and handed the rest of the sequence.
                TabuMapTree tabuMapTreeNode = new TabuMapTree();
                tabuMapTreeNode.nodeSquare = squareNode;
                sonTreeMap.Add(id, tabuMapTreeNode);
                tabuMapTreeNode.add(squareList, index + 1);
            }
        }

        /// <summary>
        /// 判断是否已经存在（已经被禁用）
        /// </summary>
        /// <param name="squareList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool contains(IList<BP_ORDER_ITEM> squareList, int index)
        {
            // Reaching the end means every item from the starting index matched a path. Example:
            // after add of [A, B, C] from index 1, contains([A, B, C], 1) follows B, then C, and
            // returns true, while contains([A, C, B], 1) finds no child C and returns false. A
            // one-item sequence returns true at once.
            if (index >= squareList.Count)
            {
                return true;
            }

            var squareNode = squareList[index];
            var id = squareNode.ORD_NO + squareNode.ORD_ITEM;
            if (sonTreeMap.Keys.Contains(id))
            {
                return sonTreeMap[id].contains(squareList, index + 1);
            }
           

            return false;
        }

        public void show()
        {

            // Walks every descendant depth-first.
            foreach (string ss in sonTreeMap.Keys)
            {
                string id = sonTreeMap[ss].nodeSquare.ORD_NO;
                sonTreeMap[ss].show();
            }
        }

        /// <summary>
        /// 判断矩形是否相同
        /// </summary>
        /// <param name="square1"></param>
        /// <param name="square2"></param>
        /// <returns></returns>
        public bool isEq(Square square1, Square square2)
        {
            return square1.id.Equals(square2.id);
        }
    
}
}
