/*
 * Checks whether a plate meets the impact-test requirement of its order item and records any
 * shortfall on the plate. The method takes the order item's requirement rows and the plate
 * sample's test rows from class-level collections. It then tests each test row against the first
 * requirement row and stops at the first row that passes. This check runs twice, first as HC and
 * then as CH. A missing requirement, a missing test result or no passing row appends a tag to
 * SUB_LACK_CON, usually sets SUB_FULL to "P", and adds a TB_PLATE_MANUAL record to gTPM. Every
 * return yields true, so callers learn the outcome only by reading the plate fields and gTPM after
 * the call.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IpdPs;
using System.Data;
using SinglePlateHandle.Enity;
using Newtonsoft.Json;

namespace dorrodor.IPD.Controller.IPD_PS
{
    /// <summary>
    /// 订单HC判定
    /// </summary>
    public partial class SurMatSubController
    {
        /// <summary>
        /// HC物理性能判定
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        public static bool ChkPhyHC(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
            {
                // Rows are matched on both ORD_NO and ORD_ITEM. Only the first matching row, index
                // 0, supplies thresholds below, so any further rows for the same order item have
                // no effect.
                List<QP_QLTY_MATR_HC> lstQP_QLTY_MATR_HC = gQP_QLTY_MATR_HC.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
                // The CH list is built with the same filter over the same collection, so it holds
                // the same requirement rows as the HC list.
                List<QP_QLTY_MATR_HC> lstQP_QLTY_MATR_CH = gQP_QLTY_MATR_HC.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

                // Substring(0, 10) needs PLATE_NO to be non-null and at least 10 characters long;
                // a shorter number throws ArgumentOutOfRangeException before any check runs.
                string SheetNo = prP_PLATE.PLATE_NO.Substring(0, 10);
                // With no requirement for the order item, the plate is tagged and queued without
                // looking at any test result. Unlike the later failure paths, SUB_FULL is left as
                // it was.
                if (lstQP_QLTY_MATR_HC.Count == 0)
                {
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/订单性能HC";
                    TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                    tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                    tpm.ORD_NO = prorder.ORD_NO;
                    tpm.ORD_ITEM = prorder.ORD_ITEM;
                    // The manual record carries the physical-property tag, not the order tag
                    // appended to SUB_LACK_CON above.
                    tpm.RETURN_RESULTS = "/物理性能HC";
                    // Apart from the plate fields, the record added to gTPM is the only result a
                    // caller gets, because the method returns true on this path as on every other.
                    gTPM.Add(tpm);
                    return true;
                }
                #region  HC性能判定
                {
                    // Test rows are found by the plate's sample number SMP_NO, so plates that
                    // share a sample are judged on the same results.
                    List<QP_TEST_RSLT_HC> lstGP_Sample = gQP_TEST_RSLT_HC.Where(p => p.SMP_NO == prP_PLATE.SMP_NO).ToList();
                    // This second list is built with the same filter as the first one and is the
                    // list the CH section loops over.
                    List<QP_TEST_RSLT_HC> lstGP_Sample1 = gQP_TEST_RSLT_HC.Where(p => p.SMP_NO == prP_PLATE.SMP_NO).ToList();
                    // When the sample has no test row, the plate is marked "P", tagged as lacking
                    // the physical test, queued and returned. The CH section is not reached.
                    if (lstGP_Sample.Count == 0)
                    {
                        prP_PLATE.SUB_FULL = "P";
                        prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HC";
                        TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                        tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                        tpm.ORD_NO = prorder.ORD_NO;
                        tpm.ORD_ITEM = prorder.ORD_ITEM;
                        tpm.RETURN_RESULTS = "/物理性能HC";
                        gTPM.Add(tpm);
                        return true;
                    }
                    // number and writenumber are pass flags for the HC and CH sections. A value of
                    // 0 means no test row has passed yet, and 1 means one has.
                    int number = 0;
                    int writenumber = 0;
                    // Each test row is tried in turn. Any failed criterion continues to the next
                    // row, and the first row that meets all of them sets number to 1 and ends the
                    // loop.
                    foreach (var impact in lstGP_Sample)
                    {
                        // When the requirement's impact direction is empty, none of the checks run
                        // and the first test row passes at once.
                        if (ConverDataToString(lstQP_QLTY_MATR_HC[0].IMPACT_DIR) != string.Empty)
                        {
                            // A row qualifies only if its test temperature is at or below the
                            // required temperature. For example, with a required -20, a test at
                            // -40 goes on to the checks and a test at 0 falls to the else branch
                            // and is skipped.
                            if (ConverDataToDecimal(impact.IMPACT_TMP) <= ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_TMP))
                            {
                                // A zero limit switches its rule off. Each rule below compares the
                                // test value only when the requirement value for that rule is
                                // non-zero.
                                decimal impmin = ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN);
                                if (impmin != 0
                                    && ConverDataToDecimal(impact.IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN))
                                {
                                    continue;
                                }
                                // The measured rate must lie between IMPACT_RATE_MIN and
                                // IMPACT_RATE_MAX, and each bound applies only when it is
                                // non-zero.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MIN) != 0
                                    && ConverDataToDecimal(impact.IMPACT_RATE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MIN))
                                {
                                    continue;
                                }
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MAX) != 0
                                    && ConverDataToDecimal(impact.IMPACT_RATE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MAX))
                                {
                                    continue;
                                }

                                // This repeats the average test done just after impmin, so a row
                                // that reaches it has already passed and this test cannot reject
                                // it.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN) != 0
                                    && ConverDataToDecimal(impact.IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN))
                                {
                                    continue;
                                }

                                //IMPACT_RST1>0 AND IMPACT_RST1<IMPACT_MIN 数值不为0且<冲击平均值
                                int impactount = 0;
                                // Counts single values that are non-zero and below IMPACT_MIN,
                                // while a zero value is treated as absent and never counted. The
                                // non-short-circuit & evaluates both operands, which changes only
                                // the work done, not the result.
                                if (ConverDataToDecimal(impact.IMPACT_RST1) != 0 & ConverDataToDecimal(impact.IMPACT_RST1) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST2) != 0 & ConverDataToDecimal(impact.IMPACT_RST2) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST3) != 0 & ConverDataToDecimal(impact.IMPACT_RST3) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST4) != 0 & ConverDataToDecimal(impact.IMPACT_RST4) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST5) != 0 & ConverDataToDecimal(impact.IMPACT_RST5) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST6) != 0 & ConverDataToDecimal(impact.IMPACT_RST6) < (decimal)lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                {
                                    impactount = impactount + 1;
                                }
                                //IMPACT_RST1>0 AND IMPACT_RST1<IMPACT_MIN_MIN 数值不为0且小于单值判定
                                if (ConverDataToDecimal(impact.IMPACT_RST1) != 0 & ConverDataToDecimal(impact.IMPACT_RST1) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    // A single non-zero value below IMPACT_MIN_MIN is enough to
                                    // reject the row, unlike the IMPACT_MIN count, which tolerates
                                    // one low value.
                                    continue;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST2) != 0 & ConverDataToDecimal(impact.IMPACT_RST2) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    continue;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST3) != 0 & ConverDataToDecimal(impact.IMPACT_RST3) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    continue;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST4) != 0 & ConverDataToDecimal(impact.IMPACT_RST4) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    continue;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST5) != 0 & ConverDataToDecimal(impact.IMPACT_RST5) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    continue;
                                }
                                if (ConverDataToDecimal(impact.IMPACT_RST6) != 0 & ConverDataToDecimal(impact.IMPACT_RST6) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                {
                                    continue;
                                }
                                // Example with IMPACT_MIN 34 and IMPACT_MIN_MIN 24: values 30, 40
                                // and 0 give a count of 1, because 0 is ignored and nothing is
                                // below 24, so the row passes. Values 30 and 28 give a count of 2
                                // and reject the row.
                                if (impactount > 1)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // A test temperature above the requirement rules the row out
                                // without any value checks.
                                continue;
                            }
                        }
                        // Reached either by a row that meets every criterion or, when IMPACT_DIR
                        // is empty, by the first row without checks.
                        number = 1;
                        break;
                    }
                    // Every test row hit a continue, so the plate is marked "P", tagged, queued
                    // and returned before the CH section runs.
                    if (number == 0)
                    {
                        prP_PLATE.SUB_FULL = "P";
                        prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HC";
                        TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                        tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                        tpm.ORD_NO = prorder.ORD_NO;
                        tpm.ORD_ITEM = prorder.ORD_ITEM;
                        tpm.RETURN_RESULTS = "/物理性能HC";
                        gTPM.Add(tpm);
                        return true;
                    }
                    #endregion
                    #region  CH性能判定
                    {
                        // A requirement with no impact direction needs no test and passes, as in
                        // the HC section. When no CH requirement row exists, writenumber stays 0
                        // and the block below tags the plate, queues it and returns true.
                        if (lstQP_QLTY_MATR_CH.Count > 0)
                        {
                            // The CH section applies the same rules as the HC section, with
                            // thresholds taken from the first CH requirement row.
                            if (ConverDataToString(lstQP_QLTY_MATR_CH[0].IMPACT_DIR) != string.Empty)
                            {
                                // Like the HC check, an empty sample list here marks the plate
                                // "P", tags it and queues it.
                                if (lstGP_Sample1.Count == 0)
                                {
                                    prP_PLATE.SUB_FULL = "P";
                                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HC";
                                    TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                                    tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                                    tpm.ORD_NO = prorder.ORD_NO;
                                    tpm.ORD_ITEM = prorder.ORD_ITEM;
                                    tpm.RETURN_RESULTS = "/物理性能HC";
                                    gTPM.Add(tpm);
                                    return true;
                                }
                                // The loop mirrors the HC loop but records its pass in
                                // writenumber, so the final decision depends on this loop alone.
                                foreach (var impact in lstGP_Sample1)
                                {
                                    // Same temperature gate as in the HC section: a test
                                    // temperature at or below the required one goes on to the
                                    // checks.
                                    if (ConverDataToDecimal(impact.IMPACT_TMP) <= ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_TMP))
                                    {
                                        // As in the HC section, a zero IMPACT_MIN_MIN turns off
                                        // both the average check and the single-value check
                                        // against it.
                                        decimal impmin = ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN);
                                        if (impmin != 0
                                            && ConverDataToDecimal(impact.IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN))
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_RATE_MIN) != 0
                                            && ConverDataToDecimal(impact.IMPACT_RATE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_RATE_MIN))
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_RATE_MAX) != 0
                                            && ConverDataToDecimal(impact.IMPACT_RATE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_RATE_MAX))
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN) != 0
                                            && ConverDataToDecimal(impact.IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN))
                                        {
                                            continue;
                                        }

                                        //IMPACT_RST1>0 AND IMPACT_RST1<IMPACT_MIN 数值不为0且小于冲击平均值
                                        int impactount = 0;
                                        // Counts non-zero single values below IMPACT_MIN in the
                                        // same way as the HC count, and more than one of them
                                        // rejects the row further down.
                                        if (ConverDataToDecimal(impact.IMPACT_RST1) != 0 & ConverDataToDecimal(impact.IMPACT_RST1) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST2) != 0 & ConverDataToDecimal(impact.IMPACT_RST2) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST3) != 0 & ConverDataToDecimal(impact.IMPACT_RST3) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST4) != 0 & ConverDataToDecimal(impact.IMPACT_RST4) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST5) != 0 & ConverDataToDecimal(impact.IMPACT_RST5) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST6) != 0 & ConverDataToDecimal(impact.IMPACT_RST6) < (decimal)lstQP_QLTY_MATR_CH[0].IMPACT_MIN)
                                        {
                                            impactount = impactount + 1;
                                        }
                                        //IMPACT_RST1>0 AND IMPACT_RST1<IMPACT_MIN_MIN 数值不为0且小于单值判定
                                        if (ConverDataToDecimal(impact.IMPACT_RST1) != 0 & ConverDataToDecimal(impact.IMPACT_RST1) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            // Any non-zero single value below IMPACT_MIN_MIN
                                            // rejects the row before the count is looked at.
                                            continue;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST2) != 0 & ConverDataToDecimal(impact.IMPACT_RST2) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST3) != 0 & ConverDataToDecimal(impact.IMPACT_RST3) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST4) != 0 & ConverDataToDecimal(impact.IMPACT_RST4) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST5) != 0 & ConverDataToDecimal(impact.IMPACT_RST5) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            continue;
                                        }
                                        if (ConverDataToDecimal(impact.IMPACT_RST6) != 0 & ConverDataToDecimal(impact.IMPACT_RST6) < lstQP_QLTY_MATR_CH[0].IMPACT_MIN_MIN)
                                        {
                                            continue;
                                        }
                                        if (impactount > 1)
                                        {
                                            // More than one low single value rejects this row and
                                            // the next row is tried.
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // A test row tested above the required temperature is
                                        // skipped.
                                        continue;
                                    }
                                    // The first CH row that passes every rule sets the flag and
                                    // ends the loop, and later rows are not checked.
                                    writenumber = 1;
                                    break;
                                }

                            }
                            else
                            {
                                // With no impact direction on the CH requirement, the section
                                // passes without reading any test row.
                                writenumber = 1;
                            }
                        }
                        // Like the HC failures above, this path queues a manual record and returns true.
                        if (writenumber == 0)
                        {
                            // SUB_FULL is set to "P" here just as on the other failure paths after
                            // the requirement lookup, so callers can tell a test failure from a
                            // missing order requirement.
                            prP_PLATE.SUB_FULL = "P";
                            prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HC";
                            TB_PLATE_MANUAL tpm = new TB_PLATE_MANUAL();
                            tpm.PLATE_NO = prP_PLATE.PLATE_NO;
                            tpm.ORD_NO = prorder.ORD_NO;
                            tpm.ORD_ITEM = prorder.ORD_ITEM;
                            tpm.RETURN_RESULTS = "/物理性能HC";
                            gTPM.Add(tpm);
                            return true;
                        }
                        #endregion
                        // Reached only when a CH row passed, after the HC section has
                        // also passed.
                        return true;
                    }
                }

            }
        }
    }
