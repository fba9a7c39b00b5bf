/*
 * Decides whether a plate's physical test results meet the limits of its order item, for four
 * result kinds: HK, HM, HN and HR. Each check first looks up spec rows for the order number and
 * item in a shared static list. It then finds kind "0" test results either by the plate's own
 * sample number or, in the three-argument overloads, through sample-number rows whose plate number
 * contains the plate's first ten characters. A missing spec passes the plate, and so do missing
 * results, but the latter also mark the plate and add a record to the shared gTPM list. Otherwise
 * only the first spec row and the first result row are compared, and the first failed limit
 * returns false.
 */
namespace dorrodor.IPD.Controller.IPD_PS
{
    using Common;
    using dorrodor.IPD.Entity.IpdPs;
    using log4net;
    using Newtonsoft.Json.Linq;
    using SinglePlateHandle.Enity;
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public partial class SurMatSubController
    {
        #region 物性
        /// <summary>
        /// Returns true when the order item has no HK spec, or when results are missing (after
        /// flagging the plate); returns false as soon as one limit fails.
        /// </summary>
        public static bool ChkPhyHK(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            // Only the first matching spec row is read below, so any later rows for the same order
            // item have no effect.
            var QP_QLTY_MATR_HK1 = gQP_QLTY_MATR_HK.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // PLATE_NO must have at least ten characters, or Substring throws before any check is
            // made.
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (QP_QLTY_MATR_HK1.Count == 0)
            {
                //无需判断
                return true;
            }

            // Results are matched on the plate's own SMP_NO, and only rows with TEST_KND "0"
            // count.
            var PhyHK_Rslt = gQP_TEST_RSLT_HK.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();

            if (PhyHK_Rslt.Count == 0)
            {
                // Missing results do not fail the plate: SUB_FULL is set to "P" and the reason is
                // appended, so calling this twice on one plate appends the text twice.
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HK";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HK";
                // One manual-handling record goes into the shared gTPM list on each call that
                // finds no results, with the same reason text.
                gTPM.Add(manual);
                return true;//无需判断
            }
            //结晶度下限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HK1[0].CRYSTALLINITY_MIN) != 0)
            {

                // A minimum that converts to 0 turns this bound off; with a minimum of 30, a
                // result of 29.5 fails and 30 passes.
                if (ConverDataToDecimal(PhyHK_Rslt[0].CRYSTALLINITY_RSLT) < ConverDataToDecimal(QP_QLTY_MATR_HK1[0].CRYSTALLINITY_MIN))
                { return false; }
            }

            //流理線状立高さ上限判定
            if (ConverDataToDecimal(PhyHK_Rslt[0].FLOW_LINE_RSLT) > ConverDataToDecimal(QP_QLTY_MATR_HK1[0].FLOW_LINE_MAX))
            {
                // This maximum has no zero guard, so a maximum that converts to 0 fails every
                // result above 0, for example 0.1 > 0.
                return false;
            }

            //接着剥離界面判定
            if (ConverDataToString(PhyHK_Rslt[0].CHECK_FL) != "Y")
            {
                // The flag must equal exactly "Y"; any other converted value fails the plate.
                return false;
            }

            // Reached only when all three HK checks hold.
            return true;
        }
        /// <summary>
        /// Applies the same HK limits, but takes results from the given list and finds them through
        /// sample-number rows linked by slab prefix rather than the plate's SMP_NO.
        /// </summary>
        public static bool ChkPhyHK(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HK> gQP_TEST_RSLT_HK1)
        {

            var QP_QLTY_MATR_HK1 = gQP_QLTY_MATR_HK.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (QP_QLTY_MATR_HK1.Count == 0)
            {
                //无需判断
                return true;
            }

            // Contains matches the ten-character prefix anywhere in a row's PLATE_NO, so a prefix
            // "AB12345678" also matches "AB1234567801"; rows with a null or empty SMP_NO are
            // dropped.
            var Gp_smpNo_HK = gGP_SMP_NO_HK.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            // Holds sample numbers already tried without results, so a sample number repeated
            // across rows is queried only once.
            List<string> useSMP_NO = new List<string>();
            List<QP_TEST_RSLT_HK> PhyHK_Rslt = new List<QP_TEST_RSLT_HK>();

            if (Gp_smpNo_HK.Count > 0)
            {
                foreach (GP_SMP_NO smp_no in Gp_smpNo_HK)
                {
                    if (useSMP_NO.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    // Each pass replaces the list; if no sample has results, it stays as the last
                    // empty query.
                    PhyHK_Rslt = gQP_TEST_RSLT_HK1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (PhyHK_Rslt.Count > 0)
                    { //当前计划网的 时有试 验结果 则停止循环 说明这条计划叔理此关性 且有试鲍站果
                        // The first sample number, in list order, that has kind "0" results is the
                        // one whose first row is judged.
                        break;
                    }
                    else
                    {
                        useSMP_NO.Add(smp_no.SMP_NO);// 当前采样编号占用
                    }
                }

            }    //查看有没有采样编号 有则纤查是 否有试验结果
            // Empty here when no sample-number row matched the prefix or none of them had results;
            // both cases flag the plate the same way.
            if (PhyHK_Rslt.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HK";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HK";
                gTPM.Add(manual);
                return true;//无需判断
            }
            //结晶度下限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HK1[0].CRYSTALLINITY_MIN) != 0)
            {

                // From here on, the limits and their zero rules are the same as in the
                // two-argument HK check.
                if (ConverDataToDecimal(PhyHK_Rslt[0].CRYSTALLINITY_RSLT) < ConverDataToDecimal(QP_QLTY_MATR_HK1[0].CRYSTALLINITY_MIN))
                { return false; }
            }

            //流理線状立高さ上限判定
            if (ConverDataToDecimal(PhyHK_Rslt[0].FLOW_LINE_RSLT) > ConverDataToDecimal(QP_QLTY_MATR_HK1[0].FLOW_LINE_MAX))
            {
                return false;
            }

            //接着剥離界面判定
            if (ConverDataToString(PhyHK_Rslt[0].CHECK_FL) != "Y")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Judges the HM result against one upper limit, with the same no-spec and missing-result
        /// handling as the HK check.
        /// </summary>
        public static bool ChkPhyHM(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            var QP_QLTY_MATR_HM1 = gQP_QLTY_MATR_HM.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            if (QP_QLTY_MATR_HM1.Count == 0)
            {
                //无需判断
                return true;
            }



            // Results are found by the plate's own SMP_NO with TEST_KND "0".
            var PhyHM_Rslt = gQP_TEST_RSLT_HM.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();

            if (PhyHM_Rslt.Count == 0)
            {
                // Flags the plate with the HM reason text and still returns true.
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HM";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HM";
                gTPM.Add(manual);
                return true;//无需判断
            }

            //表面H2O量域立減少率上限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HM1[0].BR_MAX) != 0)
            {


                // Applied only when the maximum converts to a nonzero value; with a maximum of 5,
                // a result of 5 passes and 5.01 fails.
                if (ConverDataToDecimal(PhyHM_Rslt[0].BR_RST) > ConverDataToDecimal(QP_QLTY_MATR_HM1[0].BR_MAX))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Same HM limit as above, with results searched in the given list through the sample
        /// numbers linked by slab prefix.
        /// </summary>
        public static bool ChkPhyHM(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HM> gQP_TEST_RSLT_HM1)
        {

            var QP_QLTY_MATR_HM1 = gQP_QLTY_MATR_HM.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            if (QP_QLTY_MATR_HM1.Count == 0)
            {
                //无需判断
                return true;
            }
            // Reads gGP_SMP_NO_HM, so the HM overload can find different sample numbers than the
            // HK and HN overloads.
            var Gp_smpNo_HM = gGP_SMP_NO_HM.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();

            List<string> useSMP_NO = new List<string>();
            List<QP_TEST_RSLT_HM> PhyHM_Rslt = new List<QP_TEST_RSLT_HM>();

            if (Gp_smpNo_HM.Count > 0)
            {
                foreach (GP_SMP_NO smp_no in Gp_smpNo_HM)
                {
                    if (useSMP_NO.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    // The first sample number with kind "0" results ends the search; numbers
                    // without results are recorded and skipped if they appear again.
                    PhyHM_Rslt = gQP_TEST_RSLT_HM1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (PhyHM_Rslt.Count > 0)
                    { //当前计划网的 时有试 验结果 则停止循环 说明这条计划叔理此关性 且有试鲍站果
                        break;
                    }
                    else
                    {
                        useSMP_NO.Add(smp_no.SMP_NO);// 当前采样编号占用
                    }
                }

            }    //查看有没有采样编号 有则纤查是 否有试验结果


            // Flagged the same way when no linked sample number had results.
            if (PhyHM_Rslt.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HM";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HM";
                gTPM.Add(manual);
                return true;//无需判断
            }

            //表面H2O量域立減少率上限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HM1[0].BR_MAX) != 0)
            {


                // A maximum that converts to 0 disables this check, as in the two-argument form.
                if (ConverDataToDecimal(PhyHM_Rslt[0].BR_RST) > ConverDataToDecimal(QP_QLTY_MATR_HM1[0].BR_MAX))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Judges the HN result: the check flag, a lower bound on BOND_RSLT, and two ratio ranges,
        /// each of which must hold.
        /// </summary>
        public static bool ChkPhyHN(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            var QP_QLTY_MATR_HN1 = gQP_QLTY_MATR_HN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (QP_QLTY_MATR_HN1.Count == 0)
            {
                //无需判断
                return true;
            }



            // Matched by the plate's own SMP_NO and TEST_KND "0".
            var PhyHN_Rslt = gQP_TEST_RSLT_HN.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();

            if (PhyHN_Rslt.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HN";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HN";
                gTPM.Add(manual);
                return true;//无需判断
            }

            // Here the flag is checked before any numeric limit, but since every failure returns
            // false, the order does not change the result.
            if (ConverDataToString(PhyHN_Rslt[0].CHECK_FL) != "Y")
            {
                return false;
            }


            //接着强度下限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HN1[0].BOND_STR_MIN) != 0)
            {
                // Skipped when BOND_STR_MIN converts to 0; with a minimum of 10, a bond result of
                // 9.9 fails.
                if (ConverDataToDecimal(PhyHN_Rslt[0].BOND_RSLT) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].BOND_STR_MIN))
                {

                    return false;
                }

            }



            //表面層1（A面）SEa/S （厚み比率）上下限判定
            if (ConverDataToDecimal(PhyHN_Rslt[0].SS1_RM) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S1S_MIN)
                || ConverDataToDecimal(PhyHN_Rslt[0].SS1_RM) > ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S1S_MAX))
            {
                // Both ends of each range are always applied, with no zero guard; with S1S_MIN 0.2
                // and S1S_MAX 0.4, an SS1_RM of 0.45 fails, and if both bounds convert to 0, only
                // 0 passes.
                return false;
            }

            //表面層2（B面）SEa/S （厚み比率）上下限判定
            if (ConverDataToDecimal(PhyHN_Rslt[0].SS2_RM) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S2S_MIN)
                || ConverDataToDecimal(PhyHN_Rslt[0].SS2_RM) > ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S2S_MAX))
            {
                // The B-side ratio SS2_RM must lie within S2S_MIN and S2S_MAX, inclusive at both
                // ends.
                return false;
            }

            // Reached only when the flag, the bond bound and both ranges hold.
            return true;
        }
        /// <summary>
        /// Same HN limits, with results taken from the given list through sample numbers linked by
        /// slab prefix from gGP_SMP_NO_HN.
        /// </summary>
        public static bool ChkPhyHN(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HN> gQP_TEST_RSLT_HN1)
        {

            var QP_QLTY_MATR_HN1 = gQP_QLTY_MATR_HN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (QP_QLTY_MATR_HN1.Count == 0)
            {
                //无需判断
                return true;
            }

            var Gp_smpNo_HM = gGP_SMP_NO_HN.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();

            List<string> useSMP_NO = new List<string>();
            List<QP_TEST_RSLT_HN> PhyHN_Rslt = new List<QP_TEST_RSLT_HN>();

            if (Gp_smpNo_HM.Count > 0)
            {
                foreach (GP_SMP_NO smp_no in Gp_smpNo_HM)
                {
                    if (useSMP_NO.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    // The search stops at the first sample number with kind "0" results; only its
                    // first result row is judged below.
                    PhyHN_Rslt = gQP_TEST_RSLT_HN1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                    if (PhyHN_Rslt.Count > 0)
                    { //当前计划网的 时有试 验结果 则停止循环 说明这条计划叔理此关性 且有试鲍站果
                        break;
                    }
                    else
                    {
                        useSMP_NO.Add(smp_no.SMP_NO);// 当前采样编号占用
                    }
                }

            }    //查看有没有采样编号 有则纤查是 否有试验结果



            if (PhyHN_Rslt.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HN";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HN";
                gTPM.Add(manual);
                return true;//无需判断
            }

            // The flag and every limit below follow the same rules and zero handling as the
            // two-argument HN check.
            if (ConverDataToString(PhyHN_Rslt[0].CHECK_FL) != "Y")
            {
                return false;
            }


            //接着强度下限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HN1[0].BOND_STR_MIN) != 0)
            {
                if (ConverDataToDecimal(PhyHN_Rslt[0].BOND_RSLT) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].BOND_STR_MIN))
                {

                    return false;
                }

            }



            //表面層1（A面）SEa/S （厚み比率）上下限判定
            if (ConverDataToDecimal(PhyHN_Rslt[0].SS1_RM) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S1S_MIN)
                || ConverDataToDecimal(PhyHN_Rslt[0].SS1_RM) > ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S1S_MAX))
            {
                // A ratio outside either end of the range fails the plate; a ratio equal to a
                // bound passes.
                return false;
            }

            //表面層2（B面）SEa/S （厚み比率）上下限判定
            if (ConverDataToDecimal(PhyHN_Rslt[0].SS2_RM) < ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S2S_MIN)
                || ConverDataToDecimal(PhyHN_Rslt[0].SS2_RM) > ConverDataToDecimal(QP_QLTY_MATR_HN1[0].S2S_MAX))
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Judges the HR result against a flag and several upper limits; each limit applies only
        /// when its spec value converts to nonzero.
        /// </summary>
        public static bool ChkPhyHR(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {

            var QP_QLTY_MATR_HR1 = gQP_QLTY_MATR_HR.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            var SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (QP_QLTY_MATR_HR1.Count == 0)
            {
                //无需判断
                return true;
            }



            // HR has only this form, which matches results by the plate's own SMP_NO and TEST_KND
            // "0".
            var PhyHR_Rslt = gQP_TEST_RSLT_HR.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();

            if (PhyHR_Rslt.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HR";
                TB_PLATE_MANUAL manual = new TB_PLATE_MANUAL();
                manual.PLATE_NO = prP_PLATE.PLATE_NO;
                manual.ORD_NO = prorder.ORD_NO;
                manual.ORD_ITEM = prorder.ORD_ITEM;
                manual.RETURN_RESULTS = "/物理性能HR";
                gTPM.Add(manual);
                return true;//无需判断
            }

            // The flag must be exactly "Y" before any numeric limit is looked at.
            if (ConverDataToString(PhyHR_Rslt[0].CHECK_FL) != "Y")
            {
                return false;
            }

            //齐匣全体DFT最大值
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP1) != 0)
            {
                // Compares the result field against the spec field of the same name; with a spec
                // of 3, a result of 3.2 fails.
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_DFT_TYP1) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP1))
                {

                    return false;
                }
            }

            //表面底铬酸T-Cr附着量A面大值
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2) != 0)
            {
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_DFT_TYP2) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2))
                {

                    return false;
                }
            }
            //表面底铬酸T-Cr附着量A面上限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2) != 0)
            {
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_DFT_TYP2) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2))
                {

                    return false;
                }
            }
            //表面底铬酸T-Cr附着量B面大值
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2) != 0)
            {
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_DFT_TYP2) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2))
                {

                    return false;
                }
            }


            //物理性能强度等级判定（A面）
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_GRD1) != 0)
            {
                // From here on, different result fields are compared with the grade and type spec
                // fields: ACD_RST1 with ACD_DFT_GRD1 and ACD_RST3 with ACD_DFT_GRD2.
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_RST1) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_GRD1))
                {
                    return false;
                }
            }
            //ACD含油量_ACD含油量_A面上限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2) != 0)
            {
                // ACD_RST2 and, further down, ACD_RST4 are both held to ACD_DFT_TYP2, and both
                // checks are skipped when that spec value converts to 0.
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_RST2) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2))
                {

                    return false;
                }
            }
            //物理性能强度等级判定（B面）
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_GRD2) != 0)
            {
                // Strictly greater fails, so a result equal to ACD_DFT_GRD2 passes.
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_RST3) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_GRD2))
                {

                    return false;
                }
            }
            //ACD含油量_ACD含油量_B面上限判定
            if (ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2) != 0)
            {
                if (ConverDataToDecimal(PhyHR_Rslt[0].ACD_RST4) > ConverDataToDecimal(QP_QLTY_MATR_HR1[0].ACD_DFT_TYP2))
                {

                    return false;
                }
            }

            // Reached only when the flag holds and no enabled maximum was exceeded.
            return true;
        }
        #endregion
    }
}
