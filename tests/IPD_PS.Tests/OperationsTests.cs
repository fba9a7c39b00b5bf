/*
 * Runs the controller's client operations against a real database through the Db helper, one test
 * per operation. Test rows use plate and order numbers beginning with T9, so Clean and the finally
 * blocks can delete them without touching other data. Each test clears its rows first and again
 * afterwards, so a failed run leaves nothing behind. The shared db collection stops these tests
 * from running in parallel with other tests in that collection on the same tables.
 */
using System.Collections.Generic;
using System.Data;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IPD_PS.QueryArgs;
using dorrodor.IPD.Entity.IPD_PS.RequestArgs;
using Xunit;

namespace IPD_PS.Tests
{
    /// <summary>The client operations of the controller, as the host creates it.</summary>
    [Collection("db")]
    public class OperationsTests
    {
        /// <summary>
        /// Plate number shared by most tests; it also matches the T9 prefix that Clean removes.
        /// </summary>
        private const string Plate = "T9000000000101";

        /// <summary>
        /// Builds a replacement proposal for one plate and order item with a fixed 2000 by 10000
        /// size; only ID, plate and thickness vary between tests.
        /// </summary>
        private static SUPERSEDE Proposal(string id, string plate, string thk)
        {
            return new SUPERSEDE
            {
                ID = id, PLATE_NO = plate, APLY_STDSPEC = "Q235B", ORD_NO = "T9ORD000001", ORD_ITEM = "001",
                PROC_CD = "QAB", SUB_FULL = "C", THK = thk, WID = "2000", LEN = "10000", STLGRD = "Q235B"
            };
        }

        /// <summary>
        /// Removes every T9 row from the proposal, history and message tables; the message rows are
        /// matched by T9 text anywhere inside DATA.
        /// </summary>
        private static void Clean()
        {
            Db.Execute("DELETE FROM SUPERSEDE WHERE PLATE_NO LIKE 'T9%'");
            Db.Execute("DELETE FROM SUPERSEDE_HISTORY WHERE PLATE_NO LIKE 'T9%'");
            Db.Execute("DELETE FROM TBDIPDO WHERE DATA LIKE $1", "%T9%");
        }

        [Fact]
        public void GetSurplusMaterials_JoinsOrderAndTolerance_GetOrderFindsExactSize()
        {
            SurplusData.Insert();
            Db.Execute("DELETE FROM BP_ORDER_ITEM WHERE ORD_NO LIKE 'T9%'");
            Db.Insert(new BP_ORDER_ITEM { ORD_NO = "T9ORD000002", ORD_ITEM = "001", PROD_CD = "PP", REC_STS = "2", ORD_STS = "E", ORD_KND = "A", ORD_THK = "20", ORD_WID = "2000", ORD_LEN = "12000" },
                new BP_ORDER_ITEM { ORD_NO = "T9ORD000003", ORD_ITEM = "001", PROD_CD = "PP", REC_STS = "2", ORD_STS = "D", ORD_KND = "A", ORD_THK = "20", ORD_WID = "2000", ORD_LEN = "10000" });
            try
            {
                var controller = Db.Controller();
                // The first argument is an SQL condition appended to the query, here narrowing it
                // to the one surplus plate SurplusData inserted; the test expects order and
                // tolerance columns joined onto that plate.
                var plates = (IList<GP_PLATE>)controller.GetSurplusMaterials(" AND GP.PLATE_NO = '" + SurplusData.Fit + "'", "").data;

                GP_PLATE plate = Assert.Single(plates);
                Assert.Equal(SurplusData.OrgOrdNo, plate.BOO_ORD_NO);
                Assert.Equal("Q235B", plate.BOO_STDSPEC);
                Assert.Equal("-0.3", plate.THK_TOL_MIN);
                Assert.Equal("0.5", plate.THK_TOL_MAX);

                // Of the two inserted orders, which differ in ORD_STS and ORD_LEN, only
                // T9ORD000003 is expected to be offered for this plate.
                var orders = (IList<BP_ORDER_ITEM>)controller.GetOrder(plate).data;
                Assert.Equal("T9ORD000003", Assert.Single(orders).ORD_NO);
            }
            finally
            {
                Db.Execute("DELETE FROM BP_ORDER_ITEM WHERE ORD_NO LIKE 'T9%'");
                SurplusData.Remove();
            }
        }

        [Fact]
        public void GetSupersede_FiltersByThicknessAndSkipsNonNumericBound()
        {
            Clean();
            Db.Insert(Proposal("T9001", Plate, "20"), Proposal("T9002", "T9000000000201", "30"));
            try
            {
                // START_THK 25 keeps only the 30 thick proposal T9002 and drops the 20 thick one.
                var thick = (DataTable)Db.Controller().GetSupersede(new SupersedeQueryArgs { PLATE_NO = "T9", START_THK = "25" }).data;
                Assert.Equal(new[] { "T9002" }, new[] { (string)thick.Rows[0]["ID"] });
                Assert.Single(thick.Rows);

                // A non-numeric START_THK is expected to be ignored rather than fail, so both T9
                // rows come back.
                var all = (DataTable)Db.Controller().GetSupersede(new SupersedeQueryArgs { PLATE_NO = "T9", START_THK = "abc" }).data;
                Assert.Equal(2, all.Rows.Count);
            }
            finally
            {
                Clean();
            }
        }

        [Fact]
        public void DelSupAddSupersedeConfiram_MovesProposalToHistoryAndNotifies()
        {
            Clean();
            Db.Insert(Proposal("T9003", Plate, "20"));
            try
            {
                var controller = Db.Controller();
                // An ID with no stored proposal returns code 0 and must leave the proposal,
                // history and message tables unchanged.
                var unknown = controller.DelSupAddSupersedeConfiram(new SupersedeRequestArgs { ID = "T9-NONE", PLATE_NO = Plate, APLY_STDSPEC = "Q235B", ORD_NO = "T9ORD000001", ORD_ITEM = "001" });
                Assert.Equal("0", unknown.code);
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM SUPERSEDE WHERE PLATE_NO = $1", Plate));
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1", Plate));
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA LIKE $1", "%" + Plate + "%"));

                // With a matching ID, the proposal moves from SUPERSEDE to SUPERSEDE_HISTORY and
                // one message is queued.
                var re = controller.DelSupAddSupersedeConfiram(new SupersedeRequestArgs { ID = "T9003", PLATE_NO = Plate, APLY_STDSPEC = "Q235B", ORD_NO = "T9ORD000001", ORD_ITEM = "001" });

                Assert.Equal("1", re.code);
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE WHERE PLATE_NO = $1", Plate));
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1", Plate));
                // Non-XAC message: MES code, ID, SUB_FULL, plate, order number, then the order item.
                string data = "BKDMES002 " + "T9003".PadRight(12) + "C" + Plate + "T9ORD000001" + "001 ";
                // The ID is padded to 12 characters and the order item carries a trailing space;
                // the row must match this text exactly and have STATUS N.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA = $1 AND STATUS = 'N'", data));

                // The history query is expected to return the single row moved above.
                var history = (IList<SUPERSEDE_HISTORY>)controller.GetSupersedeConfiram(new SupersedeConfiramQueryArgs { PLATE_NO = "T9000 000000101" }).data;
                Assert.Single(history);
            }
            finally
            {
                Clean();
            }
        }

        [Fact]
        public void AddPDO_WritesOnlyTheMessage()
        {
            Clean();
            Db.Insert(Proposal("T9004", Plate, "20"));
            try
            {
                // Only the ID is given, so the message content must come from the stored proposal
                // T9004.
                var re = Db.Controller().AddPDO(new SupersedeRequestArgs { ID = "T9004" });

                Assert.Equal("1", re.code);
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM TBDIPDO WHERE DATA LIKE $1", "%" + Plate + "%"));
                // The proposal stays in SUPERSEDE and no history row appears, so AddPDO is shown
                // to only queue the message.
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM SUPERSEDE WHERE PLATE_NO = $1", Plate));
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE_HISTORY WHERE PLATE_NO = $1", Plate));
            }
            finally
            {
                Clean();
            }
        }

        [Fact]
        public void AddSurplusMaterialReset_EmptiesProposalsAndClearsSubColumns()
        {
            Clean();
            Db.Insert(Proposal("T9005", Plate, "20"));
            Db.Execute("DELETE FROM GP_PLATE WHERE PLATE_NO = $1", Plate);
            // Seeds a plate with SUB_DIR and SUB_NUM set, so the reset has columns to clear.
            Db.Execute("INSERT INTO GP_PLATE (PLATE_NO, SUB_DIR, SUB_NUM) VALUES ($1, 'H', '1')", Plate);
            try
            {
                var re = Db.Controller().AddSurplusMaterialReset(null);

                Assert.Equal("1", re.code);
                // The count has no filter: the reset is expected to empty the whole SUPERSEDE
                // table, not only the T9 rows.
                Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SUPERSEDE"));
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM GP_PLATE WHERE PLATE_NO = $1 AND SUB_DIR IS NULL AND SUB_NUM IS NULL", Plate));
            }
            finally
            {
                Db.Execute("DELETE FROM GP_PLATE WHERE PLATE_NO = $1", Plate);
                Clean();
            }
        }

        [Fact]
        public void AddOrder_InsertsTheOrder()
        {
            // The row is deleted beforehand, so a leftover from an earlier run cannot push the
            // count to 2.
            Db.Execute("DELETE FROM BP_ORDER_ITEM WHERE ORD_NO = $1", "T9ORD000009");
            try
            {
                var re = Db.Controller().AddOrder(new BP_ORDER_ITEM { ORD_NO = "T9ORD000009", ORD_ITEM = "001", PROD_CD = "PP", REC_STS = "2", ORD_STS = "E", ORD_KND = "A", ORD_THK = "20", ORD_WID = "2000", ORD_LEN = "10000" });

                Assert.Equal("1", re.code);
                Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM BP_ORDER_ITEM WHERE ORD_NO = $1 AND ORD_ITEM = '001'", "T9ORD000009"));
            }
            finally
            {
                Db.Execute("DELETE FROM BP_ORDER_ITEM WHERE ORD_NO = $1", "T9ORD000009");
            }
        }
    }
}
