/*
 * Decides whether a steel plate may be assigned to an order item, using physical-test checks and a
 * comparison of the plate's applied standard with the order's standard. The two ChkPhyCom
 * overloads run twelve category checks in a fixed order and stop at the first failure. One
 * overload gets its test results as lists. The other relies on static class state and has
 * shortcuts that pass a plate before any test runs. ChkStandGroup reads the shared static tables
 * gQP_STD_HEAD, gZP_CD, gYCTD_WHs, gFP_SLAB and gQP_CHEM_RSLT. It can mark the plate for manual
 * handling by setting SUB_FULL to "P", appending text to SUB_LACK_CON and adding a TB_PLATE_MANUAL
 * record to the shared gTPM list. These side effects stay in place even when the method returns
 * false. Later steps read the SUB_FULL value that earlier steps set, so their order matters.
 */
using Newtonsoft.Json;
using SinglePlateHandle.Enity;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using Timer = System.Threading.Timer;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        #region 物理检验判定情况    
        /// <summary>
        ///     判断物理检验合格性
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorde"></param>
        /// <returns></returns>
        public static bool ChkPhyCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde, IList<QP_TEST_RSLT_HA> gQP_TEST_RSLT_HA, IList<QP_TEST_RSLT_HB> gQP_TEST_RSLT_HB, IList<QP_TEST_RSLT_HC> gQP_TEST_RSLT_HC, IList<QP_TEST_RSLT_HD> gQP_TEST_RSLT_HD, IList<QP_TEST_RSLT_HE> gQP_TEST_RSLT_HE, IList<QP_TEST_RSLT_HF> gQP_TEST_RSLT_HF, IList<QP_TEST_RSLT_HJ> gQP_TEST_RSLT_HJ, IList<QP_TEST_RSLT_HK> gQP_TEST_RSLT_HK, IList<QP_TEST_RSLT_HM> gQP_TEST_RSLT_HM, IList<QP_TEST_RSLT_HN> gQP_TEST_RSLT_HN, IList<QP_TEST_RSLT_HR> gQP_TEST_RSLT_HR, IList<QP_TEST_RSLT_HZ> gQP_TEST_RSLT_HZ)
        {
            // The checks run in the order A, B, C, D, E, F, J, K, M, N, R, Z, and each one
            // receives only its own result list. The first category that fails ends the method
            // with false, so later categories are never evaluated for that plate.
            if (!ChkPhyHA(prP_PLATE, prorde, gQP_TEST_RSLT_HA))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "A";
                return false;
            }
            if (!ChkPhyHB(prP_PLATE, prorde, gQP_TEST_RSLT_HB))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "B";
                return false;
            }
            if (!ChkPhyHC(prP_PLATE, prorde, gQP_TEST_RSLT_HC))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "C";
                return false;
            }
            if (!ChkPhyHD(prP_PLATE, prorde, gQP_TEST_RSLT_HD))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "D";
                return false;
            }
            if (!ChkPhyHE(prP_PLATE, prorde, gQP_TEST_RSLT_HE))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "E";
                return false;
            }
            if (!ChkPhyHF(prP_PLATE, prorde, gQP_TEST_RSLT_HF))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "F";
                return false;
            }
            if (!ChkPhyHJ(prP_PLATE, prorde, gQP_TEST_RSLT_HJ))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "J";
                return false;
            }
            if (!ChkPhyHK(prP_PLATE, prorde, gQP_TEST_RSLT_HK))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "K";
                return false;
            }
            if (!ChkPhyHM(prP_PLATE, prorde, gQP_TEST_RSLT_HM))//不合格时不进行推送
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "M";
                return false;
            }

            if (!ChkPhyHN(prP_PLATE, prorde, gQP_TEST_RSLT_HN))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "N";
                return false;
            }
            if (!ChkPhyHR(prP_PLATE, prorde, gQP_TEST_RSLT_HR))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "R";
                return false;
            }
            if (!ChkPhyHZ(prP_PLATE, prorde, gQP_TEST_RSLT_HZ))
            {
                COM_DATA gCOM_DATA = new COM_DATA();
                gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                gCOM_DATA.ORD_NO = prorde.ORD_NO;
                gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                gCOM_DATA.Phy = "Z";
                return false;
            }
            // Reached only when all twelve category checks returned true.
            return true;
        }
         /// <summary>
        ///     判断物理检验合格性
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorde"></param>
        /// <returns></returns>
        public static bool ChkPhyCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde)
        {
            // A plate whose BOO_ORD_NO and BOO_ORD_ITEM both equal this order item's ORD_NO and
            // ORD_ITEM passes without any test. If only the number matches and the item differs,
            // the plate falls through to the normal path.
            if (prP_PLATE.BOO_ORD_NO == prorde.ORD_NO && prP_PLATE.BOO_ORD_ITEM == prorde.ORD_ITEM) return true;
            // A grade listed in gNI gets a shortcut only when SUB_FULL is already "P". In that
            // case the plate passes, gets "/镍系钢/取样" appended to SUB_LACK_CON and gets a
            // manual-handling record queued. A gNI grade with any other SUB_FULL value goes
            // through the twelve checks like any other plate.
            if (gNI.Where(p => p.STLGRD == prP_PLATE.STLGRD).ToList().Count > 0)
            {
                if (prP_PLATE.SUB_FULL == "P")
                {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/镍系钢/取样";
                    TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                    mp.PLATE_NO = prP_PLATE.PLATE_NO;
                    mp.ORD_NO = prorde.ORD_NO;
                    mp.ORD_ITEM = prorde.ORD_ITEM;
                    mp.RETURN_RESULTS = "/镍系钢/取样";
                    // gTPM is static and shared. Each call that reaches this line adds one more
                    // record, and nothing here checks whether one already exists for the same
                    // plate and order item.
                    gTPM.Add(mp);
                    return true;
                }
            }
            // Uses the two-argument forms of the category checks, in the same order as the
            // overload above, and stops at the first failure.
            if (!ChkPhyHA(prP_PLATE, prorde)) return false;
            if (!ChkPhyHB(prP_PLATE, prorde)) return false;
            if (!ChkPhyHC(prP_PLATE, prorde)) return false;
            if (!ChkPhyHD(prP_PLATE, prorde)) return false;
            if (!ChkPhyHE(prP_PLATE, prorde)) return false;
            if (!ChkPhyHF(prP_PLATE, prorde)) return false;
            if (!ChkPhyHJ(prP_PLATE, prorde)) return false;
            if (!ChkPhyHK(prP_PLATE, prorde)) return false;
            if (!ChkPhyHM(prP_PLATE, prorde)) return false;
            if (!ChkPhyHN(prP_PLATE, prorde)) return false;
            if (!ChkPhyHR(prP_PLATE, prorde)) return false;
            if (!ChkPhyHZ(prP_PLATE, prorde)) return false;
            return true;
        }
        /// <summary>
        /// 判断是否非标板，true是标板false是非标板
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorde"></param> 
        /// <returns></returns>
        public static bool ChkStandGroup(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde)
        {
            //1.申请标准判断标素钢还是特钢
            if (gQP_STD_HEAD.Where(p => p.STDSPEC == prP_PLATE.APLY_STDSPEC).ToList().Count == 0)
            {
                // Section 1 applies only when the applied standard has no gQP_STD_HEAD row. The
                // plate is flagged when its standard contains "-YC" and the order's contains no
                // "YC". For example, plate "X-YC" with order "X" is flagged, while order "X-YC" is
                // not.
                if (prP_PLATE.APLY_STDSPEC.Contains("-YC"))
                {
                    if (!prorde.STDSPEC.Contains("YC"))
                    {
                        // Flagging does not return, so evaluation continues. The "P" set here is
                        // read again by later steps in this same call.
                        prP_PLATE.SUB_FULL = "P";
                        prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/标准";
                        TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                        mp.PLATE_NO = prP_PLATE.PLATE_NO;
                        mp.ORD_NO = prorde.ORD_NO;
                        mp.ORD_ITEM = prorde.ORD_ITEM;
                        mp.RETURN_RESULTS = "/标准";
                        gTPM.Add(mp);
                    }
                }
            }
            //2.申请标准判断标素钢成份是否判定
            if (gQP_STD_HEAD.Where(p => p.STDSPEC == prP_PLATE.APLY_STDSPEC).ToList().Count > 0)
            {
                {
                    // Section 2 runs only when gQP_STD_HEAD does have a row for the applied
                    // standard, so sections 1 and 2 never both act in one call.
                    string prP_PLATEstd = string.Empty;
                    string prordestd = string.Empty; 
                    List<string> temp = new List<string>();
                    // Reduces the applied standard to one family token. The string is split on
                    // '-', and the first token that either contains "GB" (stored as just "GB") or
                    // equals a CD in gZP_CD is taken. For example, "A-GB-B" with "A" not a CD
                    // gives "GB". If no token qualifies, the variable stays empty.
                    temp = prP_PLATE.APLY_STDSPEC.Split('-').ToList();
                    foreach (string APLY_STDSPECs in temp)
                    {
                        if (APLY_STDSPECs.Contains("GB"))
                        {
                            prP_PLATEstd = "GB";
                            break;
                        }
                        if (gZP_CD.Where(p => p.CD == APLY_STDSPECs).ToList().Count > 0)
                        {
                            prP_PLATEstd = APLY_STDSPECs;
                            break;
                        }
                    }
                    temp = new List<string>();
                    // Applies the same reduction to the order's STDSPEC, so the two families can
                    // be compared directly.
                    temp = prorde.STDSPEC.Split('-').ToList();
                    foreach (string STDSPECs in temp)
                    {
                        if (STDSPECs.Contains("GB"))
                        {
                            prordestd = "GB";
                            break;
                        }
                        if (gZP_CD.Where(p => p.CD == STDSPECs).ToList().Count > 0)
                        {
                            prordestd = STDSPECs;
                            break;
                        }
                    }
                    // Both inner branches flag when the families differ. The net rule is
                    // therefore: when the plate's family is a gZP_CD code, flag only on a
                    // mismatch; otherwise always flag. "GB" is looked up here like any other code,
                    // so a "GB" family takes the else path unless gZP_CD lists "GB".
                    if (gZP_CD.Where(p => p.CD == prP_PLATEstd).ToList().Count > 0)
                    { 
                        if (gZP_CD.Where(p => p.CD == prordestd).ToList().Count > 0)
                        {
                            if (prordestd != prP_PLATEstd)
                            {
                                prP_PLATE.SUB_FULL = "P";
                                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/取样";
                                TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                                mp.PLATE_NO = prP_PLATE.PLATE_NO;
                                mp.ORD_NO = prorde.ORD_NO;
                                mp.ORD_ITEM = prorde.ORD_ITEM;
                                mp.RETURN_RESULTS = "/取样";
                                gTPM.Add(mp);
                            }
                        }
                        else
                        {
                            if (prordestd != prP_PLATEstd)
                            {
                                prP_PLATE.SUB_FULL = "P";
                                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/取样";
                                TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                                mp.PLATE_NO = prP_PLATE.PLATE_NO;
                                mp.ORD_NO = prorde.ORD_NO;
                                mp.ORD_ITEM = prorde.ORD_ITEM;
                                mp.RETURN_RESULTS = "/取样";
                                gTPM.Add(mp);
                            }

                        }
                    }
                    else
                    {
                        prP_PLATE.SUB_FULL = "P";
                        prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/取样";
                        TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                        mp.PLATE_NO = prP_PLATE.PLATE_NO;
                        mp.ORD_NO = prorde.ORD_NO;
                        mp.ORD_ITEM = prorde.ORD_ITEM;
                        mp.RETURN_RESULTS = "/取样";
                        gTPM.Add(mp);
                    }
                }
            }

            // This one applied standard returns false outright, after any flags from sections 1
            // and 2 have already been written to the plate and gTPM.
            if (prP_PLATE.APLY_STDSPEC == "S45C-NG") return false;
            //3.判断是否是钢讯YC钢种且是特钢非标板
            if (prP_PLATE.APLY_STDSPEC != prorde.STDSPEC)
            {
                prP_PLATE.SUB_FULL = "P";
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/标准";
                TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                mp.PLATE_NO = prP_PLATE.PLATE_NO;
                mp.ORD_NO = prorde.ORD_NO;
                mp.ORD_ITEM = prorde.ORD_ITEM;
                mp.RETURN_RESULTS = "/标准";
                gTPM.Add(mp);
            }
            // Taken when a gYCTD_WHs row maps exactly this pair, with the order standard as
            // TD_STANDARD_NO and the applied standard as STANDARD_NO, and has FCB_TD equal to "是".
            if (gYCTD_WHs.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC && p.STANDARD_NO == prP_PLATE.APLY_STDSPEC && p.FCB_TD == "是").ToList().Count > 0)
            {
                // When PROC_CD is "XAC" and both grades are "1", the result is decided here. It is
                // false only when WOO_RSN is one of DBB, DBC, DBD, DBE, DBF or DBG and the order's
                // UST_FL is non-empty; otherwise it is true. Any other plate fails when its
                // converted THK exceeds 40 (40 passes, 40.5 fails) or when WOO_RSN is not among
                // the sixteen listed codes.
                if(prP_PLATE.PROC_CD == "XAC" && prP_PLATE.PROD_GRD == "1" && prP_PLATE.SURF_GRD == "1")
                {
                    if ((prP_PLATE.WOO_RSN == "DBB" || prP_PLATE.WOO_RSN == "DBC" || prP_PLATE.WOO_RSN == "DBD" || prP_PLATE.WOO_RSN == "DBE" || prP_PLATE.WOO_RSN == "DBF" || prP_PLATE.WOO_RSN == "DBG") && !string.IsNullOrEmpty(prorde.UST_FL))
                        return false;
                    else
                        return true;
                }
                //钢板厚度40mm以下
                else 
                    if (ConverDataToDecimal(prP_PLATE.THK) > 40)
                        return false;
                //轧制方式
                if (!(prP_PLATE.WOO_RSN == "BAN" || prP_PLATE.WOO_RSN == "QQA"
                || prP_PLATE.WOO_RSN == "BAM" || prP_PLATE.WOO_RSN == "BAQ"
                || prP_PLATE.WOO_RSN == "AFB" || prP_PLATE.WOO_RSN == "QZE"
                || prP_PLATE.WOO_RSN == "QAF" || prP_PLATE.WOO_RSN == "ABA"
                || prP_PLATE.WOO_RSN == "DAA" || prP_PLATE.WOO_RSN == "DBA"
                || prP_PLATE.WOO_RSN == "DBB" || prP_PLATE.WOO_RSN == "DBC"
                || prP_PLATE.WOO_RSN == "DBD" || prP_PLATE.WOO_RSN == "DBE"
                || prP_PLATE.WOO_RSN == "DBF" || prP_PLATE.WOO_RSN == "DBG")) return false;
                //无碳当量值不判完
                string strHeatNo = (gFP_SLAB.Where(p => p.SLAB_NO == prP_PLATE.SLAB_NO).ToList().Count > 0) ? gFP_SLAB.Where(p => p.SLAB_NO == prP_PLATE.SLAB_NO).ToList().First().HEAT_NO : "";
                // The heat number comes from the first gFP_SLAB row with the plate's SLAB_NO, or
                // is empty when there is none. All chemistry rows for that heat whose CHEM_COMP_CD
                // contains "Ceq" are then gathered.
                List<QP_CHEM_RSLT> temp = gQP_CHEM_RSLT.Where(p => p.HEAT_NO == strHeatNo && p.CHEM_COMP_CD.Contains("Ceq")).ToList();
                // With no Ceq row the plate fails. With rows, any value above 0.44 fails (0.45
                // fails, 0.44 passes), and only all values at or below 0.44 reach true.
                if (temp.Count>0)
                {
                    foreach (QP_CHEM_RSLT qerr in temp)
                    {
                        if (ConverDataToDecimal(qerr.CHEM_RSLT) > ConverDataToDecimal(0.44))
                            return false;
                    }
                }
                else return false;
                return true;
            }
            else if (prorde.STDSPEC == prP_PLATE.APLY_STDSPEC)
            {
                // The standards are equal here, so the step at 287 did not fire. A "P" in SUB_FULL
                // therefore came from section 1 or 2 of this call or was already set before the
                // call. The plate then needs a gYCTD_WHs row pairing the two standards, and it
                // fails if any such row's TD_FL contains "完全".
                if (prP_PLATE.SUB_FULL == "P")
                {
                    if (gYCTD_WHs.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC && p.STANDARD_NO == prP_PLATE.APLY_STDSPEC).ToList().Count > 0)
                    {
                        if (gYCTD_WHs.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC && p.STANDARD_NO == prP_PLATE.APLY_STDSPEC && ConverDataToString(p.TD_FL).Contains("完全")).ToList().Count > 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
                // "C" passes outright; any other SUB_FULL value, including null or empty, fails.
                if (prP_PLATE.SUB_FULL == "C")
                {
                    return true;
                }
                return false;
            }
            else
            {
                //4.判断该钢板的标准即Plate中的申请标准是否有特钢标准
                IList<YCTD_WH> ls = null;
                // Covers the remaining case, where the standards differ and no "是" pairing exists.
                // ls holds the rows for the applied standard whose FCB_TD converts to an empty
                // string; with none, the plate fails.
                ls = gYCTD_WHs.Where(p => p.STANDARD_NO == prP_PLATE.APLY_STDSPEC && ConverDataToString(p.FCB_TD) == "").ToList();
                if (ls.Count == 0)
                {
                    COM_DATA gCOM_DATA = new COM_DATA();
                    gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                    gCOM_DATA.ORD_NO = prorde.ORD_NO;
                    gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                    gCOM_DATA.STDSPEC = "1";
                    return false;
                }
                if (ls.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC).ToList().Count > 0)//生产命令是否是申请特钢标准
                {
                    // Because the standards differ, the step at 288 has set SUB_FULL to "P" in
                    // this call. The result turns on TD_FL: false when any matching row's TD_FL
                    // contains "完全", true otherwise.
                    if (prP_PLATE.SUB_FULL == "P")
                    {
                        if (ls.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC && ConverDataToString(p.TD_FL).Contains("完全")).ToList().Count > 0)//A-TC非特钢标
                        {
                            return false;
                        }
                        return true;
                    }
                    return true;
                }
                else if (ls.Where(p => p.TD_STANDARD_NO == prorde.STDSPEC && !ConverDataToString(p.TD_FL).Contains("完全")).ToList().Count > 0)//A-TY根据申请标的编号 找到申请标的编号 根据 申请标的编号prordername.STDSPEC取特钢标非完全的剩余待判的
                {
                    prP_PLATE.SUB_FULL = "P";
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/标准";
                    TB_PLATE_MANUAL mp = new TB_PLATE_MANUAL();
                    mp.PLATE_NO = prP_PLATE.PLATE_NO;
                    mp.ORD_NO = prorde.ORD_NO;
                    mp.ORD_ITEM = prorde.ORD_ITEM;
                    mp.RETURN_RESULTS = "/标准";
                    gTPM.Add(mp);

                    if (prorde.STDSPEC.Contains("YL"))
                    {
                        if (prP_PLATE.APLY_STDSPEC.Contains("YL"))
                        {
                            return true;
                        }
                        else
                        {
                            COM_DATA gCOM_DATA = new COM_DATA();
                            gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                            gCOM_DATA.ORD_NO = prorde.ORD_NO;
                            gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                            gCOM_DATA.STDSPEC = "1";
                            return false;
                        }
                    }
                    else return true;

                }
                else  //A-TW 少于期号
                {
                    // Reached when ls has rows for the applied standard but none names the order's
                    // standard as TD_STANDARD_NO; the plate fails.
                    COM_DATA gCOM_DATA = new COM_DATA();
                    gCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                    gCOM_DATA.ORD_NO = prorde.ORD_NO;
                    gCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                    gCOM_DATA.STDSPEC = "1";
                    return false;
                }
            }
        }
        #endregion
    }
}
