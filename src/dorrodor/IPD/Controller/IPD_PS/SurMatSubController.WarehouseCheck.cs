/*
 * Decides whether a plate may be matched to an order item, judged by the warehouse it is in or
 * headed to. ChkWar returns false on the first rule it fails, and true with the warehouse code in
 * INV (plus the steel grade in STLGRD for grades listed in gNI). It reads four class-level
 * collections shared with the rest of the partial class, and these must hold data before any call:
 * gNI, matched by steel grade; gCP_MOVE_SLT, matched by plate number; gONWAY_PLA_FUNGIBLE_SPECI,
 * matched by start and end warehouse; and gltWarDiffDays, holding per-warehouse delivery-window
 * rules. A plate in warehouse ZZ is first resolved to the destination of its move row, and that
 * code drives every later rule lookup. The rest runs in a fixed order: plate age, process code,
 * delivery window, size and location limits, then order-number rules.
 */
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 庫別適用檢查
        /// </summary>
        /// <param name="prP_PLATE">P_PLATE實體物件</param>
        /// <param name="prorde">訂單實體物件</param>
        /// <param name="STLGRD"></param>
        /// <param name="INV"></param>
        /// <returns></returns>
        public static bool ChkWar(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde, out string STLGRD, out string INV)
        {
            // strINV starts as the plate's current warehouse and is replaced only for ZZ plates.
            // Every gltWarDiffDays filter below uses it, while the size and location checks
            // further down still test CUR_INV.
            var strINV = prP_PLATE.CUR_INV;
            // STLGRD stays empty on every path except the gNI branch near the end, so the early W7
            // acceptance also returns an empty grade.
            STLGRD = string.Empty;

            if (prP_PLATE.CUR_INV == "ZZ")
            {
                // ZZ plates whose steel grade appears in gNI are rejected outright, before any
                // move lookup.
                if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count > 0)
                {
                    STLGRD = string.Empty;
                    INV = string.Empty;
                    COM_DATA d = new COM_DATA();
                    d.PLATE_NO = prP_PLATE.PLATE_NO;
                    d.ORD_NO = prorde.ORD_NO;
                    d.ORD_ITEM = prorde.ORD_ITEM;
                    d.War = "1";
                    return false;

                }

                // Only the first move row for this plate is used below. With no row there is no
                // destination, and the plate is rejected.
                var taCP_MOVE_SLT = gCP_MOVE_SLT.Where(p => p.MAT_NO == prP_PLATE.PLATE_NO).ToList();
                if (taCP_MOVE_SLT.Count == 0)
                {
                    STLGRD = string.Empty;
                    INV = string.Empty;
                    COM_DATA d = new COM_DATA();
                    d.PLATE_NO = prP_PLATE.PLATE_NO;
                    d.ORD_NO = prorde.ORD_NO;
                    d.ORD_ITEM = prorde.ORD_ITEM;
                    d.War = "1";
                    return false;
                }
                else
                {
                    var FR_INV = taCP_MOVE_SLT[0].FR_INV; var TO_INV = taCP_MOVE_SLT[0].TO_INV;
                    // The four lookups test exclusion rules from most to least specific, each also
                    // requiring the plate's SUB_FULL type, and any hit rejects. A blank
                    // START_LIBRARY or END_LIBRARY acts as a wildcard for that end.
                    var lt1 = gONWAY_PLA_FUNGIBLE_SPECI.Where(p => p.START_LIBRARY == FR_INV && p.END_LIBRARY == TO_INV && p.SUB_TYPE == prP_PLATE.SUB_FULL).ToList();
                    if (lt1.Count > 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }

                    // From-warehouse matches and the end is blank, so every destination from
                    // FR_INV is barred for this type.
                    var lt2 = gONWAY_PLA_FUNGIBLE_SPECI.Where(p => p.START_LIBRARY == FR_INV && string.IsNullOrWhiteSpace(p.END_LIBRARY) && p.SUB_TYPE == prP_PLATE.SUB_FULL).ToList();
                    if (lt2.Count > 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }

                    // To-warehouse matches and the start is blank, so every move into TO_INV is
                    // barred for this type.
                    var lt3 = gONWAY_PLA_FUNGIBLE_SPECI.Where(p => p.END_LIBRARY == TO_INV && string.IsNullOrWhiteSpace(p.START_LIBRARY) && p.SUB_TYPE == prP_PLATE.SUB_FULL).ToList();
                    if (lt3.Count > 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }

                    // Both ends blank bars this SUB_FULL type from any move, regardless of FR_INV
                    // and TO_INV.
                    var lt4 = gONWAY_PLA_FUNGIBLE_SPECI.Where(p => string.IsNullOrWhiteSpace(p.END_LIBRARY) && string.IsNullOrWhiteSpace(p.START_LIBRARY) && p.SUB_TYPE == prP_PLATE.SUB_FULL).ToList();
                    if (lt4.Count > 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }
                    // Surviving ZZ plates are judged by their destination warehouse from here on.
                    strINV = taCP_MOVE_SLT[0].TO_INV;
                }
            }

            // lt9 and lt10 share the sub type and warehouse filter. The warehouse test is a
            // substring check on WAREH_MANAGE_CLASS, so strINV must not be null, and an empty
            // strINV would match every row.
            var lt9 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV) && !string.IsNullOrEmpty(p.PROC_CD) && p.PROC_CD == prP_PLATE.PROC_CD).ToList();
            // lt10 picks rules that carry an EXP_DATE day; only its first row's EXP_DATE is used
            // later.
            var lt10 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV) && !string.IsNullOrEmpty(p.EXP_DATE)).ToList();

            // Grade-listed P plates in W7 are accepted at once, skipping the age, delivery-window
            // and size checks. INV is W7 and STLGRD is returned empty.
            if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count > 0)
            {
                if (strINV == "W7" && prP_PLATE.SUB_FULL == "P")
                {
                    INV = strINV;
                    return true;
                }
            }
            // lt6 collects the gltWarDiffDays rows that fit the order's delivery date. Which
            // filter fills it depends on lt10 and on gNI below.
            IList<REMA_PLA_SUBSI_WAREH_MANAGE> lt6 = new List<REMA_PLA_SUBSI_WAREH_MANAGE>();


            //存貨算起6個月內用指定抬頭　
            if (prP_PLATE.MILL_END_DATE != null)
            {
                // Sub type C with process XAC is exempt from the age limit, as it is from the OM8
                // lead-time rule further down.
                if (prP_PLATE.SUB_FULL == "C" && prP_PLATE.PROC_CD == "XAC")
                {

                }
                else
                {
                    // Plates whose mill end is more than 180 days before now are rejected unless
                    // their grade is in gNI.
                    if (Convert.ToDateTime(prP_PLATE.MILL_END_DATE) < DateTime.Now.AddDays(-180))
                    {
                        if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count == 0)
                        {
                            STLGRD = string.Empty;
                            INV = string.Empty;
                            COM_DATA d = new COM_DATA();
                            d.PLATE_NO = prP_PLATE.PLATE_NO;
                            d.ORD_NO = prorde.ORD_NO;
                            d.ORD_ITEM = prorde.ORD_ITEM;
                            d.War = "1";
                            return false;
                        }
                    }
                }
            }


            // A rule row naming this plate's process code bars the plate from the warehouse
            // entirely, before any date window is looked at.
            if (lt9.Count > 0)
            {
                STLGRD = string.Empty;
                INV = string.Empty;
                COM_DATA d = new COM_DATA();
                d.PLATE_NO = prP_PLATE.PLATE_NO;
                d.ORD_NO = prorde.ORD_NO;
                d.ORD_ITEM = prorde.ORD_ITEM;
                d.War = "1";
                return false;
            }
            else
            {
                if (lt10.Count > 0)
                {
                    // Dates are built as yyyyMMdd text and compared as numbers, which keeps
                    // chronological order. Months are padded to two digits, so month 3 yields 03
                    // and the number stays eight digits long.
                    var this_year = DateTime.Now.Year.ToString();
                    var this_month = DateTime.Now.Month.ToString();
                    var next_month = DateTime.Now.AddMonths(1).Month.ToString();
                    // The year comes from the same shifted date as the month, so in December
                    // next_day rolls to the first of January of the following year.
                    var next_year = DateTime.Now.AddMonths(1).Year.ToString();
                    var next_day = next_year + next_month.ToString().PadLeft(2, '0') + "01";
                    var this_day = this_year + this_month.ToString().PadLeft(2, '0');
                    var EXP_DATE = lt10.FirstOrDefault().EXP_DATE;
                    // this_day plus EXP_DATE forms a cutoff day in the current month. For example,
                    // with EXP_DATE "20", the 25th is past the cutoff and takes the first branch,
                    // while the 10th takes the second.
                    if (ConverDataToDecimal(DateTime.Now.ToString("yyyyMMdd")) > ConverDataToDecimal(this_day + EXP_DATE))
                    {
                        // Past the cutoff, the delivery date must be at least BEF_DEL_DIFF days
                        // ahead and no earlier than the first of next month, with no upper bound.
                        lt6 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV) && ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) >= ConverDataToDecimal(DateTime.Now.AddDays(Convert.ToDouble(p.BEF_DEL_DIFF)).ToString("yyyyMMdd")) &&
                           ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) >= ConverDataToDecimal(next_day)).ToList();
                    }
                    else
                    {
                        // Before the cutoff the normal window applies: delivery between today plus
                        // BEF_DEL_DIFF and today plus AFT_DEL_DIFF days, both ends inclusive. For
                        // example, BEF 10 and AFT 40 accept deliveries 10 to 40 days out.
                        lt6 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV) && ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) >= ConverDataToDecimal(DateTime.Now.AddDays(Convert.ToDouble(p.BEF_DEL_DIFF)).ToString("yyyyMMdd")) &&
                           ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) <= ConverDataToDecimal(DateTime.Now.AddDays(Convert.ToDouble(p.AFT_DEL_DIFF)).ToString("yyyyMMdd"))).ToList();

                    }


                }
                else
                {
                    // Without an EXP_DATE rule, the same inclusive BEF/AFT window is used.
                    lt6 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV) && ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) >= ConverDataToDecimal(DateTime.Now.AddDays(Convert.ToDouble(p.BEF_DEL_DIFF)).ToString("yyyyMMdd")) &&
                           ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) <= ConverDataToDecimal(DateTime.Now.AddDays(Convert.ToDouble(p.AFT_DEL_DIFF)).ToString("yyyyMMdd"))).ToList();
                }

                // Grades outside gNI need at least one rule whose window fits the delivery date.
                if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count == 0)
                {
                    if (lt6.Count == 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }
                }
                else
                {
                    // Grades in gNI drop the date window. lt6 is refilled with every rule for the
                    // sub type and warehouse, and only an empty result rejects.
                    lt6 = gltWarDiffDays.Where(p => p.SUB_KND == prP_PLATE.SUB_FULL && p.WAREH_MANAGE_CLASS.ToString().Contains(strINV)).ToList();
                    if (lt6.Count == 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }
                }


                // Type C plates resolved to warehouse JM or 22 are rejected whatever the rule rows
                // say.
                if (prP_PLATE.SUB_FULL == "C" && (strINV == "JM" || strINV == "22"))
                {
                    STLGRD = string.Empty;
                    INV = string.Empty;
                    COM_DATA d = new COM_DATA();
                    d.PLATE_NO = prP_PLATE.PLATE_NO;
                    d.ORD_NO = prorde.ORD_NO;
                    d.ORD_ITEM = prorde.ORD_ITEM;
                    d.War = "1";
                    return false;
                }


                //板橋厚大板
                if (prP_PLATE.SUB_FULL == "P")
                {
                    // For P plates, a width over 3500 or a length over 14000 is barred from the
                    // listed current warehouses. This tests CUR_INV, so a ZZ plate is never caught
                    // here.
                    if (ConverDataToDecimal(prP_PLATE.WID) > 3500 || ConverDataToDecimal(prP_PLATE.LEN) > 14000)
                    {
                        if (prP_PLATE.CUR_INV == "WX" || prP_PLATE.CUR_INV == "WN" || prP_PLATE.CUR_INV == "WT" || prP_PLATE.CUR_INV == "WQ" || prP_PLATE.CUR_INV == "WJ" || prP_PLATE.CUR_INV == "WL")
                        {
                            STLGRD = string.Empty;
                            INV = string.Empty;
                            COM_DATA d = new COM_DATA();
                            d.PLATE_NO = prP_PLATE.PLATE_NO;
                            d.ORD_NO = prorde.ORD_NO;
                            d.ORD_ITEM = prorde.ORD_ITEM;
                            d.War = "1";
                            return false;
                        }
                    }

                    // C3 plates longer than 14000 must sit in one of seven current warehouses.
                    // Such lengths already fail the oversize test above in WN, WT and WQ, so only
                    // 00, HB, WG and ZB let them through.
                    if (prP_PLATE.PLT == "C3")
                    {
                        if (ConverDataToDecimal(prP_PLATE.LEN) > 14000)
                        {
                            if (prP_PLATE.CUR_INV == "00" || prP_PLATE.CUR_INV == "HB" || prP_PLATE.CUR_INV == "WG" || prP_PLATE.CUR_INV == "ZB" || prP_PLATE.CUR_INV == "WN" || prP_PLATE.CUR_INV == "WT" || prP_PLATE.CUR_INV == "WQ")
                            {
                            }
                            else
                            {
                                STLGRD = string.Empty;
                                INV = string.Empty;
                                COM_DATA d = new COM_DATA();
                                d.PLATE_NO = prP_PLATE.PLATE_NO;
                                d.ORD_NO = prorde.ORD_NO;
                                d.ORD_ITEM = prorde.ORD_ITEM;
                                d.War = "1";
                                return false;
                            }
                        }
                    }
                }

                // Only this branch returns a steel grade. The plate's grade is set first and
                // cleared again if a later rule rejects.
                if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count > 0)
                {
                    STLGRD = prP_PLATE.STLGRD;
                    // Grade-listed plates need a delivery date more than 15 days away; a date 15
                    // days out or sooner rejects.
                    if (ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) <= ConverDataToDecimal(DateTime.Now.AddDays(15).ToString("yyyyMMdd")))
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }
                    else
                    {
                        //板橋存貨區分戶外還是戶內
                        if (prP_PLATE.SUB_FULL == "P")
                        {
                            // A P plate in warehouse 00 passes only if LOC contains one of the
                            // listed P4R codes. LOC must be non-null here, or the Contains call
                            // throws.
                            if (prP_PLATE.CUR_INV == "00")
                            {
                                if (prP_PLATE.LOC.Contains("P4R0101") || prP_PLATE.LOC.Contains("P4R0102") || prP_PLATE.LOC.Contains("P4R0103") ||
                                    prP_PLATE.LOC.Contains("P4R0201") || prP_PLATE.LOC.Contains("P4R0202") || prP_PLATE.LOC.Contains("P4R0203") ||
                                    prP_PLATE.LOC.Contains("P4R0204") || prP_PLATE.LOC.Contains("P4R0205") || prP_PLATE.LOC.Contains("P4R0301") ||
                                    prP_PLATE.LOC.Contains("P4R0302") || prP_PLATE.LOC.Contains("P4R0303") || prP_PLATE.LOC.Contains("P4R0304") ||
                                    prP_PLATE.LOC.Contains("P4R0305"))
                                {
                                }
                                else
                                {
                                    STLGRD = string.Empty;
                                    INV = string.Empty;
                                    COM_DATA d = new COM_DATA();
                                    d.PLATE_NO = prP_PLATE.PLATE_NO;
                                    d.ORD_NO = prorde.ORD_NO;
                                    d.ORD_ITEM = prorde.ORD_ITEM;
                                    d.War = "1";
                                    return false;
                                }
                            }
                            // A P plate in FR passes only when the order remark contains the
                            // marker text checked below. A null remark is rejected first, so
                            // Contains is never called on null.
                            if (prP_PLATE.CUR_INV == "FR")
                            {
                                if (prorde.REMARK == null)
                                {
                                    STLGRD = string.Empty;
                                    INV = string.Empty;
                                    COM_DATA d = new COM_DATA();
                                    d.PLATE_NO = prP_PLATE.PLATE_NO;
                                    d.ORD_NO = prorde.ORD_NO;
                                    d.ORD_ITEM = prorde.ORD_ITEM;
                                    d.War = "1";
                                    return false;
                                }
                                else
                                {
                                    if (prorde.REMARK.Contains("富瑞迪"))
                                    {

                                    }
                                    else
                                    {
                                        STLGRD = string.Empty;
                                        INV = string.Empty;
                                        COM_DATA d = new COM_DATA();
                                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                                        d.ORD_NO = prorde.ORD_NO;
                                        d.ORD_ITEM = prorde.ORD_ITEM;
                                        d.War = "1";
                                        return false;
                                    }
                                }
                            }

                        }
                    }
                }

                // Orders whose number contains OM8 get extra checks, which run whether or not the
                // grade is in gNI. ORD_NO must be non-null.
                if (prorde.ORD_NO.Contains("OM8"))
                {
                    if (prP_PLATE.SUB_FULL == "C" && prP_PLATE.PROC_CD == "XAC")
                    {

                    }
                    else
                    {
                        // Outside the C/XAC exemption, OM8 delivery dates 30 days out or sooner
                        // reject.
                        if (ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) <= ConverDataToDecimal(DateTime.Now.AddDays(30).ToString("yyyyMMdd")))
                        {
                            STLGRD = string.Empty;
                            INV = string.Empty;
                            return false;
                        }
                    }

                    // The date part of this filter does not depend on the row. So lt6 is non-empty
                    // exactly when some rule has SUB_KND P and the delivery date is no more than
                    // 30 days past; the warehouse is not tested.
                    lt6 = gltWarDiffDays.Where(p => (p.SUB_KND == "P" && ConverDataToDecimal(prorde.CUST_DEL_TO_DATE) >= ConverDataToDecimal(DateTime.Now.AddDays(-30).ToString("yyyyMMdd")))).ToList();


                    if (lt6.Count == 0)
                    {
                        STLGRD = string.Empty;
                        INV = string.Empty;
                        COM_DATA d = new COM_DATA();
                        d.PLATE_NO = prP_PLATE.PLATE_NO;
                        d.ORD_NO = prorde.ORD_NO;
                        d.ORD_ITEM = prorde.ORD_ITEM;
                        d.War = "1";
                        return false;
                    }
                }
                // Reaching here means every rule passed. INV is the resolved warehouse (the ZZ
                // destination or the current one), and STLGRD holds the grade only when it is in
                // gNI.
                INV = strINV;
                return true;
            }
        }
    }
}
