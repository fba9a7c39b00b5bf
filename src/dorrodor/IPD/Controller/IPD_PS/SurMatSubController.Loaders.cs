/*
 * Wraps read-only queries in SerSurMatSubService behind static methods that never throw to their
 * callers. Each method starts with an empty List<T>, replaces it with whatever the matching
 * service method returns, and returns it. If the service throws, logger.Error records a message
 * and the exception, and the empty list from the start is returned instead. So an empty result can
 * mean either no rows or a failed query. The methods share only the static service and logger and
 * need no call order. Only GetStandGroup also opens an object from ObjectContainer around its
 * call.
 */
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Service;
using dorrodor.IPD.Service.IPD_PS;
using log4net;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;


namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        #region 查询语句

        public static IList<TB_STDSPEC> GetSTDSPEC_Only_One()
        {
            // The empty list is the fallback result. It is replaced, not filled, when the service
            // returns, so its contents never mix with the service's rows.
            IList<TB_STDSPEC> iList = new List<TB_STDSPEC>();
            try
            {
                // The returned reference is passed back as it is. If the service itself returns
                // null, iList becomes null and this method returns null; the empty list covers
                // only the exception path.
                iList = SerSurMatSubService.GetSTDSPEC_Only_One();
            }
            catch (Exception e)
            {

                // Catching Exception turns every kind of failure into a log line. Execution then
                // falls through to the return, so the caller gets the empty list from above and
                // has no way to learn that the call failed.
                logger.Error("GetSTDSPEC_Only_One 报错 : ", e);
            }
            return iList;
        }
        //从板坯库存中获取信息
        public static IList<GP_PLATE> GetSurplusMaterial(string strWHerePlate, string strNotinPlate = null)
        {
            // The shape of this method is repeated by every method in this file; only the element
            // type, the arguments and the service method differ.
            IList<GP_PLATE> iList = new List<GP_PLATE>();
            try
            {
                // Both strings reach the service unchanged; nothing here checks, trims or combines
                // them. When strNotinPlate is omitted, null is forwarded, and how null is handled
                // is up to the service.
                iList = SerSurMatSubService.GetAllMat(strWHerePlate, strNotinPlate);
            }
            catch (Exception e)
            {
                // Only a fixed text and the exception are logged, not strWHerePlate or
                // strNotinPlate. Reproducing a failure therefore needs the caller's inputs.
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }
        //从板坯库存中获取信息
        public static IList<GP_PLATE> GetSurplusMaterial1(string strWHerePlate,string str, string strNotinPlate = null)
        {
            // Unlike GetSurplusMaterial, this overload carries a third string, str. It sits
            // between the plate filter and the exclusion string.
            IList<GP_PLATE> iList = new List<GP_PLATE>();
            try
            {
                // Forwarded in the same order to GetAllMat1 rather than GetAllMat. The middle
                // argument str has no default, so callers must always supply it.
                iList = SerSurMatSubService.GetAllMat1(strWHerePlate,str, strNotinPlate);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }
        //从板坯库存中获取下拉信息
        public static IList<GP_SMP_NO> GetGP_SMP_NO(string strWHerePlate, string strNotinPlate = null)
        {
            // Takes the same pair of filter strings as GetSurplusMaterial but yields GP_SMP_NO
            // items instead of GP_PLATE rows.
            IList<GP_SMP_NO> iList = new List<GP_SMP_NO>();
            try
            {
                // The optional strNotinPlate defaults to null here as well and is forwarded
                // without change.
                iList = SerSurMatSubService.GetGP_SMP_NO(strWHerePlate, strNotinPlate);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }
        public static IList<CP_REP_HIS> GetREP_TYP()
        {
            // No filter argument exists, so every call asks the service for the same CP_REP_HIS
            // set.
            IList<CP_REP_HIS> iList = new List<CP_REP_HIS>();
            try
            {
                // Because nothing is passed in, repeated calls differ only if the underlying data
                // changes between them.
                iList = SerSurMatSubService.GetREP_TYP();
            }
            catch (Exception e)
            {
                logger.Error("GetREP_TYP 报错 : ", e);
            }
            return iList;
        }
        //从NI中获取信息
        public static IList<GP_STLGRD> GetNI()
        {
            // GetNI has no parameters and returns GP_STLGRD items, so its result is the same for
            // every caller.
            IList<GP_STLGRD> iList = new List<GP_STLGRD>();
            try
            {
                iList = SerSurMatSubService.GetNI();
            }
            catch (Exception e)
            {
                logger.Error("GetNI 报错 : ", e);
            }
            return iList;
        }
        //从板坯库存中获取信息
        public static IList<GP_PLATE> GetAllCGB(string strWHerePlate, string strNotinPlate = null)
        {
            // Same signature as GetSurplusMaterial and the same GP_PLATE element type, but it is
            // served by GetAllCGB, so the two can return different plate sets for identical
            // filters.
            IList<GP_PLATE> iList = new List<GP_PLATE>();
            try
            {
                iList = SerSurMatSubService.GetAllCGB(strWHerePlate, strNotinPlate);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }




        public static IList<GP_PLATE> GetGP_PLATE(string strNotinPlate = null)
        {
            // Only the exclusion string is accepted; there is no include filter at this level.
            IList<GP_PLATE> iList = new List<GP_PLATE>();
            try
            {
                // Calling with no argument forwards null, which leaves the choice of rows entirely
                // to the service.
                iList = SerSurMatSubService.GetGP_PLATE(strNotinPlate);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }






        public static IList<BP_ORDER_ITEM> GetOrders(string strWHereOrd, string str, string strSpecialOrd)
        {
            // The controller name and the service name differ here. GetOrders calls the service's
            // GetOrder with three strings, while GetOrdersa further down calls the service's
            // GetOrders with two. Keep this mapping in mind when renaming either side.
            IList<BP_ORDER_ITEM> iList = new List<BP_ORDER_ITEM>();
            try
            {
                // Argument order is kept as strWHereOrd, str, strSpecialOrd. Swapping them at a
                // call site compiles silently because all three are strings.
                iList = SerSurMatSubService.GetOrder(strWHereOrd, str, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }
        //从订单中获取信息
        public static IList<BP_ORDER_ITEM2> GetOrderNow(string orderNow)
        {
            // The element type is BP_ORDER_ITEM2, not BP_ORDER_ITEM, so results of this method
            // cannot be mixed into lists from GetOrders or GetOrder1 without conversion.
            IList<BP_ORDER_ITEM2> iList = new List<BP_ORDER_ITEM2>();
            try
            {
                // The single orderNow string is forwarded unchanged to the service method of the
                // same name.
                iList = SerSurMatSubService.GetOrderNow(orderNow);
            }
            catch (Exception e)
            {
                logger.Error("GetOrderNow 报错 : ", e);
            }
            return iList;
        }

        public static IList<BP_ORDER_ITEM> GetOrder1(string strWHereOrd, string str, string strSpecialOrd)
        {
            // Same three-string shape and element type as GetOrders, but served by the service's
            // GetOrder1 instead of GetOrder.
            IList<BP_ORDER_ITEM> iList = new List<BP_ORDER_ITEM>();
            try
            {
                iList = SerSurMatSubService.GetOrder1(strWHereOrd, str, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetOrder1 报错 : ", e);
            }
            return iList;
        }

        #region 获取质批-表面
        /// <summary>
        /// 获取质批-表面
        /// </summary>
        /// <returns></returns>
        public static IList<ZP_CD> GetZP_CD()
        {
            // GetZP_CD, GetDZBWar and GetRCLLW all return ZP_CD lists from different service
            // methods, so code that handles one of them can handle all three.
            IList<ZP_CD> iList = new List<ZP_CD>();
            try
            {
                iList = SerSurMatSubService.GetZP_CD();
            }
            catch (Exception e)
            {
                // The logged text is the same in all three ZP_CD loaders, so the stack trace is
                // what tells their failures apart in the log.
                logger.Error("ZP_CD 报错 : ", e);
            }
            return iList;
        }
        #endregion
        #region 获取质批-锻造本部
        /// <summary>
        /// 获取质批-锻造本部
        /// </summary>
        /// <returns></returns>
        public static IList<ZP_CD> GetDZBWar()
        {
            IList<ZP_CD> iList = new List<ZP_CD>();
            try
            {
                // This is the second of the three ZP_CD sources. It takes no arguments, so every
                // call yields the same query.
                iList = SerSurMatSubService.GetDZBWar();
            }
            catch (Exception e)
            {
                logger.Error("ZP_CD 报错 : ", e);
            }
            return iList;
        }
        #endregion


        #region 获取质批-日常力学
        /// <summary>
        /// 获取质批-日常力学
        /// </summary>
        /// <returns></returns>
        public static IList<ZP_CD> GetRCLLW()
        {
            IList<ZP_CD> iList = new List<ZP_CD>();
            try
            {
                // This is the third ZP_CD source. Like the other two, an empty list here may also
                // mean a swallowed failure.
                iList = SerSurMatSubService.GetRCLLW();
            }
            catch (Exception e)
            {
                logger.Error("ZP_CD 报错 : ", e);
            }
            return iList;
        }
        #endregion
        #region 获取厚度偏差表
        /// <summary>
        /// 获取厚度偏差表
        /// </summary>
        /// <returns></returns>
        public static IList<THK_TOLER_INTER> GetGCJJ()
        {
            // The element type is THK_TOLER_INTER, a different type from the ZP_CD loaders above,
            // though it sits in the same pattern of argument-free calls.
            IList<THK_TOLER_INTER> iList = new List<THK_TOLER_INTER>();
            try
            {
                iList = SerSurMatSubService.GetGCJJ();
            }
            catch (Exception e)
            {
                logger.Error("GetGCJJ 报错 : ", e);
            }
            return iList;
        }
        #endregion
        public static IList<BP_ORDER_ITEM> GetOrdersa(string strWHereOrd, string strrd)
        {
            IList<BP_ORDER_ITEM> iList = new List<BP_ORDER_ITEM>();
            try
            {
                // This forwards to the service's GetOrders with two strings. It is the
                // two-argument counterpart of the controller's GetOrders, which uses the service's
                // GetOrder.
                iList = SerSurMatSubService.GetOrders(strWHereOrd, strrd);
            }
            catch (Exception e)
            {
                logger.Error("GetSurplusMaterial 报错 : ", e);
            }
            return iList;
        }

        public static IList<SUPERSEDE_HISTORY> GetHistory()
        {
            // GetHistory takes no arguments and returns SUPERSEDE_HISTORY rows.
            IList<SUPERSEDE_HISTORY> iList = new List<SUPERSEDE_HISTORY>();
            try
            {
                iList = SerSurMatSubService.GetHistory();
            }
            catch (Exception e)
            {
                logger.Error("GeHistory 报错 : ", e);
            }
            return iList;
        }
        public static IList<CP_TELMEREX_CHMC_SL> GetStandGroup()
        {
            IList<CP_TELMEREX_CHMC_SL> iList = new List<CP_TELMEREX_CHMC_SL>();
            try
            {
                // An object is resolved from ObjectContainer by the key "db" and is disposed when
                // the using block ends, whether the service call returns or throws. It is not
                // stored or passed as an argument. Any exception from resolving it is caught below
                // like a query failure.
                using (ObjectContainer.GetObject<IDbContext>("db"))
                {
                    // The service call runs while the resolved object is still undisposed. Moving
                    // the call outside the block changes that order.
                    iList = SerSurMatSubService.GetStandGroup();
                }
            }
            catch (Exception e)
            {
                // Failures from resolving the object, from the service call and from disposal all
                // end here and yield the empty list.
                logger.Error("GetStandGroup 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_CHEM_RSLT> GetChemistry(string strWHereOrd)
        {
            IList<QP_CHEM_RSLT> iList = new List<QP_CHEM_RSLT>();
            try
            {
                // Takes one order filter string and returns QP_CHEM_RSLT rows. Compare
                // GetOrderChemistry, which takes a second string and returns QP_QLTY_CHEM.
                iList = SerSurMatSubService.GetChemistry(strWHereOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetChemistry 报错 : ", e);
            }
            return iList;
        }
        //板坯炉号参考有关化学成分
        public static IList<FP_SLAB> GetHeat(string strWHerePlate)
        {
            IList<FP_SLAB> iList = new List<FP_SLAB>();
            try
            {
                // The plate filter string is forwarded as is, and FP_SLAB rows come back instead
                // of plate rows.
                iList = SerSurMatSubService.GetHeat(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetHeat 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_CHEM> GetOrderChemistry(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_CHEM> iList = new List<QP_QLTY_CHEM>();
            try
            {
                // Two strings are forwarded, order filter first and special-order string second.
                // Both are required; neither has a default.
                iList = SerSurMatSubService.GetOrderChemistry(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetStandGroup 报错 : ", e);
            }
            return iList;
        }
        public static IList<TB_BASEPRICE> GetTB_BASEPRICE()
        {
            // TB_BASEPRICE and BASEPRICE1 are distinct element types from two different service
            // methods, so GetTB_BASEPRICE and GetBASEPRICE are not interchangeable.
            IList<TB_BASEPRICE> iList = new List<TB_BASEPRICE>();
            try
            {
                iList = SerSurMatSubService.GetTB_BASEPRICE();

            }
            catch (Exception e)
            {
                logger.Error("GetTB_BASEPRICE 报错 : ", e);
            }
            return iList;
        }
        public static IList<BASEPRICE1> GetBASEPRICE()
        {
            IList<BASEPRICE1> iList = new List<BASEPRICE1>();
            try
            {
                // This takes no arguments, like GetTB_BASEPRICE, but yields BASEPRICE1 items.
                iList = SerSurMatSubService.GetBASEPRICE();

            }
            catch (Exception e)
            {
                logger.Error("GetBASEPRICE 报错 : ", e);
            }
            return iList;
        }
        //压轧退定尾宽/改切
        public static IList<YCTD_WH> GetYCTDWH(string strWhereSTD)
        {
            IList<YCTD_WH> iList = new List<YCTD_WH>();
            try
            {
                // strWhereSTD is the only input and is forwarded unchanged. The result type is
                // YCTD_WH.
                iList = SerSurMatSubService.GetYCTDWH(strWhereSTD);
            }
            catch (Exception e)
            {
                logger.Error("GetStandGroup 报错 : ", e);
            }
            return iList;
        }



        public static IList<QP_STD_HEAD> GetQP_STD_HEAD()
        {
            IList<QP_STD_HEAD> iList = new List<QP_STD_HEAD>();
            try
            {
                // QP_STD_HEAD rows are requested without any filter.
                iList = SerSurMatSubService.GetQP_STD_HEAD();
            }
            catch (Exception e)
            {
                logger.Error("GetQP_STD_HEAD 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_MAIN> GetQP_QLTY_MATR_MAIN(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_MAIN> iList = new List<QP_QLTY_MATR_MAIN>();
            try
            {
                // This opens the family of two-string loaders. Each GetQP_QLTY_MATR_* method takes
                // strWHereOrd and strSpecialOrd and calls the service method of the same name,
                // differing only in element type.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_MAIN(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("QP_QLTY_MATR_MAIN 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_CHEM_RSLT_FP> GetQP_CHEM_RSLT_FP(string strWHereOrd)
        {
            IList<QP_CHEM_RSLT_FP> iList = new List<QP_CHEM_RSLT_FP>();
            try
            {
                // This is the FP counterpart of GetChemistry. It has the same single order filter
                // but returns QP_CHEM_RSLT_FP rows.
                iList = SerSurMatSubService.GetQP_CHEM_RSLT_FP(strWHereOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_CHEM_RSLT_FP 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_CHEM_FP> GetQP_QLTY_CHEM_FP(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_CHEM_FP> iList = new List<QP_QLTY_CHEM_FP>();
            try
            {
                // This is the FP counterpart of GetOrderChemistry. It has the same two strings in
                // the same order but returns QP_QLTY_CHEM_FP.
                iList = SerSurMatSubService.GetQP_QLTY_CHEM_FP(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetStandGroup 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HA> GetQP_QLTY_MATR_HA(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HA> iList = new List<QP_QLTY_MATR_HA>();
            try
            {
                // HA is the first suffix of the QP_QLTY_MATR series. Each suffix has its own
                // element type, so a caller needing several suffixes must call each loader
                // separately.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HA(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HA 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HB> GetQP_QLTY_MATR_HB(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HB> iList = new List<QP_QLTY_MATR_HB>();
            try
            {
                // The HB loader keeps the same argument order as HA. Passing the strings in the
                // other order compiles but sends different filters to the service.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HB(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HB 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HC> GetQP_QLTY_MATR_HC(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HC> iList = new List<QP_QLTY_MATR_HC>();
            try
            {
                // The HC variant follows HB without any change in shape.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HC(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HC 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HD> GetQP_QLTY_MATR_HD(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HD> iList = new List<QP_QLTY_MATR_HD>();
            try
            {
                // This handles the HD suffix with the same two filter strings.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HD(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HD 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HE> GetQP_QLTY_MATR_HE(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HE> iList = new List<QP_QLTY_MATR_HE>();
            try
            {
                // The HE loader returns QP_QLTY_MATR_HE under the same pattern.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HE(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HE 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HF> GetQP_QLTY_MATR_HF(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HF> iList = new List<QP_QLTY_MATR_HF>();
            try
            {
                // The HF variant forwards both strings to GetQP_QLTY_MATR_HF.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HF(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HF 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HJ> GetQP_QLTY_MATR_HJ(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HJ> iList = new List<QP_QLTY_MATR_HJ>();
            try
            {
                // The HJ loader follows HF directly, since no HG, HH or HI loader exists in this
                // file.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HJ(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HJ 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HK> GetQP_QLTY_MATR_HK(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HK> iList = new List<QP_QLTY_MATR_HK>();
            try
            {
                // The HK variant follows the same argument order.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HK(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HK 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HM> GetQP_QLTY_MATR_HM(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HM> iList = new List<QP_QLTY_MATR_HM>();
            try
            {
                // The HM loader forwards its filters to the matching service method.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HM(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HM 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HN> GetQP_QLTY_MATR_HN(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HN> iList = new List<QP_QLTY_MATR_HN>();
            try
            {
                // The HN variant shares the same shape as HM.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HN(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HN 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HR> GetQP_QLTY_MATR_HR(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HR> iList = new List<QP_QLTY_MATR_HR>();
            try
            {
                // The HR loader follows the same pattern.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HR(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HR 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_QLTY_MATR_HZ> GetQP_QLTY_MATR_HZ(string strWHereOrd, string strSpecialOrd)
        {
            IList<QP_QLTY_MATR_HZ> iList = new List<QP_QLTY_MATR_HZ>();
            try
            {
                // HZ is the last QP_QLTY_MATR loader here. Like the others, it yields an empty
                // list on any exception.
                iList = SerSurMatSubService.GetQP_QLTY_MATR_HZ(strWHereOrd, strSpecialOrd);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_QLTY_MATR_HZ 报错 : ", e);
            }
            return iList;
        }
        #region  HA-HN服务


        public static IList<QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA(string strWHerePlate)
        {
            // This starts the test-result family. Each GetQP_TEST_RSLT_* method takes only a plate
            // filter string, unlike the two-string QP_QLTY_MATR loaders, and covers the suffixes
            // HA to HN.
            IList<QP_TEST_RSLT_HA> iList = new List<QP_TEST_RSLT_HA>();
            try
            {
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HA(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HA 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HB> iList = new List<QP_TEST_RSLT_HB>();
            try
            {
                // HB test results use the same single plate filter as HA.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HB(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HB 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HC> iList = new List<QP_TEST_RSLT_HC>();
            try
            {
                // The HC test results are requested with the plate filter alone.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HC(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HC 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HD> iList = new List<QP_TEST_RSLT_HD>();
            try
            {
                // The HD loader forwards strWHerePlate unchanged.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HD(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HD 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HE> iList = new List<QP_TEST_RSLT_HE>();
            try
            {
                // The HE test results follow the same pattern.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HE(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HE 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HF> iList = new List<QP_TEST_RSLT_HF>();
            try
            {
                // HF returns QP_TEST_RSLT_HF rows for the given plate filter.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HF(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HF 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HJ> iList = new List<QP_TEST_RSLT_HJ>();
            try
            {
                // The HJ test results use the same plate filter shape.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HJ(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HJ 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HK> iList = new List<QP_TEST_RSLT_HK>();
            try
            {
                // The HK loader forwards its single string as is.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HK(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HK 报错 : ", e);
            }
            return iList;
        }

        public static IList<QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HM> iList = new List<QP_TEST_RSLT_HM>();
            try
            {
                // The HM test results are loaded the same way.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HM(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HM 报错 : ", e);
            }
            return iList;
        }
        public static IList<QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN(string strWHerePlate)
        {
            IList<QP_TEST_RSLT_HN> iList = new List<QP_TEST_RSLT_HN>();
            try
            {
                // HN is the last loader in the file. It covers no HR or HZ test results, unlike
                // the QP_QLTY_MATR series.
                iList = SerSurMatSubService.GetQP_TEST_RSLT_HN(strWHerePlate);
            }
            catch (Exception e)
            {
                logger.Error("GetQP_TEST_RSLT_HN 报错 : ", e);
            }
            return iList;
        }

        #endregion
        #endregion


    }
}
