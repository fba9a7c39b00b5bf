/*
 * Builds one TEMP_DATA record for a pairing of a stock plate with an order item and appends it to
 * the shared gTEMP_DATA list, using a local SUPERSEDE object to hold dimensions and weights during
 * the calculation. It first works out the usable length LPlate_len, which may rewrite
 * prorder.ORD_LEN, and then sets SUB_RATE, EFF_RATE and SUB_KND. Next it looks up a unit price
 * through gltQPSTDHEAD, gTB_BASEPRICE and gTB_BRAND_PRICE, and chooses one of several cost
 * formulas to fill the cost, price and profit fields. It reads many static collections and
 * Dec-prefixed settings of the class, such as gTPM, gNI and gltTBSubRules, and writes to
 * gTEMP_DATA, gBASEPRICE1 and BaseNo, so those must be loaded before it is called. Any exception
 * is logged and swallowed, and because the Add is the last statement of the try block, a failing
 * pairing leaves no record.
 */
using dorrodor.IPD.Entity.IpdPs;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SinglePlateHandle.Enity;
using System.Data;
using System.Text.RegularExpressions;
using dorrodor.IPD.Entity.IPD_PS;

namespace dorrodor.IPD.Controller.IPD_PS
{
    /// <summary>
    /// 余料、代料存储过程的生成类
    /// </summary>
    public partial class SurMatSubController
    {
        /// <summary>
        /// 把参数添加到gTEMP_DATA中
        /// </summary>
        public static void AddTempData(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, int intLackNum, int intSubNum, string strSubKND, string STLGRD, string strINV, Boolean isMANUAL, Boolean isMerge, bool agreement, bool IsSMPLens,bool IsWG)
        {
            // limSUB_RATE and limEFF_RATE are the pair of values that later checks compare both
            // rates against; when both match, the pairing is treated as taking the whole plate,
            // SUB_KND may become "C", and because limSUB_RATE is 100 the whole-plate cost branch
            // runs.
            int limSUB_RATE = 100;
            int limEFF_RATE = 1;
            try
            {
            #region  余料、代料匹配结果数据
            // Logs the total number of gTPM rows and how many match this plate, order and item;
            // the same plate/order/item filter on gTPM recurs throughout the method to test
            // whether a process record exists for this pairing.
            string logText = "匹配数据成功-->钢板号:" + prP_PLATE.PLATE_NO + ";订单号:" + prorder.ORD_NO + "-" + prorder.ORD_ITEM + ";过程数据:" + gTPM.Count().ToString() + ";判断数据：" + gTPM.Where(p => p.PLATE_NO == prP_PLATE.PLATE_NO && p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).Count().ToString();
            logger.Info(logText);

            TEMP_DATA LTempData = new TEMP_DATA();
            // The flags IsSMPLens, IsWG, IsXAC and AGREEMENT are stored as the strings "1" or "0"
            // rather than as booleans.
            if (IsSMPLens)
            {
                LTempData.IsSMPLens = "1";
            }
            else
            {
                LTempData.IsSMPLens = "0";
            }
            if (IsWG)
            {
                LTempData.IsWG = "1";
            }
            else
            {
                LTempData.IsWG = "0";
            }
            // IsXAC needs both PROC_CD "XAC" and PRICE_GRD "2"; either one alone gives "0".
            if (prP_PLATE.PROC_CD == "XAC" && prP_PLATE.PRICE_GRD == "2")
            {
                LTempData.IsXAC = "1";
            }
            else
            {
                LTempData.IsXAC = "0";
            }
            if (agreement)
            {
                LTempData.AGREEMENT = "1";
            }
            else
            {
                LTempData.AGREEMENT = "0";
            }
            LTempData.PLATE_NO = prP_PLATE.PLATE_NO;//钢板号
            // Local copy of the plate's sample number that ends up in LTempData.SMP_NO; blanking
            // it below does not touch the plate object.
            var prP_PLATE_smp_no = prP_PLATE.SMP_NO;
            // When the plate's steel grade appears in gNI and SUB_FULL is "P", the sample number
            // written to the record is blanked.
            if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count > 0)
            {
                if (prP_PLATE.SUB_FULL == "P")
                {
                    prP_PLATE_smp_no = "";
                }
            }
            // The default usable length is the order length; for length-customized orders
            // (SIZE_KND "02" with a nonzero ORD_LEN_MIN) the block below replaces it. LPlate_len
            // feeds SUB_RATE and, when SPLITTING gets set, becomes the new ORD_LEN.
            decimal LPlate_len = ConverDataToDecimal(prorder.ORD_LEN);//改判之后的长度
            #region  适用于：长度定制：最小长度：200
            //长度定制：最小长度：200
            if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
            {
                // A plate length inside [ORD_LEN_MIN, ORD_LEN_MAX] uses the plate length, and a
                // length at or above the maximum uses the maximum; below the minimum the order
                // length is kept. Example: min 8000, max 12000, plate 10500 gives 10500; plate
                // 15000 gives 12000.
                if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN) && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                {
                    LPlate_len = ConverDataToDecimal(prP_PLATE.LEN);
                }
                if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                {
                    LPlate_len = ConverDataToDecimal(prorder.ORD_LEN_MAX);
                }

                string EFF_LEN = string.Empty;		//判废阈值(长)
                string EFF_WID = string.Empty;		//判废阈值(宽)
                // Only the first rule row in gltTBSubRules is read; with no rows, EFF_LEN and
                // EFF_WID stay empty.
                if (gltTBSubRules.Count > 0)
                {
                    EFF_LEN = gltTBSubRules[0].EFF_LEN;		//判废阈值(长)
                    EFF_WID = gltTBSubRules[0].EFF_WID;		//判废阈值(宽)
                }

                // sampleLenTemp and Plate_lentemp become the order minimum and maximum, widened by
                // 5 and, in one case, by sampleLen as well.
                decimal sampleLen = 0;
                decimal sampleLenTemp = 0;         //取样 剪切取样长度10cm。
                decimal Plate_lentemp = 0;

                //获取取样报告数据
                List<QP_QLTY_MATR_MAIN> lQP_QLTY_MATR_MAIN = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
                // sampleLen stays 0 unless the order item has a quality record and gTPM holds a
                // row for this pairing whose RETURN_RESULTS contains "取样"; then the first record's
                // SMP_LEN is used.
                if (lQP_QLTY_MATR_MAIN.Count > 0 && gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() > 0)
                {
                    sampleLen = ConverDataToDecimal(lQP_QLTY_MATR_MAIN[0].SMP_LEN);
                }
                decimal Plate_len = ConverDataToDecimal(prP_PLATE.LEN);
                decimal Plate_wid = ConverDataToDecimal(prP_PLATE.WID);
                decimal Order_wid = ConverDataToDecimal(prorder.ORD_WID);
                bool AbandonmentThreshold = false;
                // If neither the full-width excess nor the half-width excess over the order width
                // is larger than sampleLen, sampleLen is added to both bounds and
                // AbandonmentThreshold stays false. Example: plate width 2500, order width 2400,
                // sampleLen 200: 100 <= 200 and -1150 <= 200, so with min 8000 and max 12000 the
                // bounds become 8205 and 12205. Otherwise only 5 is added and AbandonmentThreshold
                // is true, which below means sampleLen is not subtracted.
                if (Plate_wid - Order_wid <= sampleLen && Plate_wid / 2 - Order_wid <= sampleLen)
                {
                    sampleLenTemp = ConverDataToDecimal(prorder.ORD_LEN_MIN) + 5 + sampleLen;
                    Plate_lentemp = ConverDataToDecimal(prorder.ORD_LEN_MAX) + 5 + sampleLen;
                }
                else
                {
                    sampleLenTemp = ConverDataToDecimal(prorder.ORD_LEN_MIN) + 5;
                    Plate_lentemp = ConverDataToDecimal(prorder.ORD_LEN_MAX) + 5;
                    AbandonmentThreshold = true;
                }
                if (strSubKND == "P")       //解决最大长度有三种，长度小于最大定制长度的用订制最大长度，大于定制最大长度按五种场景判
                {
                    //钢板长度小于最大定制长度的用订制最大长度，大于定制最大长度
                    if (Plate_len < Plate_lentemp)
                    {
                        // A plate shorter than the widened maximum is used whole, minus sampleLen
                        // when AbandonmentThreshold is false. SPLITTING stays null on this path,
                        // so the ORD_LEN step further down clamps the plate length instead of
                        // using LPlate_len.
                        if (AbandonmentThreshold == false)
                            LPlate_len = Plate_len - sampleLen;
                        else
                            LPlate_len = Plate_len;
                    }
                    else
                    {
                        //等分二等分切
                        if (ConverDataToDecimal(prorder.ORD_LEN_MIN) <= Plate_len / 2 && (Plate_len / 2 <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                            && Plate_len >= DecSPLITTING_LEN)
                        {
                            // Halving applies when half the plate lies within [ORD_LEN_MIN,
                            // ORD_LEN_MAX] and the plate reaches DecSPLITTING_LEN. Example: min
                            // 8000, max 12000, plate 22000, sampleLen 0: half is 11000, so
                            // LPlate_len is 11000 and SPLITTING becomes "1".
                            if (AbandonmentThreshold == false)
                                LPlate_len = (Plate_len - sampleLen) / 2;
                            else
                                LPlate_len = Plate_len / 2;
                            LTempData.SPLITTING = "1";
                        }
                        else
                        {
                            // Otherwise EFF_LEN is cut off, provided the plate exceeds
                            // sampleLenTemp by at least EFF_LEN and reaches DecSPLITTING_LEN.
                            // Example: equal plate and order widths, sampleLen 0, min 8000, max
                            // 12000, EFF_LEN 2000, plate 26000: half is 13000, which is too long
                            // to halve; 26000 − 8005 = 17995 >= 2000, so LPlate_len = 24000 and
                            // SPLITTING becomes "2".
                            if (Plate_len - sampleLenTemp >= ConverDataToDecimal(EFF_LEN) && Plate_len >= DecSPLITTING_LEN)
                            {
                                if (AbandonmentThreshold == false)
                                    LPlate_len = Plate_len - ConverDataToDecimal(EFF_LEN) - sampleLen;
                                else
                                    LPlate_len = Plate_len - ConverDataToDecimal(EFF_LEN);
                                LTempData.SPLITTING = "2";
                            }
                            else
                            {
                                // No split fits, so the order maximum is used and SPLITTING stays
                                // null.
                                LPlate_len = ConverDataToDecimal(prorder.ORD_LEN_MAX);
                            }
                        }
                    }
                }
                // Without a split, ORD_LEN is rewritten by clamping the plate length into the
                // order range, e.g. with min 8000 and max 12000, plate 15000 gives "12000", 10000
                // gives "10000" and 6000 gives "8000"; with a split, ORD_LEN becomes LPlate_len as
                // text. This writes into the caller's order object, and SUB_US_LEN, IS_SMALL_PLATE
                // and LTempData.ORD_LEN later read the new value.
                if (LTempData.SPLITTING == null)
                {
                    if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                    {
                        prorder.ORD_LEN = prorder.ORD_LEN_MAX;
                    }
                    else if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN) && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                    {
                        prorder.ORD_LEN = prP_PLATE.LEN;
                    }
                    else
                    {
                        prorder.ORD_LEN = prorder.ORD_LEN_MIN;
                    }
                }
                else
                {
                    prorder.ORD_LEN = LPlate_len.ToString();
                }
                // EFF_RATE comes from SetEffRate; the length-customized path passes LPlate_len,
                // and every other order uses the overload without it.
                LTempData.EFF_RATE = SetEffRate(prP_PLATE, prorder, LPlate_len);
            }
            else
            {
                LTempData.EFF_RATE = SetEffRate(prP_PLATE, prorder);
            }
            #endregion
            // For SIZE_KND "01", SPLITTING is set to "2" when the plate length exceeds the order
            // length by at least EFF_LEN. This can overwrite a value set above.
            if (prorder.SIZE_KND == "01")
            {
                decimal Plate_len = ConverDataToDecimal(prP_PLATE.LEN);
                decimal ord_len = ConverDataToDecimal(prorder.ORD_LEN);
                string EFF_LEN = string.Empty;      //判废阈值(长)
                if (gltTBSubRules.Count > 0)
                {
                    EFF_LEN = gltTBSubRules[0].EFF_LEN;		//判废阈值(长)
                }
                // ORD_LEN is used as it stands, since nothing above changes it for this size kind.
                // Example: plate 15000, order 12000, EFF_LEN 2000: 3000 >= 2000, so SPLITTING
                // becomes "2".
                if (Plate_len - ord_len >= ConverDataToDecimal(EFF_LEN))
                {
                    LTempData.SPLITTING = "2";
                }
            }
            // SUB_RATE is the share of the plate area taken by intSubNum pieces of order width by
            // LPlate_len, as a percentage rounded to 2 places. Example: order width 2000,
            // LPlate_len 10000, 2 pieces, plate 2500 by 20000: 40,000,000 / 50,000,000 × 100 =
            // 80.00. Convert.ToDecimal throws on non-numeric text and a zero plate area makes the
            // division throw; either way the catch below logs it and no record is added.
            LTempData.SUB_RATE = Math.Round(Convert.ToDecimal(prorder.ORD_WID) * (LPlate_len) * intSubNum / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) * 100, 2);
            if (isMerge)
                LTempData.IS_MERGE = "1";
            else
                LTempData.IS_MERGE = "0";
            LTempData.ORD_NO = prorder.ORD_NO;//订单号
            LTempData.ORD_ITEM = prorder.ORD_ITEM;
            LTempData.DEF_NUM = intLackNum;
            // DEF_NUM takes the intLackNum argument, while LACK_NUM comes from the order's
            // SUB_LACK_NUM text.
            LTempData.LACK_NUM = ConverDataToInt(prorder.SUB_LACK_NUM);//立库指示数量
            LTempData.SUB_PRI = "1";//方案类型（1:余料，2:代料，3：替代料）
            LTempData.SUB_NUM = intSubNum;
            // SUB_KND starts as the caller's strSubKND but is usually replaced below. It survives
            // only for an XAC plate at both limits that has a gTPM row for this pairing containing
            // none of the three keywords, and even then the manual and agreement checks can still
            // override it.
            LTempData.SUB_KND = strSubKND;
            if (prP_PLATE.PROC_CD == "DZE" || prP_PLATE.PROC_CD == "DZB")
            {
                LTempData.SUB_NUM = intSubNum;
            }
            #region  适用于：长度定制：最小长度：200

            //长度定制：最小长度：200
            if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
            {
                if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN) && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                {

                    // An XAC plate whose length already lies in the order range, whose width text
                    // equals the order width text and that has no gTPM row for this pairing is
                    // taken whole: both rates are forced to the limit values and ORD_LEN becomes
                    // the plate length.
                    if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0 && prP_PLATE.PROC_CD == "XAC" && prP_PLATE.WID == prorder.ORD_WID)
                    {
                        LTempData.SUB_RATE = limSUB_RATE;
                        LTempData.EFF_RATE = limEFF_RATE;
                        prorder.ORD_LEN = prP_PLATE.LEN;
                    }
                }
            }
            #endregion

            // For an XAC plate at both limits, SUB_KND is "C" when gTPM has no row for this
            // pairing and "P" when a row mentions "取样", "物理" or "化学". Every other plate gets "P".
            if (prP_PLATE.PROC_CD == "XAC" && LTempData.EFF_RATE == limEFF_RATE && LTempData.SUB_RATE == limSUB_RATE)//垂直剪判废率为100%、
            {
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0)
                {
                    LTempData.SUB_KND = "C";//取样
                }
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && (TPM.RETURN_RESULTS.Contains("取样") || TPM.RETURN_RESULTS.Contains("物理") || TPM.RETURN_RESULTS.Contains("化学"))).Count() > 0)
                {
                    LTempData.SUB_KND = "P";//取样
                }
            }
            else
            {
                LTempData.SUB_KND = "P";//取样
            }
            // A manual call at both limits forces "C", overriding the choice above.
            if (LTempData.EFF_RATE == limEFF_RATE && LTempData.SUB_RATE == limSUB_RATE && isMANUAL == true)
            {
                LTempData.SUB_KND = "C";//代料
            }
            // IS_SMALL_PLATE becomes "是" when either the plate length or the possibly rewritten
            // ORD_LEN is at most 6000, and otherwise stays unset; any non-empty value later lets
            // the substitution flag be set regardless of profit.
            if (Convert.ToDecimal(prP_PLATE.LEN) <= 6000)
            {
                LTempData.IS_SMALL_PLATE = "是";
            }
            if (Convert.ToDecimal(prorder.ORD_LEN) <= 6000)
            {
                LTempData.IS_SMALL_PLATE = "是";
            }
            // Copies plate and order attributes into the record; ORD_LEN here is the value after
            // any rewrite above, and SMP_NO is the possibly blanked copy.
            LTempData.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;
            LTempData.LEN = prP_PLATE.LEN;//长
            LTempData.WID = prP_PLATE.WID;//宽
            LTempData.ORD_LEN = prorder.ORD_LEN;//定制长
            LTempData.ORD_WID = prorder.ORD_WID;//定制宽
            LTempData.STLGRD = STLGRD;//钢种
            LTempData.INV = strINV;//库存地
            LTempData.STDSPEC = prorder.STDSPEC;//标准号
            LTempData.CUST_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;//合同交货日期
            LTempData.SMP_NO = prP_PLATE_smp_no;
            #endregion

            #region  替换料出具报告
            SUPERSEDE LCalcuCostResult = new SUPERSEDE();
            // LCalcuCostResult holds normalized text copies of the order and plate dimensions for
            // the weight formulas; BOI_ORD_LEN reads the record's ORD_LEN, not the length the
            // order arrived with.
            LCalcuCostResult.BOI_ORD_THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
            LCalcuCostResult.BOI_ORD_WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
            LCalcuCostResult.BOI_ORD_LEN = ConverDataToDecimal(LTempData.ORD_LEN).ToString();
            LCalcuCostResult.GP_LEN = ConverDataToDecimal(prP_PLATE.LEN).ToString();
            LCalcuCostResult.GP_WID = ConverDataToDecimal(prP_PLATE.WID).ToString();
            LCalcuCostResult.GP_THK = ConverDataToDecimal(prP_PLATE.THK).ToString();
            // Leftover size after cutting SUB_NUM pieces. With one piece it is the plate length
            // minus the order length, e.g. 12000 − 10000 = 2000. With several pieces that fit end
            // to end it is the plate length minus SUB_NUM × ORD_LEN, e.g. 25000 − 2 × 12000 =
            // 1000. Otherwise the leftover is taken across the width and SUB_US_LEN is left unset.
            if (Convert.ToDecimal(LTempData.SUB_NUM) == 1)   //代料数量等于1
            {
                LCalcuCostResult.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
            }
            else
            {
                if (ConverDataToDecimal(prP_PLATE.LEN) >= Convert.ToDecimal(LTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN))
                {
                    LCalcuCostResult.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(LTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                }
                else
                {
                    LCalcuCostResult.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - Convert.ToDecimal(LTempData.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                }
            }
            // Accumulators for the cost formulas: HTM_METH1 collects per-weight handling charges,
            // HTM_METH2 the summed costs and HTM_METH3 the priced 代料0 weight; bd_scrap_weight
            // holds an amount, price times weight, not a weight.
            decimal GENUINE_PRICE = 0;
            decimal ALTERNATIVE_PRICE = 0;
            decimal bd_scrap_weight = 0;
            decimal ney_CUTTING_TIME = 0;
            decimal ney_BREAKAGE = 0;
            decimal HTM_METH1 = 0;
            decimal CUTTING_COSTS = 0;
            decimal HTM_METH2 = 0;
            decimal HTM_METH3 = 0;
            // Plates stored in a warehouse listed in DecHOISTING_WAREHOUSE have the hoisting
            // charge added to HTM_METH1, and the warehouse and charge are recorded on the record.
            if (DecHOISTING_WAREHOUSE.Contains(LTempData.INV))
            {
                HTM_METH1 += DecHOISTING_COSTS;
                LTempData.HOISTING_WAREHOUSE = LTempData.INV;
                LTempData.HOISTING_COSTS = DecHOISTING_COSTS.ToString();
            }
            decimal INSPECT_COSTS = 0;
            // The transport cost is added to HTM_METH1 in both branches; only a pairing whose gTPM
            // row mentions "取样" also carries the fixed inspection cost.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() == 0)
            {
                INSPECT_COSTS = 0;
                HTM_METH1 += DecTRANSPORT_COSTS;
            }
            else
            {
                if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                {
                    CUTTING_COSTS = DecNICUTTING_COSTS;
                }
                else
                {
                    CUTTING_COSTS = DecCUTTING_COSTS;
                }
                INSPECT_COSTS = DecINSPECT_COSTS;
                HTM_METH1 += DecTRANSPORT_COSTS;
            }
            // Cutting cost per unit weight is DecNICUTTING_COSTS when the order's steel grade is
            // in gNI, and DecCUTTING_COSTS otherwise.
            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
            {
                CUTTING_COSTS = DecNICUTTING_COSTS;
            }
            else
            {
                CUTTING_COSTS = DecCUTTING_COSTS;
            }
            List<TB_BASEPRICE> ltTB_BASEPRICE = new List<TB_BASEPRICE>();
            List<BASEPRICE1> ltBASEPRICE1 = new List<BASEPRICE1>();
            // Price lookup: take the standard rows for the order's STDSPEC, pick the one with the
            // highest STDSPEC_YY and match its STDSPEC_STLGRD against TRADENO in gTB_BASEPRICE,
            // retrying with all whitespace removed from the grade when the exact text finds
            // nothing.
            List<QP_STD_HEAD> iltQPSTDHEAD = gltQPSTDHEAD.Where(p => p.STDSPEC == prorder.STDSPEC).ToList();
            if (iltQPSTDHEAD.Count > 0)
            {
                QP_STD_HEAD lQP_STD_HEAD = iltQPSTDHEAD.OrderByDescending(p => p.STDSPEC_YY).FirstOrDefault();
                ltTB_BASEPRICE = gTB_BASEPRICE.Where(p => p.TRADENO == lQP_STD_HEAD.STDSPEC_STLGRD).ToList();
                if (ltTB_BASEPRICE.Count == 0)
                {
                    ltTB_BASEPRICE = gTB_BASEPRICE.Where(p => p.TRADENO == Regex.Replace(lQP_STD_HEAD.STDSPEC_STLGRD, @"\s", "")).ToList();
                }
            }
            if (ltTB_BASEPRICE.Count > 0)
            {
                // When the order carries any HTM_METH value, the highest BASEPRICE among rows
                // whose DELIDESCRIPTION is not "ALL" is used, falling back to the highest over all
                // rows; with no HTM_METH value the highest over all rows is used directly. An
                // empty BASEPRICE leaves GENUINE_PRICE at 0.
                if (!string.IsNullOrEmpty(prorder.HTM_METH1) || !string.IsNullOrEmpty(prorder.HTM_METH2) || !string.IsNullOrEmpty(prorder.HTM_METH3))
                {
                    TB_BASEPRICE LTB_BASEPRICE = ltTB_BASEPRICE.Where(p => p.DELIDESCRIPTION != "ALL").OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                    if (LTB_BASEPRICE != null)
                    {
                        if (!String.IsNullOrEmpty(LTB_BASEPRICE.BASEPRICE))
                        {
                            GENUINE_PRICE = ConverDataToDecimal(LTB_BASEPRICE.BASEPRICE); //钢板单价（1）
                        }
                    }
                    else
                    {
                        LTB_BASEPRICE = ltTB_BASEPRICE.OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                        if (LTB_BASEPRICE != null)
                        {
                            if (!String.IsNullOrEmpty(LTB_BASEPRICE.BASEPRICE))
                            {
                                GENUINE_PRICE = ConverDataToDecimal(LTB_BASEPRICE.BASEPRICE); //钢板单价（1）
                            }
                        }
                    }

                }
                else
                {
                    TB_BASEPRICE LTB_BASEPRICE = ltTB_BASEPRICE.OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                    if (LTB_BASEPRICE != null)
                    {
                        if (!String.IsNullOrEmpty(LTB_BASEPRICE.BASEPRICE))
                        {
                            GENUINE_PRICE = ConverDataToDecimal(LTB_BASEPRICE.BASEPRICE); //钢板单价（1）
                        }
                    }
                }
            }
            else
            {
                //开始查找板材信息数据：
                if (iltQPSTDHEAD != null)
                {
                    // No base price matched, so the trade number of the newest standard is queued
                    // in gBASEPRICE1, but only if gBASEPRICE has no row for it either; BaseNo
                    // keeps the same trade number from being queued twice.
                    QP_STD_HEAD lQP_STD_HEAD = iltQPSTDHEAD.OrderByDescending(p => p.STDSPEC_YY).FirstOrDefault();
                    if (lQP_STD_HEAD != null)
                    {
                        if (gBASEPRICE.Where(p => p.TRADENO == lQP_STD_HEAD.STDSPEC_STLGRD).ToList().Count == 0)//判断执行标准
                        {
                            BASEPRICE1 tempdata = new BASEPRICE1();
                            tempdata.TRADENO = lQP_STD_HEAD.STDSPEC_STLGRD;//添加执行标准
                            if (!BaseNo.Contains(tempdata.TRADENO))
                            {
                                BaseNo.Add(tempdata.TRADENO);
                                gBASEPRICE1.Add(tempdata);
                            }
                        }
                    }
                }
            }

            // If there is still no price, the first gTB_BRAND_PRICE row for the order's STDSPEC
            // supplies it, provided its PRICE is not empty.
            if (GENUINE_PRICE == 0)
            {
                IList<TB_BRAND_PRICE> LTB_BRAND_PRICE = new List<TB_BRAND_PRICE>();
                if (gTB_BRAND_PRICE.Where(p => p.STDSPEC == prorder.STDSPEC).ToList().Count > 0)
                {
                    TB_BRAND_PRICE TB_BRAND_PRICE = gTB_BRAND_PRICE.Where(p => p.STDSPEC == prorder.STDSPEC).FirstOrDefault();
                    if (!string.IsNullOrEmpty(TB_BRAND_PRICE.PRICE))
                    {
                        GENUINE_PRICE = ConverDataToDecimal(TB_BRAND_PRICE.PRICE);
                    }
                }
            }

            // An agreement pairing falls back to DecGENUINE_PRICE when no price was found, forces
            // both rates to the limits and sets SUB_KND by process code. This runs after the
            // manual check, so it takes precedence, and with SUB_RATE forced to 100 the
            // whole-plate cost branch below always runs for it.
            if (LTempData.AGREEMENT == "1")
            {
                if (GENUINE_PRICE == 0)
                {
                    GENUINE_PRICE = DecGENUINE_PRICE;
                }
                LTempData.SUB_RATE = limSUB_RATE;
                LTempData.EFF_RATE = limEFF_RATE;
                if (prP_PLATE.PROC_CD == "XAC")
                {
                    LTempData.SUB_KND = "C";//取样
                }
                else
                {
                    LTempData.SUB_KND = "P";//取样
                }
            }
            // Whole-plate case: the full plate weight is valued at GENUINE_PRICE against
            // DecGENUINE_PRICE, with transport as the only cost; cutting, inspection and breakage
            // are recorded as zero.
            if (LTempData.SUB_RATE == 100)
            {
                LCalcuCostResult.CUTTING_LEN = "0";
                LCalcuCostResult.CUTTING_WID = "0";
                LCalcuCostResult.CUTTING_THK = "0";
                LCalcuCostResult.Cutting_WGT = "0";
                LCalcuCostResult.SUB_PLATE_WGT = "0";
                LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                LCalcuCostResult.CUTTING_LEN = prP_PLATE.LEN;
                LCalcuCostResult.CUTTING_WID = prP_PLATE.WID;
                LCalcuCostResult.CUTTING_THK = prP_PLATE.THK;
                // Weights in this method take millimetre dimensions, divide each by 1000 and
                // multiply by 7.85. Example: 10000 × 2000 × 20 gives 10 × 2 × 0.02 × 7.85 = 3.14.
                var calcCut_Weight = ConverDataToDecimal(LCalcuCostResult.CUTTING_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.CUTTING_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.CUTTING_THK) / 1000 * ConverDataToDecimal(7.85);
                LCalcuCostResult.Cutting_WGT = Math.Round(calcCut_Weight, 6).ToString();
                LCalcuCostResult.SUB_PLATE_WGT = "0";//代料重量
                LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                ALTERNATIVE_PRICE = GENUINE_PRICE * calcCut_Weight;//余料金额
                bd_scrap_weight = DecGENUINE_PRICE * calcCut_Weight;//入尾钢价格
                INSPECT_COSTS = 0;
                CUTTING_COSTS = 0;
                // HTM_METH1 is replaced here rather than added to, so any hoisting charge
                // collected earlier is not part of this branch's cost.
                HTM_METH1 = DecTRANSPORT_COSTS * calcCut_Weight;
                LTempData.CUTTING_COSTS = "0";
                LTempData.INSPECT_COSTS = "0";
                LTempData.TRANSPORT_COSTS = Math.Round((DecTRANSPORT_COSTS * calcCut_Weight), 6).ToString();
                LTempData.BREAKAGE_COSTS = "0";//断损费 
                if (ALTERNATIVE_PRICE != 0)
                {
                    // The substitution flag and prices are written when profit reaches
                    // DecMINIMUM_PROFIT, when the plate is marked small, or under an agreement;
                    // when none holds, the flag and price fields stay unset, but the record is
                    // still added.
                    if ((ALTERNATIVE_PRICE - bd_scrap_weight - HTM_METH1) >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(LTempData.IS_SMALL_PLATE) || LTempData.AGREEMENT == "1")
                    {
                        LTempData.Scientific_substitution = "1";
                        LTempData.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE - HTM_METH1 - ney_BREAKAGE, 6).ToString();
                        LTempData.GENUINE_PRICE = Math.Round(bd_scrap_weight, 6).ToString();
                        LTempData.PROFIT = Math.Round((ALTERNATIVE_PRICE - bd_scrap_weight - HTM_METH1), 6);
                    }
                }
                else
                {
                    // With ALTERNATIVE_PRICE at zero, because no price was found or the weight is
                    // zero, the flag is set whenever SUB_RATE holds a value, and no price fields
                    // are written.
                    if (LTempData.SUB_RATE != null)
                    {
                        LTempData.Scientific_substitution = "1";
                    }
                }
            }
            else
            {
                // Partial-use case; sampleLen is text here, taken from the first quality record or
                // from the default below.
                string EFF_LEN = string.Empty;		//判废阈值(长)
                string EFF_WID = string.Empty;		//判废阈值(宽)
                if (gltTBSubRules.Count > 0)
                {
                    EFF_LEN = gltTBSubRules[0].EFF_LEN;		//判废阈值(长)
                    EFF_WID = gltTBSubRules[0].EFF_WID;		//判废阈值(宽)
                }
                string sampleLen;
                #region  切割取样
                //获取取样报告数据
                List<QP_QLTY_MATR_MAIN> lQP_QLTY_MATR_MAIN = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();
                if (lQP_QLTY_MATR_MAIN.Count > 0)
                {
                    sampleLen = lQP_QLTY_MATR_MAIN[0].SMP_LEN;
                }
                else
                {
                    sampleLen = "100"; //节点”储位重心取样重量”的实际取值为100，
                }
                #endregion
                decimal Plate_len = ConverDataToDecimal(prP_PLATE.LEN);
                decimal Plate_wid = ConverDataToDecimal(prP_PLATE.WID);
                decimal Order_wid = ConverDataToDecimal(prorder.ORD_WID);
                bool AbandonmentThreshold = true;
                // AbandonmentThreshold is true here unless either width excess is larger than
                // sampleLen. It is computed before sampleLen can be reset to "0", so the default
                // still counts. Example: plate width 2500, order width 2400, no quality record:
                // 100 > 100 and -1150 > 100 are both false, so it stays true.
                if (Plate_wid - Order_wid > ConverDataToDecimal(sampleLen) || Plate_wid / 2 - Order_wid > ConverDataToDecimal(sampleLen))
                {
                    AbandonmentThreshold = false;
                }
                // Without a gTPM row mentioning "取样", sampleLen becomes "0", so no sample weight
                // enters the formulas below.
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() == 0)
                {
                    sampleLen = "0";
                }
                decimal QTY = 0;
                QTY = 0;

                //判废情况，所有公式变化：
                if (ConverDataToDecimal(EFF_LEN) > ConverDataToDecimal(LCalcuCostResult.SUB_US_LEN))
                {
                    if (AbandonmentThreshold)
                    {
                        //判全废公式
                        decimal 全废代料数 = 0;
                        // 全废代料数 is the order piece weight; it scales the cutting, transport and
                        // breakage costs, and ALTERNATIVE_PRICE is GENUINE_PRICE times it.
                        全废代料数 = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal SUB_PLATE_WGT = 0;
                        decimal STEEL_SCRAP_WGT = 0;
                        STEEL_SCRAP_WGT = (ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) + ConverDataToDecimal(sampleLen)) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        SUB_PLATE_WGT = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(sampleLen) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal 钢板重量 = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // 尾料 is the plate weight, using factor 7.838225 and the plate thickness,
                        // minus the piece-plus-sample weight and SUB_PLATE_WGT. When it is not
                        // positive the scrap weight is "0" and SUB_PLATE_WGT is zeroed, so no
                        // sample charge follows.
                        decimal 尾料 = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.838225) - STEEL_SCRAP_WGT - SUB_PLATE_WGT;
                        LCalcuCostResult.Cutting_WGT = 钢板重量.ToString();
                        if (尾料 > 0)
                        {
                            LCalcuCostResult.STEEL_SCRAP_WGT = Math.Round(尾料, 6).ToString();
                        }
                        else
                        {
                            LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                            SUB_PLATE_WGT = 0;
                        }
                        LCalcuCostResult.SUB_PLATE_WGT = "0";
                        LCalcuCostResult.Cutting_WGT = Math.Round(钢板重量, 6).ToString();
                        ALTERNATIVE_PRICE = GENUINE_PRICE * 全废代料数;

                        // Grades in gNI are priced at DecPICER_NI_5 when STLGRD contains "5" and
                        // at DecPICER_NI_9 otherwise, and ney_CUTTING_TIME stays 0 for them. Other
                        // grades use DecGENUINE_PRICE and earn DecSCRAP_PRICE on a positive 尾料
                        // through ney_CUTTING_TIME. Breakage is 0.015 times the piece weight times
                        // the chosen price.
                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                bd_scrap_weight = DecPICER_NI_5 * 钢板重量;//入尾钢价格
                                QTY = DecPICER_NI_5 * SUB_PLATE_WGT;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 全废代料数 * DecPICER_NI_5;
                            }
                            else
                            {
                                bd_scrap_weight = DecPICER_NI_9 * 钢板重量;//入尾钢价格
                                QTY = DecPICER_NI_9 * SUB_PLATE_WGT;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 全废代料数 * DecPICER_NI_9;
                            }

                        }
                        else
                        {
                            bd_scrap_weight = DecGENUINE_PRICE * 钢板重量;//入尾钢价格
                            if (尾料 > 0)
                            {
                                ney_CUTTING_TIME = DecSCRAP_PRICE * 尾料;
                            }
                            else
                            {
                                ney_CUTTING_TIME = 0;
                            }
                            QTY = DecGENUINE_PRICE * SUB_PLATE_WGT;
                            ney_BREAKAGE = ConverDataToDecimal(0.015) * 全废代料数 * DecGENUINE_PRICE;
                        }
                        // Cutting and transport costs scale with the piece weight, breakage adds
                        // the sample charge QTY, and inspection is the fixed amount. HTM_METH2
                        // sums cutting, breakage without QTY, transport and inspection.
                        LTempData.CUTTING_COSTS = Math.Round(CUTTING_COSTS * 全废代料数, 6).ToString();
                        LTempData.BREAKAGE_COSTS = Math.Round(ney_BREAKAGE + QTY, 6).ToString();
                        LTempData.TRANSPORT_COSTS = Math.Round(HTM_METH1 * 全废代料数, 6).ToString();
                        LTempData.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                        HTM_METH2 = CUTTING_COSTS * 全废代料数 + ney_BREAKAGE + HTM_METH1 * 全废代料数 + INSPECT_COSTS;
                        if (ALTERNATIVE_PRICE != 0)
                        {
                            // Profit is ALTERNATIVE_PRICE plus scrap income minus HTM_METH2 minus
                            // bd_scrap_weight, decided by the same rule as the whole-plate branch.
                            // Example: ALTERNATIVE_PRICE 10000, scrap income 200, costs 800,
                            // bd_scrap_weight 8000 gives a stored ALTERNATIVE_PRICE of 9400 and a
                            // profit of 1400.
                            if ((ALTERNATIVE_PRICE + ney_CUTTING_TIME - HTM_METH2 - bd_scrap_weight) >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(LTempData.IS_SMALL_PLATE) || LTempData.AGREEMENT == "1")
                            {
                                LTempData.Scientific_substitution = "1";
                                LTempData.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + ney_CUTTING_TIME - HTM_METH2, 6).ToString();
                                LTempData.GENUINE_PRICE = Math.Round(bd_scrap_weight, 6).ToString();
                                LTempData.PROFIT = Math.Round((ALTERNATIVE_PRICE + ney_CUTTING_TIME - HTM_METH2 - bd_scrap_weight), 6);
                            }
                        }
                        else
                        {
                            if (LTempData.SUB_RATE != null)
                            {
                                LTempData.Scientific_substitution = "1";
                            }
                        }
                    }
                    else
                    {
                        //判半废公式
                        decimal 半废代料数 = 0;
                        // 半废 case: same shape as 全废, but the sample strip is added to the width,
                        // SUB_PLATE_WGT is the whole plate at order thickness, and both
                        // bd_scrap_weight and Cutting_WGT use that weight.
                        半废代料数 = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal SUB_PLATE_WGT = 0;
                        decimal STEEL_SCRAP_WGT = 0;
                        STEEL_SCRAP_WGT = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * (ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) + ConverDataToDecimal(sampleLen)) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        SUB_PLATE_WGT = (ConverDataToDecimal(LCalcuCostResult.GP_LEN)) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal 取样重量 = ConverDataToDecimal(sampleLen) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // A non-positive 尾料 zeroes 取样重量, which removes the sample charge QTY; a
                        // positive 尾料 is stored here without rounding.
                        decimal 尾料 = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.838225) - STEEL_SCRAP_WGT - 取样重量;
                        if (尾料 > 0)
                            LCalcuCostResult.STEEL_SCRAP_WGT = 尾料.ToString();
                        else
                        {
                            LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                            取样重量 = 0;
                        }
                        LCalcuCostResult.SUB_PLATE_WGT = "0";
                        LCalcuCostResult.Cutting_WGT = Math.Round(SUB_PLATE_WGT, 6).ToString();
                        ALTERNATIVE_PRICE = GENUINE_PRICE * 半废代料数;

                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                bd_scrap_weight = DecPICER_NI_5 * SUB_PLATE_WGT;//入尾钢价格
                                QTY = DecPICER_NI_5 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 半废代料数 * DecPICER_NI_5;
                            }
                            else
                            {
                                bd_scrap_weight = DecPICER_NI_9 * SUB_PLATE_WGT;//入尾钢价格
                                QTY = DecPICER_NI_9 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 半废代料数 * DecPICER_NI_9;
                            }

                        }
                        else
                        {
                            bd_scrap_weight = DecGENUINE_PRICE * SUB_PLATE_WGT;//入尾钢价格
                            if (尾料 > 0)
                            {
                                ney_CUTTING_TIME = DecSCRAP_PRICE * 尾料;
                            }
                            else
                            {
                                ney_CUTTING_TIME = 0;
                            }
                            QTY = DecGENUINE_PRICE * 取样重量;
                            ney_BREAKAGE = ConverDataToDecimal(0.015) * 半废代料数 * DecGENUINE_PRICE;
                        }
                        // HTM_METH3 is 0 in this branch, so its profit formula reduces to the 全废
                        // one.
                        HTM_METH3 = 0;
                        LTempData.CUTTING_COSTS = Math.Round(CUTTING_COSTS * 半废代料数, 6).ToString();
                        LTempData.BREAKAGE_COSTS = Math.Round(ney_BREAKAGE + QTY, 6).ToString();
                        LTempData.TRANSPORT_COSTS = Math.Round(HTM_METH1 * 半废代料数, 6).ToString();
                        LTempData.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                        HTM_METH2 = CUTTING_COSTS * 半废代料数 + ney_BREAKAGE + HTM_METH1 * 半废代料数 + INSPECT_COSTS;
                        if (ALTERNATIVE_PRICE != 0)
                        {
                            if ((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight) >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(LTempData.IS_SMALL_PLATE) || LTempData.AGREEMENT == "1")
                            {
                                LTempData.Scientific_substitution = "1";
                                LTempData.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2, 6).ToString();
                                LTempData.GENUINE_PRICE = Math.Round(bd_scrap_weight, 6).ToString();
                                LTempData.PROFIT = Math.Round((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight), 6);
                            }
                        }
                        else
                        {
                            if (LTempData.SUB_RATE != null)
                            {
                                LTempData.Scientific_substitution = "1";
                            }
                        }
                    }
                }
                else
                {

                    if (AbandonmentThreshold)
                    {
                        //未判废公式
                        decimal 未判废代料数 = 0;
                        // 未判废 case with AbandonmentThreshold: ALTERNATIVE_PRICE is GENUINE_PRICE
                        // times the order piece weight, and the plate part left after the order
                        // and sample lengths, 代料0, adds its priced value to profit through
                        // HTM_METH3 when positive.
                        未判废代料数 = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal 代料0 = 0;
                        decimal 尾料 = 0;
                        decimal STEEL_SCRAP_WGT = 0;
                        // 取样重量 here uses the order length by the sample length, unlike the other
                        // 未判废 branch, which uses the sample length by the order width.
                        decimal 取样重量 = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(sampleLen) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // Example for 代料0: plate 20000 × 2500 × 20, order length 12000, sample
                        // 100: (20000 − 12000 − 100) / 1000 = 7.9, then 7.9 × 2.5 × 0.02 × 7.85 =
                        // 3.10075.
                        代料0 = (ConverDataToDecimal(LCalcuCostResult.GP_LEN) - ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) - ConverDataToDecimal(sampleLen)) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        STEEL_SCRAP_WGT = (ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) + ConverDataToDecimal(sampleLen)) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        尾料 = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        // scrap_weight is the plate weight with factor 7.838225, minus the
                        // piece-plus-sample, 代料0 and sample weights; a non-positive result records
                        // no scrap and zeroes the sample charge.
                        decimal scrap_weight = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.838225) - STEEL_SCRAP_WGT - 代料0 - 取样重量;
                        if (scrap_weight > 0)
                            LCalcuCostResult.STEEL_SCRAP_WGT = Math.Round(scrap_weight, 6).ToString();
                        else
                        {
                            LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                            取样重量 = 0;
                        }
                        LCalcuCostResult.Cutting_WGT = Math.Round(尾料, 6).ToString();
                        LCalcuCostResult.SUB_PLATE_WGT = Math.Round(代料0, 6).ToString();
                        ALTERNATIVE_PRICE = GENUINE_PRICE * 未判废代料数;

                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                bd_scrap_weight = DecPICER_NI_5 * 尾料;//尾钢金额
                                QTY = DecPICER_NI_5 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecPICER_NI_5;

                            }
                            else
                            {
                                bd_scrap_weight = DecPICER_NI_9 * 尾料;//尾钢金额
                                QTY = DecPICER_NI_9 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecPICER_NI_9;
                            }

                        }
                        else
                        {
                            bd_scrap_weight = DecGENUINE_PRICE * 尾料;//尾钢金额
                            if (scrap_weight > 0)
                            {
                                ney_CUTTING_TIME = DecSCRAP_PRICE * scrap_weight;
                            }
                            else
                            {
                                ney_CUTTING_TIME = 0;
                            }
                            QTY = DecGENUINE_PRICE * 取样重量;
                            ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecGENUINE_PRICE;
                        }

                        // HTM_METH3 prices a positive 代料0 with the same grade rule as
                        // bd_scrap_weight; zero or negative leaves it at 0.
                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                if (代料0 > 0)
                                {
                                    HTM_METH3 = DecPICER_NI_5 * 代料0;
                                }
                                else
                                {
                                    HTM_METH3 = 0;
                                }
                            }
                            else
                            {
                                if (代料0 > 0)
                                {
                                    HTM_METH3 = DecPICER_NI_9 * 代料0;
                                }
                                else
                                {
                                    HTM_METH3 = 0;
                                }
                            }
                        }
                        else
                        {
                            if (代料0 > 0)
                            {
                                HTM_METH3 = DecGENUINE_PRICE * 代料0;
                            }
                            else
                            {
                                HTM_METH3 = 0;
                            }

                        }

                        // ney_CUTTING_TIME is set again from scrap_weight after the grade branch,
                        // so in this branch gNI grades also earn DecSCRAP_PRICE on positive scrap.
                        if (scrap_weight > 0)
                        {
                            ney_CUTTING_TIME = DecSCRAP_PRICE * scrap_weight;
                        }
                        else
                        {
                            ney_CUTTING_TIME = 0;
                        }
                        LTempData.CUTTING_COSTS = Math.Round(CUTTING_COSTS * 未判废代料数, 6).ToString();
                        LTempData.BREAKAGE_COSTS = Math.Round(ney_BREAKAGE + QTY, 6).ToString();
                        LTempData.TRANSPORT_COSTS = Math.Round(HTM_METH1 * 未判废代料数, 6).ToString();
                        LTempData.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                        HTM_METH2 = CUTTING_COSTS * 未判废代料数 + ney_BREAKAGE + HTM_METH1 * 未判废代料数 + INSPECT_COSTS;
                        if (ALTERNATIVE_PRICE != 0)
                        {
                            if ((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight) >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(LTempData.IS_SMALL_PLATE) || LTempData.AGREEMENT == "1")
                            {
                                LTempData.Scientific_substitution = "1";
                                LTempData.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2, 6).ToString();
                                LTempData.GENUINE_PRICE = Math.Round(bd_scrap_weight, 6).ToString();
                                LTempData.PROFIT = Math.Round((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight), 6);
                            }
                        }
                        else
                        {
                            if (LTempData.SUB_RATE != null)
                            {
                                LTempData.Scientific_substitution = "1";
                            }
                        }
                    }
                    else
                    {
                        // 未判废 case without AbandonmentThreshold: like the branch above, but no
                        // sample length is removed from SUB_PLATE_WGT or 代料0, and the sample strip
                        // is measured across the order width.
                        decimal 未判废代料数 = 0;
                        decimal 代料0 = 0;
                        decimal 尾料 = 0;
                        decimal SUB_PLATE_WGT = 0;
                        decimal STEEL_SCRAP_WGT = 0;
                        // SUB_PLATE_WGT and 代料0 come from the same formula, so scrap_weight
                        // subtracts that leftover once while HTM_METH3 prices it.
                        SUB_PLATE_WGT = (ConverDataToDecimal(LCalcuCostResult.GP_LEN) - ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN)) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        STEEL_SCRAP_WGT = ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        尾料 = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        代料0 = (ConverDataToDecimal(LCalcuCostResult.GP_LEN) - ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN)) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.85);
                        decimal 取样重量 = ConverDataToDecimal(sampleLen) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
                        未判废代料数 = (ConverDataToDecimal(LCalcuCostResult.BOI_ORD_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85));
                        decimal scrap_weight = ConverDataToDecimal(LCalcuCostResult.GP_LEN) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_THK) / 1000 * ConverDataToDecimal(7.838225) - STEEL_SCRAP_WGT - SUB_PLATE_WGT - 取样重量;
                        if (scrap_weight > 0)
                            LCalcuCostResult.STEEL_SCRAP_WGT = Math.Round(scrap_weight, 6).ToString();
                        else
                        {
                            LCalcuCostResult.STEEL_SCRAP_WGT = "0";
                            取样重量 = 0;
                        }
                        LCalcuCostResult.Cutting_WGT = Math.Round(尾料, 6).ToString();
                        LCalcuCostResult.SUB_PLATE_WGT = Math.Round(SUB_PLATE_WGT, 6).ToString();
                        ALTERNATIVE_PRICE = GENUINE_PRICE * 未判废代料数;

                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                bd_scrap_weight = DecPICER_NI_5 * 尾料;//尾钢金额
                                QTY = DecPICER_NI_5 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecPICER_NI_5;
                            }
                            else
                            {
                                bd_scrap_weight = DecPICER_NI_9 * 尾料;//尾钢金额
                                QTY = DecPICER_NI_9 * 取样重量;
                                ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecPICER_NI_9;
                            }

                        }
                        else
                        {
                            bd_scrap_weight = DecGENUINE_PRICE * 尾料;//尾钢金额
                            if (scrap_weight > 0)
                            {
                                ney_CUTTING_TIME = DecSCRAP_PRICE * scrap_weight;
                            }
                            else
                            {
                                ney_CUTTING_TIME = 0;
                            }
                            QTY = DecGENUINE_PRICE * 取样重量;
                            ney_BREAKAGE = ConverDataToDecimal(0.015) * 未判废代料数 * DecGENUINE_PRICE;
                        }

                        if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                        {
                            if (prorder.STLGRD.Contains("5"))
                            {
                                if (代料0 > 0)
                                {
                                    HTM_METH3 = DecPICER_NI_5 * 代料0;
                                }
                                else
                                {
                                    HTM_METH3 = 0;
                                }
                            }
                            else
                            {
                                if (代料0 > 0)
                                {
                                    HTM_METH3 = DecPICER_NI_9 * 代料0;
                                }
                                else
                                {
                                    HTM_METH3 = 0;
                                }
                            }
                        }
                        else
                        {
                            if (代料0 > 0)
                            {
                                HTM_METH3 = DecGENUINE_PRICE * 代料0;
                            }
                            else
                            {
                                HTM_METH3 = 0;
                            }
                        }

                        if (scrap_weight > 0)
                        {
                            ney_CUTTING_TIME = DecSCRAP_PRICE * scrap_weight;
                        }
                        else
                        {
                            ney_CUTTING_TIME = 0;
                        }
                        LTempData.CUTTING_COSTS = Math.Round(CUTTING_COSTS * 未判废代料数, 6).ToString();
                        LTempData.BREAKAGE_COSTS = Math.Round(ney_BREAKAGE + QTY, 6).ToString();
                        LTempData.TRANSPORT_COSTS = Math.Round(HTM_METH1 * 未判废代料数, 6).ToString();
                        LTempData.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                        HTM_METH2 = CUTTING_COSTS * 未判废代料数 + ney_BREAKAGE + HTM_METH1 * 未判废代料数 + INSPECT_COSTS;
                        if (ALTERNATIVE_PRICE != 0)
                        {
                            if ((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight) >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(LTempData.IS_SMALL_PLATE) || LTempData.AGREEMENT == "1")
                            {
                                LTempData.Scientific_substitution = "1";
                                LTempData.ALTERNATIVE_PRICE = Math.Round((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2), 6).ToString();
                                LTempData.GENUINE_PRICE = Math.Round(bd_scrap_weight, 6).ToString();
                                LTempData.PROFIT = Math.Round((ALTERNATIVE_PRICE + ney_CUTTING_TIME + HTM_METH3 - HTM_METH2 - bd_scrap_weight), 6);
                            }
                        }
                        else
                        {
                            if (LTempData.SUB_RATE != null)
                            {
                                LTempData.Scientific_substitution = "1";
                            }
                        }
                    }
                }
            }
            // WGT is the plate length and width at the order thickness, whichever branch ran;
            // INSPECT_COSTS is then overwritten with the unscaled amount, and the unit prices used
            // are stored with the record.
            decimal weight = (ConverDataToDecimal(LCalcuCostResult.GP_LEN) + 0) / 1000 * ConverDataToDecimal(LCalcuCostResult.GP_WID) / 1000 * ConverDataToDecimal(LCalcuCostResult.BOI_ORD_THK) / 1000 * ConverDataToDecimal(7.85);
            LTempData.WGT = weight.ToString();
            LTempData.INSPECT_COSTS = INSPECT_COSTS.ToString();
            LTempData.PRICE = GENUINE_PRICE.ToString();
            LTempData.Spot_Price = DecGENUINE_PRICE.ToString();
            LTempData.SCRAP_PRICE = DecSCRAP_PRICE.ToString();
            LTempData.STEEL_SCRAP_WGT = LCalcuCostResult.STEEL_SCRAP_WGT;

            // The record is added only when every step above has completed, and the SUB_KND, rates
            // and ORD_LEN in it reflect every override applied.
            gTEMP_DATA.Add(LTempData);
            #endregion
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no signal, and prorder.ORD_LEN may
                // already have been rewritten before the error.
                logger.Info("添加数据报错：" + ex.ToString());
            }
        }
    }
}
