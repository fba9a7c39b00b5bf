/*
 * Checks the plate layout search. UseAlgorithm.solution takes order pieces and one plate, and
 * returns a Solution. Its placeSquareList holds the placed rectangles, and its rate is their share
 * of the plate area. Each layout test builds pieces with Piece and a plate with Plate, then runs
 * AssertValidLayout to check bounds, overlap and rate. The last test drives Search directly to
 * check that its taboo list matches whole piece sequences.
 */
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Common;
using Xunit;

namespace IPD_PS.Tests
{
    /// <summary>The cutting-layout job: order pieces laid on one plate.</summary>
    public class LayoutTests
    {
        /// <summary>
        /// Sizes are passed as strings, as the entity stores them; every piece shares order number
        /// ORD1 and differs only by item.
        /// </summary>
        private static BP_ORDER_ITEM Piece(string item, int len, int wid)
        {
            return new BP_ORDER_ITEM { ORD_NO = "ORD1", ORD_ITEM = item, ORD_LEN = len.ToString(), ORD_WID = wid.ToString() };
        }

        private static GP_PLATE Plate(int len, int wid)
        {
            return new GP_PLATE { PLATE_NO = "P000000001", LEN = len.ToString(), WID = wid.ToString() };
        }

        /// <summary>
        /// Two rectangles are apart when one lies wholly left of, right of, above or below the
        /// other, so touching edges pass; each pair is checked in both orders. The rate must equal
        /// placed area over plate area to six decimals.
        /// </summary>
        private static void AssertValidLayout(Solution solution, double len, double wid)
        {
            foreach (PlaceSquare p in solution.placeSquareList)
            {
                Assert.True(p.x >= 0 && p.y >= 0 && p.x + p.l <= len && p.y + p.w <= wid, "piece outside the plate");
                foreach (PlaceSquare q in solution.placeSquareList.Where(q => q != p))
                {
                    bool apart = p.x + p.l <= q.x || q.x + q.l <= p.x || p.y + p.w <= q.y || q.y + q.w <= p.y;
                    Assert.True(apart, "pieces overlap");
                }
            }
            double area = solution.placeSquareList.Sum(p => p.l * p.w);
            Assert.Equal(area / (len * wid), solution.rate, 6);
        }

        [Fact]
        public void Solution_PlacesFittingPiecesInsidePlateWithoutOverlap()
        {
            var pieces = new List<BP_ORDER_ITEM> { Piece("001", 1000, 500), Piece("002", 1000, 500), Piece("003", 1000, 500) };

            Solution solution = new UseAlgorithm().solution(pieces, Plate(2000, 1000));

            Assert.Equal(3, solution.placeSquareList.Count);
            AssertValidLayout(solution, 2000, 1000);
            // Three 1000 by 500 pieces cover 1,500,000 of the 2,000,000 plate area, which gives
            // 0.75.
            Assert.Equal(0.75, solution.rate, 6);
        }

        [Fact]
        public void Solution_LeavesOutPieceLargerThanPlate()
        {
            // The first piece is 3000 long on a 2000 long plate, so only item 002 may be placed.
            var pieces = new List<BP_ORDER_ITEM> { Piece("001", 3000, 500), Piece("002", 1000, 500) };

            Solution solution = new UseAlgorithm().solution(pieces, Plate(2000, 1000));

            Assert.Equal(new[] { "002" }, solution.placeSquareList.Select(p => p.ORD_ITEM));
            AssertValidLayout(solution, 2000, 1000);
        }
        [Fact]
        public void Solution_KeepsPlacedPiecesWhenLaterPieceTriesTheirCorner()
        {
            // Five 1000 by 500 pieces compete for room for four: four fill the plate exactly,
            // giving rate 1.0, and the fifth must not displace any of them.
            var pieces = Enumerable.Range(1, 5).Select(i => Piece("00" + i, 1000, 500)).ToList();

            Solution solution = new UseAlgorithm().solution(pieces, Plate(2000, 1000));

            Assert.Equal(4, solution.placeSquareList.Count);
            Assert.Equal(1.0, solution.rate, 6);
            AssertValidLayout(solution, 2000, 1000);
        }

        [Fact]
        public void TabuList_RemembersWholeSequence()
        {
            var a = Piece("001", 1000, 500);
            var b = Piece("002", 800, 500);
            var c = Piece("003", 600, 500);
            var search = new Search(new Instance { squareList = new List<BP_ORDER_ITEM> { a, b, c }, l = 2000, w = 1000 });

            // After a, b, c is entered, judge is expected to report that exact order but not the
            // same pieces with b and c swapped.
            search.enterTabooList(new List<BP_ORDER_ITEM> { a, b, c });

            Assert.True(search.judge(new List<BP_ORDER_ITEM> { a, b, c }));
            Assert.False(search.judge(new List<BP_ORDER_ITEM> { a, c, b }));
        }
    }
}
