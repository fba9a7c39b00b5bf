using System.Timers;
using dorrodor.IPD.Controller.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using Xunit;

namespace IPD_PS.Tests
{
    /// <summary>The main run, as Program starts it: AddSurplusMaterial with a plate and the timer.</summary>
    [Collection("db")]
    public class MainRunTests
    {
        /// <summary>
        /// The timer has a 15000 ms interval and is disposed once the call returns; only the result
        /// code is kept.
        /// </summary>
        private static string Run(string plateNo)
        {
            using (var timer = new Timer(15000))
            {
                return SurMatSubController.AddSurplusMaterial(new GP_PLATE { PLATE_NO = plateNo }, timer).code;
            }
        }

        private static long Recorded(string plateNo)
        {
            // Counts history rows for the plate and order, plus messages whose DATA holds the
            // plate number directly followed by the order number. A recorded plate gives 2, one of
            // each.
            return Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1 AND ORD_NO = $2", plateNo, SurplusData.OrdNo)
                + Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA LIKE $1", "%" + plateNo + SurplusData.OrdNo + "%");
        }

        [Fact]
        public void Run_RecordsTheFittingPlateOnly()
        {
            SurplusData.Insert();
            try
            {
                // With no plate number the run still records Fit and rejects Off, whose heat
                // carbon of 0.30 is above the order's 0.20 maximum.
                Assert.Equal("1", Run(null));

                Assert.Equal(2, Recorded(SurplusData.Fit));
                Assert.Equal(0, Recorded(SurplusData.Off));
                // No proposal may be left in SUPERSEDE for any T1 plate after the run.
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE WHERE PLATE_NO LIKE 'T1%'"));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_LaysSeveralPiecesOnAWidePlate()
        {
            // 6000 / 2000 = 3 order widths across the plate, matching the three lacking pieces, so
            // three SUPERSEDE_ORDER rows are expected.
            SurplusData.Insert(fitWidth: 6000, lackingPieces: 3);
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                Assert.Equal(2, Recorded(SurplusData.Fit));
                Assert.Equal(3, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_ORDER WHERE PLATE_NO = $1 AND ORD_NO = $2", SurplusData.Fit, SurplusData.OrdNo));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_LaysThreePiecesEndToEndAndCutsAfterThem()
        {
            // 30000 = 3 x 10000, the order length, so the cut lands at the plate's end and leaves
            // 0 of usable length.
            SurplusData.Insert(lackingPieces: 3, fitLength: 30000);
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                // The cut runs across the plate where the three 10000-long pieces end.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1 AND SUB_CUT_X = '30000' AND SUB_US_LEN = '0'", SurplusData.Fit));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_LoadsAnOrderWithRemarksOnce()
        {
            SurplusData.Insert();
            // An order with a remark row must still be counted once, not once per joined row.
            Db.Row("telmerex.ord_remark", ("ord_no", SurplusData.OrdNo), ("ord_item", SurplusData.OrdItem), ("remark", "remark"));
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM TB_PROCESS_DATA WHERE PLATE_NO = $1 AND ORD_CNT = '1'", SurplusData.Fit));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_CutsTwoPiecesAcrossAPlateTwiceTheOrderWidth()
        {
            // 4000 = 2 x 2000, so the two lacking pieces use the full width.
            SurplusData.Insert(fitWidth: 4000, lackingPieces: 2);
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                // Two 2000-wide pieces side by side: cut at twice the order width, nothing left over.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1 AND SUB_NUM = '2' AND SUB_CUT_Y = '4000' AND SUB_US_WID = '0' AND SUB_US_LEN = '0'", SurplusData.Fit));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_ForUnknownPlateRecordsNothing()
        {
            SurplusData.Insert();
            try
            {
                // A plate number that no row has still gives code "1"; it simply records nothing.
                Assert.Equal("1", Run("T1999999999999"));

                Assert.Equal(0, Recorded(SurplusData.Fit));
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO LIKE 'T1%'"));
            }
            finally
            {
                SurplusData.Remove();
            }
        }
    }
}
