/*
 * Checks a plate's physical test results against its order item's quality requirements for three
 * test groups named HC, HD and HE, returning false when a result breaks a limit and true
 * otherwise. Requirements are looked up in shared static collections by ORD_NO and ORD_ITEM, and
 * an order item with no requirement of the checked kind passes outright. Results are found either
 * through the plate's own SMP_NO or, in the methods that take a result list, through sample
 * records whose PLATE_NO contains the plate's first ten characters. A missing or non-comparable
 * result does not fail the plate: the plate gets SUB_FULL "P", a tag is appended to SUB_LACK_CON,
 * a TB_PLATE_MANUAL record is added to gTPM, and the method returns true. Callers need SUB_FULL as
 * well as the return value to tell a pass from a referral.
 */
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 物理性能HC
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <param name="gQP_TEST_RSLT_HC1"></param>
        /// <returns></returns>
        public static bool ChkPhyHC(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HC> gQP_TEST_RSLT_HC1)
        {
            // Requirements of TEST_KND "0" drive the first-direction impact checks, and their
            // absence makes the whole method pass; those of TEST_KND "2" add an optional
            // second-direction check further down. Only element [0] of each filtered list is ever
            // compared, so if several rows match an order item, the others are ignored.
            List<QP_QLTY_MATR_HC> lstQP_QLTY_MATR_HC = gQP_QLTY_MATR_HC.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM && p.TEST_KND == "0").ToList();
            // This list may be empty even when the kind "0" list is not; the second-direction
            // block is then skipped entirely.
            List<QP_QLTY_MATR_HC> lstQP_QLTY_MATR_HC_IMPR_DIR = gQP_QLTY_MATR_HC.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM && p.TEST_KND == "2").ToList();

            // Substring throws ArgumentOutOfRangeException when PLATE_NO has fewer than ten
            // characters, so every plate reaching this method needs at least that length.
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);
            if (lstQP_QLTY_MATR_HC.Count == 0)
            {
                return true;
            }
            else
            {
                // lstNUM remembers sample numbers already queried without result, so duplicate
                // sample records are not looked up twice.
                List<string> lstNUM = new List<string>();
                // Contains matches the ten-character prefix anywhere in PLATE_NO, so sample
                // records of any plate sharing that prefix qualify, not just this plate; records
                // with an empty SMP_NO are dropped.
                List<GP_SMP_NO> gGP_SMP_NO_HC0 = gGP_SMP_NO_HC.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
                List<QP_TEST_RSLT_HC> lstQP_TEST_RSLT_HC = new List<QP_TEST_RSLT_HC>();
                if (gGP_SMP_NO_HC0.Count > 0)
                {
                    foreach (var smp_no in gGP_SMP_NO_HC0)
                    {
                        // A sample number already in lstNUM has already returned nothing, so it is
                        // skipped rather than queried again.
                        if (lstNUM.Contains(smp_no.SMP_NO))
                            continue;

                        // Results come from the list passed in, not from a shared collection,
                        // which lets the caller decide which result rows are visible to this
                        // check.
                        lstQP_TEST_RSLT_HC = gQP_TEST_RSLT_HC1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (lstQP_TEST_RSLT_HC.Count > 0)
                        {
                            // The first sample number, in the order of gGP_SMP_NO_HC, that has any
                            // kind "0" result wins; if none has, the list is left holding the
                            // empty result of the last query.
                            break;
                        }
                        lstNUM.Add(smp_no.SMP_NO);
                    }
                }

                List<string> lstNUM_HC = new List<string>();
                // The second-direction search runs over the same sample records and stops at the
                // first sample number that has kind "2" results, independently of which sample the
                // first search chose.
                List<GP_SMP_NO> gGP_SMP_NO_HC1 = gGP_SMP_NO_HC.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
                List<QP_TEST_RSLT_HC> lstQP_TEST_RSLT_HC_IMPR_DIR = new List<QP_TEST_RSLT_HC>();
                if (gGP_SMP_NO_HC0.Count > 0)
                {
                    foreach (var smp_no in gGP_SMP_NO_HC1)
                    {
                        if (lstNUM_HC.Contains(smp_no.SMP_NO))
                            continue;

                        // The two directions may therefore end up using results from different
                        // samples.
                        lstQP_TEST_RSLT_HC_IMPR_DIR = gQP_TEST_RSLT_HC1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "2").ToList();
                        if (lstQP_TEST_RSLT_HC_IMPR_DIR.Count > 0)
                        {
                            break;
                        }
                        lstNUM_HC.Add(smp_no.SMP_NO);
                    }
                }

                //取样无结果
                if (lstQP_TEST_RSLT_HC.Count == 0)
                {
                    // No first-direction result yet: the plate is referred for manual handling
                    // rather than failed, and the method returns true without looking at the
                    // second direction.
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HC";
                    gTPM.Add(new TB_PLATE_MANUAL()
                    {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HC"
                    });
                    return true;
                }
                else
                {
                    // When the required direction converts to an empty string, every
                    // first-direction check is skipped, including the single-reading checks, and
                    // evaluation moves straight to the second-direction block.
                    if (ConverDataToString(lstQP_QLTY_MATR_HC[0].IMPACT_DIR) != string.Empty)
                    {
                        // The tested direction must equal the required one; a mismatch is referred
                        // for manual handling further down instead of failing.
                        if (ConverDataToString(lstQP_TEST_RSLT_HC[0].IMPACT_DIR) == ConverDataToString(lstQP_QLTY_MATR_HC[0].IMPACT_DIR))
                        {
                            // The test must have been run at or below the required temperature;
                            // for example, required -20 and tested -40 proceeds to the limits,
                            // while tested 0 is referred for manual handling.
                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_TMP) <= ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_TMP))
                            {
                                // The average is held against IMPACT_MIN_MIN only when that limit
                                // converts to a nonzero value; a zero limit turns this check off.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN))
                                    return false;

                                // IMPACT_RATE_RST must not fall below IMPACT_RATE_MIN, again only
                                // when that bound is nonzero.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RATE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MIN))
                                    return false;

                                // The upper bound on the rate result is likewise checked only when
                                // IMPACT_RATE_MAX is nonzero, so a zero maximum means no upper
                                // limit.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RATE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_RATE_MAX))
                                    return false;

                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN))
                                    return false;
                            }
                            else
                            {
                                // A test warmer than required is not comparable, so the plate is
                                // referred and true returned before the single readings are
                                // examined.
                                prP_PLATE.SUB_FULL = "P";
                                prP_PLATE.SUB_LACK_CON += "/物理性能HC";
                                gTPM.Add(new TB_PLATE_MANUAL()
                                {
                                    PLATE_NO = prP_PLATE.PLATE_NO,
                                    ORD_NO = prorder.ORD_NO,
                                    ORD_ITEM = prorder.ORD_ITEM,
                                    RETURN_RESULTS = "/物理性能HC"
                                });

                                return true;
                            }
                            // Counts single readings below IMPACT_MIN; readings that convert to
                            // zero are treated as not taken and never counted. IMPACT_MIN is
                            // compared as it stands, without ConverDataToDecimal.
                            int cntHC = 0;
                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST1) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST1) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST2) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST2) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST3) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST3) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST4) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST4) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST5) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST5) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST6) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST6) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN)
                                cntHC++;

                            // Any taken reading below IMPACT_MIN_MIN fails the plate outright,
                            // whatever the count; these six checks run after the count, but the
                            // count is only consulted once they have all passed.
                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST1) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST1) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST2) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST2) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST3) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST3) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST4) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST4) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST5) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST5) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST6) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC[0].IMPACT_RST6) < lstQP_QLTY_MATR_HC[0].IMPACT_MIN_MIN)
                                return false;

                            // At most one reading may lie below IMPACT_MIN. For example, with
                            // IMPACT_MIN 34 and IMPACT_MIN_MIN 24, readings 40, 30, 36 give a
                            // count of one and pass, while 30, 28, 40 give two and fail.
                            if (cntHC > 1)
                                return false;

                        }
                        else
                        {
                            // The result was tested in a different direction from the one
                            // required, so it cannot be judged and the plate is referred for
                            // manual handling.
                            prP_PLATE.SUB_FULL = "P";
                            prP_PLATE.SUB_LACK_CON += "/物理性能HC";
                            gTPM.Add(new TB_PLATE_MANUAL()
                            {
                                PLATE_NO = prP_PLATE.PLATE_NO,
                                ORD_NO = prorder.ORD_NO,
                                ORD_ITEM = prorder.ORD_ITEM,
                                RETURN_RESULTS = "/物理性能HC"
                            });

                            return true;
                        }
                    }

                    // Reached only after the first direction passed or had no required direction;
                    // a second-direction failure or referral can still override that pass.
                    if (lstQP_QLTY_MATR_HC_IMPR_DIR.Count > 0)
                    {
                        // An empty required direction here skips the second-direction check, and
                        // the method passes.
                        if (ConverDataToString(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_DIR) != string.Empty)
                        {
                            // A missing second-direction result goes to manual review, as for the first.
                            if (lstQP_TEST_RSLT_HC_IMPR_DIR.Count == 0)
                            {
                                prP_PLATE.SUB_FULL = "P";
                                prP_PLATE.SUB_LACK_CON += "/物理性能HC";
                                gTPM.Add(new TB_PLATE_MANUAL()
                                {
                                    PLATE_NO = prP_PLATE.PLATE_NO,
                                    ORD_NO = prorder.ORD_NO,
                                    ORD_ITEM = prorder.ORD_ITEM,
                                    RETURN_RESULTS = "/物理性能HC"
                                });
                                return true;
                            }
                            // Unlike the first direction, the tested IMPACT_DIR is not compared
                            // with the required one here; only the test temperature decides
                            // whether the limits apply.
                            if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_TMP) <= ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_TMP))
                            {
                                // Average and rate limits mirror the first-direction checks, each
                                // one disabled when its limit converts to zero.
                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN))
                                    return false;

                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_RATE_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RATE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_RATE_MIN))
                                    return false;

                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_RATE_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RATE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_RATE_MAX))
                                    return false;

                                if (ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST_AVE) < ConverDataToDecimal(lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN))
                                    return false;

                                // Counts second-direction readings below IMPACT_MIN with the same
                                // rule: zero readings are ignored, and more than one low reading
                                // fails.
                                int cntHC = 0;
                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST1) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST1) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST2) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST2) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST3) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST3) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST4) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST4) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST5) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST5) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST6) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST6) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN)
                                    cntHC++;


                                // Any taken second-direction reading below IMPACT_MIN_MIN fails
                                // the plate immediately.
                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST1) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST1) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST2) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST2) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST3) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST3) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST4) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST4) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST5) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST5) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                if (ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST6) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HC_IMPR_DIR[0].IMPACT_RST6) < lstQP_QLTY_MATR_HC_IMPR_DIR[0].IMPACT_MIN_MIN)
                                    return false;

                                // Allows a single low reading, as in the first direction; two or
                                // more fail.
                                if (cntHC > 1)
                                    return false;
                            }
                            else
                            {
                                // A second-direction test warmer than required is referred for
                                // manual handling and reported as true.
                                prP_PLATE.SUB_FULL = "P";
                                prP_PLATE.SUB_LACK_CON += "/物理性能HC";
                                gTPM.Add(new TB_PLATE_MANUAL()
                                {
                                    PLATE_NO = prP_PLATE.PLATE_NO,
                                    ORD_NO = prorder.ORD_NO,
                                    ORD_ITEM = prorder.ORD_ITEM,
                                    RETURN_RESULTS = "/物理性能HC"
                                });

                                return true;
                            }
                        }
                    }
                    // Reached when every applicable limit passed. Because each referral branch
                    // returns at once, one call appends at most one tag to SUB_LACK_CON and adds
                    // at most one record to gTPM.
                    return true;
                }
            }
        }

        /// <summary>
        /// 物理性能HD
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkPhyHD(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Hardness requirements are matched only by order number and item, with no test-kind
            // filter; only the first match is used.
            List<QP_QLTY_MATR_HD> lstQP_QLTY_MATR_HD = gQP_QLTY_MATR_HD.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

            //取板坯NO-取前10位
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            // No hardness requirement for this order item means nothing to check, so the plate
            // passes.
            if (lstQP_QLTY_MATR_HD.Count == 0)
            {
                return true;
            }
            else
            {
                // Results are taken from the shared gQP_TEST_RSLT_HD by the plate's own SMP_NO and
                // TEST_KND "0", without the sample search used by the list-taking method.
                List<QP_TEST_RSLT_HD> lstQP_TEST_RSLT_HD = gQP_TEST_RSLT_HD.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
                if (lstQP_TEST_RSLT_HD.Count == 0)
                {
                    // A missing result is referred for manual handling with the "/物理性能HD" tag and
                    // reported as true, not as a failure.
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HD";
                    gTPM.Add(new TB_PLATE_MANUAL()
                    {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HD"
                    });

                    return true;
                }
                else
                {
                    // The minimum is always applied, with no zero guard; a HARD_MIN that converts
                    // to zero lets any non-negative result through.
                    if (ConverDataToDecimal(lstQP_TEST_RSLT_HD[0].HARD_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MIN))
                        return false;

                    // The maximum applies only when nonzero; for example, HARD_MIN 180 with
                    // HARD_MAX 0 accepts a result of 250, while HARD_MAX 220 rejects it.
                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HD[0].HARD_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MAX))
                        return false;
                }
            }

            // Reached when there is no requirement or when the first result lies within its
            // limits.
            return true;
        }

        /// <summary>
        /// 物理性能HD
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <param name="gQP_TEST_RSLT_HD1"></param>
        /// <returns></returns>
        public static bool ChkPhyHD(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, IList<QP_TEST_RSLT_HD> gQP_TEST_RSLT_HD1)
        {
            // Same hardness rule as the two-argument method, but results come from the list passed
            // in and are located through sample records of the slab prefix.
            List<QP_QLTY_MATR_HD> lstQP_QLTY_MATR_HD = gQP_QLTY_MATR_HD.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

            //取板坯NO-取前10位
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            if (lstQP_QLTY_MATR_HD.Count == 0)
            {
                return true;
            }
            else
            {
                List<string> lstNUM = new List<string>();
                // Any sample record whose PLATE_NO contains the plate's first ten characters and
                // has a non-empty SMP_NO is a candidate, in the order of gGP_SMP_NO_HD.
                List<GP_SMP_NO> lstGP_SMP_NO_HD = gGP_SMP_NO_HD.Where(p => p.PLATE_NO.Contains(SlabNo) && !string.IsNullOrEmpty(p.SMP_NO)).ToList();
                List<QP_TEST_RSLT_HD> lstQP_TEST_RSLT_HD = new List<QP_TEST_RSLT_HD>();
                if (lstGP_SMP_NO_HD.Count > 0)
                {
                    foreach (var smp_no in lstGP_SMP_NO_HD)
                    {
                        // Sample numbers already found to have no result are skipped, so
                        // duplicates in the sample records cost no extra lookups.
                        if (lstNUM.Contains(smp_no.SMP_NO))
                            continue;

                        // Stops at the first sample number with any kind "0" hardness result;
                        // later samples are never looked at, even if they hold different values.
                        lstQP_TEST_RSLT_HD = gQP_TEST_RSLT_HD1.Where(p => p.SMP_NO == smp_no.SMP_NO && p.TEST_KND == "0").ToList();
                        if (lstQP_TEST_RSLT_HD.Count > 0)
                        {
                            break;
                        }
                        lstNUM.Add(smp_no.SMP_NO);
                    }
                }

                // If no candidate sample had a result, including when there were no candidates at
                // all, the plate is referred for manual handling and passes.
                if (lstQP_TEST_RSLT_HD.Count == 0)
                {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HD";
                    gTPM.Add(new TB_PLATE_MANUAL()
                    {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HD"
                    });

                    return true;
                }
                else
                {
                    // Only the first result row of the chosen sample is judged; the minimum
                    // applies unconditionally and the maximum only when nonzero.
                    if (ConverDataToDecimal(lstQP_TEST_RSLT_HD[0].HARD_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MIN))
                        return false;

                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HD[0].HARD_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HD[0].HARD_MAX))
                        return false;
                }
            }

            // True covers three cases: no requirement, a referral, or a result within limits.
            return true;
        }

        /// <summary>
        /// 物理性能HE
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkPhyHE(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Metallographic requirements are matched by order number and item only, and only the
            // first match is used.
            List<QP_QLTY_MATR_HE> lstQP_QLTY_MATR_HE = gQP_QLTY_MATR_HE.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            //取板坯NO-取前10位
            string SlabNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            if (lstQP_QLTY_MATR_HE.Count == 0)
            {
                return true;
            }
            else
            {
                // Results are looked up in the shared gQP_TEST_RSLT_HE by the plate's own SMP_NO
                // with TEST_KND "0".
                List<QP_TEST_RSLT_HE> lstQP_TEST_RSLT_HE = gQP_TEST_RSLT_HE.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
                // A missing result refers the plate for manual handling under the "/物理性能HE" tag
                // and returns true.
                if (lstQP_TEST_RSLT_HE.Count == 0)
                {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON += "/物理性能HE";
                    gTPM.Add(new TB_PLATE_MANUAL()
                    {
                        PLATE_NO = prP_PLATE.PLATE_NO,
                        ORD_NO = prorder.ORD_NO,
                        ORD_ITEM = prorder.ORD_ITEM,
                        RETURN_RESULTS = "/物理性能HE"
                    });

                    return true;
                }
                else
                {
                    // Grain size must lie within its bounds; each bound is applied only when it
                    // converts to a nonzero value, so a zero minimum or maximum leaves that side
                    // open.
                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].GRAIN_SIZE_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].GRAIN_SIZE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].GRAIN_SIZE_MIN))
                        return false;

                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].GRAIN_SIZE_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].GRAIN_SIZE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].GRAIN_SIZE_MAX))
                        return false;

                    // The OST grain size result is held to its own pair of bounds with the same
                    // zero-disables rule.
                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].OST_GRAIN_SIZE_MIN) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].OST_GRAIN_SIZE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].OST_GRAIN_SIZE_MIN))
                        return false;

                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].OST_GRAIN_SIZE_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].OST_GRAIN_SIZE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].OST_GRAIN_SIZE_MAX))
                        return false;

                    // RMV_CAR_RST has only an upper limit, checked when RMV_CAR_MAX is nonzero.
                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].RMV_CAR_MAX) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].RMV_CAR_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].RMV_CAR_MAX))
                        return false;

                    // The band grade result must not exceed the required grade; a required grade
                    // of zero turns the check off.
                    if (ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].BELT_STR_GRD) != 0 && ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].BELT_STR_GRD_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].BELT_STR_GRD))
                        return false;

                    // Every limit above can pass and the plate still fail here, because the result
                    // row's CHECK_FL must read "Y" after conversion.
                    if (ConverDataToString(lstQP_TEST_RSLT_HE[0].CHECK_FL) != "Y") return false;
                    // An FE result that converts to zero is treated as not measured and skips the
                    // content range check.
                    if (ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].FE_RST) != 0)
                    {
                        // Both FE bounds are applied without a zero guard. For example, with
                        // FE_CONTENT_MIN 0.5 and FE_CONTENT_MAX 1.5, a result of 1.8 fails, and if
                        // the maximum converted to zero, any positive result would fail.
                        if (ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].FE_RST) < ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].FE_CONTENT_MIN) ||
                        ConverDataToDecimal(lstQP_TEST_RSLT_HE[0].FE_RST) > ConverDataToDecimal(lstQP_QLTY_MATR_HE[0].FE_CONTENT_MAX))
                            return false;
                    }
                    // Passes only when all applicable grain, band, flag and FE checks passed.
                    return true;
                }
            }
        }
    }
}
