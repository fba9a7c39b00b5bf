/*
 * Wraps service queries for test-result tables and checks a plate's chemistry against an order
 * item. Each Get method starts with an empty list and replaces it with what SerSurMatSubService
 * returns for the given where-text. On an exception it logs through logger and returns the empty
 * list, so callers never see the exception. ChkChemCom reads the class's shared collections (order
 * chemistry limits, slabs, heat analyses and their FP counterparts) and returns false on the first
 * limit it cannot satisfy. It also writes into the plate it is given and adds manual-handling
 * records to gTPM when analysis data is absent, so it has side effects even when it returns true.
 */
using log4net;
using SinglePlateHandle;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using dorrodor.IPD.Service.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using System.Collections;


namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 取得PLATE拉伸的数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public static IList<QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR(string strWHerePlate)
        {
            // The empty list is the fallback result. If the service call throws, the assignment
            // below never runs and the caller receives this list.
            IList<QP_TEST_RSLT_HR> QP_TEST_RSLT_HR_Rs = new List<QP_TEST_RSLT_HR>();

            try
            {
                // The where-text is passed through unchanged, so any filtering it expresses is
                // applied by the service.
                QP_TEST_RSLT_HR_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HR(strWHerePlate);

            }
            catch (Exception ex)
            {

                // The exception is logged and swallowed, so the caller cannot tell a failed query
                // from a query that matched nothing.
                logger.Error("GetQP_TEST_RSLT_HR 报错 : ", ex);
            }

            // Whatever the service returned is handed back as is, including null if that is what
            // it returned.
            return QP_TEST_RSLT_HR_Rs;
        }

        /// <summary>
        /// 取得PLATE拉伸的数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public static IList<QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ(string strWHerePlate)
        {
            // Same pattern as GetQP_TEST_RSLT_HR, but for the HZ result type: the service result
            // on success, an empty list after a logged failure.
            IList<QP_TEST_RSLT_HZ> QP_TEST_RSLT_HZ_Rs = new List<QP_TEST_RSLT_HZ>();

            try
            {
                QP_TEST_RSLT_HZ_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HZ(strWHerePlate);
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HZ 报错 : ", ex);
            }

            return QP_TEST_RSLT_HZ_Rs;
        }

        /// <summary>
        /// Fetches HA rows through the service's SLAB query. The HB through HN methods below follow
        /// the same shape and differ only in entity type and service method.
        /// </summary>
        public static IList<QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HA> QP_TEST_RSLT_HA_Rs = new List<QP_TEST_RSLT_HA>();

            try
            {
                QP_TEST_RSLT_HA_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HA_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HA_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HA_Rs;
        }
        public static IList<QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HB> QP_TEST_RSLT_HB_Rs = new List<QP_TEST_RSLT_HB>();

            try
            {
                QP_TEST_RSLT_HB_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HB_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HB_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HB_Rs;
        }

        public static IList<QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HC> QP_TEST_RSLT_HC_Rs = new List<QP_TEST_RSLT_HC>();

            try
            {
                QP_TEST_RSLT_HC_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HC_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HC_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HC_Rs;
        }

        public static IList<QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HD> QP_TEST_RSLT_HD_Rs = new List<QP_TEST_RSLT_HD>();

            try
            {
                QP_TEST_RSLT_HD_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HD_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HD_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HD_Rs;
        }
        public static IList<QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HE> QP_TEST_RSLT_HE_Rs = new List<QP_TEST_RSLT_HE>();

            try
            {
                QP_TEST_RSLT_HE_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HE_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HE_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HE_Rs;
        }
        public static IList<QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HF> QP_TEST_RSLT_HF_Rs = new List<QP_TEST_RSLT_HF>();

            try
            {
                QP_TEST_RSLT_HF_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HF_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HF_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HF_Rs;
        }
        public static IList<QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HJ> QP_TEST_RSLT_HJ_Rs = new List<QP_TEST_RSLT_HJ>();

            try
            {
                QP_TEST_RSLT_HJ_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HJ_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HJ_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HJ_Rs;
        }
        public static IList<QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HK> QP_TEST_RSLT_HK_Rs = new List<QP_TEST_RSLT_HK>();

            try
            {
                QP_TEST_RSLT_HK_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HK_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HK_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HK_Rs;
        }
        public static IList<QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HM> QP_TEST_RSLT_HM_Rs = new List<QP_TEST_RSLT_HM>();

            try
            {
                QP_TEST_RSLT_HM_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HM_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HM_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HM_Rs;
        }
        public static IList<QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN_SLAB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HN> QP_TEST_RSLT_HN_Rs = new List<QP_TEST_RSLT_HN>();

            try
            {
                QP_TEST_RSLT_HN_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HN_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HN_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HN_Rs;
        }


        /// <summary>
        /// 取得SLAB拉伸的数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public static IList<QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR_SLAB(string strWHerePlate)
        {
            // SLAB counterpart of GetQP_TEST_RSLT_HR: the same entity type, a different service
            // query, and the same empty-list fallback.
            IList<QP_TEST_RSLT_HR> QP_TEST_RSLT_HR_Rs = new List<QP_TEST_RSLT_HR>();

            try
            {
                QP_TEST_RSLT_HR_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HR_SLAB(strWHerePlate);

            }
            catch (Exception ex)
            {

                logger.Error("GetQP_TEST_RSLT_HR_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HR_Rs;
        }

        /// <summary>
        /// 取得SLAB拉伸的数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public static IList<QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ_SLAB(string strWHerePlate)
        {
            // SLAB counterpart of GetQP_TEST_RSLT_HZ, with the same logging and empty-list
            // fallback.
            IList<QP_TEST_RSLT_HZ> QP_TEST_RSLT_HZ_Rs = new List<QP_TEST_RSLT_HZ>();

            try
            {
                QP_TEST_RSLT_HZ_Rs = SerSurMatSubService.GetQP_TEST_RSLT_HZ_SLAB(strWHerePlate);
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HZ_SLAB 报错 : ", ex);
            }

            return QP_TEST_RSLT_HZ_Rs;
        }


       /// <summary>
       /// 化学成分对比判定
       /// </summary>
       /// <param name="prP_PLATE"></param>
       /// <param name="prorde"></param>
       /// <returns></returns>
        public static bool ChkChemCom(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorde)
        {
                      
            // Chemistry limits for this order item drive the first check loop. An empty set sends
            // the method to the else branch, which returns false.
            List<QP_QLTY_CHEM> ptemp_QP_QLTY_CHEM = gQP_QLTY_CHEM.Where(p => p.ORD_NO == prorde.ORD_NO
                                  && p.ORD_ITEM == prorde.ORD_ITEM).ToList();

            // The heat number comes from the first slab whose SLAB_NO matches the plate. With no
            // matching slab it is the empty string, and the analysis filters below then compare
            // against that.
            string strHeatNo =  gFP_SLAB.Where(p => p.SLAB_NO == prP_PLATE.SLAB_NO).ToList().Count>0? gFP_SLAB.Where(p => p.SLAB_NO == prP_PLATE.SLAB_NO).ToList().First().HEAT_NO:""; 


            // Heat analysis rows for the heat. When there are none, the branch below treats the
            // plate as missing data rather than as a failure.
            List<QP_CHEM_RSLT> ptemp_QP_CHEM_RSLT = gQP_CHEM_RSLT.Where(p => p.HEAT_NO == strHeatNo).ToList();


            // FP limits for the same order item. The second loop runs only when this set is not
            // empty.
            List<QP_QLTY_CHEM_FP> ptemp_QP_QLTY_CHEM_FP = gQP_QLTY_CHEM_FP.Where(p => p.ORD_NO == prorde.ORD_NO
                                  && p.ORD_ITEM == prorde.ORD_ITEM).ToList();

            // FP results are tied to the heat by the first eight characters of SMP_NO. This filter
            // runs outside any try, so an SMP_NO shorter than eight characters makes Substring
            // throw out of the method.
            List<QP_CHEM_RSLT_FP> ptemp_QP_CHEM_RSLT_FP = gQP_CHEM_RSLT_FP.Where(p => p.SMP_NO.Substring(0,8) == strHeatNo).ToList();






            // A heat with no analysis rows marks the plate incomplete ("P"), adds to the lack list
            // and queues a manual-handling record, then returns true without checking the order
            // limits below.
            if (ptemp_QP_CHEM_RSLT.Count == 0)
            {
                prP_PLATE.SUB_FULL = "P";
                // The lack text is appended after a "/" separator, so repeated calls on the same
                // plate accumulate entries.
                prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/" + "化学成分";
                TB_PLATE_MANUAL pTB1 = new TB_PLATE_MANUAL();
                pTB1.PLATE_NO = prP_PLATE.PLATE_NO;
                pTB1.ORD_NO = prorde.ORD_NO;
                pTB1.ORD_ITEM = prorde.ORD_ITEM;
                pTB1.RETURN_RESULTS = "/" + "取样";
                // gTPM collects these records; the plate number and order item identify the plate
                // that needs manual sampling.
                gTPM.Add(pTB1);
                return true;
            }


            // A plate can only pass when its order item defines at least one chemistry limit.
            if (ptemp_QP_QLTY_CHEM.Count > 0)
            {

                foreach (QP_QLTY_CHEM itemQP_QLTY_CHEM in ptemp_QP_QLTY_CHEM)
                {
                    try
                    {
                        // ToUpper makes the CEQ test case-insensitive, but the match key built
                        // next keeps the original case of the code.
                        if (itemQP_QLTY_CHEM.CHEM_COMP_CD.ToUpper() == "CEQ")
                        {
                            // For CEQ the key is the code plus the converted formula, trimmed. A
                            // result matches only if its own code and formula give the same key
                            // and its value lies within CHEM_COMP_MIN and CHEM_COMP_MAX, both
                            // bounds inclusive.
                            string strCEQ = (itemQP_QLTY_CHEM.CHEM_COMP_CD + ConverDataToString(itemQP_QLTY_CHEM.FOMULA_CD)).Trim();
                            List<QP_CHEM_RSLT> ptemp_QP_CHEM_RSLT_mp = ptemp_QP_CHEM_RSLT.Where(p => Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MIN)<=Convert.ToDecimal(p.CHEM_RSLT)  && Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MAX) >= Convert.ToDecimal(p.CHEM_RSLT) && strCEQ == (p.CHEM_COMP_CD + ConverDataToString(p.FOMULA_CD)).Trim()).ToList();
                            // One matching result is enough; a count of zero means no analysis row
                            // fits this limit.
                            if (ptemp_QP_CHEM_RSLT_mp.Count == 0)
                            {
                                COM_DATA pCOM_DATA = new COM_DATA();
                                pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                                pCOM_DATA.ORD_NO = prorde.ORD_NO;
                                pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                                pCOM_DATA.Chem = "1";
                                return false;
                            }
                        }
                        else
                        {
                            // Other elements accept a result whose code equals either the limit's
                            // code alone or its code and formula joined, with the same inclusive
                            // range. Example: a limit with code "A", formula "B", min 0.10 and max
                            // 0.20 accepts a result coded "AB" or "A" at 0.15, but not one at
                            // 0.25.
                            List<QP_CHEM_RSLT> ptemp_QP_CHEM_RSLT_mp = ptemp_QP_CHEM_RSLT.Where(p => Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MIN) <= Convert.ToDecimal(p.CHEM_RSLT) && Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MAX) >= Convert.ToDecimal(p.CHEM_RSLT) && (itemQP_QLTY_CHEM.CHEM_COMP_CD + itemQP_QLTY_CHEM.FOMULA_CD == p.CHEM_COMP_CD || itemQP_QLTY_CHEM.CHEM_COMP_CD == p.CHEM_COMP_CD)).ToList();
                            if (ptemp_QP_CHEM_RSLT_mp.Count == 0)
                            {
                                // Only a completely absent N reading is treated as missing data.
                                // The plate is marked incomplete and queued, and the loop moves on
                                // to the next limit, so the method can still return true. An N
                                // reading outside its range goes to the else branch and fails.
                                if(itemQP_QLTY_CHEM.CHEM_COMP_CD =="N" && ptemp_QP_CHEM_RSLT.Where(p => p.CHEM_COMP_CD == "N").ToList().Count == 0)
                                {
                                    prP_PLATE.SUB_FULL = "P";
                                    prP_PLATE.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON + "/" + "化学成分N";
                                    TB_PLATE_MANUAL pTB1 = new TB_PLATE_MANUAL();
                                    pTB1.PLATE_NO = prP_PLATE.PLATE_NO;
                                    pTB1.ORD_NO = prorde.ORD_NO;
                                    pTB1.ORD_ITEM = prorde.ORD_ITEM;
                                    pTB1.RETURN_RESULTS = "/" + "化学成分N";
                                    gTPM.Add(pTB1);
                                }
                                else
                                {

                                    COM_DATA pCOM_DATA = new COM_DATA();
                                    pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                                    pCOM_DATA.ORD_NO = prorde.ORD_NO;
                                    pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                                    pCOM_DATA.Chem = "1";
                                    return false;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception inside a check, such as a limit or result value that
                        // Convert.ToDecimal cannot parse, counts as a failed check and returns
                        // false.
                        COM_DATA pCOM_DATA = new COM_DATA();
                        pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                        pCOM_DATA.ORD_NO = prorde.ORD_NO;
                        pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                        pCOM_DATA.Chem = "1";
                        return false;
                    }
                }
            }
            else
            {
                COM_DATA pCOM_DATA = new COM_DATA();
                pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                pCOM_DATA.ORD_NO = prorde.ORD_NO;
                pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                pCOM_DATA.Chem = "1";
                return false;
            }



            // FP limits are optional: when there are none, control goes straight to returning
            // true.
            if (ptemp_QP_QLTY_CHEM_FP.Count > 0)
            {
                foreach (QP_QLTY_CHEM_FP itemQP_QLTY_CHEM in ptemp_QP_QLTY_CHEM_FP)
                {
                    try
                    {

                        // First FP test: some FP result with the same code and a value inside the
                        // inclusive range must exist.
                        List<QP_CHEM_RSLT_FP> ptemp_QP_CHEM_RSLT_mp = ptemp_QP_CHEM_RSLT_FP.Where(p => Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MIN) <= Convert.ToDecimal(p.CHEM_RSLT) && Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MAX) >= Convert.ToDecimal(p.CHEM_RSLT) && itemQP_QLTY_CHEM.CHEM_COMP_CD == p.CHEM_COMP_CD).ToList();
                        if (ptemp_QP_CHEM_RSLT_mp.Count == 0)
                        {
                            COM_DATA pCOM_DATA = new COM_DATA();
                            pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                            pCOM_DATA.ORD_NO = prorde.ORD_NO;
                            pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                            pCOM_DATA.Chem = "1";
                            return false;
                        }
                        else if(ptemp_QP_CHEM_RSLT_mp.Count>0)
                        {
                            // Each in-range result that carries a formula triggers a second check
                            // against the limit's formula.
                            foreach(QP_CHEM_RSLT_FP itemQP_CHEM_RSLT_FP in ptemp_QP_CHEM_RSLT_mp)
                            {
                                if(itemQP_CHEM_RSLT_FP.FOMULA_CD != null)
                                {
                                    // This second query checks only the upper bound, requires the
                                    // result's formula to equal the limit's, and searches all FP
                                    // results of the heat, not only the in-range ones. Example: a
                                    // limit with max 0.20 and formula "F" needs some result with
                                    // that code, formula "F" and a value of 0.20 or less.
                                    List<QP_CHEM_RSLT_FP> ptemp_QP_CHEM_RSLT_fp = ptemp_QP_CHEM_RSLT_FP.Where(p => Convert.ToDecimal(itemQP_QLTY_CHEM.CHEM_COMP_MAX) >= Convert.ToDecimal(p.CHEM_RSLT) && itemQP_QLTY_CHEM.CHEM_COMP_CD == p.CHEM_COMP_CD && p.FOMULA_CD== itemQP_QLTY_CHEM.FOMULA_CD).ToList();
                                    if (ptemp_QP_CHEM_RSLT_fp.Count == 0)
                                    {
                                        COM_DATA pCOM_DATA = new COM_DATA();
                                        pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                                        pCOM_DATA.ORD_NO = prorde.ORD_NO;
                                        pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                                        pCOM_DATA.Chem = "1";
                                        return false;
                                    }
                                }
                            }
                        }
                        
                    }
                    catch (Exception)
                    {
                        // As in the first loop, an exception while evaluating an FP limit is
                        // treated as a failed check.
                        COM_DATA pCOM_DATA = new COM_DATA();
                        pCOM_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
                        pCOM_DATA.ORD_NO = prorde.ORD_NO;
                        pCOM_DATA.ORD_ITEM = prorde.ORD_ITEM;
                        pCOM_DATA.Chem = "1";
                        return false;
                    }
                }
            };

            // Reaching this line means every order limit matched, or only N was absent, and every
            // FP limit passed. A plate marked "P" above still returns true here.
            return true;

        }
    }
}
