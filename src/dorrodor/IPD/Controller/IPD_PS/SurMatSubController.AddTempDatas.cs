/*
 * Builds one candidate record (TEMP_DATA) that pairs a stock plate with an order item, and appends
 * it to the shared gTEMP_DATA list. The method first works out the order length the plate can
 * supply. For a ranged order it chooses a plain length, a half split or a trimmed split. It then
 * sets the area substitution rate, gets EFF_RATE from SetEffRate, and picks the substitution kind
 * from PROC_CD, gTPM rows, and the manual and agreement flags. Next it fills a SUPERSEDE object
 * with normalised dimensions and takes a unit price from the base-price tables, the brand-price
 * table or the DecGENUINE_PRICE default. Weights, cost items and profit are computed in one of
 * five layouts: by whole plate, or four combinations of leftover-kept and width-margin tests. It
 * reads many class-level collections and Dec settings, overwrites prorder.ORD_LEN, and logs then
 * rethrows any exception before the record is added.
 */
namespace dorrodor.IPD.Controller.IPD_PS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using dorrodor.IPD.Entity.IPD_PS;
    using dorrodor.IPD.Entity.IpdPs;
    using SinglePlateHandle.Enity;

    /// <summary>
    /// 素材-预处理-替代预处理
    /// </summary>
    public partial class SurMatSubController
    {

        /// <summary>
        /// 添加临时表数据
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <param name="intLackNum"></param>
        /// <param name="intSubNum"></param>
        /// <param name="strSubKND"></param>
        /// <param name="STLGRD"></param>
        /// <param name="isMANUAL"></param>
        public static void AddTempDatas(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder,
                                        int intLackNum, int intSubNum, string strSubKND,
                                        string STLGRD, string strINV, bool isMANUAL, bool isMerge, bool agreement)
        {

            // These are marker values. A record whose SUB_RATE equals 100 and whose EFF_RATE
            // equals 1 is treated below as using the whole plate. That combination drives the
            // SUB_KND choice and sends costing into the by-area branch further down.
            int mintAgeRate = 100;
            int mintEffRate = 1;

            // Everything runs inside one try. A parse or divide-by-zero failure is logged and
            // rethrown before the final Add, so a failed call leaves gTEMP_DATA unchanged.
            try
            {
                TEMP_DATA vTEMP_DATA = new TEMP_DATA();
                // AGREEMENT is stored as the string "1" or "0". Later checks compare it with "1"
                // to force the marker rates and to pass the profit test.
                if (agreement)
                {
                    vTEMP_DATA.AGREEMENT = "1";
                }
                else
                {
                    vTEMP_DATA.AGREEMENT = "0";
                }
                vTEMP_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                string SMP_NO = prP_PLATE.SMP_NO;
                // tmporderLen starts as the nominal order length and is the length used in the
                // SUB_RATE formula. Only SIZE_KND "02" orders with a nonzero ORD_LEN_MIN refine
                // it.
                decimal tmporderLen = ConverDataToDecimal(prorder.ORD_LEN);
                // For a ranged order, the plate length is first fitted to the range. A plate
                // inside [ORD_LEN_MIN, ORD_LEN_MAX] gives its own length, and a plate at or past
                // the maximum gives the maximum. A shorter plate keeps the nominal length.
                // Example: for range 8000 to 12000, a 10500 plate gives 10500 and a 15000 plate
                // gives 12000.
                if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
                {
                    if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN)
                        && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                    {
                        tmporderLen = ConverDataToDecimal(prP_PLATE.LEN);
                    }
                    if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                    {
                        tmporderLen = ConverDataToDecimal(prorder.ORD_LEN_MAX);
                    }
                    #region 宽窄板较核计算 
                    // The first substitution rule's EFF_LEN (held in illuminated) is the remnant
                    // length the trimmed split must leave. With no rules, both values stay empty
                    // strings.
                    string illuminated = string.Empty;
                    string RILS = string.Empty;
                    if (gltTBSubRules.Count > 0)
                    {
                        illuminated = gltTBSubRules[0].EFF_LEN;
                        RILS = gltTBSubRules[0].EFF_WID;
                    }
                    decimal thickness = 0;
                    decimal sizeLength = 0;
                    decimal sizeLength1 = 0;
                    // Quality records are matched on order number and item, and only the first
                    // one's SMP_LEN is ever read.
                    List<QP_QLTY_MATR_MAIN> qQLTY_MATR_MAINs =
                        gQP_QLTY_MATR_MAIN.Where(p =>
                        p.ORD_NO == prorder.ORD_NO
                        && p.ORD_ITEM == prorder.ORD_ITEM
                        ).ToList();
                    // Despite its name, thickness holds SMP_LEN. It is set only when a quality
                    // record exists and gTPM has a row for this plate, order and item whose
                    // RETURN_RESULTS contains "取样". Otherwise it stays 0 and no allowance is
                    // added.
                    if (qQLTY_MATR_MAINs.Count > 0 && gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() > 0)
                    {
                        thickness = ConverDataToDecimal(qQLTY_MATR_MAINs[0].SMP_LEN);
                    }
                    decimal tmp_l = ConverDataToDecimal(prP_PLATE.LEN);
                    decimal tmp_w = ConverDataToDecimal(prP_PLATE.WID);
                    decimal tmp_OW = ConverDataToDecimal(prorder.ORD_WID);
                    bool under = false;
                    // under becomes true when the full-width margin or the half-width margin
                    // exceeds thickness. In that case the thresholds add only 5 and thickness is
                    // not subtracted from the chosen lengths. Example: plate width 2500, order
                    // width 2400, thickness 300 gives margins 100 and -1150, neither above 300. So
                    // under stays false and sizeLength is ORD_LEN_MIN + 305.
                    if (tmp_w - tmp_OW > thickness || tmp_w / 2 - tmp_OW > thickness)
                    {
                        sizeLength = ConverDataToDecimal(prorder.ORD_LEN_MIN) + 5;
                        sizeLength1 = ConverDataToDecimal(prorder.ORD_LEN_MAX) + 5;
                        under = true;
                    }
                    else
                    {
                        sizeLength = ConverDataToDecimal(prorder.ORD_LEN_MIN) + thickness + 5;
                        sizeLength1 = ConverDataToDecimal(prorder.ORD_LEN_MAX) + thickness + 5;
                    }
                    // Only kind "P" picks a length here, in this order: the whole plate if it is
                    // shorter than sizeLength1, then a half split, then a trimmed split, and
                    // finally ORD_LEN_MAX.
                    if (strSubKND == "P")
                    {
                        // A plate below the upper threshold supplies its full length, less the
                        // thickness allowance unless under is set.
                        if (tmp_l < sizeLength1)
                        {
                            if (under)
                            {
                                tmporderLen = tmp_l;
                            }
                            else
                            {
                                tmporderLen = tmp_l - thickness;
                            }

                        }
                        else
                        {
                            // Halving needs half the plate inside the order range and the whole
                            // plate at least DecSPLITTING_LEN long, and marks SPLITTING "1".
                            // Example: range 8000 to 12000, plate 20000, under true. 20000 is at
                            // least 12005 and 10000 lies in range, so tmporderLen becomes 10000 if
                            // 20000 reaches DecSPLITTING_LEN.
                            if (ConverDataToDecimal(prorder.ORD_LEN_MIN) <= tmp_l / 2
                                && tmp_l / 2 <= ConverDataToDecimal(prorder.ORD_LEN_MAX)
                                && tmp_l >= DecSPLITTING_LEN)
                            {
                                if (under)
                                {
                                    tmporderLen = tmp_l / 2;
                                }
                                else
                                {
                                    tmporderLen = (tmp_l - thickness) / 2;
                                }

                                vTEMP_DATA.SPLITTING = "1";
                            }
                            else
                            {
                                // A trimmed split needs the plate length minus sizeLength to be at
                                // least EFF_LEN. The supplied length is then the plate less
                                // EFF_LEN, and less thickness too unless under is set, and
                                // SPLITTING is marked "2".
                                if (tmp_l - sizeLength >= ConverDataToDecimal(illuminated)
                                    && tmp_l >= DecSPLITTING_LEN)
                                {
                                    if (under)
                                    {
                                        tmporderLen = tmp_l - ConverDataToDecimal(illuminated);
                                    }
                                    else
                                    {
                                        tmporderLen = tmp_l - ConverDataToDecimal(illuminated) - thickness;
                                    }
                                    vTEMP_DATA.SPLITTING = "2";
                                }
                                else
                                {
                                    // When neither split fits, the order maximum is used.
                                    tmporderLen = ConverDataToDecimal(prorder.ORD_LEN_MAX);
                                }
                            }
                        }
                    }
                    #endregion
                    // A null SPLITTING means no split was chosen, which is also the case for every
                    // kind other than "P". prorder.ORD_LEN is then overwritten with the plate
                    // length fitted to the range (maximum, plate length or minimum), independent
                    // of tmporderLen. Otherwise the chosen split length is written back.
                    // SUB_US_LEN, IS_SMALL_PLATE and the costing below all read this new ORD_LEN.
                    if (vTEMP_DATA.SPLITTING == null)
                    {
                        #region 宽窄板
                        if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                        {
                            prorder.ORD_LEN = prorder.ORD_LEN_MAX;
                        }
                        else if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN)
                            && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                        {
                            prorder.ORD_LEN = prP_PLATE.LEN;
                        }
                        else
                        {
                            prorder.ORD_LEN = prorder.ORD_LEN_MIN;
                        }
                        #endregion
                    }
                    else
                    {
                        prorder.ORD_LEN = tmporderLen.ToString();
                    }

                    // Ranged orders pass the chosen length to SetEffRate, and all other orders use
                    // the two-argument form.
                    vTEMP_DATA.EFF_RATE = SetEffRate(prP_PLATE, prorder, tmporderLen);
                }
                else
                {
                    vTEMP_DATA.EFF_RATE = SetEffRate(prP_PLATE, prorder);
                }
                // For SIZE_KND "01", a plate longer than the order by at least EFF_LEN is marked
                // SPLITTING "2". Example: plate 12000, order 8000 and EFF_LEN 3000 leave 4000, so
                // it is marked.
                if (prorder.SIZE_KND == "01")
                {
                    decimal prPLATELEN = ConverDataToDecimal(prP_PLATE.LEN);
                    decimal prorderLEN = ConverDataToDecimal(prorder.ORD_LEN);
                    string splttingLen = string.Empty;
                    if (gltTBSubRules.Count > 0)
                    {
                        splttingLen = gltTBSubRules[0].EFF_LEN;
                    }
                    if (prPLATELEN - prorderLEN >= ConverDataToDecimal(splttingLen))
                    {
                        vTEMP_DATA.SPLITTING = "2";
                    }
                }
                // SUB_RATE is the percentage of plate area covered by intSubNum pieces of ORD_WID
                // by tmporderLen, rounded to 2 places. Example: 2000 × 10000 × 1 over 2500 × 12000
                // gives 66.67. Convert.ToDecimal throws FormatException on non-numeric text, and a
                // zero plate area throws DivideByZeroException. A result of exactly 100.00 also
                // selects the by-area costing below.
                vTEMP_DATA.SUB_RATE = Math.Round(Convert.ToDecimal(prorder.ORD_WID) * tmporderLen * intSubNum / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN)) * 100, 2); 
                if (isMerge)
                    vTEMP_DATA.IS_MERGE = "1";
                else
                    vTEMP_DATA.IS_MERGE = "0";
                vTEMP_DATA.ORD_NO = prorder.ORD_NO;
                vTEMP_DATA.ORD_ITEM = prorder.ORD_ITEM;
                // DEF_NUM keeps the caller's shortfall count, while LACK_NUM comes from the
                // order's SUB_LACK_NUM.
                vTEMP_DATA.DEF_NUM = intLackNum;
                vTEMP_DATA.LACK_NUM = ConverDataToInt(prorder.SUB_LACK_NUM);
                vTEMP_DATA.SUB_PRI = "1";
                vTEMP_DATA.SUB_NUM = intSubNum;
                vTEMP_DATA.SUB_KND = strSubKND;
                if (prP_PLATE.PROC_CD == "DZE" || prP_PLATE.PROC_CD == "DZB")
                {
                    vTEMP_DATA.SUB_NUM = intSubNum;
                }
                // This is an exact-fit override. It applies to a ranged order whose plate length
                // lies in range, with no gTPM row for this plate, order and item, PROC_CD "XAC",
                // and WID text identical to ORD_WID text. It sets the marker rates and the plate
                // length as ORD_LEN. The widths are compared as strings, so "2500" and "2500.0" do
                // not match.
                if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
                {
                    if (ConverDataToDecimal(prP_PLATE.LEN) >= ConverDataToDecimal(prorder.ORD_LEN_MIN)
                            && ConverDataToDecimal(prP_PLATE.LEN) <= ConverDataToDecimal(prorder.ORD_LEN_MAX))
                    {
                        if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0
                            && prP_PLATE.PROC_CD == "XAC" && prP_PLATE.WID == prorder.ORD_WID)
                        {
                            vTEMP_DATA.SUB_RATE = mintAgeRate;
                            vTEMP_DATA.EFF_RATE = mintEffRate;
                            prorder.ORD_LEN = prP_PLATE.LEN;
                        }
                    }
                }

                // Sets the kind for whole-plate "XAC" plates. No gTPM row gives "C", and a row
                // mentioning "取样", "物理" or "化学" gives "P". A row with none of those keeps
                // strSubKND. Every other plate gets "P".
                if (prP_PLATE.PROC_CD == "XAC" && vTEMP_DATA.EFF_RATE == mintEffRate && vTEMP_DATA.SUB_RATE == mintAgeRate)
                {
                    if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0)
                    {
                        vTEMP_DATA.SUB_KND = "C";
                    }
                    if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && (TPM.RETURN_RESULTS.Contains("取样") || TPM.RETURN_RESULTS.Contains("物理") || TPM.RETURN_RESULTS.Contains("化学"))).Count() > 0)
                    {
                        vTEMP_DATA.SUB_KND = "P";
                    }
                }
                else
                {
                    vTEMP_DATA.SUB_KND = "P";
                }
                // A manual call on a whole-plate record always ends as "C" at this point; only the
                // agreement block below can change it again.
                if (vTEMP_DATA.EFF_RATE == mintEffRate && vTEMP_DATA.SUB_RATE == mintAgeRate && isMANUAL)
                {
                    vTEMP_DATA.SUB_KND = "C";
                }
                // IS_SMALL_PLATE is set when either the plate or the adjusted order length is at
                // most 6000, and is left unset otherwise. Any non-empty value makes every profit
                // test below pass.
                if (Convert.ToDecimal(prP_PLATE.LEN) <= 6000)
                {
                    vTEMP_DATA.IS_SMALL_PLATE = "是";
                }

                if (Convert.ToDecimal(prorder.ORD_LEN) <= 6000)
                {
                    vTEMP_DATA.IS_SMALL_PLATE = "是";
                }
                vTEMP_DATA.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;
                vTEMP_DATA.LEN = prP_PLATE.LEN;
                vTEMP_DATA.WID = prP_PLATE.WID;
                // ORD_LEN here is the value rewritten above, not the caller's original order
                // length.
                vTEMP_DATA.ORD_LEN = prorder.ORD_LEN;
                vTEMP_DATA.ORD_WID = prorder.ORD_WID;
                vTEMP_DATA.STLGRD = STLGRD;
                vTEMP_DATA.INV = strINV;
                vTEMP_DATA.STDSPEC = prorder.STDSPEC;
                vTEMP_DATA.CUST_DEL_TO_DATE = prorder.CUST_DEL_TO_DATE;
                vTEMP_DATA.SMP_NO = SMP_NO;
                // SUPERSEDE keeps each dimension re-rendered through ConverDataToDecimal, so all
                // later weight formulas parse one form. BOI_ORD_LEN comes from the adjusted order
                // length.
                SUPERSEDE SUPERSEDE = new SUPERSEDE();
                SUPERSEDE.BOI_ORD_THK = ConverDataToDecimal(prorder.ORD_THK).ToString();
                SUPERSEDE.BOI_ORD_WID = ConverDataToDecimal(prorder.ORD_WID).ToString();
                SUPERSEDE.BOI_ORD_LEN = ConverDataToDecimal(vTEMP_DATA.ORD_LEN).ToString();
                SUPERSEDE.GP_LEN = ConverDataToDecimal(prP_PLATE.LEN).ToString();
                SUPERSEDE.GP_WID = ConverDataToDecimal(prP_PLATE.WID).ToString();
                SUPERSEDE.GP_THK = ConverDataToDecimal(prP_PLATE.THK).ToString();
                // Works out the leftover. With one piece it is the plate length minus the order
                // length. With several pieces it is taken along the length if they fit, and
                // otherwise across the width into SUB_US_WID, leaving SUB_US_LEN unset. Example:
                // plate 12000, order 5000. Two pieces leave 2000. Three would need 15000, so the
                // plate width minus three order widths is used instead.
                if (Convert.ToDecimal(vTEMP_DATA.SUB_NUM) == 1)
                {
                    SUPERSEDE.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                }
                else
                {
                    if (ConverDataToDecimal(prP_PLATE.LEN) >= Convert.ToDecimal(vTEMP_DATA.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN))
                    {
                        SUPERSEDE.SUB_US_LEN = (ConverDataToDecimal(prP_PLATE.LEN) - Convert.ToDecimal(vTEMP_DATA.SUB_NUM) * ConverDataToDecimal(prorder.ORD_LEN)).ToString();
                    }
                    else
                    {
                        SUPERSEDE.SUB_US_WID = (ConverDataToDecimal(prP_PLATE.WID) - Convert.ToDecimal(vTEMP_DATA.SUB_NUM) * ConverDataToDecimal(prorder.ORD_WID)).ToString();
                    }
                }
                // CUTTING_COSTS and TRANSPORT_COSTS hold rates that are later multiplied by a
                // weight, while INSPECT_COSTS is used as a flat amount. Despite its name, the
                // local STEEL_SCRAP_WGT inside each layout holds a money value.
                decimal ALTERNATIVE_PRICE = 0, GENUINE_PRICE = 0, CUTTING_COSTS = 0, TRANSPORT_COSTS = 0
                            , BREAKAGE_COSTS = 0, PROFIT = 0, Cutting_WGT = 0, Spot_Price = 0, Discount_price = 0,
                            SCRAP_PRICE = 0, INSPECT_COSTS = 0;
                #region 起吊费
                // A warehouse listed in DecHOISTING_WAREHOUSE adds DecHOISTING_COSTS to the
                // transport rate and records both values. The by-area branch replaces
                // TRANSPORT_COSTS, so hoisting carries only into the other layouts.
                if (DecHOISTING_WAREHOUSE.Contains(vTEMP_DATA.INV))
                {
                    TRANSPORT_COSTS = TRANSPORT_COSTS + DecHOISTING_COSTS;
                    vTEMP_DATA.HOISTING_WAREHOUSE = vTEMP_DATA.INV;
                    vTEMP_DATA.HOISTING_COSTS = DecHOISTING_COSTS.ToString();
                }
                #endregion
                // A gTPM row without sampling charges transport only and no inspection. A sampling
                // row, or no row at all, charges cutting, inspection and transport. Transport is
                // added in every case.
                if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() > 0)
                {
                    if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() == 0)
                    {
                        INSPECT_COSTS = 0;
                        TRANSPORT_COSTS = TRANSPORT_COSTS + DecTRANSPORT_COSTS;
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
                        TRANSPORT_COSTS = TRANSPORT_COSTS + DecTRANSPORT_COSTS;
                    }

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
                    TRANSPORT_COSTS = TRANSPORT_COSTS + DecTRANSPORT_COSTS;
                }

                //镍板
                if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                {
                    CUTTING_COSTS = DecNICUTTING_COSTS;
                }
                else
                {
                    CUTTING_COSTS = DecCUTTING_COSTS;
                }
                IList<TB_BASEPRICE> tmp_TBBASEPRICE = new List<TB_BASEPRICE>();
                IList<BASEPRICE1> tmp_BASEPRICE1 = new List<BASEPRICE1>();
                // Price lookup takes the standard heads for the order's STDSPEC and uses the one
                // with the highest STDSPEC_YY. Its STDSPEC_STLGRD is matched to TRADENO, with a
                // retry after removing all whitespace.
                IList<QP_STD_HEAD> tmp_QPSTDHEAD = gltQPSTDHEAD.Where(p => p.STDSPEC == prorder.STDSPEC).ToList();
                if (tmp_QPSTDHEAD.Count > 0)
                {
                    QP_STD_HEAD qSTD_HEAD = tmp_QPSTDHEAD.OrderByDescending(p => p.STDSPEC_YY).FirstOrDefault();
                    tmp_TBBASEPRICE = gTB_BASEPRICE.Where(p => p.TRADENO == qSTD_HEAD.STDSPEC_STLGRD).ToList();
                    if (tmp_TBBASEPRICE.Count == 0)
                    {
                        tmp_TBBASEPRICE = gTB_BASEPRICE.Where(p => p.TRADENO == Regex.Replace(qSTD_HEAD.STDSPEC_STLGRD, @"\s", "")).ToList();
                    }
                }
                if (tmp_TBBASEPRICE.Count > 0)
                {
                    // If any of HTM_METH1, HTM_METH2 or HTM_METH3 is non-empty, the highest
                    // BASEPRICE among rows whose DELIDESCRIPTION is not "ALL" is preferred,
                    // falling back to the highest of all rows. Otherwise the highest overall is
                    // used. An empty BASEPRICE leaves Spot_Price at 0.
                    if (!string.IsNullOrEmpty(prorder.HTM_METH1) || !string.IsNullOrEmpty(prorder.HTM_METH2)
                        || !string.IsNullOrEmpty(prorder.HTM_METH3))
                    {
                        TB_BASEPRICE tB_BASEPRICE = tmp_TBBASEPRICE.Where(p => p.DELIDESCRIPTION != "ALL").OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                        if (tB_BASEPRICE != null)
                        {
                            if (!string.IsNullOrEmpty(tB_BASEPRICE.BASEPRICE))
                            {
                                Spot_Price = ConverDataToDecimal(tB_BASEPRICE.BASEPRICE);
                            }
                        }
                        else
                        {
                            tB_BASEPRICE = tmp_TBBASEPRICE.OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                            if (tB_BASEPRICE != null)
                            {
                                if (!string.IsNullOrEmpty(tB_BASEPRICE.BASEPRICE))
                                {
                                    Spot_Price = ConverDataToDecimal(tB_BASEPRICE.BASEPRICE);
                                }

                            }
                        }
                    }
                    else
                    {
                        TB_BASEPRICE tB_BASEPRICE = tmp_TBBASEPRICE.OrderByDescending(p => ConverDataToDecimal(p.BASEPRICE)).FirstOrDefault();
                        if (tB_BASEPRICE != null)
                        {
                            if (!string.IsNullOrEmpty(tB_BASEPRICE.BASEPRICE))
                            {
                                Spot_Price = ConverDataToDecimal(tB_BASEPRICE.BASEPRICE);
                            }
                        }
                    }
                }
                else
                {
                    // With no base price found, the grade is queued in gBASEPRICE1 when gBASEPRICE
                    // also lacks it. BaseNo persists across calls, so each grade is queued only
                    // once.
                    if (tmp_QPSTDHEAD != null)
                    {
                        QP_STD_HEAD qSTD_HEAD = tmp_QPSTDHEAD.OrderByDescending(p => p.STDSPEC_YY).FirstOrDefault();
                        if (qSTD_HEAD != null)
                        {
                            if (gBASEPRICE.Where(p => p.TRADENO == qSTD_HEAD.STDSPEC_STLGRD).ToList().Count == 0)
                            {
                                BASEPRICE1 lBASEPRICE1 = new BASEPRICE1();
                                lBASEPRICE1.TRADENO = qSTD_HEAD.STDSPEC_STLGRD;
                                if (!BaseNo.Contains(lBASEPRICE1.TRADENO))
                                {
                                    BaseNo.Add(lBASEPRICE1.TRADENO);
                                    gBASEPRICE1.Add(lBASEPRICE1);
                                }
                            }
                        }
                    }
                }
                // If still unpriced, the first gTB_BRAND_PRICE row with the same STDSPEC supplies
                // the price.
                if (Spot_Price == 0)
                {
                    IList<TB_BRAND_PRICE> tB_BRAND_PRICEs = new List<TB_BRAND_PRICE>();
                    if (gTB_BRAND_PRICE.Where(p => p.STDSPEC == prorder.STDSPEC).ToList().Count > 0)
                    {
                        TB_BRAND_PRICE tB_BRAND_PRICE = gTB_BRAND_PRICE.Where(p => p.STDSPEC == prorder.STDSPEC).FirstOrDefault();
                        if (!string.IsNullOrEmpty(tB_BRAND_PRICE.PRICE))
                        {
                            Spot_Price = ConverDataToDecimal(tB_BRAND_PRICE.PRICE);
                        }
                    }
                }

                // An agreement record falls back to DecGENUINE_PRICE when unpriced and forces the
                // marker rates, which routes it into the by-area costing. It sets SUB_KND to "C"
                // for "XAC" and "P" otherwise, overriding every earlier choice, including a manual
                // one.
                if (vTEMP_DATA.AGREEMENT == "1")
                {
                    if (Spot_Price == 0)
                    {
                        Spot_Price = DecGENUINE_PRICE;
                    }
                    vTEMP_DATA.SUB_RATE = mintAgeRate;
                    vTEMP_DATA.EFF_RATE = mintEffRate;
                    if (prP_PLATE.PROC_CD == "XAC")
                    {
                        vTEMP_DATA.SUB_KND = "C";
                    }
                    else
                    {
                        vTEMP_DATA.SUB_KND = "P";
                    }
                }
                // By-area costing runs when SUB_RATE equals 100, whether from the markers or from
                // exact area coverage. The weight is the whole plate's length, width and
                // thickness, each divided by 1000, multiplied together and by 7.85, and rounded to
                // 6 places. Example: 10000 × 2500 × 20 gives 10 × 2.5 × 0.02 × 7.85 = 3.925.
                if (vTEMP_DATA.SUB_RATE == mintAgeRate)
                {
                    #region 按面积
                    SUPERSEDE.CUTTING_LEN = "0";
                    SUPERSEDE.CUTTING_WID = "0";
                    SUPERSEDE.CUTTING_THK = "0";
                    SUPERSEDE.Cutting_WGT = "0";
                    SUPERSEDE.SUB_PLATE_WGT = "0";
                    SUPERSEDE.STEEL_SCRAP_WGT = "0";
                    SUPERSEDE.CUTTING_LEN = prP_PLATE.LEN;
                    SUPERSEDE.CUTTING_WID = prP_PLATE.WID;
                    SUPERSEDE.CUTTING_THK = prP_PLATE.THK;
                    decimal tmpCutting_WGT = ConverDataToDecimal(SUPERSEDE.CUTTING_LEN) / 1000
                        * ConverDataToDecimal(SUPERSEDE.CUTTING_WID) / 1000
                        * ConverDataToDecimal(SUPERSEDE.CUTTING_THK) / 1000
                        * ConverDataToDecimal(7.85);
                    SUPERSEDE.Cutting_WGT = Math.Round(tmpCutting_WGT, 6).ToString();

                    SUPERSEDE.SUB_PLATE_WGT = "0";
                    SUPERSEDE.STEEL_SCRAP_WGT = "0";
                    // Both prices scale with the whole-plate weight. Transport is replaced by
                    // DecTRANSPORT_COSTS times that weight, which drops any hoisting charge.
                    // Cutting and inspection are zero.
                    ALTERNATIVE_PRICE = Spot_Price * tmpCutting_WGT;
                    GENUINE_PRICE = DecGENUINE_PRICE * tmpCutting_WGT;
                    CUTTING_COSTS = 0;
                    INSPECT_COSTS = 0;
                    TRANSPORT_COSTS = DecTRANSPORT_COSTS * tmpCutting_WGT;
                    vTEMP_DATA.CUTTING_COSTS = "0";
                    vTEMP_DATA.INSPECT_COSTS = "0";
                    vTEMP_DATA.TRANSPORT_COSTS = Math.Round(DecTRANSPORT_COSTS * tmpCutting_WGT, 6).ToString();
                    vTEMP_DATA.BREAKAGE_COSTS = "0";
                    // The record is accepted when profit reaches DecMINIMUM_PROFIT, or the plate
                    // is small, or there is an agreement. Otherwise Scientific_substitution,
                    // ALTERNATIVE_PRICE, GENUINE_PRICE and PROFIT stay unset, but the record is
                    // still added at the end.
                    if ((ALTERNATIVE_PRICE - GENUINE_PRICE - TRANSPORT_COSTS >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(vTEMP_DATA.IS_SMALL_PLATE))
                        || vTEMP_DATA.AGREEMENT == "1")
                    {
                        vTEMP_DATA.Scientific_substitution = "1";
                        vTEMP_DATA.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE - TRANSPORT_COSTS - 0, 6).ToString();
                        vTEMP_DATA.GENUINE_PRICE = Math.Round(GENUINE_PRICE, 6).ToString();
                        vTEMP_DATA.PROFIT = Math.Round(ALTERNATIVE_PRICE - GENUINE_PRICE - TRANSPORT_COSTS, 6);
                    }
                    #endregion
                }
                else
                {
                    ///判断取样长度是否大于最大切损
                    string tmp_CUT_BREAKAGE_LEN, illuminated, RILS;
                    // The breakage length is the first quality record's SMP_LEN, or "100" when the
                    // order item has none.
                    tmp_CUT_BREAKAGE_LEN = illuminated = RILS = string.Empty;
                    if (gltTBSubRules.Count > 0)
                    {
                        illuminated = gltTBSubRules[0].EFF_LEN;
                        RILS = gltTBSubRules[0].EFF_WID;
                    }
                    List<QP_QLTY_MATR_MAIN> qQLTY_MATR_MAINs =
                        gQP_QLTY_MATR_MAIN.Where(p =>
                        p.ORD_NO == prorder.ORD_NO
                        && p.ORD_ITEM == prorder.ORD_ITEM
                        ).ToList();
                    if (qQLTY_MATR_MAINs.Count > 0)
                    {
                        tmp_CUT_BREAKAGE_LEN = qQLTY_MATR_MAINs[0].SMP_LEN;
                    }
                    else
                    {
                        tmp_CUT_BREAKAGE_LEN = "100";
                    }
                    decimal tmp_prPLATELEN = ConverDataToDecimal(prP_PLATE.LEN);
                    decimal tmp_prPLATEWID = ConverDataToDecimal(prP_PLATE.WID);
                    decimal tmp_orderWID = ConverDataToDecimal(prorder.ORD_WID);
                    // flag becomes false when the full-width or half-width margin exceeds the
                    // breakage length. Example: plate width 2500, order width 1000 and length 100
                    // give a margin of 1500, so flag is false.
                    bool flag = true;
                    if (tmp_prPLATEWID - tmp_orderWID > ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN)
                        || tmp_prPLATEWID / 2 - tmp_orderWID > ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN))
                    {
                        flag = false;
                    }
                    // The breakage length is zeroed when no sampling gTPM row exists. Because flag
                    // was already computed, the width test still used the sample length.
                    if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("取样")).Count() == 0)
                    {
                        tmp_CUT_BREAKAGE_LEN = "0";
                    }
                    // This picks one of four layouts. When EFF_LEN exceeds SUB_US_LEN, no
                    // sub-plate weight is kept. Otherwise SUB_PLATE_WGT is recorded and valued
                    // through SCRAP_PRICE. flag selects which weight formulas are used within each
                    // pair.
                    if (ConverDataToDecimal(illuminated) > ConverDataToDecimal(SUPERSEDE.SUB_US_LEN))
                    {
                        if (flag)
                        {
                            decimal STEEL_SCRAP_WGT = 0;
                            decimal GENUINE_PRICE1 = 0, SCRAP_PRICE1 = 0;
                            // In this layout the cut weight covers order length plus breakage by
                            // order width. The breakage weight is order length by breakage, and
                            // tmpSTEELSCRAPWGT is the order piece alone. The plate total uses the
                            // order thickness, and every weight uses the /1000 and 7.85 form.
                            decimal tmpCutting_WGT = (ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) + ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal tmpCUTBREAKAGEWGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal prPLATEALLWGT = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal tmpSTEELSCRAPWGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            // The remainder uses the plate's own thickness and 7.838225, minus the
                            // cut and breakage weights. If it is not positive, "0" is stored and
                            // the breakage weight is zeroed, so no breakage scrap is charged.
                            decimal STEEL_SCRAP_WGT1 = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.838225) - tmpCutting_WGT - tmpCUTBREAKAGEWGT;
                            SUPERSEDE.Cutting_WGT = prPLATEALLWGT.ToString();
                            if (STEEL_SCRAP_WGT1 > 0)
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = Math.Round(STEEL_SCRAP_WGT1, 6).ToString();
                            }
                            else
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = "0";
                                tmpCUTBREAKAGEWGT = 0;
                            }
                            SUPERSEDE.SUB_PLATE_WGT = "0";
                            SUPERSEDE.Cutting_WGT = Math.Round(prPLATEALLWGT, 6).ToString();
                            // The alternative price is taken over the order piece weight. Nickel
                            // grades (those present in gNI) use DecPICER_NI_5 when STLGRD contains
                            // "5" and DecPICER_NI_9 otherwise, and get no scrap credit. Other
                            // grades use DecGENUINE_PRICE and credit DecSCRAP_PRICE times a
                            // positive remainder. BREAKAGE_COSTS is 0.015 times the piece weight
                            // times that price.
                            ALTERNATIVE_PRICE = Spot_Price * tmpSTEELSCRAPWGT;
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_5 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_5 * tmpCUTBREAKAGEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpSTEELSCRAPWGT * DecPICER_NI_5;
                                }
                                else
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_9 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_9 * tmpCUTBREAKAGEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpSTEELSCRAPWGT * DecPICER_NI_9;
                                }
                            }
                            else
                            {
                                GENUINE_PRICE1 = DecGENUINE_PRICE * prPLATEALLWGT;
                                if (STEEL_SCRAP_WGT1 > 0)
                                {
                                    STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT1;
                                }
                                else
                                {
                                    STEEL_SCRAP_WGT = 0;
                                }
                                SCRAP_PRICE1 = DecGENUINE_PRICE * tmpCUTBREAKAGEWGT;
                                BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpSTEELSCRAPWGT * DecGENUINE_PRICE;
                            }
                            // The reported BREAKAGE_COSTS includes SCRAP_PRICE1, but
                            // Discount_price adds BREAKAGE_COSTS alone. Cutting and transport
                            // rates are multiplied by the piece weight here, and inspection is
                            // added flat.
                            vTEMP_DATA.CUTTING_COSTS = Math.Round(CUTTING_COSTS * tmpSTEELSCRAPWGT, 6).ToString();
                            vTEMP_DATA.BREAKAGE_COSTS = Math.Round(BREAKAGE_COSTS + SCRAP_PRICE1, 6).ToString();
                            vTEMP_DATA.TRANSPORT_COSTS = Math.Round(TRANSPORT_COSTS * tmpSTEELSCRAPWGT, 6).ToString();
                            vTEMP_DATA.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                            Discount_price = CUTTING_COSTS * tmpSTEELSCRAPWGT + BREAKAGE_COSTS + TRANSPORT_COSTS * tmpSTEELSCRAPWGT + INSPECT_COSTS;
                            // The same acceptance rule applies, with the scrap credit added to the
                            // alternative side.
                            if ((ALTERNATIVE_PRICE + STEEL_SCRAP_WGT - Discount_price - GENUINE_PRICE1 >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(vTEMP_DATA.IS_SMALL_PLATE))
                        || vTEMP_DATA.AGREEMENT == "1")
                            {
                                vTEMP_DATA.Scientific_substitution = "1";
                                vTEMP_DATA.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT - Discount_price, 6).ToString();
                                vTEMP_DATA.GENUINE_PRICE = Math.Round(GENUINE_PRICE1, 6).ToString();
                                vTEMP_DATA.PROFIT = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT - Discount_price - GENUINE_PRICE1, 6);
                            }
                        }
                        else
                        {
                            decimal STEEL_SCRAP_WGT = 0;
                            decimal GENUINE_PRICE1 = 0, SCRAP_PRICE1 = 0;
                            // Here the cut weight covers order length by order width plus
                            // breakage, and SUBUSWGT is the breakage strip by order width. Both
                            // are subtracted from the remainder, which is stored without rounding.
                            decimal tmpSUBCUTWGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                 * (ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) + ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN)) / 1000
                                                 * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                 * ConverDataToDecimal(7.85);
                            decimal tmpCutting_WGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                 * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                 * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                 * ConverDataToDecimal(7.85);
                            decimal prPLATEALLWGT = (ConverDataToDecimal(SUPERSEDE.GP_LEN) + 0) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal SUBUSWGT = ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN) / 1000 * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                               * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                               * ConverDataToDecimal(7.85);
                            decimal STEEL_SCRAP_WGT1 = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.838225) - tmpSUBCUTWGT
                                                - SUBUSWGT;
                            if (STEEL_SCRAP_WGT1 > 0)
                                SUPERSEDE.STEEL_SCRAP_WGT = STEEL_SCRAP_WGT1.ToString();
                            else
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = "0";
                                // A non-positive remainder zeroes the strip weight, so
                                // SCRAP_PRICE1 below charges nothing for it.
                                SUBUSWGT = 0;
                            }
                            SUPERSEDE.SUB_PLATE_WGT = "0";
                            SUPERSEDE.Cutting_WGT = Math.Round(prPLATEALLWGT, 6).ToString();
                            ALTERNATIVE_PRICE = Spot_Price * tmpCutting_WGT;
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_5 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_5 * SUBUSWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_5;
                                }
                                else
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_9 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_9 * SUBUSWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_9;
                                }
                            }
                            else
                            {
                                GENUINE_PRICE1 = DecGENUINE_PRICE * prPLATEALLWGT;
                                if (STEEL_SCRAP_WGT1 > 0)
                                {
                                    STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT1;
                                }
                                else
                                {
                                    STEEL_SCRAP_WGT = 0;
                                }
                                SCRAP_PRICE1 = DecGENUINE_PRICE * SUBUSWGT;
                                BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecGENUINE_PRICE;
                            }
                            // SCRAP_PRICE stays 0 in this layout, so no sub-plate value is
                            // credited.
                            SCRAP_PRICE = 0;

                            vTEMP_DATA.CUTTING_COSTS = Math.Round(CUTTING_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.BREAKAGE_COSTS = Math.Round(BREAKAGE_COSTS + SCRAP_PRICE1, 6).ToString();
                            vTEMP_DATA.TRANSPORT_COSTS = Math.Round(TRANSPORT_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                            Discount_price = CUTTING_COSTS * tmpCutting_WGT + BREAKAGE_COSTS + TRANSPORT_COSTS * tmpCutting_WGT + INSPECT_COSTS;
                            if ((ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1 >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(vTEMP_DATA.IS_SMALL_PLATE))
                    || vTEMP_DATA.AGREEMENT == "1")
                            {
                                vTEMP_DATA.Scientific_substitution = "1";
                                vTEMP_DATA.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price, 6).ToString();
                                vTEMP_DATA.GENUINE_PRICE = Math.Round(GENUINE_PRICE1, 6).ToString();
                                vTEMP_DATA.PROFIT = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1, 6);
                            }
                        }

                    }
                    else
                    {
                        if (flag)
                        {
                            decimal STEEL_SCRAP_WGT = 0;
                            decimal GENUINE_PRICE1 = 0, SCRAP_PRICE1 = 0;
                            // Here tmpSUBPLATEWGT is breakage by order length. SUBPLATEWGT is the
                            // kept sub-plate, and SUBBOIPLATEWGT is the order piece plus breakage.
                            // All three are subtracted from the plate remainder.
                            decimal tmpSUBPLATEWGT = ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal tmpCutting_WGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * (ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            // Example: a 12000 × 2500 × 20 plate, order length 5000 and breakage
                            // 100 give 6.9 × 2.5 × 0.02 × 7.85 = 2.70825.
                            decimal SUBPLATEWGT = (ConverDataToDecimal(SUPERSEDE.GP_LEN) - ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) - ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal SUBBOIPLATEWGT = (ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) + ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal prPLATEALLWGT = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal STEEL_SCRAP_WGT3 = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.838225) - SUBBOIPLATEWGT - SUBPLATEWGT - tmpSUBPLATEWGT;
                            if (STEEL_SCRAP_WGT3 > 0)
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = Math.Round(STEEL_SCRAP_WGT3, 6).ToString();
                            }
                            else
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = "0";
                                // A non-positive remainder zeroes the breakage weight, so
                                // SCRAP_PRICE1 becomes 0.
                                tmpSUBPLATEWGT = 0;
                            }
                            SUPERSEDE.Cutting_WGT = Math.Round(prPLATEALLWGT, 6).ToString();
                            SUPERSEDE.SUB_PLATE_WGT = Math.Round(SUBPLATEWGT, 6).ToString();
                            ALTERNATIVE_PRICE = Spot_Price * tmpCutting_WGT;
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_5 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_5 * tmpSUBPLATEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_5;
                                }
                                else
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_9 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_9 * tmpSUBPLATEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_9;
                                }
                            }
                            else
                            {
                                GENUINE_PRICE1 = DecGENUINE_PRICE * prPLATEALLWGT;
                                if (STEEL_SCRAP_WGT3 > 0)
                                {
                                    STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT3;
                                }
                                else
                                {
                                    STEEL_SCRAP_WGT = 0;
                                }
                                SCRAP_PRICE1 = DecGENUINE_PRICE * tmpSUBPLATEWGT;
                                BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecGENUINE_PRICE;
                            }
                            // A positive sub-plate weight is valued at the nickel price or at
                            // DecGENUINE_PRICE, and added to the alternative side as SCRAP_PRICE.
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    if (SUBPLATEWGT > 0)
                                    {
                                        SCRAP_PRICE = DecPICER_NI_5 * SUBPLATEWGT;
                                    }
                                    else
                                    {
                                        SCRAP_PRICE = 0;
                                    }
                                }
                                else
                                {
                                    if (SUBPLATEWGT > 0)
                                    {
                                        SCRAP_PRICE = DecPICER_NI_9 * SUBPLATEWGT;
                                    }
                                    else
                                    {
                                        SCRAP_PRICE = 0;
                                    }
                                }

                            }
                            else
                            {
                                if (SUBPLATEWGT > 0)
                                {
                                    SCRAP_PRICE = DecGENUINE_PRICE * SUBPLATEWGT;
                                }
                                else
                                {
                                    SCRAP_PRICE = 0;
                                }
                            }
                            // The scrap credit is recomputed here for every grade. So nickel
                            // plates also earn it in this layout, unlike the two layouts that keep
                            // no sub-plate.
                            if (STEEL_SCRAP_WGT3 > 0)
                            {
                                STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT3;
                            }
                            else
                            {
                                STEEL_SCRAP_WGT = 0;
                            }
                            vTEMP_DATA.CUTTING_COSTS = Math.Round(CUTTING_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.BREAKAGE_COSTS = Math.Round(BREAKAGE_COSTS + SCRAP_PRICE1, 6).ToString();
                            vTEMP_DATA.TRANSPORT_COSTS = Math.Round(TRANSPORT_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                            Discount_price = CUTTING_COSTS * tmpCutting_WGT + BREAKAGE_COSTS + TRANSPORT_COSTS * tmpCutting_WGT + INSPECT_COSTS;
                            if ((ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1 >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(vTEMP_DATA.IS_SMALL_PLATE))
                        || vTEMP_DATA.AGREEMENT == "1")
                            {
                                vTEMP_DATA.Scientific_substitution = "1";
                                vTEMP_DATA.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price, 6).ToString();
                                vTEMP_DATA.GENUINE_PRICE = Math.Round(GENUINE_PRICE1, 6).ToString();
                                vTEMP_DATA.PROFIT = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1, 6);
                            }
                        }
                        else
                        {
                            decimal STEEL_SCRAP_WGT = 0;
                            decimal GENUINE_PRICE1 = 0, SCRAP_PRICE1 = 0;
                            // Here the sub-plate is plate length minus order length with no
                            // breakage deducted. tmpSUBPLATEWGT and tmpCutting_WGT are both the
                            // order piece weight, and SUBBOIPLATEWGT is the breakage strip by
                            // order width.
                            decimal SUBPLATEWGT = (ConverDataToDecimal(SUPERSEDE.GP_LEN) - ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal tmpSUBPLATEWGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal prPLATEALLWGT = (ConverDataToDecimal(SUPERSEDE.GP_LEN) + 0) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal SUBBOIPLATEWGT = ConverDataToDecimal(tmp_CUT_BREAKAGE_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal tmpCutting_WGT = ConverDataToDecimal(SUPERSEDE.BOI_ORD_LEN) / 1000
                                                * (ConverDataToDecimal(SUPERSEDE.BOI_ORD_WID)) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                            decimal STEEL_SCRAP_WGT3 = ConverDataToDecimal(SUPERSEDE.GP_LEN) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_THK) / 1000
                                                * ConverDataToDecimal(7.838225) - tmpSUBPLATEWGT - SUBPLATEWGT - SUBBOIPLATEWGT;

                            if (STEEL_SCRAP_WGT3 > 0)
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = Math.Round(STEEL_SCRAP_WGT3, 6).ToString();
                            }
                            else
                            {
                                SUPERSEDE.STEEL_SCRAP_WGT = "0";
                                // A non-positive remainder zeroes the breakage strip, so
                                // SCRAP_PRICE1 charges nothing for it.
                                SUBBOIPLATEWGT = 0;
                            }
                            SUPERSEDE.Cutting_WGT = Math.Round(prPLATEALLWGT, 6).ToString();
                            SUPERSEDE.SUB_PLATE_WGT = Math.Round(SUBPLATEWGT, 6).ToString();
                            ALTERNATIVE_PRICE = Spot_Price * tmpCutting_WGT;
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_5 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_5 * SUBBOIPLATEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_5;
                                }
                                else
                                {
                                    GENUINE_PRICE1 = DecPICER_NI_9 * prPLATEALLWGT;
                                    SCRAP_PRICE1 = DecPICER_NI_9 * SUBBOIPLATEWGT;
                                    BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecPICER_NI_9;
                                }
                            }
                            else
                            {
                                GENUINE_PRICE1 = DecGENUINE_PRICE * prPLATEALLWGT;
                                if (STEEL_SCRAP_WGT3 > 0)
                                {
                                    STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT3;
                                }
                                else
                                {
                                    STEEL_SCRAP_WGT = 0;
                                }
                                SCRAP_PRICE1 = DecGENUINE_PRICE * SUBBOIPLATEWGT;
                                BREAKAGE_COSTS = ConverDataToDecimal(0.015) * tmpCutting_WGT * DecGENUINE_PRICE;
                            }
                            // SCRAP_PRICE values the kept sub-plate as in the other sub-plate
                            // layout, with a non-positive weight giving 0.
                            if (gNI.Where(p => p.STLGRD == prorder.STLGRD).ToList().Count > 0)
                            {
                                if (prorder.STLGRD.Contains("5"))
                                {
                                    if (SUBPLATEWGT > 0)
                                    {
                                        SCRAP_PRICE = DecPICER_NI_5 * SUBPLATEWGT;
                                    }
                                    else
                                    {
                                        SCRAP_PRICE = 0;
                                    }
                                }
                                else
                                {
                                    if (SUBPLATEWGT > 0)
                                    {
                                        SCRAP_PRICE = DecPICER_NI_9 * SUBPLATEWGT;
                                    }
                                    else
                                    {
                                        SCRAP_PRICE = 0;
                                    }
                                }

                            }
                            else
                            {
                                if (SUBPLATEWGT > 0)
                                {
                                    SCRAP_PRICE = DecGENUINE_PRICE * SUBPLATEWGT;
                                }
                                else
                                {
                                    SCRAP_PRICE = 0;
                                }
                            }
                            if (STEEL_SCRAP_WGT3 > 0)
                            {
                                STEEL_SCRAP_WGT = DecSCRAP_PRICE * STEEL_SCRAP_WGT3;
                            }
                            else
                            {
                                STEEL_SCRAP_WGT = 0;
                            }
                            vTEMP_DATA.CUTTING_COSTS = Math.Round(CUTTING_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.BREAKAGE_COSTS = Math.Round(BREAKAGE_COSTS + SCRAP_PRICE1, 6).ToString();
                            vTEMP_DATA.TRANSPORT_COSTS = Math.Round(TRANSPORT_COSTS * tmpCutting_WGT, 6).ToString();
                            vTEMP_DATA.INSPECT_COSTS = Math.Round(INSPECT_COSTS, 6).ToString();
                            Discount_price = CUTTING_COSTS * tmpCutting_WGT + BREAKAGE_COSTS + TRANSPORT_COSTS * tmpCutting_WGT + INSPECT_COSTS;
                            if ((ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1 >= DecMINIMUM_PROFIT || !string.IsNullOrEmpty(vTEMP_DATA.IS_SMALL_PLATE))
                        || vTEMP_DATA.AGREEMENT == "1")
                            {
                                vTEMP_DATA.Scientific_substitution = "1";
                                vTEMP_DATA.ALTERNATIVE_PRICE = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price, 6).ToString();
                                vTEMP_DATA.GENUINE_PRICE = Math.Round(GENUINE_PRICE1, 6).ToString();
                                vTEMP_DATA.PROFIT = Math.Round(ALTERNATIVE_PRICE + STEEL_SCRAP_WGT + SCRAP_PRICE - Discount_price - GENUINE_PRICE1, 6);
                            }
                        }
                    }
                }
                #region 数据转换
                // WGT is the plate length by plate width with the order thickness (BOI_ORD_THK,
                // not the plate THK), left unrounded.
                decimal PLATE_NO_WGT = (ConverDataToDecimal(SUPERSEDE.GP_LEN) + 0) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.GP_WID) / 1000
                                                * ConverDataToDecimal(SUPERSEDE.BOI_ORD_THK) / 1000
                                                * ConverDataToDecimal(7.85);
                vTEMP_DATA.WGT = PLATE_NO_WGT.ToString();
                // This overwrites any rounded INSPECT_COSTS set above with the unrounded amount.
                vTEMP_DATA.INSPECT_COSTS = INSPECT_COSTS.ToString();
                // PRICE receives the looked-up Spot_Price, while the record's Spot_Price field
                // receives DecGENUINE_PRICE.
                vTEMP_DATA.PRICE = Spot_Price.ToString();
                vTEMP_DATA.Spot_Price = DecGENUINE_PRICE.ToString();
                vTEMP_DATA.SCRAP_PRICE = DecSCRAP_PRICE.ToString();
                vTEMP_DATA.STEEL_SCRAP_WGT = SUPERSEDE.STEEL_SCRAP_WGT;
                // Each successful call appends exactly one record to the shared list, and nothing
                // is deduplicated here.
                gTEMP_DATA.Add(vTEMP_DATA);
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is logged at info level, then rethrown with throw; so the caller
                // sees the original stack trace.
                logger.InfoFormat("{0}", ex);

                throw;
            }
        }

    }
}
