/*
 * Decides whether a plate can serve an order item through static checks that each take the plate
 * and the order item and return true or false. The two cut checks compare the order area with the
 * plate area against an 85% threshold. When a cut check passes, it writes the cut positions,
 * remnant sizes and cut direction back onto the plate's SUB_ fields. The sampling and HA checks
 * read shared lists (gTPM, gQP_QLTY_MATR_MAIN, gQP_QLTY_MATR_HA, gQP_TEST_RSLT_HA); when they send
 * a plate to manual handling they set SUB_FULL to "P", append a tag to SUB_LACK_CON and add a
 * TB_PLATE_MANUAL entry to gTPM, which later checks for the same plate and order then see.
 */
using dorrodor.IPD.Common;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Service;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorrodor.IPD.Controller.IPD_PS
{
    /// <summary>
    /// 剩余材检查类
    /// </summary>
    public partial class SurMatSubController
    {

        #region 切，划检查
        /// <summary>
        /// 切检查--一切
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkCalCut(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Order area over plate area must reach 0.85. For example, order 2000×8000 on plate
            // 2200×9000 gives 16,000,000 / 19,800,000 ≈ 0.81, so the method returns false. A zero
            // plate width or length makes the divisor zero and throws DivideByZeroException.
            if (Convert.ToDecimal(prorder.ORD_WID) * Convert.ToDecimal(prorder.ORD_LEN) / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) < Convert.ToDecimal(0.85))
            {
                 // Rate "1" marks the single-cut case, matching the SUB_NUM "1" written on
                 // success.
                 COM_DATA cOM_DATA = new COM_DATA();
                cOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                cOM_DATA.ORD_NO = prorder.ORD_NO;
                cOM_DATA.ORD_ITEM = prorder.ORD_ITEM;
                cOM_DATA.Rate = "1";
                return false;
            }
            // The cut falls at one order length along the plate, which leaves two remnants: the
            // full-width strip beyond the cut and the strip beside the piece.
            prP_PLATE.SUB_CUT_POS_1 = prorder.ORD_LEN;//剪切位置(宽度)宽方向
            prP_PLATE.SUB_CUT_POS_2 = prorder.ORD_WID;//剪切位置(长度)长方向
            // Remnant 1 runs from the cut to the plate end at full width. With plate 2500×10000
            // and order 2000×8000, SUB_SUR_LEN_1 is 2000 and SUB_SUR_WID_1 is 2500.
            prP_PLATE.SUB_SUR_LEN_1 = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prorder.ORD_LEN));//剩余部分长度(宽度) 长方向
            prP_PLATE.SUB_SUR_WID_1 = Convert.ToString(prP_PLATE.WID);//剩余部分宽度(长度)宽方向
            prP_PLATE.SUB_SUR_STA_1 = "1";//剩余部分判断(长度)
            // Remnant 2 lies beside the piece. In the same example it is 8000 long and 2500 − 2000
            // = 500 wide.
            prP_PLATE.SUB_SUR_LEN_2 = Convert.ToString(prorder.ORD_LEN);//剩余部分长度(宽度)
            prP_PLATE.SUB_SUR_WID_2 = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prorder.ORD_WID));//剩余部分宽度(长度)
            prP_PLATE.SUB_SUR_STA_2 = "1";//剩余部分判断(长度)
            // DateTime.Now.ToString() formats with the current culture, so the stored text depends
            // on the machine's regional settings.
            prP_PLATE.SUB_DATE = DateTime.Now.ToString();//切剪日
            prP_PLATE.SUB_NUM = "1";//切刻部数
            prP_PLATE.SUB_DIR = "H";//所使用材的方向
            // The leftover in each direction is plate minus order: 500 across and 2000 along in
            // the example.
            prP_PLATE.SUB_US_WID = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prorder.ORD_WID));//所使用材宽度 宽方向
            prP_PLATE.SUB_US_LEN = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prorder.ORD_LEN));//所使用材长度  长方向
            // The cut point is given as order length by plate width, which is 8000 by 2500 in the
            // example.
            prP_PLATE.SUB_CUT_X = Convert.ToString(prorder.ORD_LEN);//剪切位置(宽度) 长方向
            prP_PLATE.SUB_CUT_Y = Convert.ToString(prP_PLATE.WID);//剪切位置(长度)  宽方向
            prP_PLATE.SUB_LOS_WGT = "0";//成品切刻损失重量(t)成品切刻损失重量(t)
            return true;
        }


        /// <summary>
        /// 切检查--二切
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkCalDoubleCut(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // When the plate is at least as long as two order pieces, the two pieces are laid along
            // the length ("H"). Otherwise they are laid across the width ("V").
            if (Convert.ToDecimal(prP_PLATE.LEN) >= 2 * Convert.ToDecimal(prorder.ORD_LEN))
            {
                // The area test counts two pieces. Plate 2500×17000 with order 2400×8000 takes
                // this branch because 17000 ≥ 16000, and 38,400,000 / 42,500,000 ≈ 0.90 passes.
                if ((Convert.ToDecimal(prorder.ORD_WID)) * Convert.ToDecimal(prorder.ORD_LEN) * 2 / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) < Convert.ToDecimal(0.85))
                {
                     COM_DATA cOM_DATA = new COM_DATA();
                    cOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                    cOM_DATA.ORD_NO = prorder.ORD_NO;
                    cOM_DATA.ORD_ITEM = prorder.ORD_ITEM;
                    cOM_DATA.Rate = "2";
                    return false;
                }
                // The remnant fields are computed from a single order length and width, as in
                // ChkCalCut. Only the SUB_US_LEN and SUB_CUT_X values below use the doubled
                // length.
                prP_PLATE.SUB_CUT_POS_1 = prorder.ORD_LEN;//剪切位置(宽度)宽方向
                prP_PLATE.SUB_CUT_POS_2 = prorder.ORD_WID;//剪切位置(长度)长方向
                prP_PLATE.SUB_SUR_LEN_1 = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prorder.ORD_LEN));//剩余部分长度(宽度) 长方向
                prP_PLATE.SUB_SUR_WID_1 = Convert.ToString(prP_PLATE.WID);//剩余部分宽度(长度)宽方向
                prP_PLATE.SUB_SUR_STA_1 = "1";//剩余部分判断(长度)
                prP_PLATE.SUB_SUR_LEN_2 = Convert.ToString(prorder.ORD_LEN);//剩余部分长度(宽度)
                prP_PLATE.SUB_SUR_WID_2 = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prorder.ORD_WID));//剩余部分宽度(长度)
                prP_PLATE.SUB_SUR_STA_2 = "1";//剩余部分判断(长度)
                prP_PLATE.SUB_DATE = DateTime.Now.ToString();//切剪日
                prP_PLATE.SUB_NUM = "2";//切刻部数
                prP_PLATE.SUB_DIR = "H";//所使用材的方向
                prP_PLATE.SUB_US_WID = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prorder.ORD_WID));//所使用材宽度 宽方向
                // In the H layout two order lengths are used up.
                prP_PLATE.SUB_US_LEN = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - 2 * Convert.ToDecimal(prorder.ORD_LEN));//所使用材长度  长方向
                // Two pieces end at 2 × 8000 = 16000 along the plate in the example.
                prP_PLATE.SUB_CUT_X = Convert.ToString(Convert.ToDecimal(prorder.ORD_LEN) * 2);//剪切位置(宽度) 长方向
                prP_PLATE.SUB_CUT_Y = Convert.ToString(prP_PLATE.WID);//剪切位置(长度)  宽方向
                prP_PLATE.SUB_LOS_WGT = "0";//成品切刻损失重量(t)成品切刻损失重量(t)
            }
            else
            {
                // The product here is the same as in the H branch, so the threshold outcome does
                // not depend on the layout. Plate 5000×9000 with order 2400×8000 comes here (9000
                // < 16000), and 38,400,000 / 45,000,000 ≈ 0.853 passes.
                if ((Convert.ToDecimal(prorder.ORD_WID)) * 2 * Convert.ToDecimal(prorder.ORD_LEN) / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) < Convert.ToDecimal(0.85))
                {
                     COM_DATA cOM_DATA = new COM_DATA();
                    cOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                    cOM_DATA.ORD_NO = prorder.ORD_NO;
                    cOM_DATA.ORD_ITEM = prorder.ORD_ITEM;
                    cOM_DATA.Rate = "2";
                    return false;
                }
                prP_PLATE.SUB_CUT_POS_1 = prorder.ORD_LEN;//剪切位置(宽度)宽方向
                prP_PLATE.SUB_CUT_POS_2 = prorder.ORD_WID;//剪切位置(长度)长方向
                prP_PLATE.SUB_SUR_LEN_1 = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prorder.ORD_LEN));//剩余部分长度(宽度) 长方向
                prP_PLATE.SUB_SUR_WID_1 = Convert.ToString(prP_PLATE.WID);//剩余部分宽度(长度)宽方向
                prP_PLATE.SUB_SUR_STA_1 = "1";//剩余部分判断(长度)
                prP_PLATE.SUB_SUR_LEN_2 = Convert.ToString(prorder.ORD_LEN);//剩余部分长度(宽度)
                prP_PLATE.SUB_SUR_WID_2 = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - Convert.ToDecimal(prorder.ORD_WID));//剩余部分宽度(长度)
                prP_PLATE.SUB_SUR_STA_2 = "1";//剩余部分判断(长度)
                prP_PLATE.SUB_DATE = DateTime.Now.ToString();//切剪日
                prP_PLATE.SUB_NUM = "2";//切刻部数
                prP_PLATE.SUB_DIR = "V";//所使用材的方向
                // Two widths are used up across the plate: 5000 − 4800 = 200. Along the plate one
                // length is used: 9000 − 8000 = 1000.
                prP_PLATE.SUB_US_WID = Convert.ToString(Convert.ToDecimal(prP_PLATE.WID) - 2 * Convert.ToDecimal(prorder.ORD_WID));//所使用材宽度 宽方向
                prP_PLATE.SUB_US_LEN = Convert.ToString(Convert.ToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(prorder.ORD_LEN));//所使用材长度  长方向
                prP_PLATE.SUB_CUT_X = Convert.ToString(Convert.ToDecimal(prorder.ORD_LEN));//剪切位置(宽度) 长方向
                // Twice the order width, like SUB_CUT_X in the H branch.
                prP_PLATE.SUB_CUT_Y = Convert.ToString(Convert.ToDecimal(prorder.ORD_WID) * 2);//剪切位置(长度)  宽方向
                prP_PLATE.SUB_LOS_WGT = "0";//成品切刻损失重量(t)成品切刻损失重量(t)
            }
            // Both layouts have passed the area test and filled the same set of SUB_ fields by the
            // time control reaches here.
            return true;
        }
        #endregion

        /// <summary>
        /// 取样检查
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkSMPLen(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, bool isSMP, int intNum = 1)
        {

            // With no gTPM entry for this plate and order pair, the sampling length is not checked
            // at all and the plate is accepted.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0)
            {
                return true;
            }
            // Only entries whose RETURN_RESULTS contains 取样, 物理 or 标准 trigger the length check. A
            // null RETURN_RESULTS throws NullReferenceException on Contains.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && (TPM.RETURN_RESULTS.Contains("取样") || TPM.RETURN_RESULTS.Contains("物理") || TPM.RETURN_RESULTS.Contains("标准"))).Count() == 0)
            {
                return true;
            }
            // Only the first quality record for the order item supplies SMP_LEN, even when there
            // are several.
            List<QP_QLTY_MATR_MAIN> listQP_QLTY_MATR_MAIN = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            if (listQP_QLTY_MATR_MAIN.Count > 0)
            {
                // The required length is ORD_LEN. When SIZE_KND is "02" and ORD_LEN_MIN is
                // nonzero, the minimum length is used instead.
                decimal dec = ConverDataToDecimal(prorder.ORD_LEN);
                logger.InfoFormat("取样长度记录：{0}-{1}-{2}", prorder.ORD_NO, prorder.ORD_ITEM, listQP_QLTY_MATR_MAIN[0].SMP_LEN);
                if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
                {
                    dec = ConverDataToDecimal(prorder.ORD_LEN_MIN);
                }
                // Either direction can give up the sample. Plate LEN 10000, SMP_LEN 500, required
                // length 4500 and intNum 2 give 9500 ≥ 9000, so the plate passes. The width test
                // needs plate WID minus SMP_LEN to be at least ORD_WID.
                if ((ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(listQP_QLTY_MATR_MAIN[0].SMP_LEN) >= ConverDataToDecimal(dec) * intNum) || (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(listQP_QLTY_MATR_MAIN[0].SMP_LEN) >= ConverDataToDecimal(prorder.ORD_WID)))
                {
                    // Passing marks the plate for manual handling and appends a "/取样" entry to
                    // gTPM. Each passing call adds another entry for the pair.
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/取样";
                    TB_PLATE_MANUAL o = new TB_PLATE_MANUAL();
                    o.PLATE_NO = prP_PLATE.PLATE_NO;
                    o.ORD_NO = prorder.ORD_NO;
                    o.ORD_ITEM = prorder.ORD_ITEM;
                    o.RETURN_RESULTS = "/取样";
                    gTPM.Add(o);
                    return true;
                }
                // Failure returns without touching the plate or gTPM.
                return false;
            }
            else
            {
                // With no quality record, a fixed sample length of 100 replaces SMP_LEN. The same
                // required-length and two-direction rule then applies.
                decimal dec = ConverDataToDecimal(prorder.ORD_LEN);
                logger.InfoFormat("取样长度记录（记录不存在默认100）：{0}-{1}-{2}", prorder.ORD_NO, prorder.ORD_ITEM, 100);
                if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
                {
                    dec = ConverDataToDecimal(prorder.ORD_LEN_MIN);
                }
                if ((ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(100) >= ConverDataToDecimal(dec) * intNum) || (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(100) >= ConverDataToDecimal(prorder.ORD_WID)))
                {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/取样";
                    TB_PLATE_MANUAL o = new TB_PLATE_MANUAL();
                    o.PLATE_NO = prP_PLATE.PLATE_NO;
                    o.ORD_NO = prorder.ORD_NO;
                    o.ORD_ITEM = prorder.ORD_ITEM;
                    o.RETURN_RESULTS = "/取样";
                    gTPM.Add(o);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// G1 G2 G3 强制修磨判断
        /// </summary>
        /// <returns></returns>
        public static bool ChkG1(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Orders whose STDSPEC starts with G1-, G2- or G3- accept only a plate with the
            // identical APLY_STDSPEC and SUB_FULL "C". Order "G2-A" with plate "G2-A" and SUB_FULL
            // "C" passes; the same plate with SUB_FULL "P" fails. A null STDSPEC throws
            // NullReferenceException.
            if (prorder.STDSPEC.StartsWith("G1-") || prorder.STDSPEC.StartsWith("G2-") || prorder.STDSPEC.StartsWith("G3-"))
            {
                // 修磨订单 只能使用 APLY_STDSPEC = G1，G2, G3 修磨钢板
                if (prP_PLATE.APLY_STDSPEC == prorder.STDSPEC && prP_PLATE.SUB_FULL == "C")
                {
                    // 和订单规格一样 可以使用
                    return true;
                }
                return false;// 订单是修磨订单，但是材料不是修磨材
            }
            else
            {
                // 非修磨订单
                if (prorder.STDSPEC.StartsWith("G3-"))
                {
                    if (prP_PLATE.SUB_FULL == "P")
                    {
                        if (!string.IsNullOrEmpty(prorder.REMARK))  //订单备注为不修磨
                        {
                            if (prorder.REMARK.Contains("不修磨"))
                            {
                                return false;
                            }
                        }
                    }
                }
                // For other orders, a plate marked "P" is refused when the order remark contains
                // 不修磨.
                if (prP_PLATE.SUB_FULL == "P")
                {
                    if (!string.IsNullOrEmpty(prorder.REMARK))  //订单备注为不修磨
                    {
                        if (prorder.REMARK.Contains("不修磨"))
                        {
                            return false;
                        }
                    }
                }
                // A plate remark forbidding a return to its original order refuses only the order
                // item equal to BOO_ORD_NO and BOO_ORD_ITEM. Any other order is still allowed.
                if (!string.IsNullOrEmpty(prP_PLATE.REMARK))  //材料备注 禁止回原单
                {
                    if (prP_PLATE.REMARK.Contains("禁止挂回原订单") || prP_PLATE.REMARK.Contains("不能挂回原订单"))
                    {
                        if (prP_PLATE.BOO_ORD_NO == prorder.ORD_NO && prP_PLATE.BOO_ORD_ITEM == prorder.ORD_ITEM)
                        {
                            return false;
                        }
                    }
                }
                // All other non-grinding combinations are accepted.
                return true;
            }
        }

        /// <summary>
        /// 物理性能HA检查
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <returns></returns>
        public static bool ChkPhyHA(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            List<string> listb = new List<string>();
            // Only the first HA requirement record for the order item is used in the comparisons
            // below.
            List<QP_QLTY_MATR_HA> listQP_QLTY_MATR_HA = gQP_QLTY_MATR_HA.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
            // Substring(0, 10) needs a PLATE_NO of at least 10 characters; a shorter one throws
            // ArgumentOutOfRangeException, and a null one throws NullReferenceException.
            string NewPlateNo = prP_PLATE.PLATE_NO.Substring(0, 10);

            // 取样信息 用于判断
            List<QP_TEST_RSLT_HA> listCP_TEST_RSLT_HA;
            // A missing requirement still accepts the plate and adds a manual entry. Unlike the
            // missing-result case below, this branch leaves SUB_FULL unchanged.
            if (listQP_QLTY_MATR_HA.Count == 0)
            {
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/订单性能HA";
                TB_PLATE_MANUAL o = new TB_PLATE_MANUAL();
                o.PLATE_NO = prP_PLATE.PLATE_NO;
                o.ORD_NO = prorder.ORD_NO;
                o.ORD_ITEM = prorder.ORD_ITEM;
                o.RETURN_RESULTS = "/物理性能HA";
                gTPM.Add(o);
                return true;
            }
            // Test results are matched by the plate's SMP_NO with TEST_KND "0", and only the first
            // match is compared.
            listCP_TEST_RSLT_HA = gQP_TEST_RSLT_HA.Where(p => p.SMP_NO == prP_PLATE.SMP_NO && p.TEST_KND == "0").ToList();
            // A missing test result accepts the plate but marks it "P" and queues it in gTPM for
            // manual handling.
            if (listCP_TEST_RSLT_HA.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/物理性能HA";
                TB_PLATE_MANUAL o = new TB_PLATE_MANUAL();
                o.PLATE_NO = prP_PLATE.PLATE_NO;
                o.ORD_NO = prorder.ORD_NO;
                o.ORD_ITEM = prorder.ORD_ITEM;
                o.RETURN_RESULTS = "/物理性能HA";
                gTPM.Add(o);
                return true;
            }

            //开始判断
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YP_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].YP_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YP_MIN))
            {
                // A yield result below a nonzero YP_MIN rejects the plate. A zero or blank limit
                // is skipped, and every min/max pair that follows uses the same rule. For example,
                // YP_MIN 355 with YP_RST 340 returns false, while YP_MIN 0 accepts any result.
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YP_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].YP_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YP_MAX))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].TS_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].TS_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].TS_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].TS_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].TS_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].TS_MAX))
            {
                return false;
            }
            // A nonzero average reduction-of-area result is compared with the limits. Otherwise
            // the single RA_RST value is compared with them.
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RA_RST_AVE) != 0)
            {
                if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RA_RST_AVE) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MIN))
                {
                    return false;
                }
                if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RA_RST_AVE) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MAX))
                {
                    return false;
                }
            }
            else
            {
                if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RA_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MIN))
                {
                    return false;
                }
                if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RA_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RA_MAX))
                {
                    return false;
                }
            }

            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].EL_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].EL_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].EL_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].EL_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].EL_MAX))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SNPP_EL_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SNPP_EL_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SNPP_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SNPP_EL_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SNPP_EL_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SNPP_EL_MAX))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SG_EL_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SG_EL_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SG_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SG_EL_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SG_EL_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SG_EL_MAX))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SP_EL_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SP_EL_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SP_EL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SP_EL_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].SP_EL_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].SP_EL_MAX))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YR_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].YR_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YR_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YR_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].YR_RST) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].YR_MAX))
            {
                return false;
            }
            // The ZRA average has only a lower bound.
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].ZRA_AVE_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].ZRA_RST_AVE) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].ZRA_AVE_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].UEL_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].UEL_VAL) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].UEL_MIN))
            {
                return false;
            }
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].UEL_MAX) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].UEL_VAL) > ConverDataToDecimal(listQP_QLTY_MATR_HA[0].UEL_MAX))
            {
                return false;
            }
            // RMA also has only a lower bound. It is the last of the limit comparisons.
            if (ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RMA_MIN) != 0 && ConverDataToDecimal(listCP_TEST_RSLT_HA[0].RMA_RST) < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].RMA_MIN))
            {
                return false;
            }
            //第六次改 检查子表 取样性能 6.1 理论冲击能
            int NumDB6_1 = 0;
            // Counts the Z_TS results that are filled (nonzero). Only 0, 3 or 6 filled values
            // pass, so 4 filled values return false.
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST1) != 0) NumDB6_1++;
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST2) != 0) NumDB6_1++;
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST3) != 0) NumDB6_1++;
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST4) != 0) NumDB6_1++;
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST5) != 0) NumDB6_1++;
            if (ConverDataToDecimal(listCP_TEST_RSLT_HA[0].Z_TS_RST6) != 0) NumDB6_1++;
            if (!((NumDB6_1 == 0) || (NumDB6_1 == 3) || (NumDB6_1 == 6)))
            {
                return false;
            }


            //第六次改  超比例检查
            if (ConverDataToInt(listCP_TEST_RSLT_HA[0].A_STRESS_RT_VAL1) > 0)
            {
                // Both stay 0 when the selector digit is outside 1–5.
                int sMax = 0;
                int sMin = 0;
                //读取取样表超比例技术要求
                decimal GuiDing = ConverDataToDecimal(listQP_QLTY_MATR_HA[0].A_STRESS_RT_FM1);
                // The first character of the requirement's text selects the numerator value, and
                // characters two and three select the denominator. For example, "102" gives VAL1
                // over VAL2. Text shorter than three characters throws
                // ArgumentOutOfRangeException, and non-digit characters throw FormatException.
                Int32 ydjita = Convert.ToInt32(GuiDing.ToString().Substring(0, 1));
                Int32 zdjita = Convert.ToInt32(GuiDing.ToString().Substring(1, 2));
                if (ydjita == 1) sMax = listCP_TEST_RSLT_HA[0].A_STRESS_VAL1;
                if (ydjita == 2) sMax = listCP_TEST_RSLT_HA[0].A_STRESS_VAL2;
                if (ydjita == 3) sMax = listCP_TEST_RSLT_HA[0].A_STRESS_VAL3;
                if (ydjita == 4) sMax = listCP_TEST_RSLT_HA[0].A_STRESS_VAL4;
                if (ydjita == 5) sMax = listCP_TEST_RSLT_HA[0].A_STRESS_VAL5;
                if (zdjita == 1) sMin = listCP_TEST_RSLT_HA[0].A_STRESS_VAL1;
                if (zdjita == 2) sMin = listCP_TEST_RSLT_HA[0].A_STRESS_VAL2;
                if (zdjita == 3) sMin = listCP_TEST_RSLT_HA[0].A_STRESS_VAL3;
                if (zdjita == 4) sMin = listCP_TEST_RSLT_HA[0].A_STRESS_VAL4;
                if (zdjita == 5) sMin = listCP_TEST_RSLT_HA[0].A_STRESS_VAL5;
                // The ratio is sMax divided by sMin, so a zero sMin throws DivideByZeroException.
                // For example VAL1 = 450 and VAL2 = 300 give 1.5, and the plate fails when
                // that ratio is below A_STRESS_RT_MIN1.
                decimal ff = (decimal)sMax / sMin;
                if (ff < ConverDataToDecimal(listQP_QLTY_MATR_HA[0].A_STRESS_RT_MIN1))
                {
                    return false;
                }
            }

            // Reaching here means the requirement and the test result both exist and every check
            // that applies has passed.
            return true;
        }
    }
}
