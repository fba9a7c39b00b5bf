/*
 * Reads substitution settings and reference tables, plus the stock of plates eligible for
 * substitution, and writes back the substitution configuration row. Each reader builds one SQL
 * string in a StringBuilder and gets an IDbContext from ObjectContainer under a key: "db" for the
 * unprefixed tables and "db_sur" for those under TELMEREX. It runs Query<T> inside a using block
 * so the context is disposed, and returns the list. On any exception the method logs through the
 * class's logger and returns null, so callers must test for null. No method depends on another
 * having run first.
 */
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;
using Newtonsoft.Json;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {

        #region 取得原料替代表

        /// <summary>
        /// 获取原料替代表
        /// </summary>
        /// <returns></returns>
        public IList<TB_PLATE_MANUAL> GetTB_PLATE_MANUAL(String strWHerePlate)
        {
            // The query text is assembled before the connection is opened, so a failure while
            // opening the connection is caught by the same handler.
            StringBuilder stbWhere = new StringBuilder();
            // Stays null if anything inside the try throws, so null here means the read failed
            // rather than "no rows".
            IList<TB_PLATE_MANUAL> prParaConfList = null;
            try
            {
                // The "where 1=1" lets the optional plate filter be appended with a leading AND
                // without checking whether a WHERE already exists.
                stbWhere.AppendLine("SELECT  *  FROM TB_PLATE_MANUAL where 1=1 ");
                // A null or empty argument skips the filter and returns the whole table.
                if (!string.IsNullOrEmpty(strWHerePlate))
                {
                    // The argument is inserted verbatim inside IN(...), so the caller must pass an
                    // already quoted, comma-separated list. For example, "'A1','A2'" produces "AND
                    // PLATE_NO IN ('A1','A2')".
                    stbWhere.AppendLine(" AND PLATE_NO IN (" + strWHerePlate + ")");
                }
                // The using block disposes the context on both the normal and the exception path.
                // The "db" key selects which configured connection is used.
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prParaConfList = dbContext.Query<TB_PLATE_MANUAL>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, and the method falls through to return null.
                logger.Error("GetWarDiffDays 报错", ex);
            }
            return prParaConfList;
        }

        #endregion

        #region 取得钢板库存表

        /// <summary>
        /// 获取钢板库存表
        /// </summary>
        /// <returns></returns>
        public IList<REMA_PLA_SUBSI_LOC_MANAGE> GetLOCMANAGE()
        {
            // Reads the whole REMA_PLA_SUBSI_LOC_MANAGE table with no filter, so the result size
            // grows with the table.
            StringBuilder stbWhere = new StringBuilder();
            IList<REMA_PLA_SUBSI_LOC_MANAGE> prParaConfList = null;
            try
            {
                stbWhere.AppendLine("SELECT  *  FROM REMA_PLA_SUBSI_LOC_MANAGE");
                // The context is opened under the "db" key, and the using block disposes it before
                // the list is returned.
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prParaConfList = dbContext.Query<REMA_PLA_SUBSI_LOC_MANAGE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs the failure and falls through, so the caller receives null.
                logger.Error("GetLOCMANAGE 报错", ex);
            }
            return prParaConfList;
        }

        #endregion

        #region 取得TC板退库可代代仓库信息表

        /// <summary>
        /// 获取TC板退库可代代仓库信息表
        /// </summary>
        /// <returns></returns>
        public IList<YCTD_WH_NO> GetYCTD_WH_NO()
        {
            // Unfiltered read of YCTD_WH_NO from the "db" connection. The returned list is null
            // only when the query throws.
            StringBuilder stbWhere = new StringBuilder();
            IList<YCTD_WH_NO> prParaConfList = null;
            try
            {
                stbWhere.AppendLine(" SELECT  *  FROM YCTD_WH_NO ");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prParaConfList = dbContext.Query<YCTD_WH_NO>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetYCTD_WH_NO 报错", ex);
            }
            return prParaConfList;
        }

        #endregion

        #region 取得仓位对应的工厂的仓位表

        /// <summary>
        /// 取得仓位对应的工厂的仓位表
        /// </summary>
        /// <returns></returns>
        public IList<REMA_LOC_WG> GetREMA_LOC_WG()
        {
            // Unfiltered read of REMA_LOC_WG from the "db" connection. The returned list is null
            // only on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<REMA_LOC_WG> prParaConfList = null;
            try
            {
                stbWhere.AppendLine(" SELECT  *  FROM REMA_LOC_WG ");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prParaConfList = dbContext.Query<REMA_LOC_WG>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetREMA_LOC_WG 报错", ex);
            }
            return prParaConfList;
        }

        #endregion

        #region "获取在库锁闭表"
        /// <summary>
        /// "获取在库锁闭表"
        /// </summary>
        /// <param name="strNotinPlate"></param>
        /// <returns>在库锁闭表</returns>
        public IList<GP_PLATE> GetGP_PLATE(string strNotinPlate)
        {
            // Builds one large SELECT over TELMEREX.GP_PLATE joined to order, quality, replacement
            // and inspection tables, then maps each row to a GP_PLATE. The column aliases must
            // match the GP_PLATE property names for the mapping to fill them.
            StringBuilder stbWhere = new StringBuilder();
            IList<GP_PLATE> curPlateList = null;
            #region SQL拼接
            // The SQL is built outside the try, so only opening the connection and running the
            // query are guarded by the catch below.
            stbWhere.AppendLine("SELECT");

            stbWhere.AppendLine("  GP.PLATE_NO                    ");
            stbWhere.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");
            // This correlated subquery counts the GP_USTRESULT rows for the plate whose UST_DEC is
            // 'Y', and returns the count as GU_CNT. TRIM on GP.PLATE_NO lets a padded plate number
            // still match.
            stbWhere.AppendLine(",(SELECT COUNT(*)                          ");
            stbWhere.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            stbWhere.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            stbWhere.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");
            stbWhere.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // Thickness comes from the GP_PLATE_REPLACE row when that value is positive and the
            // plate's process code is not 'XAC'; otherwise it comes from GP_PLATE. Example:
            // gpr.THK 20 with PROC_CD 'QAB' gives 20, and with 'XAC' gives gp.THK. With no
            // replacement row, gpr.THK is null, the test is not true, and gp.THK is used. The WID
            // and LEN lines below follow the same rule.
            stbWhere.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");
            stbWhere.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            stbWhere.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");
            stbWhere.AppendLine(", GP.WGT, GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            stbWhere.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            stbWhere.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            stbWhere.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            stbWhere.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            stbWhere.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            stbWhere.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            stbWhere.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            stbWhere.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            stbWhere.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            stbWhere.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            stbWhere.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            stbWhere.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            stbWhere.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            stbWhere.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            stbWhere.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            stbWhere.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            stbWhere.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            stbWhere.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            stbWhere.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            stbWhere.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            stbWhere.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            stbWhere.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            stbWhere.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // These constant '' columns give every row SUB_* fields with empty values. No joined
            // table supplies them, yet the GP_PLATE mapping still receives those columns.
            stbWhere.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            stbWhere.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            stbWhere.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            stbWhere.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");

            // Columns from the order the plate is currently assigned to (ORD_NO/ORD_ITEM) carry a
            // BOB_ prefix. This keeps them from colliding with the same-named GP columns in the
            // mapping. PROD_WGT is exposed as BOB_WGT_UNIT.
            stbWhere.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            stbWhere.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            stbWhere.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            stbWhere.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            stbWhere.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            stbWhere.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            stbWhere.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            stbWhere.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            stbWhere.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            stbWhere.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");

            // Columns from the plate's original order (ORG_ORD_NO/ORG_ORD_ITEM) carry a BOO_
            // prefix, read from a second copy of BP_ORDER_ITEM.
            stbWhere.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            stbWhere.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            stbWhere.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            stbWhere.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            stbWhere.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            stbWhere.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            stbWhere.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            stbWhere.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");

            stbWhere.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            // All five joins are LEFT JOINs, so a plate with no matching order, quality,
            // replacement or inspection row is still returned, with nulls in those columns. A
            // plate with several matching rows in one joined table is returned once per match.
            stbWhere.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            stbWhere.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            // The quality delivery data (the THK_TOL_MIN/MAX columns above) is joined on the
            // original order, not on the current one.
            stbWhere.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            stbWhere.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            stbWhere.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            // The "1=1" gives every following condition a uniform leading AND.
            stbWhere.AppendLine("WHERE 1=1 ");
            // Only plates with one of the four listed process codes, PROD_CD 'PP', REC_STS '2' and
            // ORD_FL '2' are considered.
            stbWhere.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");
            // The CASE returns 1 only for the listed process code and grade pairs, and the row is
            // kept only when it returns 1. Example: 'QAB' with SURF_GRD '1' is kept. 'DZB' with
            // SURF_GRD '1' falls to ELSE 0 and is dropped. 'XAC' additionally needs PROD_GRD '1'.
            stbWhere.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            stbWhere.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            stbWhere.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            stbWhere.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            // Plates whose applied standard contains the text NG-XY anywhere are excluded.
            stbWhere.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");
            // Only plates with GP.Len below 50000, in the table's own unit, are kept. This checks
            // GP_PLATE's length, not the replacement length chosen in the SELECT.
            stbWhere.AppendLine("AND GP.Len <50000 ");
            // The argument is appended verbatim after the fixed filters and before ORDER BY, so it
            // must be empty or a complete clause beginning with AND. For example, "AND GP.PLATE_NO
            // NOT IN ('A1')" is valid.
            stbWhere.AppendLine(strNotinPlate);
            // Rows come back sorted by plate number. Callers that walk the list in order rely on
            // this.
            stbWhere.AppendLine("ORDER BY  GP.PLATE_NO");
            #endregion

            try
            {
                // This reader uses the "db_sur" connection, where the TELMEREX tables are read.
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    curPlateList = dbContext.Query<GP_PLATE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any query or mapping error is logged, and curPlateList stays null.
                logger.Error("GetGP_PLATE 报错", ex);
            }
            return curPlateList;
        }
        #endregion
        #region 更新替代配置表
        /// <summary>
        /// 更新替代配置表
        /// </summary>
        public void UpdateTbPSConf(TB_PS_CONFIG prTBSubRules)
        {
            // Builds a single UPDATE for the TB_PS_CONFIG row whose ID matches the argument's ID,
            // changing only the fields that carry a value.
            StringBuilder stbWhere = new StringBuilder();
             
            try
            {

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    // The UPDATE text is built only when ID is not the empty string.
                    if (prTBSubRules.ID != string.Empty)
                    {
                        // SET ID to its own value is the first assignment. Every optional field
                        // after it can then start with a comma, whichever subset is present.
                        stbWhere.AppendLine("UPDATE TB_PS_CONFIG SET ID='" + EscapeSqlText(prTBSubRules.ID) + "'");

                        // A null or empty field is left out, so its column keeps its stored value.
                        // This method cannot blank a column. Example: only LOOP_CYC = "5" with ID
                        // "X" yields "UPDATE TB_PS_CONFIG SET ID='X' , LOOP_CYC='5' WHERE ID='X'".
                        if (!string.IsNullOrEmpty(prTBSubRules.LOOP_CYC))
                        {
                            // Every value, including numeric-looking ones, is written as a quoted
                            // text literal after its quotes are doubled.
                            stbWhere.AppendLine(", LOOP_CYC='" + EscapeSqlText(prTBSubRules.LOOP_CYC) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.EFF_LEN))
                        {
                            stbWhere.AppendLine(", EFF_LEN='" + EscapeSqlText(prTBSubRules.EFF_LEN) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.EFF_WID))
                        {
                            stbWhere.AppendLine(", EFF_WID='" + EscapeSqlText(prTBSubRules.EFF_WID) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.ORD_DAYS_DIFF))
                        {
                            stbWhere.AppendLine(", ORD_DAYS_DIFF='" + EscapeSqlText(prTBSubRules.ORD_DAYS_DIFF) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.PLATE_DAYS_DIFF))
                        {
                            stbWhere.AppendLine(", PLATE_DAYS_DIFF='" + EscapeSqlText(prTBSubRules.PLATE_DAYS_DIFF) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.SUB_RATE))
                        {
                            stbWhere.AppendLine(", SUB_RATE='" + EscapeSqlText(prTBSubRules.SUB_RATE) + "'");
                        }

                        if (!string.IsNullOrEmpty(prTBSubRules.SUB_REM))
                        {
                            stbWhere.AppendLine(", SUB_REM='" + EscapeSqlText(prTBSubRules.SUB_REM) + "'");
                        }
                        if (!string.IsNullOrEmpty(prTBSubRules.SPLITTING_LEN))
                        {
                            stbWhere.AppendLine(", SPLITTING_LEN='" + EscapeSqlText(prTBSubRules.SPLITTING_LEN) + "'");
                        }

                        // The WHERE uses the same escaped ID, so every row with that ID is
                        // updated. If none matches, nothing changes.
                        stbWhere.AppendLine("WHERE ID='" + EscapeSqlText(prTBSubRules.ID) + "'");

                    }

                    // Execute runs whatever text was built, inside the same using block, so the
                    // context is disposed afterwards.
                    dbContext.Execute(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell whether the
                // update happened.
                logger.Error("UpdateParaConf 报错", ex);
            }
        }

        /// <summary>
        /// Doubles each single quote so that a value stays inside the surrounding '...' literal.
        /// For example, a'b becomes a''b. Null passes through as null, which string concatenation
        /// then treats as empty, giving ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 取得QP标准头表

        public IList<QP_STD_HEAD> GetQPSTDHEAD()
        {
            // Unfiltered read of TELMEREX.QP_STD_HEAD through the "db_sur" connection. The
            // returned list is null on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<QP_STD_HEAD> prParaConfList = null;
            try
            {
                stbWhere.AppendLine("SELECT  *  FROM TELMEREX.QP_STD_HEAD");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    prParaConfList = dbContext.Query<QP_STD_HEAD>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetQPSTDHEAD 报错", ex);
            }
            return prParaConfList;
        }

        #endregion


        #region 取得GP厚度升级表

        public IList<GP_THK_ADD> GetGPTHKADD()
        {
            // Unfiltered read of TELMEREX.GP_THK_ADD through "db_sur". The returned list is null
            // on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<GP_THK_ADD> prParaConfList = null;
            try
            {
                stbWhere.AppendLine("SELECT  *  FROM TELMEREX.GP_THK_ADD");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    prParaConfList = dbContext.Query<GP_THK_ADD>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetGPTHKADD 报错", ex);
            }
            return prParaConfList;
        }

        #endregion


        #region 取得TB_PLATE_SPE
        /// <summary>
        /// 取得TB_PLATE_SPE
        /// </summary>
        /// <returns></returns>
        public IList<TB_PLATE_SPE> GetTBPlateSpe()
        {
            // Unfiltered read of TB_PLATE_SPE through the "db" connection. The returned list is
            // null on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_PLATE_SPE> prParaConfList = null;
            try
            {
                stbWhere.AppendLine("SELECT  *  FROM TB_PLATE_SPE");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prParaConfList = dbContext.Query<TB_PLATE_SPE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetTBPlateSpe 报错", ex);
            }
            return prParaConfList;
        }
        #endregion



        #region  取得单张钢板特殊替代表

        /// <summary>
        /// Reads every TB_PLATE_SPE row through "db". The WHERE 1 = 1 filters nothing, and the list
        /// is null if the query throws.
        /// </summary>
        public IList<TB_PLATE_SPE> GetTB_PLATE_SPE()
        {
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_PLATE_SPE> prPlaSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT * FROM  TB_PLATE_SPE WHERE 1 = 1");

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prPlaSpeList = dbContext.Query<TB_PLATE_SPE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetTB_PLATE_SPE 报错", ex);
            }
            return prPlaSpeList;
        }

        #endregion

        #region 取得TB_STLGRD_SPE

        public IList<TB_STLGRD_SPE> GetTB_STLGRD_SPE()
        {
            // Reads all of TB_STLGRD_SPE through "db". WHERE 1 = 1 adds no condition.
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_STLGRD_SPE> prStlGrdSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT * FROM  TB_STLGRD_SPE WHERE 1 = 1");

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prStlGrdSpeList = dbContext.Query<TB_STLGRD_SPE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetTB_STLGRD_SPE 报错", ex);
            }
            return prStlGrdSpeList;
        }

        #endregion



        #region 取得特殊放行订单号 有特殊放行订单代表可以不走物性--149

        public IList<SPECIAL_ORD> GetSPECIAL_ORD()
        {
            // Reads all of SPECIAL_ORD through "db". As the region title states, these are orders
            // that may skip the property check.
            StringBuilder stbWhere = new StringBuilder();
            IList<SPECIAL_ORD> prStlGrdSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT * FROM  SPECIAL_ORD WHERE 1 = 1");

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prStlGrdSpeList = dbContext.Query<SPECIAL_ORD>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetSPECIAL_ORD 报错", ex);
            }
            return prStlGrdSpeList;
        }

        #endregion



        #region 取得牌号对应计价牌号表--150

        public IList<TB_BRAND_PRICE> GetBrandPrice()
        {
            // Reads all of TB_BRAND_PRICE through "db", with no filter.
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_BRAND_PRICE> prStlGrdSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT * FROM  TB_BRAND_PRICE WHERE 1 = 1");

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prStlGrdSpeList = dbContext.Query<TB_BRAND_PRICE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetBrandPrice 报错", ex);
            }
            return prStlGrdSpeList;
        }

        #endregion

        #region 取得取得特例牌号表--151
        public IList<SPECIAL_STDSPEC> GetSPECIAL_STDSPEC()
        {
            // Reads all of SPECIAL_STDSPEC through "db", with no filter.
            StringBuilder stbWhere = new StringBuilder();
            IList<SPECIAL_STDSPEC> prStlGrdSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT * FROM  SPECIAL_STDSPEC WHERE 1 = 1");

                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prStlGrdSpeList = dbContext.Query<SPECIAL_STDSPEC>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetSPECIAL_STDSPEC 报错", ex);
            }
            return prStlGrdSpeList;
        }

        #endregion




        #region 取得订单物性特殊限制表

        public IList<TB_ORD_SPE> GetTBOrdSpe()
        {
            // Unfiltered read of TB_ORD_SPE through "db". The returned list is null on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_ORD_SPE> prOrdSpeList = null;
            try
            {
                stbWhere.AppendLine("SELECT  *  FROM TB_ORD_SPE");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prOrdSpeList = dbContext.Query<TB_ORD_SPE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetTBOrdSpe 报错", ex);
            }
            return prOrdSpeList;
        }

        #endregion




        #region 取得指定订单无需物性的表

        public IList<TB_ORD_NOSPE> GetTBOrdNospe()
        {
            // Unfiltered read of TB_ORD_NOSPE through "db". The returned list is null on failure.
            StringBuilder stbWhere = new StringBuilder();
            IList<TB_ORD_NOSPE> prOrdNospeList = null;
            try
            {
                stbWhere.AppendLine(" SELECT  *  FROM TB_ORD_NOSPE ");
                using (IDbContext dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    prOrdNospeList = dbContext.Query<TB_ORD_NOSPE>(stbWhere.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays null after logging.
                logger.Error("GetTBOrdNospe 报错", ex);
            }
            return prOrdNospeList;
        }


        #endregion



    }
}
