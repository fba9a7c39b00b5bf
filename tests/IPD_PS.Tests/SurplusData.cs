/*
 * Builds and clears the source rows for the main-run tests. Insert first calls Remove, then writes
 * a configuration row, two plates with their slab, heat chemistry and tensile results, and
 * thickness-tolerance and warehouse rules. It also writes one open order with its chemistry,
 * tensile limits, tolerance and remaining weight. Every key begins with T1, or is the Nickel9
 * grade or the Q235B standard, and this is how Remove finds the rows again. Callers may overwrite
 * single rows after Insert to set up one case.
 */
using System;

namespace IPD_PS.Tests
{
    /// <summary>
    /// Source rows for one open order and two surplus plates of its size: plate Fit matches the order
    /// on standard, thickness tolerance, chemistry, mechanical results and warehouse; plate Off comes from a heat whose
    /// carbon is above the order's limit.
    /// </summary>
    internal static class SurplusData
    {
        /// <summary>
        /// Plate numbers; both begin with T1, the prefix Remove deletes by.
        /// </summary>
        public const string Fit = "T1000000000101";
        public const string Off = "T1000000010101";
        /// <summary>
        /// The open order the plates are offered to; OrgOrdNo is the order they were first made
        /// for.
        /// </summary>
        public const string OrdNo = "T1ORD000001";
        public const string OrdItem = "001";
        public const string OrgOrdNo = "T1ORD000000";
        /// <summary>A 9% nickel grade, one of those the program prices by nickel content.</summary>
        public const string Nickel9 = "A20090NIQQT";

        /// <summary>
        /// Deletes the source rows and the rows the run writes for T1 plates and orders; deleting
        /// absent rows changes nothing, so it can run before Insert and in each test's finally.
        /// </summary>
        public static void Remove()
        {
            Db.Execute("DELETE FROM telmerex.gp_plate WHERE plate_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.bp_order_item WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.cp_prc WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_qlty_delv WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.fp_slab WHERE slab_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_chem_rslt WHERE heat_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_chem_rslt_fp WHERE smp_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_qlty_chem WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_qlty_chem_fp WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_qlty_matr_ha WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_qlty_matr_hc WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_test_rslt_ha WHERE smp_no LIKE 'T1%'");
            Db.Execute("DELETE FROM telmerex.qp_test_rslt_hc WHERE smp_no LIKE 'T1%'");
            // The grade and brand-price rows carry no T1 key, so they are deleted by the Nickel9
            // grade and the Q235B standard.
            Db.Execute("DELETE FROM telmerex.qp_telmerex_chmc WHERE stlgrd = $1", Nickel9);
            Db.Execute("DELETE FROM tb_brand_price WHERE stdspec = 'Q235B'");
            Db.Execute("DELETE FROM telmerex.ord_remark WHERE ord_no LIKE 'T1%'");
            Db.Execute("DELETE FROM tb_ps_config WHERE id = 'T1'");
            Db.Execute("DELETE FROM thk_toler_inter WHERE plt = 'T1'");
            Db.Execute("DELETE FROM rema_pla_subsi_wareh_manage WHERE wareh_manage_class = 'T1'");
            Db.Execute("DELETE FROM supersede WHERE plate_no LIKE 'T1%'");
            Db.Execute("DELETE FROM supersede_order WHERE plate_no LIKE 'T1%'");
            Db.Execute("DELETE FROM supersede_history WHERE plate_no LIKE 'T1%'");
            // TBDIPDO is matched on its DATA text; any row whose DATA contains T1 is deleted.
            Db.Execute("DELETE FROM tbdipdo WHERE data LIKE '%T1%'");
            Db.Execute("DELETE FROM tb_plate_manual WHERE plate_no LIKE 'T1%'");
            Db.Execute("DELETE FROM tb_process_data WHERE plate_no LIKE 'T1%'");
        }

        /// <summary>The rows; <paramref name="fitWidth"/> and <paramref name="fitLength"/> size plate Fit, <paramref name="lackingPieces"/> sets what the order lacks.</summary>
        public static void Insert(int fitWidth = 2000, int lackingPieces = 2, int fitLength = 10000)
        {
            // Clears rows left by an earlier test or a failed setup, so the inserts below meet no
            // existing keys.
            Remove();
            // The T1 configuration row; Nickel9Price later overwrites its price columns.
            Db.Row("tb_ps_config", ("id", "T1"), ("loop_cyc", "2"), ("eff_len", "200"), ("eff_wid", "200"), ("sub_rate", "0.85"),
                ("sub_rate_spec", "0.85"), ("splitting_len", "14000"), ("minimum_profit", "0"));
            // Fit's heat carbon of 0.15 lies within the order's 0.10 to 0.20; Off's 0.30 lies
            // above it, which is what keeps Off from the order.
            Plate(Fit, fitWidth, fitLength, "T1HEAT01", "0.15");
            Plate(Off, 2000, 10000, "T1HEAT02", "0.30");
            // Tolerance row for plant T1, the plant each plate carries.
            Db.Row("thk_toler_inter", ("plt", "T1"));
            // Plates in warehouse T1 may go to orders due within a year.
            Db.Row("rema_pla_subsi_wareh_manage", ("sub_knd", "C"), ("wareh_manage_class", "T1"), ("bef_del_diff", "0"), ("aft_del_diff", "365"));
            // The open order, 20 x 2000 x 10000 like the default plate size; its delivery date is
            // 30 days after today as yyyyMMdd, which falls inside the warehouse row's 0 to 365 day
            // window whenever the tests run.
            Db.Row("telmerex.bp_order_item", ("ord_no", OrdNo), ("ord_item", OrdItem), ("prod_cd", "PP"), ("rec_sts", "2"), ("ord_sts", "E"),
                ("ord_knd", "A"), ("ord_thk", 20), ("ord_wid", 2000), ("ord_len", 10000), ("stdspec", "Q235B"), ("stlgrd", "Q235B"),
                ("size_knd", "01"), ("cust_cd", "C001"), ("enduse_cd", "E01"), ("cust_del_to_date", DateTime.Now.AddDays(30).ToString("yyyyMMdd")), ("wgt_unit", "T"));
            Db.Row("telmerex.qp_qlty_chem", ("ord_no", OrdNo), ("ord_item", OrdItem), ("knd", "1"), ("chem_comp_cd", "C"), ("chem_comp_min", "0.10"), ("chem_comp_max", "0.20"));
            // Tensile limits that the plates' results meet: yield 260 >= 235, and 370 <= tensile
            // 420 <= 500.
            Db.Row("telmerex.qp_qlty_matr_ha", ("ord_no", OrdNo), ("ord_item", OrdItem), ("knd", "1"), ("yp_min", "235"), ("ts_min", "370"), ("ts_max", "500"));
            // The order the plates were first made for, no longer open; its thickness tolerance.
            Db.Row("telmerex.bp_order_item", ("ord_no", OrgOrdNo), ("ord_item", OrdItem), ("ord_thk", 20), ("ord_wid", 2000), ("ord_len", 12000), ("stdspec", "Q235B"));
            // Both the original and the open order allow -0.3 to 0.5 on thickness.
            Db.Row("telmerex.qp_qlty_delv", ("ord_no", OrgOrdNo), ("ord_item", OrdItem), ("thk_tol_min", "-0.3"), ("thk_tol_max", "0.5"));
            Db.Row("telmerex.qp_qlty_delv", ("ord_no", OrdNo), ("ord_item", OrdItem), ("thk_tol_min", "-0.3"), ("thk_tol_max", "0.5"));
            // Pieces lacking: the remaining weight over 2 m x 10 m x 20 mm x 7.85 = 3.14 t a piece.
            Db.Row("telmerex.cp_prc", ("ord_no", OrdNo), ("ord_item", OrdItem), ("ord_wgt", 100), ("ord_rem_wgt", 3.14m * lackingPieces), ("del_tol_max", 0), ("del_tol_min", 0));
        }

        /// <summary>
        /// Writes one plate and the rows that join to it: slab to heat, heat to carbon result, and
        /// sample to tensile result.
        /// </summary>
        private static void Plate(string plateNo, int wid, int len, string heatNo, string carbon)
        {
            // The first 10 characters serve as both slab and sample number, T100000000 for Fit and
            // T100000001 for Off, so each plate keeps its own slab and results.
            string slabNo = plateNo.Substring(0, 10);
            Db.Row("telmerex.fp_slab", ("slab_no", slabNo), ("heat_no", heatNo));
            Db.Row("telmerex.qp_chem_rslt", ("heat_no", heatNo), ("chem_comp_cd", "C"), ("chem_rslt", carbon));
            Db.Row("telmerex.qp_test_rslt_ha", ("smp_no", slabNo), ("test_knd", "0"), ("yp_rst", "260"), ("ts_rst", "420"));
            // Plant and inventory T1 tie the plate to the tolerance and warehouse rows; OrgOrdNo
            // is recorded as the plate's original order.
            Db.Row("telmerex.gp_plate", ("plate_no", plateNo), ("slab_no", plateNo.Substring(0, 10)), ("proc_cd", "QAB"), ("prod_cd", "PP"),
                ("rec_sts", "2"), ("ord_fl", "2"), ("surf_grd", "1"), ("prod_grd", "1"), ("aply_stdspec", "Q235B"), ("stlgrd", "Q235B"),
                ("thk", 20), ("wid", wid), ("len", len), ("wgt", "3.14"), ("plt", "T1"), ("cur_inv", "T1"), ("smp_no", slabNo),
                ("org_ord_no", OrgOrdNo), ("org_ord_item", OrdItem));
        }
    }
}
