/*
 * Surplus-plate substitution operations, written as static helpers and instance request handlers
 * on the shared SurMatSubController state. SaveData finds a solution's plate in the static
 * gP_PLATEs list, builds one SUPERSEDE record from the plate and the solution's order list, and
 * appends it to gSUPERSEDE while recording the plate number in ltPlateNo. So gP_PLATEs must be
 * loaded first, for example by AddSurTest. The request handlers wrap database or service calls in
 * a RequestEntity with code "1" on success and "0" on any exception. The list getters log failures
 * and return an empty list instead of throwing. AddOrder and GetOrder share the same four order
 * filters: one keeps matching inserted orders in memory, and the other queries them.
 */
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IPD_PS.RequestArgs;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using dorrodor.IPD.Service.IPD_PS;
using log4net;
using Newtonsoft.Json;
using SinglePlateHandle;
using SinglePlateHandle.Common;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Timers;

namespace dorrodor.IPD.Controller.IPD_PS
{
    /// <summary>
    /// 剩余材替代相关操作的控制器
    /// </summary>
    public partial class SurMatSubController
    {
        /// <summary>
        /// 剩余材方法
        /// </summary>
        /// <param name="so"></param>
        /// <param name="gCGB_DATAs"></param>
        private static void SaveData(Solution so, IList<CGB_DATA> gCGB_DATAs)
        {
            //板号信息
            GP_PLATE gP_PLATE = gP_PLATEs.Where(p => p.PLATE_NO == so.instance.plate_no.Trim()).FirstOrDefault();
            //剩余材替代数据
            SUPERSEDE superSede = new SUPERSEDE();

            //降级板号
            ltPlateNo.Add(gP_PLATE.PLATE_NO);

            // so.rate is a fraction; both rates scale it by 100 first, e.g. 0.8567 becomes "85.67".
            superSede.SUB_RATE = Math.Round(Convert.ToDouble(so.rate * 100), 2).ToString();
            // EFF_RATE is computed the same way as SUB_RATE, so at this point the two strings are
            // always equal.
            superSede.EFF_RATE = Math.Round(Convert.ToDouble(so.rate * 100), 2).ToString();
            // This is an exact string comparison against the rounded rate. A rate of 1 gives
            // "100", and so does 0.99996, because 99.996 rounds to 100. Both set TRIMMING to "1".
            // A rate of 0.8567 gives "85.67" and sets TRIMMING to "2".
            if (superSede.SUB_RATE == "100")
            {
                // This branch is taken only when the substitution rate rounds to a full 100.
                superSede.TRIMMING = "1";
            }
            else
            {
                // Every rate that does not round to 100 falls here, including rates above 100.
                superSede.TRIMMING = "2";
            }
            // Identity and size fields are copied from the matched plate unchanged, as stored on
            // GP_PLATE.
            superSede.STLGRD = gP_PLATE.STLGRD;
            superSede.PLATE_NO = gP_PLATE.PLATE_NO;
            superSede.APLY_STDSPEC = gP_PLATE.APLY_STDSPEC;
            superSede.PROC_CD = gP_PLATE.PROC_CD;
            superSede.THK = gP_PLATE.THK;
            superSede.WID = gP_PLATE.WID;
            superSede.LEN = gP_PLATE.LEN;
            // The plate size is built as THK*WID*LEN from the raw field text; for example, 20,
            // 2500 and 12000 give "20*2500*12000".
            superSede.PLATE_SIZE = gP_PLATE.THK + "*" + gP_PLATE.WID + "*" + gP_PLATE.LEN;
            // Trimming and surplus dimensions all start at "0". Nothing in SaveData computes them
            // from the solution.
            superSede.TRIMMING_WID = "0";
            superSede.TRIMMING_LEN = "0";
            superSede.SURPLUS_WID = "0";
            superSede.SURPLUS_LEN = "0";
            // The weight is fixed at "0" here. The plate's real weight is kept separately in
            // GP_WGT below.
            superSede.WGT = "0";
            // REDO_HOT is set to an empty string rather than left at its default.
            superSede.REDO_HOT = "";
            // The substitution time is the local server clock, formatted with a 24-hour hour
            // field.
            superSede.SUB_DATE = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The GP_ size and weight copies pass through ConverDataToDecimal before being turned
            // back into text, unlike THK, WID and LEN above, which keep the plate's original text.
            superSede.GP_THK = SurMatSubController.ConverDataToDecimal(gP_PLATE.THK).ToString();
            superSede.GP_WID = SurMatSubController.ConverDataToDecimal(gP_PLATE.WID).ToString();
            superSede.GP_LEN = SurMatSubController.ConverDataToDecimal(gP_PLATE.LEN).ToString();
            // GP_WGT is the only place the plate's actual weight is recorded in this record.
            superSede.GP_WGT = SurMatSubController.ConverDataToDecimal(gP_PLATE.WGT).ToString();
            superSede.GP_APLY_STDSPEC = gP_PLATE.APLY_STDSPEC;
            // The order flag and surface grade are copied so the record keeps the plate's state at
            // substitution time.
            superSede.GP_ORD_FL = gP_PLATE.ORD_FL;
            superSede.GP_SURF_GRD = gP_PLATE.SURF_GRD;
            //原订单
            int csInt = 0;
            // The loop joins the solution's squareList into three parallel comma-separated
            // strings. Items A/1/S1 and B/2/S2 give "A,B", "1,2" and "S1,S2". An empty squareList
            // leaves all three BOI fields at their initial values.
            foreach (var item in so.squareList)
            {
                // csInt counts the items already joined, so the first item is written without a
                // leading comma.
                if (csInt == 0)
                {
                    // Each BOI field is concatenated onto its own earlier value. In C#, a null
                    // string concatenates as empty, so the first item gives just its own text.
                    superSede.BOI_ORD_NO = superSede.BOI_ORD_NO + item.ORD_NO;
                    superSede.BOI_ORD_ITEM = superSede.BOI_ORD_ITEM + item.ORD_ITEM;
                    superSede.BOI_STDSPEC = superSede.BOI_STDSPEC + item.STDSPEC;
                }
                else
                {
                    // Later items are prefixed with a comma. The three strings therefore stay
                    // aligned position by position.
                    superSede.BOI_ORD_NO = superSede.BOI_ORD_NO + "," + item.ORD_NO;
                    superSede.BOI_ORD_ITEM = superSede.BOI_ORD_ITEM + "," + item.ORD_ITEM;
                    superSede.BOI_STDSPEC = superSede.BOI_STDSPEC + "," + item.STDSPEC;
                }
                // The counter is used only to tell the first item from the rest.
                csInt = csInt + 1;
            }
            //目标订单
            superSede.BOB_ORD_NO = gP_PLATE.BOB_ORD_NO;
            // The BOB order key and spec are copied straight from the plate.
            superSede.BOB_ORD_ITEM = gP_PLATE.BOB_ORD_ITEM;
            superSede.BOB_STDSPEC = gP_PLATE.BOB_STDSPEC;
            // The BOB order dimensions go through the same decimal conversion as the GP_
            // dimensions.
            superSede.BOB_ORD_THK = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOB_ORD_THK).ToString();
            superSede.BOB_ORD_WID = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOB_ORD_WID).ToString();
            superSede.BOB_ORD_LEN = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOB_ORD_LEN).ToString();
            // The weight unit, customer, end use and order kind of the BOB order are copied as is.
            superSede.BOB_WGT_UNIT = gP_PLATE.BOB_WGT_UNIT;
            superSede.BOB_CUST_CD = gP_PLATE.BOB_CUST_CD;
            superSede.BOB_ENDUSE_CD = gP_PLATE.BOB_ENDUSE_CD;
            // ORD_KND is copied for the BOB order only. The BOO block below has no matching field.
            superSede.BOB_ORD_KND = gP_PLATE.BOB_ORD_KND;

            //降级后订单
            superSede.BOO_ORD_NO = gP_PLATE.BOO_ORD_NO;
            // The BOO order fields mirror the BOB block, without end use or order kind.
            superSede.BOO_ORD_ITEM = gP_PLATE.BOO_ORD_ITEM;
            superSede.BOO_STDSPEC = gP_PLATE.BOO_STDSPEC;
            // The BOO dimensions are converted the same way as the other order dimensions.
            superSede.BOO_ORD_THK = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOO_ORD_THK).ToString();
            superSede.BOO_ORD_WID = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOO_ORD_WID).ToString();
            superSede.BOO_ORD_LEN = SurMatSubController.ConverDataToDecimal(gP_PLATE.BOO_ORD_LEN).ToString();
            // The weight unit and customer code complete the BOO order data.
            superSede.BOO_WGT_UNIT = gP_PLATE.BOO_WGT_UNIT;
            superSede.BOO_CUST_CD = gP_PLATE.BOO_CUST_CD;
            //用户信息
            superSede.SUB_USER = gP_PLATE.SUB_USER;
            // SUR_PRO_REM gets fixed literal text, not a value from the plate.
            superSede.SUR_PRO_REM = "产品备注";
            // The plant and production time are copied from the plate.
            superSede.GP_PLT = gP_PLATE.PLT;
            superSede.GP_PROD_TIME = gP_PLATE.PROD_TIME;
            // SUR_FIR_TIM also gets fixed literal text rather than a time value.
            superSede.SUR_FIR_TIM = "首次降级时间";
            //返复审原因
            superSede.GP_WOO_RSN = gP_PLATE.WOO_RSN;
            // SUR_COM is a fixed literal, like the other remark fields in this method.
            superSede.SUR_COM = "责任单位";
            //数量
            superSede.SUB_NUM = "1";
            //替代方向
            superSede.SUB_DIR = "H";


            //损失品质
            superSede.SUB_LOS_WGT = "0";
            //强制替代
            superSede.SUB_FOR = "Y";
            //替代备注
            superSede.SUB_REM = "替代备注";

            // The current inventory value is stored twice, as GP_CUR_INV here and as CUR_INV at
            // the end.
            superSede.GP_CUR_INV = gP_PLATE.CUR_INV;

            // The trim flag and size kind are copied from the plate.
            superSede.GP_TRIM_FL = gP_PLATE.TRIM_FL;
            superSede.GP_SIZE_KND = gP_PLATE.SIZE_KND;

            // ORD_REM is fixed literal text.
            superSede.ORD_REM = "订单备注";

            // The test result code, gas flag, CL flag and HTM count are copied for later checks on
            // the record.
            superSede.GP_UST_RLT_CD = gP_PLATE.UST_RLT_CD;
            superSede.GP_GAS_FL = gP_PLATE.GAS_FL;
            superSede.GP_CL_FL = gP_PLATE.CL_FL;
            superSede.GP_HTM_CNT = gP_PLATE.HTM_CNT;
            // The steel grade is stored as both STLGRD and GP_STLGRD from the same source.
            superSede.GP_STLGRD = gP_PLATE.STLGRD;
            // The product grade and current inventory complete the copied plate state.
            superSede.PROD_GRD = gP_PLATE.PROD_GRD;
            superSede.CUR_INV = gP_PLATE.CUR_INV;
            // The finished record is only appended to the shared gSUPERSEDE collection. SaveData
            // does not write it to the database.
            gSUPERSEDE.Add(superSede);
        }

        /// <summary>
        /// 新增剩余材替代
        /// </summary>
        /// <returns></returns>
        public static RequestEntity AddSurplusMaterial(GP_PLATE gP_PLATE, Timer Tm)
        {
            // The caller always gets a RequestEntity back. Exceptions are turned into code "0" and
            // never rethrown.
            RequestEntity re = new RequestEntity();
            StringBuilder sbSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // All the work is done in AddSupersede with the plate and the timer passed
                // through. Reaching the next line means it returned without throwing.
                AddSupersede(gP_PLATE, Tm);

                // Success is reported as soon as AddSupersede returns, whatever it did.
                re.msg = "操作成功！";
                re.code = "1";
            }
            catch (Exception ex)
            {
                // Every exception is reported as a database error, whatever its real cause. The
                // details are only in the log.
                re.msg = "数据库错误！";
                re.code = "0";
                // The exception object goes to the logger, so its stack trace is kept with the
                // message.
                logger.Error("AddSurplusMaterial 报错 : ", ex);
            }
            return re;
        }
        /// <summary>
        /// 重置余材剩余材单支数量方法
        /// </summary>
        /// <returns></returns>
        public RequestEntity AddSurplusMaterialReset(GP_PLATE gP_PLATE)
        {
            // The response follows the same code "1"/"0" pattern as AddSurplusMaterial.
            RequestEntity re = new RequestEntity();
            StringBuilder sbSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // ResetData is called with no arguments, so the reset does not depend on the
                // gP_PLATE passed in.
                ResetData();
                re.msg = "操作成功！";
                re.code = "1";
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                // Errors here are logged under the AddSurplusMaterial label, so search the log for
                // that name when tracing reset failures.
                logger.Error("AddSurplusMaterial 报错 : ", ex);
            }
            return re;
        }
        /// <summary>
        /// 添加订单
        /// </summary>
        /// <returns></returns>
        public RequestEntity AddOrder(BP_ORDER_ITEM boi)
        {
            // The response is code "1" unless getting the database context throws.
            RequestEntity re = new RequestEntity();
            StringBuilder sbSQL = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // The "db" context comes from the SOA object container and is disposed when the
                // using block ends.
                using (var db = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db"))
                {
                    // Insert failures are caught here and not passed on. The method then goes on
                    // to cache the order and still returns code "1".
                    try
                    {
                        db.Insert(boi);
                    }
                    catch
                    {
                        // A failed insert is logged only at Info level, with boi.ToString(), and
                        // without the exception.
                        logger.Info("订单插入失败了:  " + boi.ToString());
                    }

                    // These four conditions are the same filters that GetOrder puts in its SQL:
                    // product PP, record status 2, order status E or D, and kind A. That keeps the
                    // in-memory list consistent with what GetOrder would query.
                    if (boi.PROD_CD == "PP"
                        && boi.REC_STS == "2"
                        && (boi.ORD_STS == "E" || boi.ORD_STS == "D")
                        && boi.ORD_KND == "A"
                        )
                    {
                        // orderEntities is shared static state, so additions are serialized on
                        // LOCK.
                        lock (LOCK)
                        {
                            // Orders are cached even when the insert above failed.
                            orderEntities.Add(boi);
                        }
                    }

                    re.msg = "操作成功！";
                    re.code = "1";
                }
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                logger.Error("AddOrder 报错 : ", ex);
            }
            return re;
        }

        /// <summary>
        /// 库存不手动修改的板号
        /// </summary>
        public static IList<TB_STOCK> GetTB_STOCK()
        {
            // The list starts empty. If the service throws, the caller gets an empty list and
            // cannot tell a failure from having no rows.
            IList<TB_STOCK> iTB_STOCK = new List<TB_STOCK>();
            try
            {
                // The list the service returns replaces the empty default.
                iTB_STOCK = SerSurMatSubService.GetTB_STOCK();
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_STOCK 报错 : ", ex);
            }
            return iTB_STOCK;
        }

        /// <summary>
        /// This is a plain pass-through to the service, following the same empty-on-failure
        /// pattern.
        /// </summary>
        public static IList<TB_NEW_ORD> GetTB_NEW_ORD()
        {
            IList<TB_NEW_ORD> iTB_NEW_ORD = new List<TB_NEW_ORD>();
            try
            {
                iTB_NEW_ORD = SerSurMatSubService.GetTB_NEW_ORD();
            }
            catch (Exception ex)
            {
                // Failures are logged under the label reListTB_NEW_ORD, not the method name.
                logger.Error("reListTB_NEW_ORD 报错 : ", ex);
            }
            return iTB_NEW_ORD;
        }

        /// <summary>
        /// 查询数据库
        /// 查询下单中的订单
        /// </summary>
        /// <returns></returns>
        public RequestEntity GetOrder(GP_PLATE gP_PLATE)
        {
            // re.data starts as an empty list. If no order matches, the caller gets that empty
            // list and never null.
            RequestEntity re = new RequestEntity();
            StringBuilder sbSQL = new StringBuilder();
            DataTable dt = new DataTable();
            re.data = new List<BP_ORDER_ITEM>();

            // WHERE 1=1 lets every filter below be appended uniformly with AND.
            sbSQL.AppendLine("SELECT T.* from BP_ORDER_ITEM T  WHERE 1=1");
            // These four filters define the candidate orders: product PP, record status 2, order
            // status E or D, and kind A.
            sbSQL.AppendLine(" AND T.PROD_CD = 'PP'");                                 //--既存品代码
            sbSQL.AppendLine(" AND T.REC_STS = '2'");                                  //--记录状态
            sbSQL.AppendLine(" AND T.ORD_STS  IN('E', 'D') ");                         //--订单状态
            sbSQL.AppendLine(" AND T.ORD_KND = 'A' ");                                 //--订单类型

            // Building the SQL cannot throw into the response. Only the database work below is
            // inside the try.
            try
            {
                // The "db" context is taken from the SOA container and disposed after both
                // queries.
                using (var db = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db"))
                {
                    // The first query loads every candidate order. The dimension match below is
                    // then done in memory.
                    IList<BP_ORDER_ITEM> bP_ORDER_ITEMs = db.Query<BP_ORDER_ITEM>(sbSQL.ToString());
                    foreach (BP_ORDER_ITEM order in bP_ORDER_ITEMs)
                    {
                        // The plate must equal the order exactly in thickness, width and length.
                        // Only the first matching order is used because of the break.
                        if (gP_PLATE.THK == order.ORD_THK && gP_PLATE.WID == order.ORD_WID && gP_PLATE.LEN == order.ORD_LEN)
                        {
                            // The order number and item are added to the same builder. The second
                            // query is therefore the base filters plus this key, and it returns
                            // the rows for that one order item.
                            sbSQL.AppendLine(" AND T.ORD_NO  =  '" + EscapeSqlLiteral(order.ORD_NO) + "' ");            //--板材订单号
                            sbSQL.AppendLine(" AND T.ORD_ITEM  =  '" + EscapeSqlLiteral(order.ORD_ITEM) + "' ");         //--板材订单行号
                            //查询SQL
                            re.data = db.Query<BP_ORDER_ITEM>(sbSQL.ToString());
                            // The break stops the scan after the first match, so later orders with
                            // the same size are ignored.
                            break;
                        }
                    }

                    // Both branches report code "1". Only the message changes, and only when
                    // re.data is null.
                    if (re.data == null)
                    {
                        re.msg = "操作成功未找到符合条件的数据！";
                        re.code = "1";
                    }
                    else
                    {
                        re.msg = "操作成功！";
                        re.code = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either query gives code "0", and re.data may still hold the
                // empty list.
                re.msg = "数据库错误！";
                re.code = "0";
                logger.Error("GetOrder 报错 : ", ex);
            }
            return re;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            // The value is turned into text and each single quote is doubled, so O'NEIL becomes
            // O''NEIL inside a quoted SQL literal. A null value becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        //余板测试用
        public RequestEntity AddSurTest()
        {
            // The response follows the same code "1"/"0" pattern used elsewhere in this file.
            RequestEntity re = new RequestEntity();
            try
            {
                // This reloads the shared static gP_PLATEs list that SaveData searches by plate
                // number, using null for both arguments.
                gP_PLATEs = GetSurplusMaterial(null, null);
                // Only the count of loaded plates is logged.
                logger.Info("【余材信息】：" + gP_PLATEs.Count.ToString());

                re.msg = "操作成功！";
                re.code = "1";
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                // Errors here are logged under the GetOrder label.
                logger.Error("GetOrder 报错 : ", ex);
            }
            return re;
        }

        /// <summary>
        /// 新增PDO
        /// </summary>
        /// <returns></returns>
        public RequestEntity AddPDO(SupersedeRequestArgs delAddModel)
        {
            // The response is code "1" when the lookup, mapping and insert all finish without
            // throwing.
            RequestEntity re = new RequestEntity();
            try
            {
                //剩余材实体
                SUPERSEDE superSede = new SUPERSEDE();
                // The ID is quoted with EscapeSqlLiteral before it is placed into the WHERE
                // literal.
                string strSuperSede = $@"SELECT * FROM SUPERSEDE WHERE ID ='{EscapeSqlLiteral(delAddModel.ID)}'";
                using (var db = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db"))
                {
                    // One SUPERSEDE row is fetched by ID, then mapped to a TBDIPDO and inserted
                    // using the same context.
                    superSede = db.QuerySingle<SUPERSEDE>(strSuperSede);
                    // GetTBDIBKDPDO builds the row to insert from the fetched substitution record.
                    TBDIPDO tBDIPDO = GetTBDIBKDPDO(superSede);
                    // The insert runs inside the using block, so it shares the connection with the
                    // lookup.
                    db.Insert(tBDIPDO);
                }

                re.msg = "操作成功！";
                re.code = "1";
               
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                logger.Error("AddPDO 报错 : ", ex);
            }
            return re;
        }

        /// <summary>
        /// 读取余板替代配置表
        /// </summary>
        public RequestEntity GetTBPSConf()
        {
            // The rules are returned in re.data. GetTBPSRules further down reads the same service
            // method but returns the list directly.
            RequestEntity re = new RequestEntity();
            try
            {
                // Whatever the service returns is placed into re.data as is.
                re.data = SerSurMatSubService.GetTBPSRules();
                re.msg = "操作成功！";
                re.code = "1";
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                logger.Error("GetTBPSConf 报错 : ", ex);
            }
            return re;
        }
        /// <summary>
        /// 更新余板替代规则
        /// </summary>
        /// <param name="prTBSubRules"></param>
        /// <returns></returns>
        public RequestEntity UpdateTBPSConf(TB_PS_CONFIG prTBSubRules)
        {
            // The response reports only success or failure and carries no data.
            RequestEntity re = new RequestEntity();
            try
            {
                // The config object is passed to the service unchanged for the update.
                SerSurMatSubService.UpdateTbPSConf(prTBSubRules);
                re.msg = "操作成功！";
                re.code = "1";
            }
            catch (Exception ex)
            {
                re.msg = "数据库错误！";
                re.code = "0";
                logger.Error("UpdateTBPSConf 报错 : ", ex);
            }
            return re;
        }
        /// <summary>    
        /// 设定无要求订单号    
        /// </summary>       
        public static IList<TB_NEW_PLATE> GetTB_NEW_PLATE()
        {
            // If the service throws, the caller gets an empty list.
            IList<TB_NEW_PLATE> iTB_NEW_PLATE = new List<TB_NEW_PLATE>();
            try
            {
                // The list the service returns replaces the empty default.
                iTB_NEW_PLATE = SerSurMatSubService.GetTB_NEW_PLATE();
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);
            }

            return iTB_NEW_PLATE;
        }

        /// <summary>    
        /// GetTB_INVENTORY_ANALYSIS
        /// </summary>       
        public static IList<TB_INVENTORY_ANALYSIS> GetTB_INVENTORY_ANALYSIS()
        {
            // This getter follows the same empty-on-failure pattern as the others.
            IList<TB_INVENTORY_ANALYSIS> iTB_INVENTORY_ANALYSIS = new List<TB_INVENTORY_ANALYSIS>();
            try
            {
                // The analysis rows come straight from the service.
                iTB_INVENTORY_ANALYSIS = SerSurMatSubService.GetTB_INVENTORY_ANALYSIS();
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_INVENTORY_ANALYSIS 报错 : ", ex);
            }

            return iTB_INVENTORY_ANALYSIS;
        }
        /// <summary>
        /// Failures in this getter are logged under the GetTB_NEW_PLATE label.
        /// </summary>
        public static IList<SUB_TYPE_MGT> GetSUB_TYPE_MGT()
        {
            IList<SUB_TYPE_MGT> iSUB_TYPE_MGT = new List<SUB_TYPE_MGT>();
            try
            {
                // The service result is returned unchanged.
                iSUB_TYPE_MGT = SerSurMatSubService.GetSUB_TYPE_MGT();
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);
            }
            return iSUB_TYPE_MGT;
        }
        /// <summary>
        /// Failures here are logged under the GetTBPSRules label.
        /// </summary>
        public static IList<GP_THK_ADD> GetGPTHKADD()
        {
            IList<GP_THK_ADD> iGP_THK_ADD = new List<GP_THK_ADD>();
            try
            {
                iGP_THK_ADD = SerSurMatSubService.GetGPTHKADD();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPSRules 报错 : ", ex);
            }
            return iGP_THK_ADD;
        }
        /// <summary>
        /// This getter also logs failures under GetTBPSRules.
        /// </summary>
        public static IList<QP_STD_HEAD> GetQPSTDHEAD()
        {
            IList<QP_STD_HEAD> iQP_STD_HEAD = new List<QP_STD_HEAD>();
            try
            {
                // The standard header rows come straight from the service.
                iQP_STD_HEAD = SerSurMatSubService.GetQPSTDHEAD();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPSRules 报错 : ", ex);
            }
            return iQP_STD_HEAD;
        }

        /// <summary>    
        /// 设定无要求板材特殊性状表    
        /// </summary>       
        public static IList<TB_PLATE_SPE> GetTBPlateSpe()
        {
            // This getter and GetTB_PLATE_SPE return the same type but call two different service
            // methods.
            IList<TB_PLATE_SPE> iTB_PLATE_SPE = new List<TB_PLATE_SPE>();
            try
            {
                // GetTBPlateSpe on the service is the source here.
                iTB_PLATE_SPE = SerSurMatSubService.GetTBPlateSpe();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错 : ", ex);
            }

            return iTB_PLATE_SPE;
        }
        /// <summary>    
        /// 设定无要求板材特殊性状表    
        /// </summary>       
        public static IList<TB_PLATE_SPE> GetTB_PLATE_SPE()
        {
            // The source here is the service's GetTB_PLATE_SPE, and failures share the
            // GetTBPlateSpe log label.
            IList<TB_PLATE_SPE> itb_plate_spe = new List<TB_PLATE_SPE>();
            try
            {
                // The service result replaces the empty default.
                itb_plate_spe = SerSurMatSubService.GetTB_PLATE_SPE();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错 : ", ex);
            }

            return itb_plate_spe;
        }

        /// <summary>    
        /// 钢种性状表    
        /// </summary>       
        public static IList<TB_STLGRD_SPE> GetTB_STLGRD_SPE()
        {
            // Failures are logged under GetTBPlateSpe, not this method's name.
            IList<TB_STLGRD_SPE> iTB_STLGRD_SPE = new List<TB_STLGRD_SPE>();
            try
            {
                // The steel grade rows are returned as the service gives them.
                iTB_STLGRD_SPE = SerSurMatSubService.GetTB_STLGRD_SPE();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错 : ", ex);
            }

            return iTB_STLGRD_SPE;
        }

        /// <summary>
        /// This getter follows the empty-on-failure pattern and logs under its own name.
        /// </summary>
        public static IList<TELMEREX_ZP_CD> GetZP_CD_CD()
        {
            IList<TELMEREX_ZP_CD> iTELMEREX_ZP_CD = new List<TELMEREX_ZP_CD>();
            try
            {
                iTELMEREX_ZP_CD = SerSurMatSubService.GetZP_CD_CD();
            }
            catch (Exception ex)
            {
                logger.Error("GetZP_CD_CD 报错 : ", ex);
            }
            return iTELMEREX_ZP_CD;
        }

        /// <summary>    
        /// 特殊订单判断条件    
        /// </summary>       
        public static IList<SPECIAL_ORD> GetSPECIAL_ORD()
        {
            IList<SPECIAL_ORD> iSPECIAL_ORD = new List<SPECIAL_ORD>();
            try
            {
                // Failures here are also logged under the GetTBPlateSpe label.
                iSPECIAL_ORD = SerSurMatSubService.GetSPECIAL_ORD();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错 : ", ex);
            }
            return iSPECIAL_ORD;
        }

        /// <summary> 
        /// 查看钢种价格替代条件表
        /// </summary>      
        public static IList<TB_BRAND_PRICE> GetBrandPrice()
        {
            // The price rows come straight from the service.
            IList<TB_BRAND_PRICE> iTB_BRAND_PRICE = new List<TB_BRAND_PRICE>();
            try
            {
                iTB_BRAND_PRICE = SerSurMatSubService.GetBrandPrice();
            }
            catch (Exception ex)
            {
                logger.Error("GetBrandPrice 报错 : ", ex);
            }
            return iTB_BRAND_PRICE;
        }

        /// <summary> 
        /// 特殊订单判断条件（有详细规格的订单）    
        /// </summary>
        public static IList<SPECIAL_STDSPEC> GetSPECIAL_STDSPEC()
        {
            // Failures here are logged under GetTBPlateSpe.
            IList<SPECIAL_STDSPEC> iSPECIAL_STDSPEC = new List<SPECIAL_STDSPEC>();
            try
            {
                iSPECIAL_STDSPEC = SerSurMatSubService.GetSPECIAL_STDSPEC();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错 : ", ex);
            }
            return iSPECIAL_STDSPEC;
        }

        /// <summary>    
        /// 查看板材替代限度表    
        /// </summary>       
        public static IList<GP_PLATE_REPLACE> GetGpPlateReplace(string PLATE_NO = null)
        {
            // PLATE_NO defaults to null and is passed to the service unchanged. Any filtering by
            // plate is done there.
            IList<GP_PLATE_REPLACE> iGP_PLATE_REPLACE = new List<GP_PLATE_REPLACE>();
            try
            {
                iGP_PLATE_REPLACE = SerSurMatSubService.GetGpPlateReplace(PLATE_NO);
            }
            catch (Exception ex)
            {
                logger.Error("GetGpPlateReplace 报错 : ", ex);
            }
            return iGP_PLATE_REPLACE;
        }

        /// <summary>    
        /// 特殊订单判断条件    
        /// </summary>       
        public static IList<GP_ZZP_YJ> GetGP_ZZP_YJ(string PLATE_NO = null)
        {
            // The optional plate number is passed through as is, the same as in GetGpPlateReplace.
            IList<GP_ZZP_YJ> iGP_ZZP_YJ = new List<GP_ZZP_YJ>();
            try
            {
                iGP_ZZP_YJ = SerSurMatSubService.GetGP_ZZP_YJ(PLATE_NO);
            }
            catch (Exception ex)
            {
                logger.Error("GetGP_ZZP_YJ 报错 : ", ex);
            }
            return iGP_ZZP_YJ;
        }

        /// <summary>    
        /// 查找业务表格    
        /// </summary>       
        public static IList<CP_MOVE_SLT> GetCPMOVESLT(string strWHerePlate)
        {
            IList<CP_MOVE_SLT> iCP_MOVE_SLT = new List<CP_MOVE_SLT>();
            try
            {
                // The strWHerePlate text is passed to the service unchanged.
                iCP_MOVE_SLT = SerSurMatSubService.GetCPMOVESLT(strWHerePlate);
            }
            catch (Exception ex)
            {
                logger.Error("GetCPMOVESLT 报错 : ", ex);
            }
            return iCP_MOVE_SLT;
        }

        /// <summary>    
        /// 有重米特殊订单    
        /// </summary>       
        public static IList<TB_ORD_SPE> GetTBOrdSpe()
        {
            // If the service throws, this returns an empty list.
            IList<TB_ORD_SPE> iTB_ORD_SPE = new List<TB_ORD_SPE>();
            try
            {
                iTB_ORD_SPE = SerSurMatSubService.GetTBOrdSpe();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBOrdSpe 报错 : ", ex);
            }
            return iTB_ORD_SPE;
        }

        /// <summary>    
        /// 无重米特殊订单    
        /// </summary>       
        public static IList<TB_ORD_NOSPE> GetTBOrdNospe()
        {
            // This getter follows the same empty-on-failure pattern as GetTBOrdSpe.
            IList<TB_ORD_NOSPE> iTB_ORD_NOSPE = new List<TB_ORD_NOSPE>();
            try
            {
                iTB_ORD_NOSPE = SerSurMatSubService.GetTBOrdNospe();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBOrdNospe 报错 : ", ex);
            }
            return iTB_ORD_NOSPE;
        }

        /// <summary>    
        /// A列表    
        /// </summary>       
        public static IList<GP_USTRESULT> GetGP_USTRESULT()
        {
            // This getter returns the service's rows, or an empty list if the call throws.
            IList<GP_USTRESULT> iGP_USTRESULT = new List<GP_USTRESULT>();
            try
            {
                iGP_USTRESULT = SerSurMatSubService.GetGP_USTRESULT();
            }
            catch (Exception ex)
            {
                logger.Error("GetGP_USTRESULT 报错 : ", ex);
            }
            return iGP_USTRESULT;
        }

        /// <summary>    
        /// 在途余材替代有效天数    
        /// </summary>       
        public static IList<TB_SPECIAL_ORD> GetTbSpecialOrd(string ORD_FLG)
        {
            // ORD_FLG is passed through to the service to select the rows.
            IList<TB_SPECIAL_ORD> iTBSpSpecialOrd = new List<TB_SPECIAL_ORD>();
            try
            {
                iTBSpSpecialOrd = SerSurMatSubService.GetTbSpecialOrd(ORD_FLG);
            }
            catch (Exception ex)
            {
                logger.Error("GetTbSpecialOrd 报错 : ", ex);
            }
            return iTBSpSpecialOrd;
        }

        /// <summary>    
        /// 读取余板替代配置表    
        /// </summary>       
        public static IList<TB_PS_CONFIG> GetTBPSRules()
        {
            // The list is returned directly, unlike GetTBPSConf, which wraps the same service call
            // in a RequestEntity.
            IList<TB_PS_CONFIG> iTB_PS_CONFIG = new List<TB_PS_CONFIG>();
            try
            {
                iTB_PS_CONFIG = SerSurMatSubService.GetTBPSRules();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPSRules 报错 : ", ex);
            }
            return iTB_PS_CONFIG;
        }
        /// <summary>  
        /// 仓库剩余天数
        /// </summary>
        public static IList<REMA_PLA_SUBSI_WAREH_MANAGE> GetWarDiffDays()
        {
            // Failures here are logged under the GetTBPSRules label.
            IList<REMA_PLA_SUBSI_WAREH_MANAGE> iREMA_PLA_SUBSI_WAREH_MANAGE = new List<REMA_PLA_SUBSI_WAREH_MANAGE>();
            try
            {
                iREMA_PLA_SUBSI_WAREH_MANAGE = SerSurMatSubService.GetWarDiffDays();
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPSRules 报错 : ", ex);
            }
            return iREMA_PLA_SUBSI_WAREH_MANAGE;
        }

        /// <summary>    
        /// 板号不手动修改    
        /// </summary>       
        public static IList<TB_PLATE_MANUAL> GetTB_PLATE_MANUAL(string strPlate)
        {
            // strPlate is passed to the service unchanged, and failures are logged under
            // GetTBPSRules.
            IList<TB_PLATE_MANUAL> iTB_PLATE_MANUAL = new List<TB_PLATE_MANUAL>();
            try
            {
                iTB_PLATE_MANUAL = SerSurMatSubService.GetTB_PLATE_MANUAL(strPlate);
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPSRules 报错 : ", ex);
            }
            return iTB_PLATE_MANUAL;
        }

        /// <summary>    
        /// 在库位置数据管理    
        /// </summary>       
        public static IList<REMA_PLA_SUBSI_LOC_MANAGE> GetLOCMANAGE()
        {
            // This getter returns the location rows, or an empty list if the call throws.
            IList<REMA_PLA_SUBSI_LOC_MANAGE> iREMA_PLA_SUBSI_LOC_MANAGE = new List<REMA_PLA_SUBSI_LOC_MANAGE>();
            try
            {
                iREMA_PLA_SUBSI_LOC_MANAGE = SerSurMatSubService.GetLOCMANAGE();
            }
            catch (Exception ex)
            {
                logger.Error("GetLOCMANAGE 报错 : ", ex);
            }
            return iREMA_PLA_SUBSI_LOC_MANAGE;
        }

        /// <summary>            
        /// 厚板余材替代有效期设定表    
        /// </summary>       
        public static IList<YCTD_WH_NO> GetYCTD_WH_NO()
        {
            // The rows come straight from the service, with the same empty-on-failure pattern.
            IList<YCTD_WH_NO> iYCTD_WH_NO = new List<YCTD_WH_NO>();
            try
            {
                iYCTD_WH_NO = SerSurMatSubService.GetYCTD_WH_NO();
            }
            catch (Exception ex)
            {
                logger.Error("GetYCTD_WH_NO 报错 : ", ex);
            }
            return iYCTD_WH_NO;
        }

        /// <summary>           
        /// 查询仓库权重    
        /// </summary>       
        public static IList<REMA_LOC_WG> GetREMA_LOC_WG()
        {
            // The warehouse weight rows come straight from the service.
            IList<REMA_LOC_WG> iREMA_LOC_WG = new List<REMA_LOC_WG>();
            try
            {
                iREMA_LOC_WG = SerSurMatSubService.GetREMA_LOC_WG();
            }
            catch (Exception ex)
            {
                logger.Error("GetREMA_LOC_WG 报错 : ", ex);
            }
            return iREMA_LOC_WG;
        }
        /// <summary>
        /// This getter calls the service's plural GetNOTD_ORDs and logs failures under the
        /// GetREMA_LOC_WG label.
        /// </summary>
        public static IList<NOTD_ORD> GetNOTD_ORD()
        {
            IList<NOTD_ORD> inotd_ord = new List<NOTD_ORD>();
            try
            {
                inotd_ord = SerSurMatSubService.GetNOTD_ORDs();
            }
            catch (Exception ex)
            {
                logger.Error("GetREMA_LOC_WG 报错 : ", ex);
            }
            return inotd_ord;
        }

        /// <summary>    
        /// 查询剩余材未确认对象    
        /// </summary>      
        public static IList<SUPERSEDE> GetUnConSUPERSEDE()
        {
            // Failures here are logged under the GetSurplusMaterial label.
            IList<SUPERSEDE> iSUPERSEDE = new List<SUPERSEDE>();
            try
            {
                iSUPERSEDE = SerSurMatSubService.GetUnConSUPERSEDE();
            }
            catch (Exception ex)
            {
                logger.Error("GetSurplusMaterial 报错 : ", ex);
            }
            return iSUPERSEDE;
        }

        /// <summary>    
        /// 剩余材历史信息    
        /// </summary>      
        public static IList<SUPERSEDE_HISTORY> GetUnConSUPERSEDEHIS()
        {
            // Failures in the history lookup are also logged under GetSurplusMaterial.
            IList<SUPERSEDE_HISTORY> ISUPERSEDE = new List<SUPERSEDE_HISTORY>();
            try
            {
                ISUPERSEDE = SerSurMatSubService.GetUnConSUPERSEDEHIS();
            }
            catch (Exception ex)
            {
                logger.Error("GetSurplusMaterial 报错 : ", ex);
            }
            return ISUPERSEDE;
        }

        /// <summary>    
        /// 量产轧制品标准规格可替代性判断用    
        /// </summary>      
        public static IList<ONWAY_PLA_FUNGIBLE_SPECI> GetONWAY_PLA_FUNGIBLE_SPECI()
        {
            // This is the last service getter, with the same empty-on-failure pattern as the rest.
            IList<ONWAY_PLA_FUNGIBLE_SPECI> iONWAY_PLA_FUNGIBLE_SPECI = new List<ONWAY_PLA_FUNGIBLE_SPECI>();
            try
            {
                iONWAY_PLA_FUNGIBLE_SPECI = SerSurMatSubService.GetONWAY_PLA_FUNGIBLE_SPECI();
            }
            catch (Exception ex)
            {
                logger.Error("GetONWAY_PLA_FUNGIBLE_SPECI 报错 : ", ex);
            }
            return iONWAY_PLA_FUNGIBLE_SPECI;
        }
    }
}
