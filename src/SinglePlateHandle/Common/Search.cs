/*
 * Packs order items onto one plate and searches for the item order that covers the most area.
 * evaluate lays items out greedily in a given order and scores the layout; search runs a tabu
 * search that shuffles the order, skips orders already recorded in the TabuMapTree forest, and
 * keeps the best per round and overall; search1 instead sorts items largest first and tries each
 * cyclic rotation of that order. Both keep their progress in the public list and Solution fields,
 * so getInitSolution or getInitSolution1 must run first, as the two search methods do.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SinglePlateHandle.Common
{
    public class Search
    {
        /// <summary>
        /// Current item order; it starts as instance.squareList itself, and each search method
        /// replaces it with a new list before changing the order.
        /// </summary>
        public List<BP_ORDER_ITEM> initGhh;
        /// <summary>
        /// The order that produced bestSolution.
        /// </summary>
        public List<BP_ORDER_ITEM> bestGh;
        /// <summary>
        /// Best order of the current round of search; the next round shuffles from it.
        /// </summary>
        public List<BP_ORDER_ITEM> LocalGh;
        public List<BP_ORDER_ITEM> tempGh;

        /// <summary>
        /// Round t in which bestSolution was last replaced.
        /// </summary>
        public int bestT;
        public Solution bestSolution;
        public Solution LocalSolution;
        public Solution tempSolution;

        /// <summary>
        /// Round counter for search; it starts at 0 from its default.
        /// </summary>
        public int t;

        /// <summary>
        /// Rounds and candidates per round for search, which lowers both for short lists. Because
        /// its loops use &lt;=, each runs one more time than the value: 20 gives 21 rounds of 21
        /// candidates.
        /// </summary>
        public int MAX_GEN = 20;
        public int N = 20;




        public Random random;

        public Instance instance;
        /// <summary>
        /// 长
        /// </summary>
        private double L;

       

        /// <summary>
        /// 宽
        /// </summary>
        private double W;

        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Tabu list as a forest: each tree is keyed by the ORD_NO + ORD_ITEM of a recorded order's
        /// first item and holds the rest of that order as a path.
        /// </summary>
        private Dictionary<string, TabuMapTree> tabuTreeMap = new Dictionary<string, TabuMapTree>();



        /// <summary>
        /// Copies the plate length into L (x direction) and width into W (y direction); the item
        /// list is shared, not copied, until getInitSolution or getInitSolution1 replaces initGhh
        /// with a new list.
        /// </summary>
        public Search(Instance instance)
        {
            this.instance = instance;
            initGhh = instance.squareList;
            this.L = instance.l;
            this.W = instance.w;
           
        }

        /// <summary>
        /// Each round draws N + 1 random orders of the previous round's best, records and scores
        /// those not already tabu, and keeps the round's highest rate. Needs at least one item,
        /// because judge reads the first element.
        /// </summary>
        public Solution search()
        {
            getInitSolution();
            // Sizes the search to the list: 5 or fewer items gives 5, 6 to 10 gives 10, 11 to 20
            // gives 15, and more keeps 20. For 8 items the first test sets 15, then the else-if
            // sets 10.
            if (initGhh.Count <= 20)
            {
                MAX_GEN = 15;
                N = 15;
            }
            if (initGhh.Count <= 5)
            {
                MAX_GEN = 5;
                N = 5;
            }
            else if (initGhh.Count <= 10)
            {
                MAX_GEN = 10;
                N = 10;
            }

            while (t <= MAX_GEN)
            {
                int g = 0;
                LocalSolution = new Solution();
                LocalSolution.rate = 0;
                while (g <= N)
                {
                    // Each candidate is a fresh random permutation of initGhh, not a small change
                    // to it.
                    tempGh = generateNewGh(initGhh, tempGh);
                    // Orders already recorded are skipped without scoring. With a single item
                    // every order is the same, so after the first candidate all later ones are
                    // tabu.
                    if (!judge(tempGh))
                    {
                        // Recording before scoring means that within this Search an order is
                        // scored only once, even if the shuffle draws it again.
                        enterTabooList(tempGh);
                        tempSolution = evaluate(tempGh);
                        if (tempSolution.rate > LocalSolution.rate)
                        {
                            LocalGh = tempGh;
                            LocalSolution = tempSolution;
                        }
                    }
                    else
                    {

                    }
                    g++;
                }
                // The >= lets a later round with an equal rate replace the best one. A round where no
                // evaluation beat the empty start has no layout and replaces nothing.
                if (LocalSolution.squareList != null && LocalSolution.rate >= bestSolution.rate)
                {
                    bestT = t;
                    bestGh = LocalGh;
                    bestSolution = LocalSolution;
                }

                // The next round shuffles from this round's best; if no candidate scored above 0,
                // LocalGh keeps its earlier value.
                initGhh = LocalGh;
                t++;
            }
            // Logs the item count, the count of placed pieces, the plate number and the rate of
            // the best layout.
            logger.InfoFormat("*组合匹配*---匹配订单数【{0}】==>>匹配到的订单数【{1}】==>>钢板号【{2}】==>>利用率【{3}】", bestSolution.squareList.Count, bestSolution.placeSquareList.Count, bestSolution.instance.plate_no, bestSolution.rate);

            return bestSolution;
        }

        /// <summary>
        /// 自定义算法
        /// </summary>
        /// <returns></returns>
        public Solution search1()
        {
            // Sorts items by length, then width, both descending, and scores that order as the
            // first best. Each pass rotates initGhh left by one in place, so n passes try every
            // cyclic rotation, the last being the sorted order again. A rotation replaces the best
            // only with a strictly higher rate, so ties keep the earlier order.
            getInitSolution1();
            for (int i = 0; i < initGhh.Count; i++)
            {
                LocalSolution = new  Solution();
                LocalSolution.rate = 0;
                tempGh = generateNewGh1(initGhh, tempGh);
                tempSolution = evaluate(tempGh);
                if (tempSolution.rate > bestSolution.rate)
                {
                    bestGh = tempGh;
                    bestSolution = tempSolution;
                }
            }

            logger.InfoFormat("*组合匹配*---匹配订单数【{0}】==>>匹配到的订单数【{1}】==>>钢板号【{2}】==>>利用率【{3}】", bestSolution.squareList.Count, bestSolution.placeSquareList.Count, bestSolution.instance.plate_no, bestSolution.rate);

            return bestSolution;
        }

        /// <summary>
        /// 解决方案评分
        /// </summary>
        /// <param name="squareList"></param>
        /// <returns></returns>
        public Solution evaluate(List<BP_ORDER_ITEM> squareList)
        {
            // Lays items out in list order: each takes the first point in placePointList where it
            // fits unrotated, or, if rotation is allowed, the first where it fits turned 90°. An
            // item that fits nowhere is left out of placeSquareList. ToList copies squareList, so
            // later reordering of the caller's list leaves solution.squareList as scored.
            Solution solution = new Solution();
            solution.instance = instance;
            solution.squareList = squareList.ToList(); 

            List<PlaceSquare> placeSquareList = new List<PlaceSquare>();//面积块集合 看占用面积
            //可放置点：从填入的矩形的右上方顶点向右、向上取得
            List<PlacePoint> placePointList = new List<PlacePoint>();


            // The plate corner is the only starting point; every later point comes from a placed
            // piece.
            placePointList.Add(new PlacePoint(0,0));
            for (int i = 0; i < squareList.Count; i++)
            {
                PlacePoint placePointSelected = null;//当前选中的点
                bool isPlace = false;
                BP_ORDER_ITEM currentSquare = squareList[i];
                for (int j = 0; j < placePointList.Count; j++)
                {
                    placePointSelected = placePointList[j];
                    //旋转之前
                    PlaceSquare placeSquare = new PlaceSquare();
                    placeSquare.x = placePointSelected.x;
                    placeSquare.y = placePointSelected.y;
                    placeSquare.l = Convert.ToDouble(currentSquare.ORD_LEN);
                    placeSquare.w = Convert.ToDouble(currentSquare.ORD_WID);
                    placeSquare.Ord_no = currentSquare.ORD_NO;
                    placeSquare.ORD_ITEM = currentSquare.ORD_ITEM;
                    placeSquare.BOI = currentSquare;
                    // isOverlap checks both the plate edges and every piece already placed.
                    if (!isOverlap(placeSquareList, placeSquare))
                    {
                        isPlace = true;
                        // The used point is dropped, so no other piece can start there.
                        placePointList.RemoveAt(j);
                        //添加面积块
                        PlaceSquare ps = new PlaceSquare();
                        ps.x = placePointSelected.x;
                        ps.y = placePointSelected.y;
                        ps.l = Convert.ToDouble(currentSquare.ORD_LEN);
                        ps.w = Convert.ToDouble(currentSquare.ORD_WID);
                        ps.Ord_no = currentSquare.ORD_NO;
                        ps.ORD_ITEM = currentSquare.ORD_ITEM;
                        ps.BOI = currentSquare;
                        placeSquareList.Add(ps);


                        //添加可选点
                        placePointList.Add(new PlacePoint(placePointSelected.x + Convert.ToDouble(currentSquare.ORD_LEN), placePointSelected.y));
                        // Adds the corner to the right of the piece and the one above it. Example:
                        // a 4 x 5 piece at (0,0) on a 10 x 5 plate adds (4,0) and (0,5); (0,5) is
                        // on the plate edge, and isOverlap rejects any piece of positive width
                        // there.
                        placePointList.Add(new PlacePoint(placePointSelected.x, placePointSelected.y + Convert.ToDouble(currentSquare.ORD_WID)));
                        // Points are reshuffled at random after each placement, so the same item
                        // order can give different layouts and rates on different calls.
                        placePointList = placePointList.OrderBy(p => Guid.NewGuid().ToString()).ToList();
                        // Moving j past the end stops the loop after the first fit.
                        j = placePointList.Count;
                    }
                }

                if (!isPlace && instance.isRotateEnable)
                {
                    //旋转
                    double ty = Convert.ToDouble(currentSquare.ORD_LEN);
                    double tx = Convert.ToDouble(currentSquare.ORD_WID);
                    // Swaps length and width on the shared BP_ORDER_ITEM itself, so the loop below
                    // reads the rotated size.
                    currentSquare.ORD_LEN = tx.ToString();
                    currentSquare.ORD_WID = ty.ToString();

                    for (int j = 0; j < placePointList.Count; j++)
                    {
                        placePointSelected = placePointList[j];
                        //旋转之后
                        PlaceSquare placeSquare = new PlaceSquare();
                        placeSquare.x = placePointSelected.x;
                        placeSquare.y = placePointSelected.y;
                        placeSquare.l = Convert.ToDouble(currentSquare.ORD_LEN);
                        placeSquare.w = Convert.ToDouble(currentSquare.ORD_WID);
                        placeSquare.Ord_no = currentSquare.ORD_NO;
                        placeSquare.ORD_ITEM = currentSquare.ORD_ITEM;
                        placeSquare.BOI = currentSquare;
                        if (!isOverlap(placeSquareList, placeSquare))
                        {
                            isPlace = true;
                            placePointList.RemoveAt(j);
                            //添加面积块
                            PlaceSquare ps = new PlaceSquare();
                            ps.x = placePointSelected.x;
                            ps.y = placePointSelected.y;
                            // The placed piece keeps the rotated size in l and w, while BOI points
                            // to the same item, whose fields are switched back below. Read the
                            // placed size from the PlaceSquare, not from BOI.
                            ps.l = Convert.ToDouble(currentSquare.ORD_LEN);
                            ps.w = Convert.ToDouble(currentSquare.ORD_WID);
                            ps.Ord_no = currentSquare.ORD_NO;
                            ps.ORD_ITEM = currentSquare.ORD_ITEM;
                            ps.BOI = currentSquare;
                            placeSquareList.Add(ps);


                            //添加可选点
                            placePointList.Add(new PlacePoint(placePointSelected.x + Convert.ToDouble(currentSquare.ORD_LEN), placePointSelected.y));
                            placePointList.Add(new PlacePoint(placePointSelected.x, placePointSelected.y + Convert.ToDouble(currentSquare.ORD_WID)));
                            placePointList = placePointList.OrderBy(p => Guid.NewGuid().ToString()).ToList();
                            j = placePointList.Count;
                        }
                    }

                    //还原
                    currentSquare.ORD_LEN = ty.ToString();
                    currentSquare.ORD_WID = tx.ToString();



                }
            }
           
            solution.placeSquareList = placeSquareList;

            double rate = 0;
            double areaTotal = 0;

            foreach (PlaceSquare placeSquare in placeSquareList)
            {
                areaTotal += placeSquare.l * placeSquare.w;
            }
            // Rate is placed area over plate area. Example: the 4 x 5 piece on a 10 x 5 plate
            // gives 20 / 50 = 0.4. Unplaced items add nothing.
            rate = areaTotal / (L * W);
            solution.rate = rate;


            return solution;
        }

        /// <summary>
        /// 获取该点标记值,mark[0]为放置方向（-1不旋转,1旋转）,
        /// mark[1]为该方向长度与利用点长度的贴合度
        /// </summary>
        /// <param name="placePoint"></param>
        /// <param name="square"></param>
        /// <param name="placeSquareList"></param>
        /// <returns></returns>
        private double[] getMarks(PlacePoint placePoint, BP_ORDER_ITEM square, List<PlaceSquare> placeSquareList)
        {
            // Scores how well the piece's length (unrotated) and its width (rotated) match
            // placePoint.len as 1 - |len - size| / len, times 10, truncated. Example: len 10 and
            // ORD_LEN 8 give 1 - 2/10 = 0.8, so mark[1] is 8. A side that doesn't fit keeps -1,
            // and a tie goes to the unrotated side.
            double mark0 = 0;
            double s1 = -1;
            double s2 = -1;

            //尝试放置
            PlaceSquare tempPlaceSquare = new PlaceSquare();
            tempPlaceSquare.x = placePoint.x;
            tempPlaceSquare.y = placePoint.y;
            tempPlaceSquare.l = Convert.ToDouble(square.ORD_LEN);
            tempPlaceSquare.w = Convert.ToDouble(square.ORD_WID);
            /**********************计算s1 begin***********************/
            //旋转前优先
            placeSquareList.Add(tempPlaceSquare);
            if (isOverlap(placeSquareList, tempPlaceSquare))
            {
                s1 = -1;
            }
            else
            {
                mark0 = Math.Abs(placePoint.len - Convert.ToDouble(square.ORD_LEN));
                s1 = 1 - (mark0 / placePoint.len);

            }
            /**********************计算s1 end***********************/

            s2 = -1;
            // Without rotation s2 stays -1, so the unrotated result is returned even if it scored
            // -1.
            if (instance.isRotateEnable)
            {
                tempPlaceSquare = new PlaceSquare();
                tempPlaceSquare.x = placePoint.x;
                tempPlaceSquare.y = placePoint.y;
                tempPlaceSquare.l = Convert.ToDouble(square.ORD_WID);
                tempPlaceSquare.w = Convert.ToDouble(square.ORD_LEN);

                /**********************计算s2 begin***********************/
                placeSquareList.Add(tempPlaceSquare);
                if (!isOverlap(placeSquareList, tempPlaceSquare))
                {
                    mark0 = Math.Abs(placePoint.len - Convert.ToDouble(square.ORD_WID));
                    s2 = 1 - (mark0 / placePoint.len);
                }
                /**********************计算s2 end***********************/

            }
            if (s1 >= s2)
            {
                return new double[] { -1, (int)(s1 * 10) };
            }
            else
            {
                return new double[] { 1,(int)(s2 * 10) };
            }

          
        }


        /// <summary>
        /// 判断是否重叠
        /// </summary>
        /// <param name="placeSquareList"></param>
        /// <param name="tempPlaceSquare"></param>
        /// <returns></returns>
        public bool isOverlap(List<PlaceSquare> placeSquareList, PlaceSquare tempPlaceSquare)
        {
            // A piece must lie within L along x and W along y from its corner.
            if (tempPlaceSquare.l > L || tempPlaceSquare.w > W)
            {
                return true;
            }
            else
            if (tempPlaceSquare.x + tempPlaceSquare.l > L || tempPlaceSquare.y + tempPlaceSquare.w > W)
            {
                return true;
            }

            foreach (PlaceSquare placeSquare in placeSquareList)
            {
                // A placed piece with the same corner counts as overlapping.
                if (placeSquare.x == tempPlaceSquare.x && placeSquare.y == tempPlaceSquare.y)
                {
                    return true;
                }
                // isOverlap2 alone returns false for a piece of zero length or width, so the
                // corner test above is what stops such a piece sharing a placed piece's corner.
                if (isOverlap2(placeSquare, tempPlaceSquare))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断是否重叠（方块是否重叠）
        /// </summary>
        /// <param name="placeSquare"></param>
        /// <param name="tempPlaceSquare"></param>
        /// <returns></returns>
        public bool isOverlap2(PlaceSquare placeSquare, PlaceSquare tempPlaceSquare)
        {

            // Intersects the two rectangles: p1 takes the larger of the start coordinates and p2
            // the smaller of the end coordinates. Touching edges are not overlap: a placed piece
            // from x 0 to 4 and a new one at x = 4 give p1_x = p2_x = 4, so the test below returns
            // false.
            double p1_x = Math.Max(placeSquare.x, tempPlaceSquare.x);
            double p1_y = Math.Max(placeSquare.y, tempPlaceSquare.y);

            double p2_x = Math.Min((placeSquare.x + placeSquare.l), (tempPlaceSquare.x + tempPlaceSquare.l));
            double p2_y = Math.Min((placeSquare.y + placeSquare.w), (tempPlaceSquare.y + tempPlaceSquare.w));


            //判断两个长方形是否相交的条件
            if (p1_x >= p2_x || p1_y >= p2_y)
            {
                return false;
            }
            else
            {
                return true;
            }

        }


        /// <summary>
        /// 初始化方案
        /// </summary>
        /// <returns></returns>
        public void getInitSolution()
        {

            // The shuffled order is a new list; best, temp and local orders all start from it, and
            // its score is the rate later rounds must match or beat.
            initGhh = initGhh.OrderBy(p => Guid.NewGuid().ToString()).ToList();
            bestSolution = evaluate(initGhh);
            tempSolution = bestSolution;
            bestGh = initGhh;
            tempGh = initGhh;
            LocalGh = initGhh;
        }

        /// <summary>
        /// 初始化方案
        /// </summary>
        /// <returns></returns>
        public void getInitSolution1()
        {

            //按 BP_ORDER_ITEM 的长宽从大到小
            initGhh = initGhh.OrderByDescending(p => Convert.ToDouble(p.ORD_LEN)).ThenByDescending(p => Convert.ToDouble(p.ORD_WID)).ToList();
            // The sort made a new list, so the in-place swaps in generateNewGh1 don't reorder the
            // caller's instance.squareList.
            bestSolution = evaluate(initGhh);
            tempSolution = bestSolution;
            bestGh = initGhh;
            tempGh = initGhh;
            LocalGh = initGhh;
        }

        /// <summary>
        /// 记录到禁忌表
        /// </summary>
        public void enterTabooList(IList<BP_ORDER_ITEM> squareList)
        {
            if(tabuTreeMap == null)
            {
                this.tabuTreeMap = new Dictionary<string, TabuMapTree>();
            }
           
            // The first item picks the tree; add starts at index 1 because that tree's root
            // already holds it. Needs a non-empty list.
            var rootSquare = squareList[0];
            var rootId = rootSquare.ORD_NO + rootSquare.ORD_ITEM;
            if (tabuTreeMap.Keys.Contains(rootId))
            {
                tabuTreeMap[rootId].add(squareList, 1);
            }
            else
            {
                TabuMapTree tabuMapTreeNode = new TabuMapTree();
                tabuMapTreeNode.nodeSquare = rootSquare;
                tabuMapTreeNode.add(squareList, 1);
                tabuTreeMap.Add(rootId, tabuMapTreeNode);
            }

           
        }

        //搜索邻域解
        public List<BP_ORDER_ITEM> generateNewGh(List<BP_ORDER_ITEM> localGh, List<BP_ORDER_ITEM> tempGh)
        {
            // The tempGh argument is overwritten; only localGh's items matter, and the result is a
            // new shuffled list.
            tempGh = localGh;
            tempGh = tempGh.OrderBy(p => Guid.NewGuid().ToString()).ToList();//打乱顺序，转换为解
            return tempGh;
        }

        //自定义搜索邻域解
        public List<BP_ORDER_ITEM> generateNewGh1(List<BP_ORDER_ITEM> localGh, List<BP_ORDER_ITEM> tempGh)
        {

            //依次交换相邻两个的顺序
            BP_ORDER_ITEM tempO = new BP_ORDER_ITEM();
            BP_ORDER_ITEM tempO1 = new BP_ORDER_ITEM();
            // tempGh is the same list as localGh, so the swaps below reorder it in place. Swapping
            // each neighbour pair in turn moves the first item to the end: [a, b, c] becomes [b,
            // a, c], then [b, c, a].
            tempGh = localGh;
            for (int i = 0; i < localGh.Count - 1; i++)
            {
                int r1 = i;
                int r2 = i + 1;
                tempO = tempGh[r1];
                tempO1 = tempGh[r2];
                tempGh[r1] = tempO1;
                tempGh[r2] = tempO;
            }
            // initGhh now refers to the rotated list, so the next call rotates it once more.
            initGhh = tempGh;
            return tempGh;
        }


        /// <summary>
        /// 检查该解是否存在于禁忌表
        /// </summary>
        /// <param name="Gh"></param>
        /// <returns></returns>
        public bool judge(IList<BP_ORDER_ITEM> Gh)
        {
            // Finds the tree by the first item's key and follows the remaining items as a path; an
            // unknown first item means the order isn't tabu. Needs a non-empty list.
            var rootSquare = Gh[0];
            var rootId = rootSquare.ORD_NO + rootSquare.ORD_ITEM;
            if (tabuTreeMap.Keys.Contains(rootId))
            {
                return tabuTreeMap[rootId].contains(Gh, 1);
            }
            

            return false;
        }

        /// <summary>
        /// 判断矩形是否相同
        /// </summary>
        /// <param name="square1"></param>
        /// <param name="square2"></param>
        /// <returns></returns>
        public bool isEq(Square square1, Square square2)
        {
            // Compares ids with string Equals, so square1.id must not be null.
            return square1.id.Equals(square2.id);
        }

    }

    /// <summary>
    /// 方案对象
    /// </summary>
    public class Solution
    {
        /// <summary>
        /// Result of one evaluate call: instance is the plate, squareList the scored order,
        /// placeSquareList the pieces that fit with their positions, and rate their area over the
        /// plate area.
        /// </summary>
        public Instance instance;

        /// <summary>
        /// 利用率
        /// </summary>

        public double rate { get; set; }

        //矩形序列
        public List<BP_ORDER_ITEM> squareList;

        public List<PlaceSquare> placeSquareList;


    }

    /// <summary>
    /// Only isEq reads it, comparing by id.
    /// </summary>
    public class Square
    {
        /// <summary>
        /// 矩形ID
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 矩形长
        /// </summary>
        public double l { get; set; }

        /// <summary>
        /// 矩形宽
        /// </summary>
        public double w { get; set; }

        
    }
}
