/*
 * Builds Oracle SQL text for read-only lookups and returns the rows mapped to entity lists. The
 * lookups cover GP_PLATE rows that pass process-code, grade, age and inspection rules; order-item
 * chemistry limits; actual heat chemistry; grade subgroup rows; and two base price tables. Each
 * method builds its statement in a StringBuilder, resolves an IDbContext from ObjectContainer by
 * key inside a using block, runs Query<T> and returns the list. Four methods splice caller-built
 * SQL fragments into their WHERE clauses, so callers share the filtering with these methods. No
 * state is kept between calls, and any database exception is only logged, so a failure reaches the
 * caller as an empty list.
 */
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;
using dorrodor.IPD.Entity.IPD_PS;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using log4net;


namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubService
    {
        /// <summary>
        /// --[集团子订单管理]-[check]015客户信息_钢板
        /// </summary>
        /// <returns></returns>
        public IList<GP_PLATE> GetAllCGB(string strWHerePlate,string strNotinPlate)
        {

            StringBuilder sb = new StringBuilder();
         

            // Stays as an empty list if the query throws, so callers cannot tell a failed query
            // from one that matched no rows.
            IList<GP_PLATE> queryList = new List<GP_PLATE>();

            sb.AppendLine("SELECT");
            // DISTINCT drops only rows that are identical in every selected column. A plate with
            // two differing GP_INSPPLATE, GP_USTRESULT, GP_REMARK or rolling rows from the LEFT
            // JOINs below still comes back more than once.
            sb.AppendLine(" DISTINCT GP.PLATE_NO                    ");
            sb.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");
            // GU_CNT counts GP_USTRESULT rows with UST_DEC = 'Y' whose PLATE_NO equals the trimmed
            // plate number, so it is 0 rather than null when there are none.
            sb.AppendLine(",(SELECT COUNT(*)                          ");
            sb.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            sb.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            sb.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");
            sb.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // The three CASE columns prefer the GP_PLATE_REPLACE size over the GP_PLATE size. For
            // example, gpr.THK 25 on a 'DZB' row gives 25, but the same row with PROC_CD 'XAC'
            // gives gp.THK. With no replacement row, gpr.THK is null, the comparison is not true,
            // and gp.THK is used.
            sb.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");
            sb.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            sb.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");          
            // Keeps the unreplaced GP_PLATE sizes and weight under separate names, because THK,
            // WID and LEN above may hold replacement values.
            sb.AppendLine(", GP.THK AS GP_THK ,GP.WID AS GP_WID ,GP.LEN AS GP_LEN,GP.WGT AS GP_WGT ");
            sb.AppendLine(", GP.WGT, GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            sb.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            sb.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            sb.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            sb.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            sb.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            sb.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            sb.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            sb.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            sb.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            sb.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            sb.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            sb.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            sb.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            sb.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            sb.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            sb.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            sb.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            sb.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            sb.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            sb.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            sb.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            sb.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            sb.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // These SUB_ columns are literal empty strings, which Oracle treats as NULL, so they
            // come back null for the caller to fill in.
            sb.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            sb.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            sb.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            sb.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");
            sb.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            sb.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            sb.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            sb.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            sb.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            sb.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            sb.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            sb.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            sb.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            sb.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");
            sb.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            sb.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            sb.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            sb.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            sb.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            sb.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            sb.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            sb.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");
            sb.AppendLine(",TO_DATE(R.MILL_END_DATE, 'yyyy-mm-dd hh24:mi:ss') MILL_END_DATE      --//--轧制日期        ");
            sb.AppendLine(",RE.PROD_REMARK  REMARK     --//--余材备注           ");
            sb.AppendLine(",MATR.ROUNDSTD  ROUNDSTD     --//--修约标准           ");
            // IS_CP_MOVE is 1 only when all three replacement sizes are positive and the process
            // code is not 'XAC', which is the same test the size columns apply one by one.
            sb.AppendLine(", CASE WHEN gpr.THK > 0 and  gpr.WID > 0 and gpr.LEN >0 and gp.PROC_CD <> 'XAC' THEN 1 ELSE 0  END IS_CP_MOVE           ");
            // IS_UST marks rows whose joined GP_USTRESULT has UST_DEC 'N' and UST_DEC_FP_1 'Y'.
            // This is the same condition that lets a row through the fallback branches of both
            // CASE filters below.
            sb.AppendLine(", CASE WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' THEN 1 ELSE 0  END IS_UST           ");
            sb.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            // The bob alias joins on the plate's current ORD_NO/ORD_ITEM and the boo alias on
            // ORG_ORD_NO/ORG_ORD_ITEM, so the two order views can differ for the same plate. All
            // joins are LEFT, so missing order data gives nulls instead of dropping the plate.
            sb.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            sb.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            sb.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            sb.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            sb.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            sb.AppendLine("LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            sb.AppendLine("LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO              ");
            // MATR is matched through boo's columns, so ROUNDSTD is null whenever the original
            // order item has no BP_ORDER_ITEM row.
            sb.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            sb.AppendLine("ON MATR.ORD_NO = boo.ORD_NO ");
            sb.AppendLine("AND MATR.ORD_ITEM= boo.ORD_ITEM");
            // UNION merges the two rolling tables and removes duplicate (SLAB_NO, MILL_END_DATE)
            // pairs. The match uses the first 10 characters of PLATE_NO, and the length check
            // below restricts plate numbers to 12 characters.
            sb.AppendLine(" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO           ");
            // WHERE 1=1 lets every later condition, including the caller's fragments, start with
            // AND.
            sb.AppendLine("WHERE 1=1 ");
            sb.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC')  AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");
            // First gate. 'XAC' needs PROD_GRD '1' and SURF_GRD '1', 'QAB' needs SURF_GRD '1', and
            // 'DZB' and 'DZE' need SURF_GRD '4'. Any other row passes only through the ultrasonic
            // branch with SURF_GRD 1, 2 or 4. For example, a 'QAB' row with SURF_GRD '2' passes
            // only if UST_DEC is 'N' and UST_DEC_FP_1 is 'Y'.
            sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sb.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                  ");
            sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            // Second gate, which only restricts 'XAC' rows. These pass with PRICE_GRD '1' or null,
            // or with PRICE_GRD '2' when whole months since MILL_END_DATE are at most 6. For
            // example, a plate milled 7.5 months ago truncates to 7 and fails unless the
            // ultrasonic branch applies. A missing rolling row makes the month count null, so that
            // branch fails too.
            sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                                ");
            sb.AppendLine("WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                           ");
            sb.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                    ");
            sb.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                ");
            sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            // NOT LIKE on a null APLY_STDSPEC is not true, so rows without an applied standard are
            // excluded along with those containing NG-XY.
            sb.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");
            sb.AppendLine("AND length(GP.PLATE_NO) =12");
            // Both caller fragments are appended verbatim after the fixed conditions and before
            // ORDER BY. They must therefore be WHERE-clause conditions that start with AND and may
            // use the aliases above. A null or empty string adds only a line break.
            sb.AppendLine(strWHerePlate);
            sb.AppendLine(strNotinPlate);
            sb.AppendLine("ORDER BY  GP.PLATE_NO");
            try
            {
                // The "db_sur" context is disposed when the using block ends, whether or not the
                // query succeeds.
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    queryList = db_sur.Query<GP_PLATE>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method falls through and
                // returns the empty list it started with.
                logger.Error("GetAllCGB 报错", ex);
            }

            return queryList;
        }
        //牌号细分组  CP_TELMEREX_CHMC_SL
        public IList<CP_TELMEREX_CHMC_SL> GetStandGroup()
        {
            // Reads every row of the grade subgroup table with no filter and no ORDER BY, so the
            // row order is whatever the database returns.
            StringBuilder sb = new StringBuilder();
            IList<CP_TELMEREX_CHMC_SL> queryList = new List<CP_TELMEREX_CHMC_SL>();

            sb.AppendLine("SELECT                    ");
            sb.AppendLine("    STLGRD                ");
            sb.AppendLine("    , STEEL_GRD_DETAIL    ");
            sb.AppendLine("    , STL_SEQ             ");
            sb.AppendLine("    , STDSPEC             ");
            sb.AppendLine("    , THK_MIN             ");
            sb.AppendLine("    , THK_MAX             ");
            sb.AppendLine("    , INS_DATE            ");
            sb.AppendLine("    , INS_TIME            ");
            sb.AppendLine("    , INS_EMP             ");
            sb.AppendLine("    , UPD_DATE            ");
            sb.AppendLine("    , UPD_TIME            ");
            sb.AppendLine("    , UPD_EMP             ");
            sb.AppendLine("    , STLGRD_FL           ");
            sb.AppendLine("    , ZZ_PLT              ");
            sb.AppendLine("    , ZZ_PLT_DESP         ");
            sb.AppendLine("FROM TELMEREX.CP_TELMEREX_CHMC_SL     ");

            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Like the other methods, an exception here leaves queryList as the empty list
                    // created above.
                    queryList = db_sur.Query<CP_TELMEREX_CHMC_SL>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetStandGroup 报错", ex);
            }

            return queryList;
        }

        //015.6.提取订单可接收订单的化学成分    QP_QLTY_CHEM
        public IList<QP_QLTY_CHEM> GetOrderChemistry(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();

            DataTable listResultData = new DataTable();

            IList<QP_QLTY_CHEM> queryList = new List<QP_QLTY_CHEM>();
            sb.AppendLine("SELECT T.*FROM(");
            // rank() orders each order item's rows by KND descending and the outer query keeps rk
            // = 1, so only the highest KND among '1' and '2' survives. For example, an item with
            // KND '1' rows for C and Si and KND '2' rows for C and Mn returns only the two KND '2'
            // rows. KND is compared as text.
            sb.AppendLine("SELECT QQC.*, rank() over(partition by QQC.ord_no, QQC.ord_item order by knd desc) rk from TELMEREX.QP_QLTY_CHEM QQC where (QQC.ORD_NO, QQC.ORD_ITEM)  IN(");
            sb.AppendLine("SELECT");
            // The order keys are converted to text before the tuple IN comparison against
            // QP_QLTY_CHEM.
            sb.AppendLine("TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                                 ");
            sb.AppendLine("INNER  JOIN                                           ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                               ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                            ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                       ");
            // These <> 0 checks are part of the join, so an order item with any zero size is
            // dropped before the ratio below divides by the size-based figure.
            sb.AppendLine("AND BOI.ORD_WID <> 0                                  ");
            sb.AppendLine("AND BOI.ORD_LEN <> 0                                  ");
            sb.AppendLine("AND BOI.ORD_THK <> 0                                  ");
            sb.AppendLine("WHERE 1=1 ");
            //剩余切板率
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine("AND boi.PROD_CD = 'PP'");
            sb.AppendLine("AND boi.REC_STS = '2'             ");
            sb.AppendLine("and boi.ORD_STS IN('E', 'D')      ");
            sb.AppendLine("AND boi.ord_knd IN('A')           ");
            // The caller's fragments land inside the IN subquery, before its closing parenthesis.
            // They therefore filter order items and may use the BOI and CPP aliases, but not QQC.
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            sb.AppendLine(")                                 ");
            // Rank ties all keep rk = 1, so every chemistry component row of the winning KND is
            // returned, not just one row per order item.
            sb.AppendLine("  AND QQC.KND IN ('1','2') ) T WHERE T.rk = 1                ");

            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query<T> maps the T.* columns, including the extra rk column, into
                    // QP_QLTY_CHEM.
                    queryList = db_sur.Query<QP_QLTY_CHEM>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the empty list is returned.
                logger.Error("GetSurplusMaterial 报错 : ", ex);
            }

            return queryList;
        }
        // 015.1.满足FP化学成分值订单 QP_QLTY_CHEM_FP
        public IList<QP_QLTY_CHEM_FP> GetQP_QLTY_CHEM_FP(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable listResultData = new DataTable();

            IList<QP_QLTY_CHEM_FP> queryList = new List<QP_QLTY_CHEM_FP>();

            // The explicit column list leaves out the rk column computed inside. Rows are ranked
            // per order item by KND descending, so among KND '4' and '5' only the rows of the
            // highest KND present are kept, ties included.
            sb.AppendLine(" select ORD_NO,ORD_ITEM,KND,CHEM_COMP_CD,FOMULA_CD,CHEM_COMP_MIN,CHEM_COMP_MAX,INS_DATE,INS_TIME,UPD_DATE,UPD_TIME,UPD_EMP,CHEM_DIFF_MIN,CHEM_DIFF_MAX,SMP_CNT,GC_NO,CHEM_DIGIT,SMP_GC_TYPE  from (select t.*, ");
            sb.AppendLine(" rank() over(partition by t.ord_no,t.ord_item order by knd desc) rk from telmerex.QP_QLTY_CHEM_FP t     ");
            sb.AppendLine(" where t.knd in ('4','5') and (ord_no,ord_item) in(select BOI.ORD_NO,BOI.ORD_ITEM from TELMEREX.BP_ORDER_ITEM boi   ");
            sb.AppendLine(" INNER JOIN TELMEREX.cp_prc CPP ");
            sb.AppendLine(" ON BOI.ORD_NO = CPP.ORD_NO  ");
            sb.AppendLine(" AND BOI.ORD_ITEM = CPP.ORD_ITEM  ");
            // Unlike GetOrderChemistry, the size checks here are in the WHERE clause and require
            // positive values, so negative sizes are excluded as well as zeros.
            sb.AppendLine(" where BOI.ORD_WID > 0 ");
            sb.AppendLine(" AND BOI.ORD_LEN > 0 ");
            sb.AppendLine(" AND BOI.ORD_THK > 0 ");
            sb.AppendLine(" and boi.PROD_CD = 'PP'  ");
            sb.AppendLine(" AND boi.REC_STS = '2'   ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D')    ");
            sb.AppendLine(" AND boi.ord_knd IN('A')  ");
            // This is the same pending-slab count plus weight quotient test against 0.95 as in
            // GetOrderChemistry. The same worked numbers give the same pass or fail result.
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // The fragments are appended after the ratio test inside the order-item subquery, so
            // they must start with AND and may refer to the BOI and CPP aliases.
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            sb.AppendLine(" )");
            // The outer filter keeps only rank 1, so an order item with both '4' and '5' rows
            // returns only its '5' rows.
            sb.AppendLine("  ) t where rk = 1 ");

            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    queryList = db_sur.Query<QP_QLTY_CHEM_FP>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_CHEM_FP 报错 : ", ex);
            }

            return queryList;
        }

        public IList<TB_BASEPRICE> GetTB_BASEPRICE()
        {
            StringBuilder sb = new StringBuilder();

            IList<TB_BASEPRICE> queryList = new List<TB_BASEPRICE>();

            // Selects every column of TB_BASEPRICE with no filter and no ORDER BY. The table name
            // has no schema prefix, so it resolves in the schema of the "db" connection.
            sb.AppendLine("SELECT *from TB_BASEPRICE ");

            try
            {
                // Unlike the plate and chemistry queries, this one uses the context registered as
                // "db".
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    queryList = db_sur.Query<TB_BASEPRICE>(sb.ToString());
                }
            }
            catch (Exception ex)
            {

                // A failure is logged and an empty list is returned, so callers cannot tell it
                // apart from an empty price table.
                logger.Error("GetTB_BASEPRICE 报错 : ", ex);
            }

            return queryList;
        }

        public IList<BASEPRICE1> GetBASEPRICE()
        {
            StringBuilder sb = new StringBuilder();

            IList<BASEPRICE1> queryList = new List<BASEPRICE1>();

            // Reads every BASEPRICE1 row in unspecified order through the same "db" connection as
            // GetTB_BASEPRICE.
            sb.AppendLine("SELECT *from BASEPRICE1 ");

            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    queryList = db_sur.Query<BASEPRICE1>(sb.ToString());
                }
            }
            catch (Exception ex)
            {

                // A failure is logged and the empty list is returned.
                logger.Error("GetBASEPRICE 报错 : ", ex);
            }

            return queryList;
        }
        /// <summary>
        /// 获取化学成分数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_CHEM_RSLT> GetChemistry(string strWHerePlate)
        {
            StringBuilder sb = new StringBuilder();

            DataTable listResultData = new DataTable();

            IList<QP_CHEM_RSLT> queryList = new List<QP_CHEM_RSLT>();

            // Three nested IN lists walk from qualifying GP_PLATE rows to their SLAB_NO values,
            // then to FP_SLAB heat numbers, then to every QP_CHEM_RSLT row for those heats. A heat
            // shared by several slabs is returned once per result row, not once per plate.
            sb.AppendLine("SELECT* FROM TELMEREX.QP_CHEM_RSLT WHERE HEAT_NO IN                                       ");
            sb.AppendLine("(SELECT DISTINCT HEAT_NO FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                           ");
            sb.AppendLine("(SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                    ");
            sb.AppendLine(" LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            // This applies the PROD_CD 'PP' filter and the first grade gate from GetAllCGB. It
            // does not apply the 'XAC' price-grade and age gate, the NG-XY exclusion or the
            // 12-character length check. For the same fragment, the heats found here can therefore
            // cover more plates than GetAllCGB returns.
            sb.AppendLine(" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'        ");
            sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sb.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                  ");
            sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
            // The fragment is appended inside the innermost subquery, after the CASE gate. It must
            // start with AND and may use the GP and UST aliases, and a null value adds only a line
            // break.
            sb.AppendLine(strWHerePlate);
            sb.AppendLine(")                                                                                      ");
            sb.AppendLine(")                                                                                      ");

            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    queryList = db_sur.Query<QP_CHEM_RSLT>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the empty list is returned, which looks the same as
                // finding no chemistry rows.
                logger.Error("GetChemistry 报错 : ", ex);
            }

            return queryList;
        }
    }
}
