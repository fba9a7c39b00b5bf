/*
 * Re-checks a plate's physical test results against the quality requirements of its order item,
 * with one check for HR and two overloads for HZ. Each method takes the first requirement row for
 * the order number and item from the shared static lists, and passes the plate when there is none.
 * It then looks for a test result of kind "0". When no result is found, the plate is flagged with
 * SUB_FULL "P", a tag is appended to SUB_LACK_CON, a TB_PLATE_MANUAL row is queued in gTPM, and
 * the method still returns true. Otherwise CHECK_FL must be "Y" and each measured value must stay
 * within its limit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using SinglePlateHandle.Enity;

using log4net;



using dorrodor.IPD.Entity.IpdPs;


namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        #region 质量判定
        /// <summary>
        /// 对热轧钢板进行物理性能复判
        /// </summary>
        public static bool ChkPhyHR(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder,IList<QP_TEST_RSLT_HR> gQP_TEST_RSLT_HR1)
        {
           
            //查询热轧质量要求表
            var qp_qlty_matr_hr = gQP_QLTY_MATR_HR.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // PLATE_NO must have at least 10 characters, or Substring throws; for a 12-character
            // plate number only the first 10 are kept.
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            // With no requirement row for this order item the plate passes, and nothing on it is
            // changed.
            if (qp_qlty_matr_hr.Count == 0) {
                return true;
            } else {
                // Holds sample numbers already queried without a hit, so a sample number listed
                // under several plates is queried only once.
                var lst = new List<string>();
                // Contains matches every sample row whose plate number includes this 10-character
                // prefix, so other plates sharing that prefix also supply candidate samples.
                var gp_smp_nos = gGP_SMP_NO_HR.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
                var qp_test_rsl_hrs = new List<QP_TEST_RSLT_HR>();
                if (gp_smp_nos.Count > 0) {
                    foreach (var smp_no in gp_smp_nos) {
                        if (lst.Contains(smp_no.SMP_NO)) {
                            continue;
                        }
                        // Each pass replaces the list, so after the loop it holds either the first
                        // non-empty match or an empty result.
                        qp_test_rsl_hrs = gQP_TEST_RSLT_HR1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (qp_test_rsl_hrs.Count > 0) {
                            break;
                        }
                        // A sample number is recorded only after a miss, because a hit leaves the
                        // loop at once.
                        lst.Add(smp_no.SMP_NO);
                    }
                }
                // This list is empty either when no sample rows matched or when none of them had a
                // kind "0" result; after this branch only the first result row and the first
                // requirement row are compared.
                if (qp_test_rsl_hrs.Count == 0) {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HR";
                    // Queues the plate in the shared gTPM list together with its order number and
                    // item, tagged with the same text that was appended to SUB_LACK_CON.
                    gTPM.Add(new TB_PLATE_MANUAL {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HR"
                    });
                    return true;
                } else if (ConverDataToString(qp_test_rsl_hrs[0].CHECK_FL) != "Y") {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP1) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_DFT_TYP1) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP1)) {
                    // A limit that converts to 0 skips its comparison, and only a strictly greater
                    // result fails: with a limit of 3, a result of 3 passes and a result of 3.5
                    // fails.
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_DFT_TYP2) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_DFT_TYP2) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_DFT_TYP2) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_GRD1) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_RST1) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_GRD1)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_RST2) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_GRD2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_RST3) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_GRD2)) {
                    return false;
                } else if (ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2) != 0 && ConverDataToDecimal(qp_test_rsl_hrs[0].ACD_RST4) > ConverDataToDecimal(qp_qlty_matr_hr[0].ACD_DFT_TYP2)) {
                    return false;
                } else {
                    // Reached only when CHECK_FL is "Y" and no guarded value exceeds its limit.
                    return true;
                }
            }
            
        }
        /// <summary>
        /// 对炉卷钢板进行物理性能复判
        /// </summary>
        public static bool ChkPhyHZ(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            //查询炉卷质量要求表
            var qp_qlty_matr_hz = gQP_QLTY_MATR_HZ.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (qp_qlty_matr_hz.Count == 0) {
                 return true;
            } else {
                // This overload takes results straight from the shared gQP_TEST_RSLT_HZ list by
                // the plate's own SMP_NO, without using the sample-number table.
                var qp_test_rslt_hz = gQP_TEST_RSLT_HZ.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
                if (qp_test_rslt_hz.Count == 0) {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HZ";
                    // Same flagging as the HR check, but with the HZ tag, so a plate that lacks
                    // both results carries both tags.
                    gTPM.Add(new TB_PLATE_MANUAL {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HZ"
                    });
                    return true;
                } else if (ConverDataToString(qp_test_rslt_hz[0].CHECK_FL) != "Y") {
                    return false;
                } else if (ConverDataToDecimal(qp_test_rslt_hz[0].HIC_CTR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CTR_MAX)) {
                    // These limits have no zero guard, so a limit that converts to 0 fails any
                    // positive result; with a limit of 15, a result of 15 passes and 15.5 fails.
                    return false;
                } else if (ConverDataToDecimal(qp_test_rslt_hz[0].HIC_CLR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CLR_MAX)) {
                    return false;
                } else if (ConverDataToDecimal(qp_test_rslt_hz[0].HIC_CSR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CSR_MAX)) {
                    return false;
                } else {
                    return true;
                }
            }
            
        }

        /// <summary>
        /// 对炉卷钢板进行物理性能复判
        /// </summary>
        public static bool ChkPhyHZ(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HZ> gQP_TEST_RSLT_HZ1)
        {
            //查询炉卷质量要求表
            var qp_qlty_matr_hz = gQP_QLTY_MATR_HZ.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // This overload finds its result the same way the HR check does, through the sample
            // numbers of plates sharing the 10-character prefix, and searches the list the caller
            // passes in.
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (qp_qlty_matr_hz.Count == 0) {
                return true;
            } else {
                var lst = new List<string>();
                // Candidate samples come from gGP_SMP_NO_HZ; rows with a null or empty SMP_NO are
                // dropped here.
                var gp_smp_nos = gGP_SMP_NO_HZ.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
                var qp_test_rsl_hzs = new List<QP_TEST_RSLT_HZ>();
                if (gp_smp_nos.Count > 0) {
                    foreach (var smp_no in gp_smp_nos) {
                        if (lst.Contains(smp_no.SMP_NO)) {
                            continue;
                        }
                        qp_test_rsl_hzs = gQP_TEST_RSLT_HZ1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (qp_test_rsl_hzs.Count > 0) {
                            break;
                        }
                        lst.Add(smp_no.SMP_NO);
                    }
                }
                // As in the HR check, when no candidate sample has a kind "0" result the plate is
                // flagged and queued for manual handling, and the method returns true.
                if (qp_test_rsl_hzs.Count == 0) {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HZ";
                    gTPM.Add(new TB_PLATE_MANUAL {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HZ"
                    });
                    return true;
                } else if (ConverDataToString(qp_test_rsl_hzs[0].CHECK_FL) != "Y") {
                    return false;
                } else if (ConverDataToDecimal(qp_test_rsl_hzs[0].HIC_CTR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CTR_MAX)) {
                    // Compares the same three fields as the other HZ overload, without a zero
                    // guard, using the first result found for the prefix's samples.
                    return false;
                } else if (ConverDataToDecimal(qp_test_rsl_hzs[0].HIC_CLR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CLR_MAX)) {
                    return false;
                } else if (ConverDataToDecimal(qp_test_rsl_hzs[0].HIC_CSR_RST) > ConverDataToDecimal(qp_qlty_matr_hz[0].HIC_CSR_MAX)) {
                    return false;
                } else {
                    // Passing means CHECK_FL is "Y" and none of the three values exceeds its
                    // maximum.
                    return true;
                }
            }
            
        }
        #endregion
    }
}
