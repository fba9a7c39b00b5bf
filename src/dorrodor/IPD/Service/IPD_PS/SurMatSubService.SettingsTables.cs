/*
 * Reads substitution settings and reference tables for plate matching, returns one set of
 * candidate plates, and writes back one configuration row. Each reader builds a SELECT, resolves
 * an IDbContext from ObjectContainer by key, runs Query<T> inside a using block and returns the
 * list. Tables under the TELMEREX schema are read through the "db_sur" context and the rest
 * through "db". Every method catches its own exceptions and logs them through logger, so failures
 * never reach callers; a reader then returns null instead of a list. The methods share no state
 * apart from logger and the container, so they can be called in any order.
 */
using SOA.Objects;
using SOA.Persistent;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Generic;
using System.Text;

using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using log4net;
using dorrodor.IPD.Entity.IPD_PS;

namespace dorrodor.IPD.Service.IPD_PS
{
    /// <summary>
    /// newServicePS服务类
    /// </summary>
    public partial class SurMatSubService
    {
        /// <summary>
        /// 取得钢板处理信息表
        /// </summary>
        /// <returns>钢板处理信息表</returns>
        public IList<TB_PLATE_MANUAL> GetTB_PLATE_MANUAL(string strWHerePlate)
        {
            // The builder holds the statement text, and list stays null unless Query returns, so
            // null here means the query failed.
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_PLATE_MANUAL> list = null;

            try
            {
                // "where 1=1" lets the optional plate filter below be appended as a plain AND
                // clause without checking whether a WHERE already exists.
                strBuilder.AppendLine("SELECT  *  FROM TB_PLATE_MANUAL where 1=1 ");
                // A null or empty filter skips the IN clause, so every row of TB_PLATE_MANUAL is
                // returned.
                if (!string.IsNullOrEmpty(strWHerePlate))
                {
                    // The argument is pasted verbatim inside the parentheses, so the caller must
                    // pass already-quoted, comma-separated literals; for example "'A1','A2'"
                    // yields AND PLATE_NO IN ('A1','A2').
                    strBuilder.AppendLine(" AND PLATE_NO IN (" + strWHerePlate + ")");
                }

                // The "db" key selects the context for the local tables; the using block disposes
                // it after the query, including when Query throws.
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_PLATE_MANUAL>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller only sees a null return.
                logger.Error("GetWarDiffDays 报错", ex);
            }

            // Callers must check for null, which here signals a caught exception.
            return list;
        }

        /// <summary>
        /// 取得场地信息
        /// </summary>
        /// <returns>所有的场地信息</returns>
        public IList<REMA_PLA_SUBSI_LOC_MANAGE> GetLOCMANAGE()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<REMA_PLA_SUBSI_LOC_MANAGE> list = null;

            try
            {
                // Reads the whole table with no filter or ordering, so row order is whatever the
                // database returns.
                strBuilder.AppendLine("SELECT  *  FROM REMA_PLA_SUBSI_LOC_MANAGE");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<REMA_PLA_SUBSI_LOC_MANAGE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure list is still null when it is returned below.
                logger.Error("GetLOCMANAGE 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得NO定修仓库信息
        /// </summary>
        /// <returns></returns>
        public IList<YCTD_WH_NO> GetYCTD_WH_NO()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<YCTD_WH_NO> list = null;

            try
            {
                // Unfiltered full read; as in the other readers, null is returned if the query
                // throws.
                strBuilder.AppendLine(" SELECT  *  FROM YCTD_WH_NO ");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<YCTD_WH_NO>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetYCTD_WH_NO 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得LOC定尺钢板开始信息
        /// </summary>
        /// <returns></returns>
        public IList<REMA_LOC_WG> GetREMA_LOC_WG()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<REMA_LOC_WG> list = null;

            try
            {
                // Unfiltered full read of REMA_LOC_WG through the "db" context.
                strBuilder.AppendLine(" SELECT  *  FROM REMA_LOC_WG ");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<REMA_LOC_WG>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetREMA_LOC_WG 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 查找符合切定的钢板
        /// </summary>
        /// <param name="strNotinPlate">附加过滤条件</param>
        /// <returns>钢板</returns>
        public IList<GP_PLATE> GetGP_PLATE(string strNotinPlate)
        {
            // Unlike the other readers, the whole statement is built before the try block, and
            // only the database call is guarded.
            StringBuilder strBuilder = new StringBuilder();
            IList<GP_PLATE> list = null;

            strBuilder.AppendLine("SELECT");
            strBuilder.AppendLine("  GP.PLATE_NO                    ");
            strBuilder.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");
            // Correlated subquery giving GU_CNT, the number of GP_USTRESULT rows for this plate
            // with UST_DEC = 'Y'; a plate with no such rows gets 0. The match trims GP.PLATE_NO
            // before comparing.
            strBuilder.AppendLine(",(SELECT COUNT(*)                          ");
            strBuilder.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            strBuilder.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            strBuilder.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");
            // Thickness tolerances come from QP_QLTY_DELV joined on the original order
            // (ORG_ORD_NO/ORG_ORD_ITEM), not the current one.
            strBuilder.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // Takes the GP_PLATE_REPLACE dimension when it is positive and the process is not XAC.
            // Example: gpr.THK 20, gp.THK 22, process DZB gives 20; the same plate at XAC gives
            // 22. With no replacement row gpr.THK is NULL, the test is not true, and gp.THK is
            // used.
            strBuilder.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");
            // Width follows the same rule as thickness: a positive replacement value wins unless
            // the process is XAC.
            strBuilder.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            // Length follows the same rule. The length limit in the WHERE clause checks GP.Len,
            // not this chosen value.
            strBuilder.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");
            strBuilder.AppendLine(", GP.WGT, GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            strBuilder.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            strBuilder.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            strBuilder.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            strBuilder.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            strBuilder.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            strBuilder.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            strBuilder.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            strBuilder.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            strBuilder.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            strBuilder.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            strBuilder.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            strBuilder.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            strBuilder.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            strBuilder.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            strBuilder.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            strBuilder.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            strBuilder.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            strBuilder.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            strBuilder.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            strBuilder.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            strBuilder.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            strBuilder.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            strBuilder.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // These SUB_* columns are constant empty strings, not read from any table; they put
            // the columns in every result row with blank values.
            strBuilder.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            strBuilder.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            strBuilder.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            strBuilder.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");
            // The BOB_ columns come from the order item matched on the plate's current
            // ORD_NO/ORD_ITEM. Each line ends in an SQL "--" comment, which AppendLine's newline
            // ends, so the next appended column is not commented out.
            strBuilder.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            strBuilder.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            strBuilder.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            strBuilder.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            strBuilder.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            strBuilder.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            // PROD_WGT is returned under the alias BOB_WGT_UNIT, so the mapped property has that
            // name, not PROD_WGT.
            strBuilder.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            strBuilder.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            strBuilder.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            strBuilder.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");
            // The BOO_ columns come from a second join on the same order-item table, this time on
            // the plate's original order number and item.
            strBuilder.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            strBuilder.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            strBuilder.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            strBuilder.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            strBuilder.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            strBuilder.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            strBuilder.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            strBuilder.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");
            // Every join is a LEFT JOIN, so plates without a matching order, tolerance,
            // replacement or inspection row are kept with NULLs in those columns. If a plate has
            // several matching rows in a joined table, it appears once per match.
            strBuilder.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            // The trailing "--//" is an SQL comment; the newline from AppendLine ends it before
            // the next join.
            strBuilder.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            strBuilder.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            strBuilder.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            strBuilder.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            strBuilder.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            // "WHERE 1=1" lets every following condition, including the caller's clause, start
            // with AND.
            strBuilder.AppendLine("WHERE 1=1 ");
            //要查询合格的钢板，过滤条件增加 
            strBuilder.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");
            // The CASE gives each process code its own grade test and yields 1 only when it
            // passes: XAC needs PROD_GRD '1' and SURF_GRD '1', QAB needs SURF_GRD '1', DZB and DZE
            // need SURF_GRD '4'. For example, a QAB plate with SURF_GRD '4' yields 0 and is
            // excluded.
            strBuilder.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            strBuilder.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            strBuilder.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            strBuilder.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            // Plates whose applied standard contains NG-XY anywhere are excluded.
            strBuilder.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");
            // Keeps only plates whose recorded GP.Len is under 50000.
            strBuilder.AppendLine("AND GP.Len <50000 ");
            // The caller's clause is inserted verbatim after the fixed filters and before ORDER
            // BY, so it must start with AND, e.g. " AND GP.PLATE_NO NOT IN ('A1')". A null or
            // empty argument only adds a line break.
            strBuilder.AppendLine(strNotinPlate);
            // Rows come back sorted by plate number.
            strBuilder.AppendLine("ORDER BY  GP.PLATE_NO");

            try
            {
                // The TELMEREX tables are reached through the "db_sur" context, not "db".
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = db.Query<GP_PLATE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetGP_PLATE 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 更新TB_PS_CONFIG表
        /// </summary>
        /// <param name="prTBSubRules">对象</param>
        public void UpdateTbPSConf(TB_PS_CONFIG prTBSubRules)
        {
            StringBuilder strBuilder = new StringBuilder();

            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    StringBuilder sbSql = new StringBuilder();

                    // Nothing is built unless ID differs from the empty string, and the statement
                    // is then executed as built.
                    if (prTBSubRules.ID != string.Empty)
                    {
                        // Setting ID to its own value gives the SET clause a fixed first item, so
                        // each optional column below can simply begin with a comma. Example: ID
                        // "1" with only LOOP_CYC "5" produces UPDATE TB_PS_CONFIG SET ID='1' ,
                        // LOOP_CYC='5' WHERE ID='1'.
                        sbSql.AppendLine("UPDATE TB_PS_CONFIG SET ID='" + EscapeSqlLiteral(prTBSubRules.ID) + "'");

                        // A null or empty property leaves its column unchanged, so this method
                        // cannot set a column to an empty value.
                        if (!string.IsNullOrEmpty(prTBSubRules.LOOP_CYC))
                        {
                            // Every value, including numeric-looking settings, is written as a
                            // quoted string literal after its single quotes are doubled.
                            sbSql.AppendLine(", LOOP_CYC='" + EscapeSqlLiteral(prTBSubRules.LOOP_CYC) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.EFF_LEN))
                        {
                            sbSql.AppendLine(", EFF_LEN='" + EscapeSqlLiteral(prTBSubRules.EFF_LEN) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.EFF_WID))
                        {
                            sbSql.AppendLine(", EFF_WID='" + EscapeSqlLiteral(prTBSubRules.EFF_WID) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.ORD_DAYS_DIFF))
                        {
                            sbSql.AppendLine(", ORD_DAYS_DIFF='" + EscapeSqlLiteral(prTBSubRules.ORD_DAYS_DIFF) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.PLATE_DAYS_DIFF))
                        {
                            sbSql.AppendLine(", PLATE_DAYS_DIFF='" + EscapeSqlLiteral(prTBSubRules.PLATE_DAYS_DIFF) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.SUB_RATE))
                        {
                            sbSql.AppendLine(", SUB_RATE='" + EscapeSqlLiteral(prTBSubRules.SUB_RATE) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.SUB_REM))
                        {
                            sbSql.AppendLine(", SUB_REM='" + EscapeSqlLiteral(prTBSubRules.SUB_REM) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.SPLITTING_LEN))
                        {
                            sbSql.AppendLine(", SPLITTING_LEN='" + EscapeSqlLiteral(prTBSubRules.SPLITTING_LEN) + "'");
                        }

                        // Only the row with this ID is changed; if no row has that ID, nothing is
                        // updated and no error is raised.
                        sbSql.AppendLine("WHERE ID='" + EscapeSqlLiteral(prTBSubRules.ID) + "'");
                    }

                    // 执行修改
                    db.Execute(sbSql.ToString(), new object[] { });
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; the method returns normally, so callers
                // cannot tell whether the update ran.
                logger.Error("UpdateParaConf 报错", ex);
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal; for
            // example a'b becomes a''b. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得QP质量标准头部表数据
        /// </summary>
        /// <returns>质量标准头部表信息</returns>
        public IList<QP_STD_HEAD> GetQPSTDHEAD()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<QP_STD_HEAD> list = null;

            try
            {
                // Full read of QP_STD_HEAD under the TELMEREX schema.
                strBuilder.AppendLine("SELECT  *  FROM TELMEREX.QP_STD_HEAD");
                // Uses the "db_sur" context because the table is under TELMEREX.
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = db.Query<QP_STD_HEAD>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQPSTDHEAD 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得GP_THK_ADD表数据
        /// </summary>
        /// <returns>GP_THK_ADD表数据</returns>
        public IList<GP_THK_ADD> GetGPTHKADD()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<GP_THK_ADD> list = null;

            try
            {
                // Full read of GP_THK_ADD through the "db_sur" context; null is returned if the
                // query throws.
                strBuilder.AppendLine("SELECT  *  FROM TELMEREX.GP_THK_ADD");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = db.Query<GP_THK_ADD>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetGPTHKADD 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得钢板优先使用表
        /// </summary>
        /// <returns>钢板优先使用表</returns>
        public IList<TB_PLATE_SPE> GetTBPlateSpe()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_PLATE_SPE> list = null;

            try
            {
                // Reads every row of TB_PLATE_SPE with no filter.
                strBuilder.AppendLine("SELECT  *  FROM TB_PLATE_SPE");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_PLATE_SPE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTBPlateSpe 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// Runs the same full read of TB_PLATE_SPE as GetTBPlateSpe; its "WHERE 1 = 1" filters
        /// nothing, and errors are logged under this method's name.
        /// </summary>
        public IList<TB_PLATE_SPE> GetTB_PLATE_SPE()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_PLATE_SPE> list = null;

            try
            {
                strBuilder.AppendLine("SELECT * FROM  TB_PLATE_SPE WHERE 1 = 1");

                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_PLATE_SPE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_PLATE_SPE 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// Returns every row of TB_STLGRD_SPE from the "db" context, or null if the query throws.
        /// </summary>
        public IList<TB_STLGRD_SPE> GetTB_STLGRD_SPE()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_STLGRD_SPE> list = null;

            try
            {
                strBuilder.AppendLine("SELECT * FROM  TB_STLGRD_SPE WHERE 1 = 1");

                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_STLGRD_SPE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_STLGRD_SPE 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// Returns every row of SPECIAL_ORD from the "db" context; the "WHERE 1 = 1" filters
        /// nothing.
        /// </summary>
        public IList<SPECIAL_ORD> GetSPECIAL_ORD()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<SPECIAL_ORD> list = null;

            try
            {
                strBuilder.AppendLine("SELECT * FROM  SPECIAL_ORD WHERE 1 = 1");

                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<SPECIAL_ORD>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetSPECIAL_ORD 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// Returns every row of TB_BRAND_PRICE from the "db" context, or null after a logged
        /// failure.
        /// </summary>
        public IList<TB_BRAND_PRICE> GetBrandPrice()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_BRAND_PRICE> list = null;

            try
            {
                strBuilder.AppendLine("SELECT * FROM  TB_BRAND_PRICE WHERE 1 = 1");

                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_BRAND_PRICE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetBrandPrice 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 获取需要单独推送吨位的标准
        /// </summary>
        /// <returns></returns>
        public IList<SPECIAL_STDSPEC> GetSPECIAL_STDSPEC()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<SPECIAL_STDSPEC> list = null;

            try
            {
                // Full read with no filter; callers get null instead of a list if the query
                // throws.
                strBuilder.AppendLine("SELECT * FROM  SPECIAL_STDSPEC WHERE 1 = 1");

                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<SPECIAL_STDSPEC>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetSPECIAL_STDSPEC 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得指定订单定尺信息
        /// </summary>
        /// <returns>定尺信息</returns>
        public IList<TB_ORD_SPE> GetTBOrdSpe()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_ORD_SPE> list = null;

            try
            {
                // Unfiltered read of TB_ORD_SPE through the "db" context.
                strBuilder.AppendLine("SELECT  *  FROM TB_ORD_SPE");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_ORD_SPE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTBOrdSpe 报错", ex);
            }

            return list;
        }

        /// <summary>
        /// 取得指定非定尺的信息
        /// </summary>
        /// <returns>定尺信息</returns>
        public IList<TB_ORD_NOSPE> GetTBOrdNospe()
        {
            StringBuilder strBuilder = new StringBuilder();
            IList<TB_ORD_NOSPE> list = null;

            try
            {
                // Unfiltered read of TB_ORD_NOSPE; as in every reader here, a failure is logged
                // and null is returned.
                strBuilder.AppendLine(" SELECT  *  FROM TB_ORD_NOSPE ");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = db.Query<TB_ORD_NOSPE>(strBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTBOrdNospe 报错", ex);
            }

            return list;
        }
    }
}
