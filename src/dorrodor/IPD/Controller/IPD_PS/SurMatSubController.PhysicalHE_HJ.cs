/*
 * Checks a plate's HE, HF and HJ physical test results against the quality requirement row for its
 * order number and order item, returning false at the first limit that is broken. Every method
 * first looks up the requirement rows in the class's shared requirement collections and passes the
 * plate outright when the order has none. It then finds one set of TEST_KND "0" results. The
 * two-argument overloads match results on the plate's own SMP_NO, and the three-argument ones try
 * each sample number linked to the plate's first ten characters. When no result exists, the plate
 * is marked SUB_FULL "P", a note is appended to SUB_LACK_CON, a TB_PLATE_MANUAL record is added to
 * the shared gTPM list, and the method returns true. Only the first requirement row and the first
 * result row are compared.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Enity;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 检查板HE物理性能是否符合质量输入表
        /// </summary>
        /// <param name="prP_PLATE">测试板信息</param>
        /// <param name="prorder">定尺计划</param>
        /// <param name="gQP_TEST_RSLT_HE1">取样测试结果HE信息</param>
        /// <returns>true：合格 false：不合格</returns>
        public static bool ChkPhyHE(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder,
            IList<QP_TEST_RSLT_HE> gQP_TEST_RSLT_HE1)
        {

            // Requirement rows are matched on both ORD_NO and ORD_ITEM. Only list[0] is read by
            // the checks below, so any further rows for the same item have no effect.
            List<QP_QLTY_MATR_HE> list = gQP_QLTY_MATR_HE.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // Substring(0, 10) throws ArgumentOutOfRangeException when PLATE_NO has fewer than ten
            // characters. It runs before the Count test, so even orders with no HE requirement
            // need a plate number of at least that length.
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            // With no requirement row there is nothing to check, so the plate passes and nothing
            // is flagged or recorded.
            if (list.Count == 0)
            {
                return true;
            }
            // Holds sample numbers already tried without a result, so a sample number listed on
            // several GP_SMP_NO rows is queried only once.
            List<string> lstChk = new List<string>();
            // Contains matches the ten characters anywhere in PLATE_NO, so sample records of every
            // plate whose number includes them qualify, in the collection's order. Rows with a
            // null or empty SMP_NO are dropped before the search.
            List<GP_SMP_NO> gsn = gGP_SMP_NO_HE.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            List<QP_TEST_RSLT_HE> qtrh = new List<QP_TEST_RSLT_HE>();
            if (gsn.Count > 0)
            {
                // The first sample number that has TEST_KND "0" results wins. qtrh is overwritten
                // on every pass, so after the loop it holds either that hit or the empty result of
                // the last number tried.
                foreach (var smp_no in gsn)
                {
                    if (lstChk.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    qtrh = gQP_TEST_RSLT_HE1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (qtrh.Count > 0)
                    {
                        break;
                    }
                    lstChk.Add(smp_no.SMP_NO);
                }
            }
            // A missing test result does not fail the plate. It is marked SUB_FULL "P", and
            // "/物理性能HE" is appended, so an empty SUB_LACK_CON becomes "/物理性能HE" and a second call
            // appends the text again. A manual record is added to gTPM, and true is returned so
            // the caller has to read these markers to tell this case from a real pass.
            if (qtrh.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HE";
                //记录处理情况
                TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                tpm.ORD_NO = prorder.ORD_NO;
                tpm.ORD_ITEM = prorder.ORD_ITEM;
                tpm.RETURN_RESULTS = "/物理性能HE";
                gTPM.Add(tpm);
                return true;
            }
            // A zero limit means the bound is not required and the check is skipped. For example,
            // a GRAIN_SIZE_MIN of 7 against a GRAIN_SIZE_RST of 6.5 returns false, while a minimum
            // of 0 accepts any result.
            if (ConverDataToDecimal(list[0].GRAIN_SIZE_MIN) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].GRAIN_SIZE_RST) < ConverDataToDecimal(list[0].GRAIN_SIZE_MIN))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].GRAIN_SIZE_MAX) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].GRAIN_SIZE_RST) > ConverDataToDecimal(list[0].GRAIN_SIZE_MAX))
                {
                    return false;
                }
            }
            // The OST grain size is held to its own min and max in the same way, each skipped when
            // its limit is zero.
            if (ConverDataToDecimal(list[0].OST_GRAIN_SIZE_MIN) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].OST_GRAIN_SIZE_RST) < ConverDataToDecimal(list[0].OST_GRAIN_SIZE_MIN))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].OST_GRAIN_SIZE_MAX) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].OST_GRAIN_SIZE_RST) > ConverDataToDecimal(list[0].OST_GRAIN_SIZE_MAX))
                {
                    return false;
                }
            }
            // RMV_CAR_MAX and BELT_STR_GRD act only as upper limits: a result equal to the limit
            // passes and any larger result fails.
            if (ConverDataToDecimal(list[0].RMV_CAR_MAX) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].RMV_CAR_RST) > ConverDataToDecimal(list[0].RMV_CAR_MAX))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].BELT_STR_GRD) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].BELT_STR_GRD_RST) > ConverDataToDecimal(list[0].BELT_STR_GRD))
                {
                    return false;
                }
            }
            // This check has no zero gate, so any CHECK_FL value other than "Y" fails the plate
            // even when every numeric limit passed.
            if (ConverDataToString(qtrh[0].CHECK_FL) != "Y")
            {
                return false;
            }
            // Here the result, not the limits, decides whether the check runs. A nonzero FE_RST
            // must lie inside FE_CONTENT_MIN..FE_CONTENT_MAX inclusive, and both bounds apply as
            // stored, including when they are zero.
            if (ConverDataToDecimal(qtrh[0].FE_RST) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].FE_RST) < ConverDataToDecimal(list[0].FE_CONTENT_MIN) || ConverDataToDecimal(qtrh[0].FE_RST) > ConverDataToDecimal(list[0].FE_CONTENT_MAX))
                {
                    return false;
                }
            }
            // Reached only when every applicable HE check has passed.
            return true;
        }
        /// <summary>
        /// 检查板HF物理性能是否符合质量输入表
        /// </summary>
        /// <param name="prP_PLATE">板物理性能测试信息</param>
        /// <param name="prorder">定尺计划</param>
        /// <returns>true：合格 false：不合格</returns>
        public static bool ChkPhyHF(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            // As in ChkPhyHE, a missing requirement row for the order item passes the plate, and
            // only the first row is used.
            List<QP_QLTY_MATR_HF> list = gQP_QLTY_MATR_HF.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (list.Count == 0)
            {
                return true;
            }
            // This overload matches the plate's own SMP_NO against the shared gQP_TEST_RSLT_HF
            // collection instead of searching by the ten-character prefix.
            List<QP_TEST_RSLT_HF> qtrh = gQP_TEST_RSLT_HF.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
            // No HF result flags the plate with "/物理性能HF", records it in gTPM and still returns
            // true.
            if (qtrh.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HF";
                //记录处理情况
                TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                tpm.ORD_NO = prorder.ORD_NO;
                tpm.ORD_ITEM = prorder.ORD_ITEM;
                tpm.RETURN_RESULTS = "/物理性能HF";
                gTPM.Add(tpm);
                return true;
            }
            // The per-minimum test on the average applies only when the test was run at or below
            // the required DWTT temperature. For example, with a required -20 and a test at -25,
            // the average must reach DWTT_YP_MIN, and a test at -15 skips this check.
            if (ConverDataToDecimal(qtrh[0].DWTT_TMP) <= ConverDataToDecimal(list[0].DWTT_TMP))
            {
                if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST_AVE) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
                {
                    return false;
                }
            }
            // The third specimen is checked only when its result is nonzero. The first and second
            // specimens below are always held to DWTT_YP_MIN.
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST3) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST2) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
            {
                return false;
            }
            // Whatever the temperature, the average must also reach DWTT_YP_AVE_MIN, so a plate
            // can pass the per-specimen minimums and still fail here.
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST_AVE) < ConverDataToDecimal(list[0].DWTT_YP_AVE_MIN))
            {
                return false;
            }
            // True means every DWTT check passed for the first HF result row.
            return true;
        }
        /// <summary>
        /// 检查板HF物理性能是否符合质量输入表
        /// </summary>
        /// <param name="prP_PLATE">板物理性能测试信息</param>
        /// <param name="prorder">定尺计划</param>
        /// <param name="gQP_TEST_RSLT_HF1">取样测试结果HF信息</param>
        /// <returns>true：合格 false：不合格</returns>
        public static bool ChkPhyHF(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder,
            IList<QP_TEST_RSLT_HF> gQP_TEST_RSLT_HF1)
        {

            // Same requirement lookup as the two-argument overload; only the source of test
            // results differs.
            List<QP_QLTY_MATR_HF> list = gQP_QLTY_MATR_HF.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (list.Count == 0)
            {
                return true;
            }
            List<string> lstChk = new List<string>();
            // Sample numbers come from gGP_SMP_NO_HF using the same ten-character containment
            // match and empty-SMP_NO filter as the HE search.
            List<GP_SMP_NO> gsn = gGP_SMP_NO_HF.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            List<QP_TEST_RSLT_HF> qtrh = new List<QP_TEST_RSLT_HF>();
            if (gsn.Count > 0)
            {
                // Results are searched in the caller's gQP_TEST_RSLT_HF1, not the shared
                // collection. Numbers already tried are skipped, and the loop stops at the first
                // sample with TEST_KND "0" rows.
                foreach (var smp_no in gsn)
                {
                    if (lstChk.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    qtrh = gQP_TEST_RSLT_HF1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (qtrh.Count > 0)
                    {
                        break;
                    }
                    lstChk.Add(smp_no.SMP_NO);
                }
            }
            // No result for any linked sample flags and records the plate exactly as the
            // two-argument overload does, returning true.
            if (qtrh.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HF";
                //记录处理情况
                TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                tpm.ORD_NO = prorder.ORD_NO;
                tpm.ORD_ITEM = prorder.ORD_ITEM;
                tpm.RETURN_RESULTS = "/物理性能HF";
                gTPM.Add(tpm);
                return true;
            }
            // The DWTT checks that follow are the same as in the two-argument overload, so a
            // change to one should be mirrored in the other.
            if (ConverDataToDecimal(qtrh[0].DWTT_TMP) <= ConverDataToDecimal(list[0].DWTT_TMP))
            {
                if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST_AVE) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST3) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST2) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST) < ConverDataToDecimal(list[0].DWTT_YP_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qtrh[0].DWTT_YP_RST_AVE) < ConverDataToDecimal(list[0].DWTT_YP_AVE_MIN))
            {
                return false;
            }
            // Reached only when all DWTT limits hold for the first located result row.
            return true;
        }
        /// <summary>
        /// 检查板HJ物理性能是否符合质量输入表
        /// </summary>
        /// <param name="prP_PLATE">板物理性能测试信息</param>
        /// <param name="prorder">定尺计划</param>
        /// <returns>true：合格 false：不合格</returns>
        public static bool ChkPhyHJ(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            // The HJ requirement row for the order item is looked up the same way; with none, the
            // plate passes without being flagged.
            List<QP_QLTY_MATR_HJ> list = gQP_QLTY_MATR_HJ.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (list.Count == 0)
            {
                return true;
            }
            // Results come from the shared gQP_TEST_RSLT_HJ collection, matched on the plate's own
            // SMP_NO with TEST_KND "0".
            List<QP_TEST_RSLT_HJ> qtrh = gQP_TEST_RSLT_HJ.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
            // When no HJ result exists, the plate is flagged with "/物理性能HJ" and recorded in gTPM,
            // and true is still returned.
            if (qtrh.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HJ";
                //记录处理情况
                TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                tpm.ORD_NO = prorder.ORD_NO;
                tpm.ORD_ITEM = prorder.ORD_ITEM;
                tpm.RETURN_RESULTS = "/物理性能HJ";
                gTPM.Add(tpm);
                return true;
            }
            // Each of the four A-series grades is an upper limit skipped when zero. For example, a
            // limit of 2 with a result of 2.5 returns false, and a result of 2 passes.
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD1) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST1) > ConverDataToDecimal(list[0].NON_METAL_AGRD1))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD2) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST2) > ConverDataToDecimal(list[0].NON_METAL_AGRD2))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST3) > ConverDataToDecimal(list[0].NON_METAL_AGRD3))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD4) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST4) > ConverDataToDecimal(list[0].NON_METAL_AGRD4))
                {
                    return false;
                }
            }
            // The four B-series grades follow the same rule against their own result fields.
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD1) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST1) > ConverDataToDecimal(list[0].NON_METAL_BGRD1))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD2) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST2) > ConverDataToDecimal(list[0].NON_METAL_BGRD2))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST3) > ConverDataToDecimal(list[0].NON_METAL_BGRD3))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD4) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST4) > ConverDataToDecimal(list[0].NON_METAL_BGRD4))
                {
                    return false;
                }
            }
            // The eight code fields have no zero gate. Each requirement value must equal the
            // matching result value, so any difference fails the plate even when all grades
            // passed.
            if (list[0].NON_METAL_ACD1 != qtrh[0].NON_METAL_ACD1)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD2 != qtrh[0].NON_METAL_ACD2)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD3 != qtrh[0].NON_METAL_ACD3)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD4 != qtrh[0].NON_METAL_ACD4)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD1 != qtrh[0].NON_METAL_BCD1)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD2 != qtrh[0].NON_METAL_BCD2)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD3 != qtrh[0].NON_METAL_BCD3)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD4 != qtrh[0].NON_METAL_BCD4)
            {
                return false;
            }
            // True only when every grade limit and every code comparison has passed.
            return true;
        }
        /// <summary>
        /// 检查板HJ物理性能是否符合质量输入表
        /// </summary>
        /// <param name="prP_PLATE">板物理性能测试信息</param>
        /// <param name="prorder">定尺计划</param>
        /// <param name="gQP_TEST_RSLT_HJ1">取样测试结果HJ信息</param>
        /// <returns>true：合格 false：不合格</returns>
        public static bool ChkPhyHJ(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder,
            IList<QP_TEST_RSLT_HJ> gQP_TEST_RSLT_HJ1)
        {

            // The requirement lookup and no-requirement pass are the same as in the two-argument
            // HJ overload.
            List<QP_QLTY_MATR_HJ> list = gQP_QLTY_MATR_HJ.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (list.Count == 0)
            {
                return true;
            }
            List<string> lstChk = new List<string>();
            // Candidate sample numbers come from gGP_SMP_NO_HJ by ten-character containment,
            // skipping rows whose SMP_NO is null or empty.
            List<GP_SMP_NO> gsn = gGP_SMP_NO_HJ.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            List<QP_TEST_RSLT_HJ> qtrh = new List<QP_TEST_RSLT_HJ>();
            if (gsn.Count > 0)
            {
                foreach (var smp_no in gsn)
                {
                    if (lstChk.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    // Each new sample number is looked up in the caller's gQP_TEST_RSLT_HJ1. The
                    // first with TEST_KND "0" rows ends the search, and the others are remembered
                    // in lstChk.
                    qtrh = gQP_TEST_RSLT_HJ1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (qtrh.Count > 0)
                    {
                        break;
                    }
                    lstChk.Add(smp_no.SMP_NO);
                }
            }
            // Missing HJ results flag the plate and add a manual record to gTPM, returning true as
            // in the other checks.
            if (qtrh.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HJ";
                //记录处理情况
                TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                tpm.ORD_NO = prorder.ORD_NO;
                tpm.ORD_ITEM = prorder.ORD_ITEM;
                tpm.RETURN_RESULTS = "/物理性能HJ";
                gTPM.Add(tpm);
                return true;
            }
            // The grade and code checks from here to the end are the same as in the two-argument
            // HJ overload: zero-gated upper limits first, then exact code matches.
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD1) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST1) > ConverDataToDecimal(list[0].NON_METAL_AGRD1))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD2) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST2) > ConverDataToDecimal(list[0].NON_METAL_AGRD2))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST3) > ConverDataToDecimal(list[0].NON_METAL_AGRD3))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_AGRD4) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_ARST4) > ConverDataToDecimal(list[0].NON_METAL_AGRD4))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD1) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST1) > ConverDataToDecimal(list[0].NON_METAL_BGRD1))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD2) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST2) > ConverDataToDecimal(list[0].NON_METAL_BGRD2))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD3) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST3) > ConverDataToDecimal(list[0].NON_METAL_BGRD3))
                {
                    return false;
                }
            }
            if (ConverDataToDecimal(list[0].NON_METAL_BGRD4) != decimal.Zero)
            {
                if (ConverDataToDecimal(qtrh[0].NON_METAL_BRST4) > ConverDataToDecimal(list[0].NON_METAL_BGRD4))
                {
                    return false;
                }
            }
            // The code comparisons run only after all eight grade limits have passed, so a failing
            // grade returns false before any code is compared.
            if (list[0].NON_METAL_ACD1 != qtrh[0].NON_METAL_ACD1)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD2 != qtrh[0].NON_METAL_ACD2)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD3 != qtrh[0].NON_METAL_ACD3)
            {
                return false;
            }
            if (list[0].NON_METAL_ACD4 != qtrh[0].NON_METAL_ACD4)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD1 != qtrh[0].NON_METAL_BCD1)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD2 != qtrh[0].NON_METAL_BCD2)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD3 != qtrh[0].NON_METAL_BCD3)
            {
                return false;
            }
            if (list[0].NON_METAL_BCD4 != qtrh[0].NON_METAL_BCD4)
            {
                return false;
            }
            // Reached when the first located HJ result meets every grade limit and matches every
            // code in the first requirement row.
            return true;
        }
    }
}
