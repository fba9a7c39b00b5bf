/*
 * Runs one substitution pass that matches surplus plates against open orders. The pass holds the
 * process-wide LOCK and keeps the timer stopped while it runs. It resets the static per-run
 * collections and applies overrides from the first TB_PS_CONFIG row. It then loads reference data,
 * plates and orders, and loads the quality data only when there is at least one plate and one
 * order. Each plate is tried against the orders in turn; MatchPlateOrder reads the shared caches,
 * adds a TEMP_DATA candidate and, when the candidate qualifies, has a record builder fill
 * gSUPERSEDE and mark the plate in ltPlateNo. Last, the results, manual-handling rows, new-order
 * rows and one process-data row are written, and the timer is restarted in finally.
 */
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using SinglePlateHandle.Common;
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
        /// 剩余材替代主流程：加载规则与数据，逐块钢板逐个订单检查，记录替代结果并通知下游
        /// </summary>
        /// <param name="gP_PLATE">PLATE_NO 有值时只处理该钢板；为空（或定时器传入 null）时处理全部剩余材</param>
        /// <param name="Tm">定时器：运行期间停止，运行结束后重新开始，避免两次运行重叠</param>
        public static void AddSupersede(GP_PLATE gP_PLATE, System.Timers.Timer Tm)
        {
            // LOCK is the process-wide lock that confirmation and AddOrder also take; the timer is
            // stopped for the run and started after it, so a 15-second tick never overlaps a run.
            lock (LOCK)
            {
                // When Tm is null, the null-conditional calls make both Stop and Start no-ops, so
                // the run is guarded only by the lock.
                Tm?.Stop();
                // There is no catch here, so an exception from loading or saving still leaves the
                // method. The finally still restarts the timer, so a failed run does not stop
                // later ticks.
                try
                {
                    // Taken before any loading, so START_TIME in the process-data row covers the
                    // database loads as well as the matching.
                    string strStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // This logs the shared Start_Time field, not strStartTime.
                    logger.InfoFormat("剩余材替代开始，累计开始时间：{0}", Start_Time);

                    #region 清空本次运行的中间数据
                    // These collections are static and are read by the checks and record builders.
                    // Without the reset, the save step would write a previous run's candidates and
                    // substitutions a second time.
                    gTPM = new ConcurrentBag<TB_PLATE_MANUAL>();
                    gTEMP_DATA = new List<TEMP_DATA>();
                    gSUPERSEDE = new List<SUPERSEDE>();
                    gSUPERSEDE_ORDER = new List<SUPERSEDE_ORDER>();
                    // ltPlateNo is cleared, not replaced. It only records plates used in this run,
                    // so a plate used by the previous run can be matched again unless the NOT IN
                    // fragment below excludes it.
                    ltPlateNo.Clear();
                    #endregion

                    #region 替代规范（TB_PS_CONFIG 第一行，列名与静态变量一一对应；空值保留默认值）
                    // A null result counts as no rules. The thresholds are static and are never
                    // reset, so an empty column keeps whatever value an earlier run in this
                    // process loaded, not necessarily the initial one.
                    gltTBSubRules = GetTBPSRules() ?? new List<TB_PS_CONFIG>();
                    if (gltTBSubRules.Count > 0)
                    {
                        // Only the first row is read; any further rows are ignored.
                        TB_PS_CONFIG rule = gltTBSubRules[0];
                        if (!string.IsNullOrEmpty(rule.LOOP_CYC)) intLOOP_CYC = ConverDataToInt(rule.LOOP_CYC);
                        if (!string.IsNullOrEmpty(rule.ORD_DAYS_DIFF)) intORD_DAYS_DIFF = ConverDataToInt(rule.ORD_DAYS_DIFF);
                        if (!string.IsNullOrEmpty(rule.PLATE_DAYS_DIFF)) intPLATE_DAYS_DIFF = ConverDataToInt(rule.PLATE_DAYS_DIFF);
                        // The chained assignment gives DecSUB_RATE and DecSUB_RATE_copy the same
                        // converted value.
                        if (!string.IsNullOrEmpty(rule.SUB_RATE)) DecSUB_RATE = DecSUB_RATE_copy = ConverDataToDecimal(rule.SUB_RATE);
                        if (!string.IsNullOrEmpty(rule.SUB_RATE_SPEC)) DecSUB_RATE_SPEC = ConverDataToDecimal(rule.SUB_RATE_SPEC);
                        if (!string.IsNullOrEmpty(rule.EFF_WID)) DecEFF_WID = ConverDataToDecimal(rule.EFF_WID);
                        if (!string.IsNullOrEmpty(rule.EFF_LEN)) DecEFF_LEN = ConverDataToDecimal(rule.EFF_LEN);
                        if (!string.IsNullOrEmpty(rule.SPLITTING_LEN)) DecSPLITTING_LEN = ConverDataToDecimal(rule.SPLITTING_LEN);
                        if (!string.IsNullOrEmpty(rule.GENUINE_PRICE)) DecGENUINE_PRICE = ConverDataToDecimal(rule.GENUINE_PRICE);
                        if (!string.IsNullOrEmpty(rule.SCRAP_PRICE)) DecSCRAP_PRICE = ConverDataToDecimal(rule.SCRAP_PRICE);
                        if (!string.IsNullOrEmpty(rule.CUTTING_COSTS)) DecCUTTING_COSTS = ConverDataToDecimal(rule.CUTTING_COSTS);
                        if (!string.IsNullOrEmpty(rule.TRANSPORT_COSTS)) DecTRANSPORT_COSTS = ConverDataToDecimal(rule.TRANSPORT_COSTS);
                        if (!string.IsNullOrEmpty(rule.INSPECT_COSTS)) DecINSPECT_COSTS = ConverDataToDecimal(rule.INSPECT_COSTS);
                        if (!string.IsNullOrEmpty(rule.NI_CUTTING_COSTS)) DecNICUTTING_COSTS = ConverDataToDecimal(rule.NI_CUTTING_COSTS);
                        if (!string.IsNullOrEmpty(rule.NI_STEEL_SCRAP_COSTS_5)) DecPICER_NI_5 = ConverDataToDecimal(rule.NI_STEEL_SCRAP_COSTS_5);
                        if (!string.IsNullOrEmpty(rule.NI_STEEL_SCRAP_COSTS_9)) DecPICER_NI_9 = ConverDataToDecimal(rule.NI_STEEL_SCRAP_COSTS_9);
                        if (!string.IsNullOrEmpty(rule.MINIMUM_PROFIT)) DecMINIMUM_PROFIT = ConverDataToDecimal(rule.MINIMUM_PROFIT);
                        // Copied as a string without conversion, unlike the other settings.
                        if (!string.IsNullOrEmpty(rule.HOISTING_WAREHOUSE)) DecHOISTING_WAREHOUSE = rule.HOISTING_WAREHOUSE;
                        if (!string.IsNullOrEmpty(rule.HOISTING_COSTS)) DecHOISTING_COSTS = ConverDataToDecimal(rule.HOISTING_COSTS);
                    }
                    #endregion

                    #region 基础数据（不带条件）
                    // Each loader's null is replaced by an empty list, so the checks can run LINQ
                    // over these caches without null tests. These reference lists are reloaded on
                    // every run.
                    gNI = GetNI() ?? new List<GP_STLGRD>();
                    gQP_STD_HEAD = GetQP_STD_HEAD() ?? new List<QP_STD_HEAD>();
                    gltQPSTDHEAD = GetQPSTDHEAD() ?? new List<QP_STD_HEAD>();
                    gZP_CD = GetZP_CD_CD() ?? new List<TELMEREX_ZP_CD>();
                    gltGCJJ = GetGCJJ() ?? new List<THK_TOLER_INTER>();
                    gltRCLLW = GetRCLLW() ?? new List<ZP_CD>();
                    gltWarDiffDays = GetWarDiffDays() ?? new List<REMA_PLA_SUBSI_WAREH_MANAGE>();
                    gONWAY_PLA_FUNGIBLE_SPECI = GetONWAY_PLA_FUNGIBLE_SPECI() ?? new List<ONWAY_PLA_FUNGIBLE_SPECI>();
                    gltGPTHKADD = GetGPTHKADD() ?? new List<GP_THK_ADD>();
                    gTB_BASEPRICE = GetTB_BASEPRICE() ?? new List<TB_BASEPRICE>();
                    gBASEPRICE = GetBASEPRICE() ?? new List<BASEPRICE1>();
                    gTB_BRAND_PRICE = GetBrandPrice() ?? new List<TB_BRAND_PRICE>();
                    gltUnConSur = GetUnConSUPERSEDE() ?? new List<SUPERSEDE>();
                    gltSurHis = GetHistory() ?? new List<SUPERSEDE_HISTORY>();
                    gTB_NEW_ORD = GetTB_NEW_ORD() ?? new List<TB_NEW_ORD>();
                    gTB_STLGRD_SPE = GetTB_STLGRD_SPE() ?? new List<TB_STLGRD_SPE>();
                    #endregion

                    #region 条件：指定钢板号时只处理该钢板；未确认的替代记录和近两小时已替代的钢板不再参与
                    string strWHerePlate = string.Empty;
                    // A plate object whose PLATE_NO is empty behaves like null, and the run covers
                    // all surplus plates.
                    if (gP_PLATE != null && !string.IsNullOrEmpty(gP_PLATE.PLATE_NO))
                    {
                        // The plate number is placed inside the SQL text, so it goes through
                        // EscapeSqlLiteral first.
                        strWHerePlate = " AND GP.PLATE_NO = '" + EscapeSqlLiteral(gP_PLATE.PLATE_NO) + "'";
                    }
                    // The loaders' second fragment leaves out the plates of unconfirmed records and of the
                    // history GetHistory loads (the last two hours), so a timer run does not substitute
                    // a plate again. The order loaders get no extra fragment: their own filters select
                    // the open orders, and no date window is defined anywhere.
                    List<string> ltUsedPlate = gltUnConSur.Select(p => p.PLATE_NO).Union(gltSurHis.Select(p => p.PLATE_NO)).Where(p => !string.IsNullOrEmpty(p)).ToList();
                    // With no used plates the fragment stays empty, because "NOT IN ()" would not
                    // be valid SQL. For example, used plates P1 and P2 give " AND GP.PLATE_NO NOT
                    // IN ('P1','P2')".
                    string strNotinPlate = ltUsedPlate.Count == 0 ? string.Empty
                        : " AND GP.PLATE_NO NOT IN (" + string.Join(",", ltUsedPlate.Select(p => "'" + EscapeSqlLiteral(p) + "'")) + ")";
                    #endregion

                    #region 钢板、订单及其质量数据
                    // Plates get both fragments. Orders are loaded with empty filters, so every
                    // order is offered to every plate.
                    gP_PLATEs = GetSurplusMaterial(strWHerePlate, strNotinPlate) ?? new List<GP_PLATE>();
                    orderEntities = GetOrders(string.Empty, string.Empty, string.Empty) ?? new List<BP_ORDER_ITEM>();
                    logger.InfoFormat("剩余材数量：{0}，订单数量：{1}", gP_PLATEs.Count, orderEntities.Count);

                    // When this branch is skipped, the quality caches keep the previous run's
                    // lists. Those lists are not read, because with no plates or no orders the
                    // matching loop makes no pairs and gTPM stays empty.
                    if (gP_PLATEs.Count > 0 && orderEntities.Count > 0)
                    {
                        // The same two fragments are joined so that heat, chemistry, movement and
                        // test results are loaded for exactly the plates in gP_PLATEs.
                        string strPlates = strWHerePlate + strNotinPlate;
                        gFP_SLAB = GetHeat(strPlates) ?? new List<FP_SLAB>();
                        gQP_CHEM_RSLT = GetChemistry(strPlates) ?? new List<QP_CHEM_RSLT>();
                        gQP_CHEM_RSLT_FP = GetQP_CHEM_RSLT_FP(strPlates) ?? new List<QP_CHEM_RSLT_FP>();
                        gCP_MOVE_SLT = GetCPMOVESLT(strPlates) ?? new List<CP_MOVE_SLT>();
                        gQP_TEST_RSLT_HA = GetQP_TEST_RSLT_HA(strPlates) ?? new List<QP_TEST_RSLT_HA>();
                        gQP_TEST_RSLT_HB = GetQP_TEST_RSLT_HB(strPlates) ?? new List<QP_TEST_RSLT_HB>();
                        gQP_TEST_RSLT_HC = GetQP_TEST_RSLT_HC(strPlates) ?? new List<QP_TEST_RSLT_HC>();
                        gQP_TEST_RSLT_HD = GetQP_TEST_RSLT_HD(strPlates) ?? new List<QP_TEST_RSLT_HD>();
                        gQP_TEST_RSLT_HE = GetQP_TEST_RSLT_HE(strPlates) ?? new List<QP_TEST_RSLT_HE>();
                        gQP_TEST_RSLT_HF = GetQP_TEST_RSLT_HF(strPlates) ?? new List<QP_TEST_RSLT_HF>();
                        gQP_TEST_RSLT_HJ = GetQP_TEST_RSLT_HJ(strPlates) ?? new List<QP_TEST_RSLT_HJ>();
                        gQP_TEST_RSLT_HK = GetQP_TEST_RSLT_HK(strPlates) ?? new List<QP_TEST_RSLT_HK>();
                        gQP_TEST_RSLT_HM = GetQP_TEST_RSLT_HM(strPlates) ?? new List<QP_TEST_RSLT_HM>();
                        gQP_TEST_RSLT_HN = GetQP_TEST_RSLT_HN(strPlates) ?? new List<QP_TEST_RSLT_HN>();
                        gQP_TEST_RSLT_HR = GetQP_TEST_RSLT_HR(strPlates) ?? new List<QP_TEST_RSLT_HR>();
                        gQP_TEST_RSLT_HZ = GetQP_TEST_RSLT_HZ(strPlates) ?? new List<QP_TEST_RSLT_HZ>();

                        // The order-side requirements are loaded without filters, matching the
                        // unfiltered order list.
                        gQP_QLTY_CHEM = GetOrderChemistry(string.Empty, string.Empty) ?? new List<QP_QLTY_CHEM>();
                        gQP_QLTY_CHEM_FP = GetQP_QLTY_CHEM_FP(string.Empty, string.Empty) ?? new List<QP_QLTY_CHEM_FP>();
                        gQP_QLTY_MATR_MAIN = GetQP_QLTY_MATR_MAIN(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_MAIN>();
                        gQP_QLTY_MATR_HA = GetQP_QLTY_MATR_HA(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HA>();
                        gQP_QLTY_MATR_HB = GetQP_QLTY_MATR_HB(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HB>();
                        gQP_QLTY_MATR_HC = GetQP_QLTY_MATR_HC(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HC>();
                        gQP_QLTY_MATR_HD = GetQP_QLTY_MATR_HD(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HD>();
                        gQP_QLTY_MATR_HE = GetQP_QLTY_MATR_HE(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HE>();
                        gQP_QLTY_MATR_HF = GetQP_QLTY_MATR_HF(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HF>();
                        gQP_QLTY_MATR_HJ = GetQP_QLTY_MATR_HJ(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HJ>();
                        gQP_QLTY_MATR_HK = GetQP_QLTY_MATR_HK(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HK>();
                        gQP_QLTY_MATR_HM = GetQP_QLTY_MATR_HM(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HM>();
                        gQP_QLTY_MATR_HN = GetQP_QLTY_MATR_HN(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HN>();
                        gQP_QLTY_MATR_HR = GetQP_QLTY_MATR_HR(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HR>();
                        gQP_QLTY_MATR_HZ = GetQP_QLTY_MATR_HZ(string.Empty, string.Empty) ?? new List<QP_QLTY_MATR_HZ>();
                        gYCTD_WHs = GetYCTDWH(string.Empty) ?? new List<YCTD_WH>();
                        // gP_PLATEs is not empty inside this branch, so the IN list always has at
                        // least one escaped plate number.
                        gTB_PLATE_MANUAL = GetTB_PLATE_MANUAL(string.Join(",", gP_PLATEs.Select(p => "'" + EscapeSqlLiteral(p.PLATE_NO) + "'"))) ?? new List<TB_PLATE_MANUAL>();
                    }
                    #endregion

                    // Each plate goes to the first order, in the loaders' order, that passes every check and
                    // whose candidate qualifies; a plate is used once (ltPlateNo, filled by the builders).
                    #region 逐块钢板、逐个订单匹配
                    Dictionary<BP_ORDER_ITEM, int> dicUsedNum = new Dictionary<BP_ORDER_ITEM, int>(); //本次运行各订单已替代的块数
                    // Plates are the outer loop, so an earlier plate can use up an order's lacking
                    // count before later plates reach that order.
                    foreach (GP_PLATE plate in gP_PLATEs)
                    {
                        foreach (BP_ORDER_ITEM order in orderEntities)
                        {
                            // The check sits inside the order loop, so once a builder records the
                            // plate in ltPlateNo, the remaining orders are skipped for it.
                            if (ltPlateNo.Contains(plate.PLATE_NO))
                            {
                                break;
                            }
                            // 订单缺少的块数扣除未确认替代记录和本次运行已替代的块数
                            int intUsedNum;
                            // If the order has not been used yet, TryGetValue leaves intUsedNum at
                            // 0.
                            dicUsedNum.TryGetValue(order, out intUsedNum);
                            // For example, if SetSubNum gives 5, GetSubNum gives 2 and this run
                            // has already taken 1, then 2 pieces are still wanted.
                            int intLackNum = SetSubNum(order) - GetSubNum(order) - intUsedNum;
                            // Zero or fewer means the order is already covered, so the next order
                            // is tried.
                            if (intLackNum <= 0)
                            {
                                continue;
                            }
                            // 尺寸预判：订单宽、长不超过钢板（检查方法本身不判断能否放下，而后续记录计算余宽、余长）
                            if (ConverDataToDecimal(order.ORD_WID) > ConverDataToDecimal(plate.WID) || ConverDataToDecimal(order.ORD_LEN) > ConverDataToDecimal(plate.LEN))
                            {
                                continue;
                            }
                            // 每对钢板与订单从“C”开始，检查只会降为“P”；记录构建会改写订单长度，结束后还原
                            plate.SUB_FULL = "C";
                            // The plate object is shared across all orders, so the lack text from
                            // the previous pair is cleared before the checks run.
                            plate.SUB_LACK_CON = string.Empty;
                            string strOrdLen = order.ORD_LEN;
                            try
                            {
                                // The count only grows when MatchPlateOrder returns. A thrown pair
                                // leaves dicUsedNum as it was, and a return of 0 adds nothing.
                                dicUsedNum[order] = intUsedNum + MatchPlateOrder(plate, order, intLackNum);
                            }
                            catch (Exception ex)
                            {
                                // An error is logged and the loop moves to the next order, so one
                                // failing pair does not stop the run.
                                logger.Error("匹配报错 钢板号:" + plate.PLATE_NO + " 订单号:" + order.ORD_NO + "-" + order.ORD_ITEM, ex);
                            }
                            finally
                            {
                                // This runs even after an exception, so the next pair always sees
                                // the order's loaded length.
                                order.ORD_LEN = strOrdLen;
                            }
                        }
                    }
                    #endregion

                    #region 保存替代结果、人工处理记录、新订单确认和运行统计
                    // TEMP_DATA candidates are only passed inside this branch. In a run with no
                    // substitution, the candidates are not saved.
                    if (gSUPERSEDE.Count > 0)
                    {
                        SerSurMatSubService.SaveSupersede(gSUPERSEDE, gSUPERSEDE_ORDER, gTEMP_DATA);
                    }

                    // 人工处理记录：已有的更新处理结果，新的插入
                    // (the service has both writers; INS_DATE, INS_TIME and PLT are the columns the checks leave empty)
                    foreach (TB_PLATE_MANUAL tpm in gTPM)
                    {
                        // PLT is taken from the loaded plate; if no plate matches, PLT is set to
                        // null.
                        GP_PLATE tpmPlate = gP_PLATEs.FirstOrDefault(p => p.PLATE_NO == tpm.PLATE_NO);
                        tpm.PLT = tpmPlate?.PLT;
                        // Formatted as yyyyMMdd and HHmmss to fill the two separate columns.
                        tpm.INS_DATE = DateTime.Now.ToString("yyyyMMdd");
                        tpm.INS_TIME = DateTime.Now.ToString("HHmmss");
                    }
                    // A manual entry counts as existing when plate number, order number and order
                    // item all match a loaded TB_PLATE_MANUAL row. Those entries go to
                    // UpdateManual.
                    guTB_PLATE_MANUAL = gTPM.Where(t => gTB_PLATE_MANUAL.Any(m => m.PLATE_NO == t.PLATE_NO && m.ORD_NO == t.ORD_NO && m.ORD_ITEM == t.ORD_ITEM)).ToList();
                    if (guTB_PLATE_MANUAL.Count > 0)
                    {
                        SerSurMatSubService.UpdateManual(guTB_PLATE_MANUAL);
                    }
                    // Enumerable.Except returns the gTPM entries not picked for update. It uses
                    // TB_PLATE_MANUAL's default equality, which is by reference unless the type
                    // overrides it, and it also drops duplicates.
                    IList<TB_PLATE_MANUAL> ltNewManual = gTPM.Except(guTB_PLATE_MANUAL).ToList();
                    if (ltNewManual.Count > 0)
                    {
                        SerSurMatSubService.InsertTB_PLATE_MANUAL(ltNewManual);
                    }

                    // The new-order list loaded at the start is sent back whenever it is not
                    // empty, whether or not anything matched.
                    if (gTB_NEW_ORD.Count > 0)
                    {
                        SerSurMatSubService.UpdateTbneword(gTB_NEW_ORD);
                    }

                    // One process-data row is written per run, even when no plates or orders were
                    // loaded. PLATE_NO is null for a full run.
                    SerSurMatSubService.SaveProcessData(new TB_PROCESS_DATA
                    {
                        TIMESTAMP = GetTimeStamp(),
                        PLATE_CNT = gP_PLATEs.Count,
                        ORD_CNT = orderEntities.Count,
                        RESULTS_CNT = gSUPERSEDE.Count,
                        TEMP_CNT = gTEMP_DATA.Count,
                        START_TIME = strStartTime,
                        END_TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        PLATE_NO = gP_PLATE?.PLATE_NO
                    });
                    logger.InfoFormat("剩余材替代结束：钢板{0}块，订单{1}个，候选{2}条，替代{3}条，人工处理{4}条", gP_PLATEs.Count, orderEntities.Count, gTEMP_DATA.Count, gSUPERSEDE.Count, gTPM.Count);
                    #endregion
                }
                finally
                {
                    Tm?.Start();
                }
            }
        }

        /// <summary>
        /// 一块钢板对一个订单：检查、生成候选（TEMP_DATA），符合代用比例的生成替代记录
        /// </summary>
        /// <returns>替代的块数，未替代为 0</returns>
        private static int MatchPlateOrder(GP_PLATE plate, BP_ORDER_ITEM order, int intLackNum)
        {
            // 降级检查（可能将 SUB_FULL 置为“P”并记入人工处理）；化学检查须在物理检查之前。
            // The batch form of ChkPhyCom is used: it reads the result caches loaded above for every plate.
            if (!(ChkStandGroup(plate, order) && ChkChemCom(plate, order) && ChkPhyCom(plate, order)
                && ChkFlawCom(plate, order) && ChkCutCom(plate, order) && ChkHeatCom(plate, order)
                && ChkPlatCom(plate, order) && ChkPackCom(plate, order) && ChkUseCom(plate, order)
                && ChkTHKTol(plate, order) && ChkG1(plate, order) && IsSMP(plate, order)))
            {
                // The checks short-circuit on &&, so checks after the first failing one do not run
                // for this pair and cannot lower SUB_FULL or add manual entries.
                return 0;
            }
            string STLGRD;
            string INV;
            // The warehouse check runs only after every quality and process check has passed. Its
            // STLGRD and INV outputs are passed on to AddTempData.
            if (!ChkWar(plate, order, out STLGRD, out INV))
            {
                return 0;
            }
            // True when a manual-handling row already exists for this plate, order number and
            // item. It is passed to AddTempData as a flag.
            bool isMANUAL = gTB_PLATE_MANUAL.Any(p => p.PLATE_NO == plate.PLATE_NO && p.ORD_NO == order.ORD_NO && p.ORD_ITEM == order.ORD_ITEM);

            // 切割：一块（单切），两块（二切），多块按排样算法
            // (each cut has its own record builder: SaveData, Save_Data2, SaveData with the layout)
            int intSubNum = 0;
            // solution stays null for a single or double cut. That null is what later picks the
            // SaveData overload without a layout.
            Solution solution = null;
            // A single cut wins even when more pieces are lacking, so a plate that fits one piece
            // gives exactly 1.
            if (ChkCalCut(plate, order))
            {
                intSubNum = 1;
            }
            else if (intLackNum >= 2 && ChkCalDoubleCut(plate, order))
            {
                intSubNum = 2;
            }
            else if (intLackNum > 2)
            {
                // The layout is asked to place intLackNum copies of the order, but it may place
                // fewer. For example, with 5 lacking and no single or double fit, a layout that
                // places 3 gives 3 pieces.
                solution = new UseAlgorithm().solution(Enumerable.Repeat(order, intLackNum).ToList(), plate);
                intSubNum = solution.placeSquareList.Count;
            }
            // Zero pieces happen with 1 lacking and no single fit, or 2 lacking and no single or
            // double fit, because the layout only runs above 2. No candidate is recorded in that
            // case.
            if (intSubNum == 0)
            {
                return 0;
            }
            // The piece count is passed into ChkSMPLen, and its result is stored on the candidate
            // as IsSMPLens.
            bool IsSMPLens = ChkSMPLen(plate, order, true, intSubNum);

            AddTempData(plate, order, intLackNum, intSubNum, plate.SUB_FULL, STLGRD, INV, isMANUAL, solution != null, false, IsSMPLens, false);
            // gTEMP_DATA is reset each run and each pair is visited once, so this finds the
            // candidate AddTempData just added, or null if it added none.
            TEMP_DATA temp = gTEMP_DATA.LastOrDefault(p => p.PLATE_NO == plate.PLATE_NO && p.ORD_NO == order.ORD_NO && p.ORD_ITEM == order.ORD_ITEM);
            // 候选须为“科学替代”且代用比例（TEMP_DATA.SUB_RATE，百分比，含块数）不低于规范的代用比例
            // （TB_PS_CONFIG.SUB_RATE，小数；特定钢种用 SUB_RATE_SPEC）
            decimal decSubRate = gTB_STLGRD_SPE.Any(p => p.STLGRD == plate.STLGRD) ? DecSUB_RATE_SPEC : DecSUB_RATE;
            // A rejected candidate stays in gTEMP_DATA, so it is saved if the run makes any
            // substitution at all.
            if (temp == null || temp.Scientific_substitution != "1" || temp.SUB_RATE < decSubRate * 100)
            {
                return 0;
            }
            // The builder follows the cut type: layout positions from the solution, Save_Data2 for
            // two pieces, or the overload without positions for one piece.
            if (solution != null)
            {
                SaveData(plate, order, temp, solution);
            }
            else if (intSubNum == 2)
            {
                Save_Data2(plate, order, ref intLackNum);
            }
            else
            {
                // The cast to List<RESULT_POS> selects the SaveData overload that takes position
                // lists, rather than the one that takes a Solution.
                SaveData(plate, order, temp, (List<RESULT_POS>)null);
            }
            logger.InfoFormat("替代候选：钢板号{0}，订单号{1}-{2}，块数{3}，代用比例{4}", plate.PLATE_NO, order.ORD_NO, order.ORD_ITEM, intSubNum, temp.SUB_RATE);
            // The caller adds this piece count to the order's total for the run.
            return intSubNum;
        }
    }
}
