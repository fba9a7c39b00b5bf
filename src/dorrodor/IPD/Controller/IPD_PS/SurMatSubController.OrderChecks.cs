/*
 * These static checks decide whether a plate record (GP_PLATE) may be paired with an order item
 * (BP_ORDER_ITEM), and each returns true to accept the pairing. Some checks accept only on
 * condition. When they do, they change the plate itself: SUB_FULL becomes "P", a remark is
 * appended to SUB_LACK_CON, and a TB_PLATE_MANUAL entry carrying the same remark is added to the
 * shared gTPM collection. Callers therefore see side effects even when the result is true. The
 * checks also read class-level collections (gQP_STD_HEAD, orderEntities, gltRCLLW), so their
 * answers depend on what those hold at call time.
 */
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static System.Linq.Enumerable;

using SinglePlateHandle;
using SinglePlateHandle.Enity;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {

        /// <summary>
        /// Runs a fixed series of gates and returns at the first one that decides. A plate already
        /// marked "C" passes at once. Otherwise the booked standard, the inspection organisation,
        /// the marine-board flag and the rounding standard are checked in that order. A pairing
        /// reaches true only by passing every gate, ending with the ROUNDSTD lookup.
        /// </summary>
        public static bool IsSMP(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde)
        {
            // A SUB_FULL of "C" skips every later gate, including the order and standard rules. A
            // plate the other checks have set to "P" does not take this shortcut.
            if (prP_PLATE.SUB_FULL == "C")
            {
                return true;
            }
            else
            {
                    // When the plate's booked standard appears in gQP_STD_HEAD, the plate may only
                    // go to the exact order item it was booked for. Example: BOO_STDSPEC is
                    // listed, BOO_ORD_NO equals ORD_NO, but BOO_ORD_ITEM is "2" while ORD_ITEM is
                    // "3", so the result is false. If the standard is not listed, this gate is
                    // skipped.
                    if (gQP_STD_HEAD.Where(p => p.STDSPEC == prP_PLATE.BOO_STDSPEC).ToList().Count > 0)
                    {
                    if (prP_PLATE.BOO_ORD_NO == prorde.ORD_NO && prP_PLATE.BOO_ORD_ITEM == prorde.ORD_ITEM)
                    { }
                    else
                    {
                        return false;
                    }
                }
                // Any non-empty inspection organisation on the order rejects the pairing, whatever
                // its value.
                if (!string.IsNullOrEmpty(prorde.INSPECT_ORGAN))
                {
                  return false;
                }

                // The marine-board rule applies only when the order's flag is exactly "Y". The
                // comparison is ordinal, so "y" does not trigger it.
                if (!string.IsNullOrEmpty(prorde.MARINEBOARD))
                {
                    if (prorde.MARINEBOARD == "Y")
                    {
                        // The search is keyed on the plate's booked order and item, not on the
                        // order item passed in. A rejection therefore happens when the plate's
                        // booked order item is itself flagged "Y" in orderEntities.
                        if (orderEntities.Where(p => p.ORD_NO == prP_PLATE.BOO_ORD_NO && p.ORD_ITEM == prP_PLATE.BOO_ORD_ITEM && p.MARINEBOARD == "Y").ToList().Count > 0)
                        {
                           return false;
                        }
                   }
                 } 

               // This gate passes when any entry in orderEntities shares the plate's ROUNDSTD,
               // whichever order that entry belongs to. If orderEntities is empty, the result is
               // false.
               if (orderEntities.Where(p => p.ROUNDSTD == prP_PLATE.ROUNDSTD).ToList().Count == 0)
                {
                         return false;
                }
           
                else
                {
                   return true;
                }
             }
         }

        /// <summary>
        /// Compares the ultrasonic (UST) requirement of the order with the plate's UST value. There
        /// are three outcomes: a plain pass, a conditional pass that marks the plate "P" and queues
        /// a manual-review remark in gTPM, or a rejection. Every comparison uses the values after
        /// ConverDataToString, except the "GK31" test, which reads the raw order field.
        /// </summary>
        public static bool ChkFlawCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // An empty order requirement passes at once and leaves the plate untouched.
            if (!string.IsNullOrEmpty(prorder.UST_FL))
            {
                if (ConverDataToString(prorder.UST_FL) == "X")
                {//不要求UST  直接＝true
                    return true;
                }
                else
                {
                    // This branch covers a plate that carries a real UST value, meaning non-empty
                    // and not "X".
                    if (!string.IsNullOrEmpty(prP_PLATE.UST_FL) && ConverDataToString(prP_PLATE.UST_FL) != "X")
                    {//钢板信息要求   钢板信息UST有实际内容
                        // Equal converted values pass without any remark. Example: order "AB12"
                        // and plate "AB12" return true.
                        if (ConverDataToString(prorder.UST_FL) == ConverDataToString(prP_PLATE.UST_FL))
                        {
                            return true;
                        }
                        else
                        {
                            // When IS_UST is "1", a mismatch is tolerated only for an order asking
                            // for "GK31". Any other requirement is rejected on this path, even if
                            // the length rule further down would have allowed it.
                            if (prP_PLATE.IS_UST == "1")
                            {//说明进行过

                                if (prorder.UST_FL == "GK31")
                                {
                                   
                                    prP_PLATE.SUB_FULL = "P";
                                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/探伤GK31";
                                    TB_PLATE_MANUAL tLP = new TB_PLATE_MANUAL();
                                    tLP.PLATE_NO = prP_PLATE.PLATE_NO;
                                    tLP.ORD_NO = prorder.ORD_NO;
                                    tLP.ORD_ITEM = prorder.ORD_ITEM;
                                    tLP.RETURN_RESULTS = "/探伤GK31";
                                    // The remark goes both onto the plate's SUB_LACK_CON and into
                                    // gTPM. Calling this check twice for the same pair appends the
                                    // text twice and adds two entries.
                                    gTPM.Add(tLP);
                                    return true;
                                }
                                else
                                {
                                    // The COM_DATA value records which plate and order item
                                    // failed. Flaw is set to "1" before the result false is
                                    // returned.
                                    COM_DATA t32 = new COM_DATA();
                                    t32.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t32.ORD_NO = prorder.ORD_NO;
                                    t32.ORD_ITEM = prorder.ORD_ITEM;
                                    t32.Flaw = "1";

                                    return false;
                                }
                            }
                            else 
                            {
                                // When IS_UST is not "1", a mismatch is still accepted
                                // conditionally if both converted values are exactly four
                                // characters. Example: order "AB12" against plate "CD34" gives a
                                // "P" mark, a remark and true. Order "AB1" against plate "CD34"
                                // gives false.
                                if (ConverDataToString(prorder.UST_FL).Length == 4 && ConverDataToString(prP_PLATE.UST_FL).Length == 4)
                                {
                                    prP_PLATE.SUB_FULL = "P";
                                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/探伤";
                                    TB_PLATE_MANUAL tLP = new TB_PLATE_MANUAL();
                                    tLP.PLATE_NO = prP_PLATE.PLATE_NO;
                                    tLP.ORD_NO = prorder.ORD_NO;
                                    tLP.ORD_ITEM = prorder.ORD_ITEM;
                                    tLP.RETURN_RESULTS = "/探伤";
                                    gTPM.Add(tLP);
                                    //	添加提醒
                                    return true;
                                }
                                else
                                {
                                    COM_DATA t33 = new COM_DATA();
                                    t33.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t33.ORD_NO = prorder.ORD_NO;
                                    t33.ORD_ITEM = prorder.ORD_ITEM;
                                    t33.Flaw = "1";
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The plate has no UST value or holds "X" while the order requires one.
                        // The pairing is accepted conditionally, with the same "/探伤" remark used
                        // by the length rule.
                        if (string.IsNullOrEmpty(prP_PLATE.UST_FL) || ConverDataToString(prP_PLATE.UST_FL) == "X")
                        {
                            prP_PLATE.SUB_FULL = "P";
                            prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/探伤";
                            TB_PLATE_MANUAL tLP = new TB_PLATE_MANUAL();
                            tLP.PLATE_NO = prP_PLATE.PLATE_NO;
                            tLP.ORD_NO = prorder.ORD_NO;
                            tLP.ORD_ITEM = prorder.ORD_ITEM;
                            tLP.RETURN_RESULTS = "/探伤";
                            gTPM.Add(tLP);
                            return true;
                        }
                        else
                        {
                            COM_DATA t34 = new COM_DATA();
                            t34.PLATE_NO = prP_PLATE.PLATE_NO;
                            t34.ORD_NO = prorder.ORD_NO;
                            t34.ORD_ITEM = prorder.ORD_ITEM;
                            t34.Flaw = "1";

                            return false;
                        }
                    }
                }

            }
            else
            {//不要求UST  直接＝true


                return true;
            }
        }
        /// <summary>
        /// Tells whether a string parses as a decimal in the current culture. Parse errors and
        /// overflow are caught and turned into false, so the method does not throw for bad text.
        /// </summary>
        public static bool CheckNUM(string  str)
        {

            // Null or empty input returns false before any parse is attempted.
            if (str == string.Empty || str == null)
            {
                return false;
            }
            else
            {
                try
                {
                    // decimal.Parse uses NumberStyles.Number. Surrounding spaces, a leading or
                    // trailing sign and group separators are accepted, but exponents are not.
                    // Example: " -12.5 " is true, "1e5" is false, and a 40-digit number overflows
                    // and gives false.
                    decimal d = decimal.Parse(str);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Checks that each heat-treatment method the order names (HTM_METH1 to HTM_METH3) has a
        /// matching non-empty value on the plate. The steps run in order 1, 2, 3, and the first
        /// step that fails builds a COM_DATA with Heat text and returns false. Example: order
        /// HTM_METH1 "N" and HTM_METH2 "T", plate HTM_METH1 "N" and HTM_METH2 empty, PROC_CD not
        /// "XAC". Step 1 passes and step 2 returns false. An order slot left empty imposes nothing.
        /// </summary>
        public static bool ChkHeatCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
                List<ZP_CD> LSTT = gltRCLLW.Where(p => p.CD == prP_PLATE.CUR_INV).ToList();

                // The two branches on gltRCLLW.Count hold the same sequence of checks. They differ
                // only in some of the diagnostic Heat text they build.
                if (gltRCLLW.Count > 0)
                {
                  
                    // For PROC_CD "XAC" the plate is judged on its heat-treatment result fields
                    // (HTM_RLT_METH1 to HTM_RLT_METH3) instead of its planned HTM_METH fields.
                    if (prP_PLATE.PROC_CD == "XAC")
                    {//C级中断   要求热处理  判断C级中断与原热处理要求是否一致
                        // A step can fail only when the order slot has a value and the matching
                        // plate field is empty. Inside the both-filled path, only emptiness is
                        // compared, not the text of the two values.
                        if (!string.IsNullOrEmpty(prorder.HTM_METH1))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH1) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1)))
                                {
                                    COM_DATA t35 = new COM_DATA();
                                    t35.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t35.ORD_NO = prorder.ORD_NO;
                                    t35.ORD_ITEM = prorder.ORD_ITEM;
                                    // The Heat text records the two emptiness flags as .NET
                                    // booleans. Example:
                                    // "order.HTM_METH1=False;P_PLATE.HTM_RLT_METH1=True".
                                    t35.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));
                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t36 = new COM_DATA();
                                t36.PLATE_NO = prP_PLATE.PLATE_NO;
                                t36.ORD_NO = prorder.ORD_NO;
                                t36.ORD_ITEM = prorder.ORD_ITEM;
                                t36.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));
                                return false;
                            }
                        }


                        // Step 2 follows the same pattern as step 1 for the second method slot. It
                        // is reached only if step 1 did not return.
                        if (!string.IsNullOrEmpty(prorder.HTM_METH2))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH2) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2)))
                                {
                                    COM_DATA t37 = new COM_DATA();
                                    t37.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t37.ORD_NO = prorder.ORD_NO;
                                    t37.ORD_ITEM = prorder.ORD_ITEM;
                                    t37.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_RLT_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2));
                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t38 = new COM_DATA();
                                t38.PLATE_NO = prP_PLATE.PLATE_NO;
                                t38.ORD_NO = prorder.ORD_NO;
                                t38.ORD_ITEM = prorder.ORD_ITEM;
                                t38.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));
                                return false;
                            }
                        }


                        // Step 3 is the last gate. Passing it ends the "XAC" branch and leads to
                        // the final true.
                        if (!string.IsNullOrEmpty(prorder.HTM_METH3))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH3) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3)))
                                {
                                    COM_DATA t39 = new COM_DATA();
                                    t39.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t39.ORD_NO = prorder.ORD_NO;
                                    t39.ORD_ITEM = prorder.ORD_ITEM;
                                    t39.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_RLT_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3));
                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t310 = new COM_DATA();
                                t310.PLATE_NO = prP_PLATE.PLATE_NO;
                                t310.ORD_NO = prorder.ORD_NO;
                                t310.ORD_ITEM = prorder.ORD_ITEM;
                                t310.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));
                                return false;
                            }
                        }



                    }
                    else
                    {

                        // Plates with any other PROC_CD, including null, are judged on their
                        // planned HTM_METH fields.
                        if (!string.IsNullOrEmpty(prorder.HTM_METH1))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH1))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH1) == string.IsNullOrEmpty(prP_PLATE.HTM_METH1)))
                                {
                                    COM_DATA t311 = new COM_DATA();
                                    t311.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t311.ORD_NO = prorder.ORD_NO;
                                    t311.ORD_ITEM = prorder.ORD_ITEM;
                                    t311.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t312 = new COM_DATA();
                                t312.PLATE_NO = prP_PLATE.PLATE_NO;
                                t312.ORD_NO = prorder.ORD_NO;
                                t312.ORD_ITEM = prorder.ORD_ITEM;
                                t312.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                return false;
                            }
                        }



                        if (!string.IsNullOrEmpty(prorder.HTM_METH2))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH2))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH2) == string.IsNullOrEmpty(prP_PLATE.HTM_METH2)))
                                {
                                    COM_DATA t313 = new COM_DATA();
                                    t313.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t313.ORD_NO = prorder.ORD_NO;
                                    t313.ORD_ITEM = prorder.ORD_ITEM;
                                    t313.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_METH2));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t314 = new COM_DATA();
                                t314.PLATE_NO = prP_PLATE.PLATE_NO;
                                t314.ORD_NO = prorder.ORD_NO;
                                t314.ORD_ITEM = prorder.ORD_ITEM;
                                t314.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                return false;
                            }
                        }



                        if (!string.IsNullOrEmpty(prorder.HTM_METH3))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH3))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH3) == string.IsNullOrEmpty(prP_PLATE.HTM_METH3)))
                                {
                                    COM_DATA t315 = new COM_DATA();
                                    t315.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t315.ORD_NO = prorder.ORD_NO;
                                    t315.ORD_ITEM = prorder.ORD_ITEM;
                                    t315.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_METH3));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t316 = new COM_DATA();
                                t316.PLATE_NO = prP_PLATE.PLATE_NO;
                                t316.ORD_NO = prorder.ORD_NO;
                                t316.ORD_ITEM = prorder.ORD_ITEM;
                                t316.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                return false;
                            }
                        } 
                    } 


                }
                else
                {
                    // This branch runs when gltRCLLW is empty and repeats the "XAC" and non-"XAC"
                    // split above, step for step.
                    if (prP_PLATE.PROC_CD == "XAC")
                    {//C级中断   要求热处理  判断C级中断与原热处理要求是否一致
                        if (!string.IsNullOrEmpty(prorder.HTM_METH1))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH1) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1)))
                                {
                                    COM_DATA t317 = new COM_DATA();
                                    t317.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t317.ORD_NO = prorder.ORD_NO;
                                    t317.ORD_ITEM = prorder.ORD_ITEM;
                                    t317.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t318 = new COM_DATA();
                                t318.PLATE_NO = prP_PLATE.PLATE_NO;
                                t318.ORD_NO = prorder.ORD_NO;
                                t318.ORD_ITEM = prorder.ORD_ITEM;
                                t318.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_RLT_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH1));

                                return false;
                            }
                        }


                        if (!string.IsNullOrEmpty(prorder.HTM_METH2))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH2) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2)))
                                {
                                    COM_DATA t319 = new COM_DATA();
                                    t319.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t319.ORD_NO = prorder.ORD_NO;
                                    t319.ORD_ITEM = prorder.ORD_ITEM;
                                    t319.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_RLT_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t320 = new COM_DATA();
                                t320.PLATE_NO = prP_PLATE.PLATE_NO;
                                t320.ORD_NO = prorder.ORD_NO;
                                t320.ORD_ITEM = prorder.ORD_ITEM;
                                t320.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_RLT_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH2));

                                return false;
                            }
                        }


                        if (!string.IsNullOrEmpty(prorder.HTM_METH3))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH3) == string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3)))
                                {
                                    COM_DATA t321 = new COM_DATA();
                                    t321.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t321.ORD_NO = prorder.ORD_NO;
                                    t321.ORD_ITEM = prorder.ORD_ITEM;
                                    t321.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_RLT_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t322 = new COM_DATA();
                                t322.PLATE_NO = prP_PLATE.PLATE_NO;
                                t322.ORD_NO = prorder.ORD_NO;
                                t322.ORD_ITEM = prorder.ORD_ITEM;
                                t322.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_RLT_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_RLT_METH3));
                                return false;
                            }
                        }



                    }
                    else
                    {

                        // For the non-"XAC" path the same three steps compare the order methods
                        // with the plate's HTM_METH fields.
                        if (!string.IsNullOrEmpty(prorder.HTM_METH1))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH1))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH1) == string.IsNullOrEmpty(prP_PLATE.HTM_METH1)))
                                {
                                    COM_DATA t323 = new COM_DATA();
                                    t323.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t323.ORD_NO = prorder.ORD_NO;
                                    t323.ORD_ITEM = prorder.ORD_ITEM;
                                    t323.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t324 = new COM_DATA();
                                t324.PLATE_NO = prP_PLATE.PLATE_NO;
                                t324.ORD_NO = prorder.ORD_NO;
                                t324.ORD_ITEM = prorder.ORD_ITEM;
                                t324.Heat = string.Format("order.HTM_METH1={0};P_PLATE.HTM_METH1={1}", string.IsNullOrEmpty(prorder.HTM_METH1), string.IsNullOrEmpty(prP_PLATE.HTM_METH1));

                                return false;
                            }
                        }



                        if (!string.IsNullOrEmpty(prorder.HTM_METH2))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH2))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH2) == string.IsNullOrEmpty(prP_PLATE.HTM_METH2)))
                                {
                                    COM_DATA t325 = new COM_DATA();
                                    t325.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t325.ORD_NO = prorder.ORD_NO;
                                    t325.ORD_ITEM = prorder.ORD_ITEM;
                                    t325.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_METH2));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t326 = new COM_DATA();
                                t326.PLATE_NO = prP_PLATE.PLATE_NO;
                                t326.ORD_NO = prorder.ORD_NO;
                                t326.ORD_ITEM = prorder.ORD_ITEM;
                                t326.Heat = string.Format("order.HTM_METH2={0};P_PLATE.HTM_METH2={1}", string.IsNullOrEmpty(prorder.HTM_METH2), string.IsNullOrEmpty(prP_PLATE.HTM_METH2));

                                return false;
                            }
                        }



                        if (!string.IsNullOrEmpty(prorder.HTM_METH3))
                        {
                            if (!string.IsNullOrEmpty(prP_PLATE.HTM_METH3))
                            {
                                if (!(string.IsNullOrEmpty(prorder.HTM_METH3) == string.IsNullOrEmpty(prP_PLATE.HTM_METH3)))
                                {
                                    COM_DATA t327 = new COM_DATA();
                                    t327.PLATE_NO = prP_PLATE.PLATE_NO;
                                    t327.ORD_NO = prorder.ORD_NO;
                                    t327.ORD_ITEM = prorder.ORD_ITEM;
                                    t327.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_METH3));

                                    return false;
                                }
                            }
                            else
                            {
                                COM_DATA t328 = new COM_DATA();
                                t328.PLATE_NO = prP_PLATE.PLATE_NO;
                                t328.ORD_NO = prorder.ORD_NO;
                                t328.ORD_ITEM = prorder.ORD_ITEM;
                                t328.Heat = string.Format("order.HTM_METH3={0};P_PLATE.HTM_METH3={1}", string.IsNullOrEmpty(prorder.HTM_METH3), string.IsNullOrEmpty(prP_PLATE.HTM_METH3));
                                return false;
                            }
                        }
                    }




                }


                // Reached only when every required method slot found a non-empty plate field. No
                // remark is added and the plate is not modified.
                return true;
        }
        public static bool ChkPlatCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            return true;
        }

        public  static bool ChkPackCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {



            return true;
        }

        public static bool ChkUseCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            return true;
        }
        /// <summary>
        /// Compares the order's trim requirement (TRIM_FL) with the plate's value. Equal values
        /// pass. Different values are rejected with a COM_DATA whose Cut is "1". A plate with no
        /// value is accepted conditionally with a "/切边" remark.
        /// </summary>
        public static bool ChkCutCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // An order with no trim requirement passes without looking at the plate.
            if (!string.IsNullOrEmpty(prorder.TRIM_FL))
            {
                if (!string.IsNullOrEmpty(prP_PLATE.TRIM_FL))
                {
                    // The comparison is ordinal and case-sensitive. Example: order "Y" against
                    // plate "Y" is true, while "Y" against "y" goes to the rejection path.
                    if (prorder.TRIM_FL == prP_PLATE.TRIM_FL)
                    {
                        return true;
                    }
                    else
                    {
                        // The COM_DATA value names the plate and the order item whose trim values
                        // differ, with Cut set to "1".
                        COM_DATA t331 = new COM_DATA();
                        t331.PLATE_NO = prP_PLATE.PLATE_NO;
                        t331.ORD_NO = prorder.ORD_NO;
                        t331.ORD_ITEM = prorder.ORD_ITEM;
                        t331.Cut = "1";
                        return false;
                    }
                }
                else
                {
                    // An order that needs trimming paired with a plate that has no TRIM_FL is
                    // accepted conditionally. The remark is appended to SUB_LACK_CON, an entry is
                    // queued in gTPM and SUB_FULL becomes "P". Example: order "Y" with a null
                    // plate value returns true and adds one gTPM entry per call.
                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/切边";
                    TB_PLATE_MANUAL tLP = new TB_PLATE_MANUAL();
                    tLP.PLATE_NO = prP_PLATE.PLATE_NO;
                    tLP.ORD_NO = prorder.ORD_NO;
                    tLP.ORD_ITEM = prorder.ORD_ITEM;
                    tLP.RETURN_RESULTS = "/切边";
                    gTPM.Add(tLP);
                    // SUB_FULL is set after the remark is queued, the reverse of the order used in
                    // ChkFlawCom. Both paths leave the plate and gTPM in the same state.
                    prP_PLATE.SUB_FULL = "P";

                    return true;
                }
            }
            else
            {
                return true;

            }
        }
    }
}
