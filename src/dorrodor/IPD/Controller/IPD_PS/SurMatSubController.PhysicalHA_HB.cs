/*
 * Checks a plate's recorded mechanical (HA) and bend (HB) test results against the quality limits
 * of its order item, using static collections the class shares: limit tables, sample-number
 * tables, and the gTPM list of manual-handling records. Each check looks up the limits for the
 * order's ORD_NO and ORD_ITEM, then finds a test result of kind "0", either from a sample of the
 * same slab or from the plate's own SMP_NO. It then compares the values. A false return means a
 * value broke a limit. When results are missing, or a bend value falls short, the plate is marked
 * SUB_FULL = "P", a note is added to SUB_LACK_CON, a TB_PLATE_MANUAL record is queued in gTPM, and
 * the method still returns true.
 */
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Controller.IPD_PS;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        #region 检查物理 HA
        /// <summary>
        /// 检查物理HA是否符合
        /// 
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <returns></returns>
        public static bool ChkPhyHA(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HA> gQP_TEST_RSLT_HA1)
        {
            // Only the first matching limit row (qlity[0]) is used below, so duplicate rows for
            // one order item beyond the first have no effect.
            var qlity = gQP_QLTY_MATR_HA.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // The first 10 characters of the plate number act as the slab key, so results from any
            // sibling plate cut from the same slab can stand in for this one; PLATE_NO must have
            // at least 10 characters.
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (qlity.Count == 0)
            {
                // An order item with no HA limits passes without any test lookup and without
                // queuing a manual record.
                return true;
            }
            // Holds sample numbers already looked up without result, so a sample number that
            // appears on several sibling plates is queried once.
            var gSmpList = new List<string>();
            var gQP_GP_SMP_NO_HA = gGP_SMP_NO_HA.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            var gQPTSRLT = new List<QP_TEST_RSLT_HA>();
            if (gQP_GP_SMP_NO_HA.Count > 0)
            {
                foreach (var smp_no in gQP_GP_SMP_NO_HA)
                {
                    if (gSmpList.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    else
                    {
                        // gQPTSRLT is overwritten on each lookup, so after the loop it holds
                        // either the first non-empty result set, in table order, or an empty list.
                        gQPTSRLT = gQP_TEST_RSLT_HA1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (gQPTSRLT.Count > 0)
                        {
                            break;
                        }
                        // Only samples whose lookup came back empty are remembered; the loop has
                        // already ended for the one that matched.
                        gSmpList.Add(smp_no.SMP_NO);
                    }
                }
            }



            // No test of kind "0" for any sample of the slab: the plate is held for manual
            // handling rather than rejected, which is why this path returns true.
            if (gQPTSRLT.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HA";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HA";
                // gTPM collects these records across calls; each call appends, so one plate can
                // gain one record per failing check.
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }

            //检查verf
            if (ConverDataToDecimal(qlity[0].YP_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].YP_RST) < ConverDataToDecimal(qlity[0].YP_MIN))
            {
                // Every limit comparison below follows this pattern: a bound that converts to 0
                // disables that side of the check, and the first violated bound returns false at
                // once without running the rest.
                return false;
            }
            if (ConverDataToDecimal(qlity[0].YP_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].YP_RST) > ConverDataToDecimal(qlity[0].YP_MAX))
            {
                return false;
            }

            if (ConverDataToDecimal(qlity[0].TS_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].TS_RST) < ConverDataToDecimal(qlity[0].TS_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].TS_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].TS_RST) > ConverDataToDecimal(qlity[0].TS_MAX))
            {
                return false;
            }

            // The averaged RA result takes precedence; the single RA_RST value is checked only
            // when the average converts to 0.
            if (ConverDataToDecimal(gQPTSRLT[0].RA_RST_AVE) != 0)
            {
                if (ConverDataToDecimal(qlity[0].RA_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].RA_RST_AVE) < ConverDataToDecimal(qlity[0].RA_MIN))
                {
                    return false;
                }
                if (ConverDataToDecimal(qlity[0].RA_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].RA_RST_AVE) > ConverDataToDecimal(qlity[0].RA_MAX))
                {
                    return false;
                }
            }
            else
            {
                if (ConverDataToDecimal(qlity[0].RA_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].RA_RST) < ConverDataToDecimal(qlity[0].RA_MIN))
                {
                    return false;
                }
                if (ConverDataToDecimal(qlity[0].RA_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].RA_RST) > ConverDataToDecimal(qlity[0].RA_MAX))
                {
                    return false;
                }
            }

            if (ConverDataToDecimal(qlity[0].EL_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].EL_RST) < ConverDataToDecimal(qlity[0].EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].EL_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].EL_RST) > ConverDataToDecimal(qlity[0].EL_MAX))
            {
                return false;
            }

            if (ConverDataToDecimal(qlity[0].SNPP_EL_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].SNPP_EL_RST) < ConverDataToDecimal(qlity[0].SNPP_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].SNPP_EL_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].SNPP_EL_RST) > ConverDataToDecimal(qlity[0].SNPP_EL_MAX))
            {
                return false;
            }

            if (ConverDataToDecimal(qlity[0].SG_EL_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].SG_EL_RST) < ConverDataToDecimal(qlity[0].SG_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].SG_EL_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].SG_EL_RST) > ConverDataToDecimal(qlity[0].SG_EL_MAX))
            {
                return false;
            }

            if (ConverDataToDecimal(qlity[0].SP_EL_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].SP_EL_RST) < ConverDataToDecimal(qlity[0].SP_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].SP_EL_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].SP_EL_RST) > ConverDataToDecimal(qlity[0].SP_EL_MAX))
            {
                return false;
            }

            if (ConverDataToDecimal(qlity[0].YR_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].YR_RST) < ConverDataToDecimal(qlity[0].YR_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].YR_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].YR_RST) > ConverDataToDecimal(qlity[0].YR_MAX))
            {
                return false;
            }

            // ZRA has only a lower bound, and it is compared against the averaged result.
            if (ConverDataToDecimal(qlity[0].ZRA_AVE_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].ZRA_RST_AVE) < ConverDataToDecimal(qlity[0].ZRA_AVE_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].UEL_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].UEL_VAL) < ConverDataToDecimal(qlity[0].UEL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(qlity[0].UEL_MAX) != 0 && ConverDataToDecimal(gQPTSRLT[0].UEL_VAL) > ConverDataToDecimal(qlity[0].UEL_MAX))
            {
                return false;
            }
            // RMA is likewise checked only against a minimum.
            if (ConverDataToDecimal(qlity[0].RMA_MIN) != 0 && ConverDataToDecimal(gQPTSRLT[0].RMA_RST) < ConverDataToDecimal(qlity[0].RMA_MIN))
            {
                return false;
            }

            // Counts how many of the six Z-direction TS results are non-zero.
            int i = 0;
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST1) != 0) { i++; }
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST2) != 0) { i++; }
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST3) != 0) { i++; }
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST4) != 0) { i++; }
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST5) != 0) { i++; }
            if (ConverDataToDecimal(gQPTSRLT[0].Z_TS_RST6) != 0) { i++; }
            // The Z-direction results must come as a complete set of none, three or six values;
            // for example 510, 505, 498 with the other three 0 gives i = 3 and passes, while four
            // non-zero values give i = 4 and fail.
            if (i == 0 || i == 3 || i == 6) { }
            else
            {
                return false;
            }
            // The stress-ratio check runs only when the test row has a positive A_STRESS_RT_VAL1;
            // otherwise the plate passes at this point.
            if (ConverDataToInt(gQPTSRLT[0].A_STRESS_RT_VAL1) > 0)
            {
                int A_STRESS_VAL1_AND_A_STRESS_VAL2 = 0;
                int A_STRESS_VAL1_FOR_A_STRESS_VAL2 = 0;
                // The order's ratio formula is read from the text of this decimal. Its first
                // character picks the numerator column, and the next two characters, taken as a
                // number, pick the denominator column. Each selector runs 1 to 5, mapping to
                // A_STRESS_VAL1 through A_STRESS_VAL5.
                var A_STRESS_RT_FM1 = ConverDataToDecimal(qlity[0].A_STRESS_RT_FM1);
                int A_STRESS_RT_FM1_1 = Convert.ToInt32(A_STRESS_RT_FM1.ToString().Substring(0, 1));
                // For example, if the text is "102", the first character "1" selects A_STRESS_VAL1
                // and "02" parses to 2, selecting A_STRESS_VAL2.
                int A_STRESS_RT_FM1_2 = Convert.ToInt32(A_STRESS_RT_FM1.ToString().Substring(1, 2));
                if (A_STRESS_RT_FM1_1 == 1)
                {
                    A_STRESS_VAL1_AND_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL1;
                }
                else if (A_STRESS_RT_FM1_1 == 2)
                {
                    A_STRESS_VAL1_AND_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL2;
                }
                else if (A_STRESS_RT_FM1_1 == 3)
                {
                    A_STRESS_VAL1_AND_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL3;
                }
                else if (A_STRESS_RT_FM1_1 == 4)
                {
                    A_STRESS_VAL1_AND_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL4;
                }
                else if (A_STRESS_RT_FM1_1 == 5)
                {
                    A_STRESS_VAL1_AND_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL5;
                }
                // A selector outside 1 to 5 leaves its operand at 0.
                if (A_STRESS_RT_FM1_2 == 1)
                {
                    A_STRESS_VAL1_FOR_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL1;
                }
                else if (A_STRESS_RT_FM1_2 == 2)
                {
                    A_STRESS_VAL1_FOR_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL2;
                }
                else if (A_STRESS_RT_FM1_2 == 3)
                {
                    A_STRESS_VAL1_FOR_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL3;
                }
                else if (A_STRESS_RT_FM1_2 == 4)
                {
                    A_STRESS_VAL1_FOR_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL4;
                }
                else if (A_STRESS_RT_FM1_2 == 5)
                {
                    A_STRESS_VAL1_FOR_A_STRESS_VAL2 = gQPTSRLT[0].A_STRESS_VAL5;
                }

                // The cast to decimal before dividing keeps the fraction: with VAL1 = 90 and VAL2
                // = 100 the ratio is 0.9, not the integer 0. The ratio is then compared only
                // against the minimum A_STRESS_RT_MIN1.
                decimal A_STRESS_RT_VAL = (decimal)A_STRESS_VAL1_AND_A_STRESS_VAL2 / A_STRESS_VAL1_FOR_A_STRESS_VAL2;
                if (A_STRESS_RT_VAL < ConverDataToDecimal(qlity[0].A_STRESS_RT_MIN1))
                {
                    return false;
                }
            }


            // Reached only when every enabled limit is met.
            return true;
        }
        #endregion
        #region 检查物理 HB
        /// <summary>
        /// 检查物理HB
        /// 
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <returns></returns>
        public static bool ChkPhyHB(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Finds HB results through the plate's own SMP_NO in the static gQP_TEST_RSLT_HB
            // table, not through sibling samples of the slab.
            var qlity = gQP_QLTY_MATR_HB.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (qlity.Count == 0)
            {
                // Unlike the missing-result paths, a missing order limit row queues a manual
                // record without setting SUB_FULL to "P". The note added to SUB_LACK_CON here also
                // differs from the RETURN_RESULTS text.
                prP_PLATE.SUB_LACK_CON += "/订单性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }
            var gQPTSRLT = gQP_TEST_RSLT_HB.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
            // No bend test of kind "0" for this sample: the plate is flagged for manual handling
            // and not rejected.
            if (gQPTSRLT.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }

            // The bend result must be exactly "Y" after conversion; any other value, including an
            // empty one, returns false.
            if (ConverDataToString(gQPTSRLT[0].BEND_RST) != "Y")
            {
                return false;
            }
            // A measured bend diameter below the ordered diameter does not fail the plate; it
            // flags the plate for manual handling and returns true. A measured value that converts
            // to 0 skips the comparison.
            if (ConverDataToDecimal(gQPTSRLT[0].BEND_DIA) != 0 && ConverDataToDecimal(gQPTSRLT[0].BEND_DIA) < ConverDataToDecimal(qlity[0].BEND_DIA))
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }
            // The bend angle follows the same rule: below the ordered angle, the plate is flagged
            // for manual handling; a measured value of 0 is not compared.
            if (ConverDataToDecimal(gQPTSRLT[0].BEND_ANGLE) != 0 && ConverDataToDecimal(gQPTSRLT[0].BEND_ANGLE) < ConverDataToDecimal(qlity[0].BEND_ANGLE))
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }

            // Both bend values met or not recorded, with the bend result "Y".
            return true;
        }

        /// <summary>
        /// Same checks as the other overload, but the results come from the caller's list and the
        /// sample is found through sibling plates of the same slab, as in ChkPhyHA.
        /// </summary>
        public static bool ChkPhyHB(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HB> gQP_TEST_RSLT_HB1)
        {
            var qlity = gQP_QLTY_MATR_HB.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (qlity.Count == 0)
            {
                // Here a missing limit row passes quietly, with no manual record, unlike the
                // two-argument overload.
                return true;
            }
            var gSmpList = new List<string>();
            // Sample rows are matched by slab key and must carry a non-empty SMP_NO; the first
            // sample, in table order, that has kind "0" results in the caller's list wins.
            var gQP_GP_SMP_NO_HB = gGP_SMP_NO_HB.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
            var gQPTSRLT = new List<QP_TEST_RSLT_HB>();
            if (gQP_GP_SMP_NO_HB.Count > 0)
            {
                foreach (var smp_no in gQP_GP_SMP_NO_HB)
                {
                    if (gSmpList.Contains(smp_no.SMP_NO))
                    {
                        continue;
                    }
                    else
                    {
                        gQPTSRLT = gQP_TEST_RSLT_HB1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (gQPTSRLT.Count > 0)
                        {
                            break;
                        }
                        gSmpList.Add(smp_no.SMP_NO);
                    }
                }
            }

            // No sibling sample has HB results: the plate is flagged for manual handling and the
            // check does not reject it.
            if (gQPTSRLT.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }

            // From here on, the rules are identical to the two-argument overload: a bend result
            // other than "Y" fails, and a short diameter or angle sends the plate to manual
            // handling.
            if (ConverDataToString(gQPTSRLT[0].BEND_RST) != "Y")
            {
                return false;
            }
            if (ConverDataToDecimal(gQPTSRLT[0].BEND_DIA) != 0 && ConverDataToDecimal(gQPTSRLT[0].BEND_DIA) < ConverDataToDecimal(qlity[0].BEND_DIA))
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }
            if (ConverDataToDecimal(gQPTSRLT[0].BEND_ANGLE) != 0 && ConverDataToDecimal(gQPTSRLT[0].BEND_ANGLE) < ConverDataToDecimal(qlity[0].BEND_ANGLE))
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON += "/物理性能HB";
                TB_PLATE_MANUAL gTB_PLATE_MANUAL = new TB_PLATE_MANUAL();
                gTB_PLATE_MANUAL.PLATE_NO = prP_PLATE.PLATE_NO;
                gTB_PLATE_MANUAL.ORD_NO = prorder.ORD_NO;
                gTB_PLATE_MANUAL.ORD_ITEM = prorder.ORD_ITEM;
                gTB_PLATE_MANUAL.RETURN_RESULTS = "/物理性能HB";
                gTPM.Add(gTB_PLATE_MANUAL);
                return true;
            }

            return true;
        }
        #endregion
    }
}
