/*
 * Drives the controller's main entry, AddSurplusMaterial, against rows that SurplusData puts into
 * the shared database, then checks the rows the run leaves in the program's output tables. Each
 * test inserts its data, varies it with Db.Row or Db.Execute, runs once or more, and removes every
 * T1 row in a finally block, so a failing assertion still clears the tables. Run wraps the call
 * with a disposable timer, and Recorded reduces the result for one plate to a row count. The class
 * sits in the "db" collection, so xUnit runs it one after another with the other tests that use
 * the same tables.
 */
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
        /// Passes a GP_PLATE that carries only a plate number, or none, together with a 15000 ms
        /// System.Timers.Timer that is disposed as soon as the call returns; the result code comes
        /// back so each test can expect "1".
        /// </summary>
        private static string Run(string plateNo)
        {
            using (var timer = new Timer(15000))
            {
                return SurMatSubController.AddSurplusMaterial(new GP_PLATE { PLATE_NO = plateNo }, timer).code;
            }
        }

        /// <summary>
        /// Adds the SUPERSEDE_HISTORY rows for the plate and OrdNo to the TBDIPDO rows whose DATA
        /// holds the plate number followed directly by OrdNo; tests expect 2 for a plate given to
        /// the order and 0 for one that is not.
        /// </summary>
        private static long Recorded(string plateNo)
        {
            return Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1 AND ORD_NO = $2", plateNo, SurplusData.OrdNo)
                + Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA LIKE $1", "%" + plateNo + SurplusData.OrdNo + "%");
        }

        [Fact]
        public void Run_RecordsTheFittingPlateOnly()
        {
            SurplusData.Insert();
            try
            {
                // With a null plate number the test expects Fit to be recorded, Off not to be, and
                // no SUPERSEDE row to remain for any T1 plate; Off's heat carbon of 0.30 is over
                // the order's maximum of 0.20.
                Assert.Equal("1", Run(null));

                Assert.Equal(2, Recorded(SurplusData.Fit));
                Assert.Equal(0, Recorded(SurplusData.Off));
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
            // A 6000-wide plate against the 2000-wide order holds 6000 / 2000 = 3 pieces side by
            // side, and a remaining weight of 3 x 3.14 t makes the order lack 3, so three
            // SUPERSEDE_ORDER rows are expected.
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
            // A 30000-long plate against the 10000-long order holds 3 pieces end to end, exactly
            // the 3 the order lacks, so no length is left over.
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
            // A remark row for the order; the count below expects exactly one TB_PROCESS_DATA row
            // with ORD_CNT 1, so the remark must not make the order appear twice.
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
            // 4000 / 2000 = 2 pieces across, and the order lacks 2 pieces.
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
        public void Run_StampsTheNoticeAndTheStatisticsWithUnixTime()
        {
            SurplusData.Insert();
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                // Milliseconds since 1970-01-01 UTC: within a minute of the database's clock.
                string now = " AND ABS(CAST(TIMESTAMP AS bigint) - CAST(EXTRACT(EPOCH FROM NOW()) * 1000 AS bigint)) < 60000";
                // Both the TBDIPDO notice and the TB_PROCESS_DATA statistics row must carry a
                // stamp inside that minute.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA LIKE $1" + now, "%" + SurplusData.Fit + "%"));
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM TB_PROCESS_DATA WHERE PLATE_NO = $1" + now, SurplusData.Fit));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        /// <summary>Runs for plate Fit, which the rows inserted before must let pass, then removes the rows.</summary>
        private static void RunRecordsFitThenRemove()
        {
            // Callers insert and change the rows before this try, so if that setup throws, Remove
            // is skipped here; the next SurplusData.Insert clears those rows first.
            try
            {
                Assert.Equal("1", Run(SurplusData.Fit));

                Assert.Equal(2, Recorded(SurplusData.Fit));
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        [Fact]
        public void Run_PassesPlateWhoseStressRatioIsAboveTheMinimum()
        {
            SurplusData.Insert();
            // Slot 1 over slot 02: 450 / 300 = 1.5 against a minimum of 1.2.
            Db.Execute("UPDATE telmerex.qp_test_rslt_ha SET a_stress_rt_val1 = '1', a_stress_val1 = '450', a_stress_val2 = '300' WHERE smp_no = $1", SurplusData.Fit.Substring(0, 10));
            Db.Execute("UPDATE telmerex.qp_qlty_matr_ha SET a_stress_rt_fm1 = '102', a_stress_rt_min1 = '1.2' WHERE ord_no = $1", SurplusData.OrdNo);
            RunRecordsFitThenRemove();
        }

        [Fact]
        public void Run_PassesPlateWhenTheImpactRequirementHasNoDirection()
        {
            SurplusData.Insert();
            // An impact requirement and a matching impact result for Fit's sample, with no
            // direction column set on either; Fit must still be recorded twice.
            Db.Row("telmerex.qp_qlty_matr_hc", ("ord_no", SurplusData.OrdNo), ("ord_item", SurplusData.OrdItem), ("knd", "1"), ("test_knd", "0"));
            Db.Row("telmerex.qp_test_rslt_hc", ("smp_no", SurplusData.Fit.Substring(0, 10)), ("test_knd", "0"));
            RunRecordsFitThenRemove();
        }

        [Fact]
        public void Run_ChecksTheProductAnalysisAgainstItsFractionalLimits()
        {
            try
            {
                // Fit's heat carbon of 0.15 is within 0.10 to 0.20 in both passes, so only the
                // product analysis differs: with 0.15 Fit is recorded twice, and with 0.25, over
                // the 0.20 maximum, nothing is recorded.
                foreach ((string carbon, long recorded) in new[] { ("0.15", 2L), ("0.25", 0L) })
                {
                    // Insert begins with Remove, so the second pass starts without the first
                    // pass's rows and output.
                    SurplusData.Insert();
                    Db.Row("telmerex.qp_qlty_chem_fp", ("ord_no", SurplusData.OrdNo), ("ord_item", SurplusData.OrdItem), ("knd", "4"), ("chem_comp_cd", "C"),
                        ("chem_comp_min", "0.10"), ("chem_comp_max", "0.20"));
                    Db.Row("telmerex.qp_chem_rslt_fp", ("smp_no", "T1HEAT01S1"), ("chem_comp_cd", "C"), ("chem_rslt", carbon));

                    Assert.Equal("1", Run(SurplusData.Fit));

                    Assert.Equal(recorded, Recorded(SurplusData.Fit));
                }
            }
            finally
            {
                SurplusData.Remove();
            }
        }

        /// <summary>The price recorded for plate Fit cut for a 9% nickel grade, at the given 5% nickel and scrap prices.</summary>
        private static object Nickel9Price(int fitWidth, int fitLength, string nickel5Price, string scrapPrice)
        {
            // Each call rebuilds every row through Insert, so the calls are independent; the last
            // call's rows stay for the caller's finally to remove.
            SurplusData.Insert(fitWidth: fitWidth, fitLength: fitLength);
            // Marks Nickel9 in the grade table with flag N; the two updates below then switch the
            // order and plate Fit to that grade.
            Db.Row("telmerex.qp_telmerex_chmc", ("stlgrd", SurplusData.Nickel9), ("stlgrd_fl", "N"));
            // A brand price for Q235B, the order's standard.
            Db.Row("tb_brand_price", ("stdspec", "Q235B"), ("price", "30000"));
            Db.Execute("UPDATE telmerex.bp_order_item SET stlgrd = $1 WHERE ord_no = $2", SurplusData.Nickel9, SurplusData.OrdNo);
            Db.Execute("UPDATE telmerex.gp_plate SET stlgrd = $1 WHERE plate_no = $2", SurplusData.Nickel9, SurplusData.Fit);
            // Sets the 5% nickel scrap price and the scrap price on the T1 configuration row,
            // which Insert has just created.
            Db.Execute("UPDATE tb_ps_config SET ni_steel_scrap_costs_5 = $1, scrap_price = $2 WHERE id = 'T1'", nickel5Price, scrapPrice);

            Assert.Equal("1", Run(SurplusData.Fit));

            // ExecuteScalar returns the first column of the first row, or null when the run wrote
            // no history row for Fit.
            return Db.Scalar("SELECT ALTERNATIVE_PRICE FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1", SurplusData.Fit);
        }

        [Fact]
        public void Run_PricesANickel9RemnantAtTheNickel9PriceWithScrapValue()
        {
            try
            {
                // A remnant beyond the scrap threshold, on a plate as wide as the order and on a wider one (no sample threshold).
                Assert.Equal(Nickel9Price(2000, 11000, "99999", "2800"), Nickel9Price(2000, 11000, "7700", "2800"));
                // 2200 x 10500 leaves 200 of width and 500 of length beside a 2000 x 10000 piece;
                // here too, changing the 5% nickel price from 99999 to 7700 must not change the
                // price.
                Assert.Equal(Nickel9Price(2200, 10500, "99999", "2800"), Nickel9Price(2200, 10500, "7700", "2800"));
                // The wider plate's scrap earns its value for a nickel grade too.
                Assert.NotEqual(Nickel9Price(2200, 10500, "7700", "0"), Nickel9Price(2200, 10500, "7700", "2800"));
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
                // The plate number begins with T1, so Remove clears anything written for it; the
                // run still returns "1", but no T1 plate may get a history row.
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
