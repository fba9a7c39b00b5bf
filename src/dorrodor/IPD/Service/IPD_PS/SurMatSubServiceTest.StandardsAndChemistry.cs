/*
 * Builds Oracle SQL text (NVL, sysdate, months_between, rank() over) and runs each query through
 * an IDbContext taken from ObjectContainer, mapping the rows to entity lists. GetAllCGB and
 * GetChemistry pick plates by the same process-code and grade rules; GetChemistry then walks from
 * plate to slab to heat to return the measured chemistry of those heats. GetOrderChemistry and
 * GetQP_QLTY_CHEM_FP pick open orders by the same remaining-weight ratio and return one chemistry
 * variant per order item. GetStandGroup and the two base-price readers load whole tables. Every
 * method catches its own exception, logs it through the class logger and returns an empty list, so
 * callers see failure and "no rows" the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Linq;
using SOA.Objects;
using SOA.Persistent;
using log4net;
using System.Data;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IPD_MR.HotRoll;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest 
    {

        /// <summary>log4net定义</summary>

        private static string ToSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'B
            // becomes O''B; null comes back as null, and string concatenation then adds nothing
            // between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 板坯信息
        /// </summary>
        /// <returns></returns>
        public IList<GP_PLATE> GetAllCGB(string strWHerePlate,string strNotinPlate)
        {
            //板坯
            StringBuilder sqlStr = new StringBuilder();
            // Starts as an empty list and is replaced only when the query succeeds, so a failed
            // query still returns a usable empty list rather than null.
            IList<GP_PLATE> GP_PLATEList = new List<GP_PLATE>();




            // Lists candidate plates and joins each one with its current and original order items,
            // quality delivery tolerances, replacement sizes, inspection, ultrasonic results,
            // remarks, rounding standard and rolling end date. strWHerePlate and strNotinPlate are
            // added verbatim after the fixed filters, so each must be a complete fragment that
            // starts with a connector such as AND; an empty or null argument adds only a blank
            // line.
            sqlStr.AppendLine("SELECT");
            sqlStr.AppendLine(" DISTINCT GP.PLATE_NO                    ");
            sqlStr.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");
            // Counts ultrasonic rows with UST_DEC = 'Y' for the plate, comparing against the
            // trimmed plate number so trailing blanks in GP_PLATE do not stop the match.
            sqlStr.AppendLine(",(SELECT COUNT(*)                          ");
            sqlStr.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            sqlStr.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            sqlStr.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");
            sqlStr.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // Uses the replacement size only when it is positive and the process code is not XAC.
            // For example gpr.THK 20 and gp.THK 22 give 20 under DZB but 22 under XAC. With no
            // replacement row gpr.THK is null, the test is not true, and gp.THK is used. The raw
            // plate sizes are still returned separately as GP_THK, GP_WID and GP_LEN.
            sqlStr.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");
            sqlStr.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            sqlStr.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");
            sqlStr.AppendLine(", GP.THK AS GP_THK ,GP.WID AS GP_WID ,GP.LEN AS GP_LEN,GP.WGT AS GP_WGT ");
            sqlStr.AppendLine(", GP.WGT, GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            sqlStr.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            sqlStr.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            sqlStr.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            sqlStr.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            sqlStr.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            sqlStr.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            sqlStr.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            sqlStr.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            sqlStr.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            sqlStr.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            sqlStr.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            sqlStr.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            sqlStr.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            sqlStr.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            sqlStr.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            sqlStr.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            sqlStr.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            sqlStr.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            sqlStr.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            sqlStr.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            sqlStr.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            sqlStr.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            sqlStr.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // Constant empty columns give the result set these SUB_ names so the GP_PLATE mapping
            // finds them; the query itself puts no data in them.
            sqlStr.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            sqlStr.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            sqlStr.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            sqlStr.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");
            sqlStr.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            sqlStr.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            sqlStr.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            sqlStr.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            sqlStr.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            sqlStr.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            sqlStr.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            sqlStr.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            sqlStr.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            sqlStr.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");
            sqlStr.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            sqlStr.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            sqlStr.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            sqlStr.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            sqlStr.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            sqlStr.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            sqlStr.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            sqlStr.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");
            // The rolling date comes from the R subquery, which matches the slab number against
            // the first ten characters of the plate number.
            sqlStr.AppendLine(",TO_DATE(R.MILL_END_DATE, 'yyyy-mm-dd hh24:mi:ss') MILL_END_DATE      --//--轧制日期        ");
            sqlStr.AppendLine(",RE.PROD_REMARK  REMARK     --//--余材备注           ");
            sqlStr.AppendLine(",MATR.ROUNDSTD  ROUNDSTD     --//--修约标准           ");
            // IS_CP_MOVE is 1 only when all three replacement sizes are positive and the plate is
            // not XAC. This is the same condition that switches THK, WID and LEN to the
            // replacement values.
            sqlStr.AppendLine(", CASE WHEN gpr.THK > 0 and  gpr.WID > 0 and gpr.LEN >0 and gp.PROC_CD <> 'XAC' THEN 1 ELSE 0  END IS_CP_MOVE           ");
            // IS_UST is 1 when the first ultrasonic decision is 'N' but UST_DEC_FP_1 is 'Y'. The
            // same pair of conditions also appears as a pass-through branch in both WHERE CASE
            // blocks.
            sqlStr.AppendLine(", CASE WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' THEN 1 ELSE 0  END IS_UST           ");
            sqlStr.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            sqlStr.AppendLine("LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO              ");
            sqlStr.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            sqlStr.AppendLine("ON MATR.ORD_NO = boo.ORD_NO ");
            sqlStr.AppendLine("AND MATR.ORD_ITEM= boo.ORD_ITEM");
            // UNION merges the two rolling tables and drops identical slab/date pairs, so a slab
            // listed with the same date in both tables joins once.
            sqlStr.AppendLine(" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO           ");
            sqlStr.AppendLine("WHERE 1=1 ");
            // Restricts the result to four process codes, record status '2' and ORD_FL '2'. The
            // two CASE expressions below must each evaluate to 1 for a plate to stay in the
            // result.
            sqlStr.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC')  AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");
            // Grade gate per process code. XAC needs PROD_GRD '1' and SURF_GRD '1', QAB needs
            // SURF_GRD '1', and DZB or DZE need SURF_GRD '4'. Any plate with the ultrasonic N/Y
            // pair and surface grade 1, 2 or 4 passes regardless of process code.
            sqlStr.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                  ");
            sqlStr.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            // Age gate that applies only to XAC with PRICE_GRD '2': the whole months since the
            // rolling end date must be at most 6. A plate rolled 7.5 months ago truncates to 7 and
            // is dropped. Non-XAC plates, XAC with PRICE_GRD '1' or null, and plates with the
            // ultrasonic N/Y pair all pass.
            sqlStr.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                                ");
            sqlStr.AppendLine("WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                           ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                    ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                ");
            sqlStr.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            sqlStr.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");
            // Only plate numbers exactly twelve characters long are kept, which also keeps the
            // ten-character prefix used in the rolling-date join well defined.
            sqlStr.AppendLine("AND length(GP.PLATE_NO) =12");
            sqlStr.AppendLine(strWHerePlate);
            sqlStr.AppendLine(strNotinPlate);
            sqlStr.AppendLine("ORDER BY  GP.PLATE_NO");

            try
            {
                // The "db_sur" context is disposed as soon as the query returns, so the list must
                // not depend on an open connection.
                using (var context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    GP_PLATEList = context.Query<dorrodor.IPD.Entity.IpdPs.GP_PLATE>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged and not rethrown, so the caller receives the empty
                // list created above.
                logger.Error("GetAllCGB 报错", ex);
            }
            return GP_PLATEList;

        }


        /// <summary>
        /// 取得sl组
        /// </summary>
        /// <returns></returns>
        public IList<CP_TELMEREX_CHMC_SL> GetStandGroup()
        {
            // Reads the whole CP_TELMEREX_CHMC_SL table with no filter. Any grouping by steel
            // grade, spec or thickness range has to be done by the caller on the returned rows.
            StringBuilder sqlStr = new StringBuilder();

            IList<CP_TELMEREX_CHMC_SL> CP_TELMEREX_CHMC_SLList = new List<CP_TELMEREX_CHMC_SL>();

            sqlStr.AppendLine("SELECT                    ");
            sqlStr.AppendLine("    STLGRD                ");
            sqlStr.AppendLine("    , STEEL_GRD_DETAIL    ");
            sqlStr.AppendLine("    , STL_SEQ             ");
            sqlStr.AppendLine("    , STDSPEC             ");
            sqlStr.AppendLine("    , THK_MIN             ");
            sqlStr.AppendLine("    , THK_MAX             ");
            sqlStr.AppendLine("    , INS_DATE            ");
            sqlStr.AppendLine("    , INS_TIME            ");
            sqlStr.AppendLine("    , INS_EMP             ");
            sqlStr.AppendLine("    , UPD_DATE            ");
            sqlStr.AppendLine("    , UPD_TIME            ");
            sqlStr.AppendLine("    , UPD_EMP             ");
            sqlStr.AppendLine("    , STLGRD_FL           ");
            sqlStr.AppendLine("    , ZZ_PLT              ");
            sqlStr.AppendLine("    , ZZ_PLT_DESP         ");
            sqlStr.AppendLine("FROM TELMEREX.CP_TELMEREX_CHMC_SL     ");
            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows map to the HotRoll CP_TELMEREX_CHMC_SL entity; an exception leaves
                    // the initial empty list in place.
                    CP_TELMEREX_CHMC_SLList = context.Query<dorrodor.IPD.Entity.IPD_MR.HotRoll.CP_TELMEREX_CHMC_SL>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetStandGroup 报错", ex);
            }
            return CP_TELMEREX_CHMC_SLList;
        }

        /// <summary>
        /// 取得成分进行设定检索
        /// </summary>
        public IList<QP_QLTY_CHEM>  GetOrderChemistry(string strWHereOrd, string strSpecialOrd)
        {
            // 订单
            StringBuilder sqlStr = new StringBuilder();
            DataTable dtChem = new DataTable();

            // Returns, for each qualifying order item, the chemistry rows of its highest KND among
            // '1' and '2'. The order filter is the same as in GetQP_QLTY_CHEM_FP, apart from the
            // extra single order appended at the end.
            IList<QP_QLTY_CHEM> QP_QLTY_CHEMList = new List<QP_QLTY_CHEM>();

            sqlStr.AppendLine("SELECT T.*FROM(");
            // rank() orders KND descending within each order and item. If an item has rows of both
            // KND '1' and '2', only the '2' rows get rank 1. All rows sharing that KND keep rank
            // 1, so every component of the chosen variant is returned.
            sqlStr.AppendLine("SELECT QQC.*, rank() over(partition by QQC.ord_no, QQC.ord_item order by knd desc) rk from TELMEREX.QP_QLTY_CHEM QQC where (QQC.ORD_NO, QQC.ORD_ITEM)  IN(");
            sqlStr.AppendLine("SELECT");
            // TO_CHAR turns the order number and item into text so the IN pair can be compared
            // with the QP_QLTY_CHEM key columns.
            sqlStr.AppendLine("TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)");
            sqlStr.AppendLine("FROM TELMEREX.cp_prc CPP                                 ");
            sqlStr.AppendLine("INNER  JOIN                                           ");
            sqlStr.AppendLine("TELMEREX.BP_ORDER_ITEM boi                               ");
            sqlStr.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                            ");
            sqlStr.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                       ");
            // Zero width, length or thickness is excluded here because these three sizes form the
            // divisor of the ratio below.
            sqlStr.AppendLine("AND BOI.ORD_WID <> 0                                  ");
            sqlStr.AppendLine("AND BOI.ORD_LEN <> 0                                  ");
            sqlStr.AppendLine("AND BOI.ORD_THK <> 0                                  ");
            sqlStr.AppendLine("WHERE 1=1 ");
            // Keeps an order when the count of its active slab request details plus its spare
            // weight, measured in single-plate weights, reaches 0.95. Spare weight is ORD_REM_WGT
            // (null as 0) minus ORD_WGT times (DEL_TOL_MAX + |DEL_TOL_MIN|) / 100. Example: 2000 x
            // 10000 x 20 gives 2 x 10 x 0.02 x 7.85 = 3.14. With ORD_REM_WGT 10, ORD_WGT 100 and
            // tolerances 5/-3, the spare weight is 10 - 8 = 2, and 2 / 3.14 is about 0.64. One
            // request row makes about 1.64 and passes; zero rows fails.
            sqlStr.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sqlStr.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sqlStr.AppendLine(" WHERE  1 = 1                                                    ");
            sqlStr.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sqlStr.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sqlStr.AppendLine(" AND A.SEQ >= '01'                                          ");
            sqlStr.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sqlStr.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sqlStr.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // Only order items with PROD_CD 'PP', record status '2', order status E or D and order
            // kind A qualify.
            sqlStr.AppendLine("AND boi.PROD_CD = 'PP'");
            sqlStr.AppendLine("AND boi.REC_STS = '2'             ");
            sqlStr.AppendLine("and boi.ORD_STS IN('E', 'D')      ");
            sqlStr.AppendLine("AND boi.ord_knd IN('A')           ");
            // Caller fragments are appended verbatim inside the IN subquery and must begin with a
            // connector such as AND.
            sqlStr.AppendLine(strWHereOrd);
            sqlStr.AppendLine(strSpecialOrd);

            // Because SQL OR binds looser than the preceding ANDs, the order named by glstrOrdNo
            // and glstrOrdItem enters the IN list even if it fails every filter above. Both values
            // are escaped with ToSqlLiteral before being placed in quotes.
            sqlStr.AppendLine(" or (boi.ORD_NO ='" + ToSqlLiteral(glstrOrdNo) + "'");
            sqlStr.AppendLine(" AND boi.ORD_ITEM ='" + ToSqlLiteral(glstrOrdItem) + "')");
            sqlStr.AppendLine(")                                 ");
            // Limits the ranked rows to KND '1' or '2' before the outer query keeps rank 1; the
            // rank is computed over those filtered rows only.
            sqlStr.AppendLine("  AND QQC.KND IN ('1','2') ) T WHERE T.rk = 1                ");

            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_QLTY_CHEMList = context.Query<dorrodor.IPD.Entity.IPD_PS.QP_QLTY_CHEM>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows the failure, returning the empty list.
                logger.Error("GetSurplusMaterial 报错 : " , ex);   
            }
            return QP_QLTY_CHEMList;
        }

        /// <summary>
        /// Same order selection as GetOrderChemistry, but it reads QP_QLTY_CHEM_FP rows of KND '4'
        /// or '5', keeping the higher KND per order and item. It does not append the single
        /// glstrOrdNo order.
        /// </summary>
        public IList<QP_QLTY_CHEM_FP> GetQP_QLTY_CHEM_FP(string strWHereOrd, string strSpecialOrd)
        {
            // 订单
            StringBuilder sqlStr = new StringBuilder();
            DataTable dtChem = new DataTable();
            IList<QP_QLTY_CHEM_FP> QP_QLTY_CHEM_FPList = new List<QP_QLTY_CHEM_FP>();


            // The outer select names its columns explicitly, so the rk helper column is not passed
            // to the QP_QLTY_CHEM_FP mapping.
            sqlStr.AppendLine(" select ORD_NO,ORD_ITEM,KND,CHEM_COMP_CD,FOMULA_CD,CHEM_COMP_MIN,CHEM_COMP_MAX,INS_DATE,INS_TIME,UPD_DATE,UPD_TIME,UPD_EMP,CHEM_DIFF_MIN,CHEM_DIFF_MAX,SMP_CNT,GC_NO,CHEM_DIGIT,SMP_GC_TYPE  from (select t.*, ");
            // The rank is taken after the KND '4'/'5' filter. An item with both kinds keeps only
            // its '5' rows; an item with only '4' keeps those rows.
            sqlStr.AppendLine(" rank() over(partition by t.ord_no,t.ord_item order by knd desc) rk from telmerex.QP_QLTY_CHEM_FP t     ");
            sqlStr.AppendLine(" where t.knd in ('4','5') and (ord_no,ord_item) in(select BOI.ORD_NO,BOI.ORD_ITEM from TELMEREX.BP_ORDER_ITEM boi   ");
            sqlStr.AppendLine(" INNER JOIN TELMEREX.cp_prc CPP ");
            sqlStr.AppendLine(" ON BOI.ORD_NO = CPP.ORD_NO  ");
            sqlStr.AppendLine(" AND BOI.ORD_ITEM = CPP.ORD_ITEM  ");
            // Positive sizes are required here in WHERE, which with the inner join has the same
            // effect as the ON conditions used in GetOrderChemistry.
            sqlStr.AppendLine(" where BOI.ORD_WID > 0 ");
            sqlStr.AppendLine(" AND BOI.ORD_LEN > 0 ");
            sqlStr.AppendLine(" AND BOI.ORD_THK > 0 ");
            sqlStr.AppendLine(" and boi.PROD_CD = 'PP'  ");
            sqlStr.AppendLine(" AND boi.REC_STS = '2'   ");
            sqlStr.AppendLine(" and boi.ORD_STS IN('E', 'D')    ");
            sqlStr.AppendLine(" AND boi.ord_knd IN('A')  ");
            // Same request-count plus spare-weight ratio as GetOrderChemistry, with the same 0.95
            // threshold.
            sqlStr.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sqlStr.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sqlStr.AppendLine(" WHERE  1 = 1                                                    ");
            sqlStr.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sqlStr.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sqlStr.AppendLine(" AND A.SEQ >= '01'                                          ");
            sqlStr.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sqlStr.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sqlStr.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // Caller fragments are appended verbatim before the IN subquery is closed, so they
            // filter the order items and not the chemistry rows.
            sqlStr.AppendLine(strWHereOrd);
            sqlStr.AppendLine(strSpecialOrd);
            sqlStr.AppendLine(" )");
            sqlStr.AppendLine("  ) t where rk = 1 ");

            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_QLTY_CHEM_FPList = context.Query<dorrodor.IPD.Entity.IpdPs.QP_QLTY_CHEM_FP>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_CHEM_FP 报错 : ", ex);
            }
            return QP_QLTY_CHEM_FPList;
        }


        /// <summary>
        /// Loads every row of TB_BASEPRICE through the "db" context rather than "db_sur", so this
        /// table is read from the other configured database.
        /// </summary>
        public IList<TB_BASEPRICE> GetTB_BASEPRICE()
        {
            StringBuilder sqlStr = new StringBuilder();
            IList<TB_BASEPRICE> TB_BASEPRICEList = new List<TB_BASEPRICE>();

            sqlStr.AppendLine("SELECT *from TB_BASEPRICE ");

            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    TB_BASEPRICEList = context.Query<dorrodor.IPD.Entity.IpdPs.TB_BASEPRICE>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_BASEPRICE 报错 : ", ex);
            }
            return TB_BASEPRICEList;
        }


        /// <summary>
        /// Loads every row of BASEPRICE1 through the "db" context, in the same way as
        /// GetTB_BASEPRICE; an error yields an empty list.
        /// </summary>
        public IList<BASEPRICE1> GetBASEPRICE()
        {
            StringBuilder sqlStr = new StringBuilder();
            IList<BASEPRICE1> BASEPRICEList = new List<BASEPRICE1>();

                         
            sqlStr.AppendLine("SELECT *from BASEPRICE1 ");

            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    BASEPRICEList = context.Query<dorrodor.IPD.Entity.IpdPs.BASEPRICE1>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetBASEPRICE 报错 : ", ex);
            }
            return BASEPRICEList;
        }

        /// <summary>
        /// 取得炉号成分实绩
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_CHEM_RSLT> GetChemistry(string strWHerePlate)
        {
            // Returns measured chemistry for each heat that produced a qualifying plate. Plates
            // pick slab numbers, FP_SLAB turns those into heat numbers, and QP_CHEM_RSLT is
            // filtered by heat. DISTINCT at both inner levels keeps the IN lists small, but every
            // result row of a matching heat is returned.
            StringBuilder sqlStr = new StringBuilder();
            DataTable dtChem = new DataTable();
            IList<QP_CHEM_RSLT> QP_CHEM_RSLTList = new List<QP_CHEM_RSLT>();

            sqlStr.AppendLine("SELECT* FROM TELMEREX.QP_CHEM_RSLT WHERE HEAT_NO IN                                       ");
            sqlStr.AppendLine("(SELECT DISTINCT HEAT_NO FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                           ");
            sqlStr.AppendLine("(SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                    ");
            sqlStr.AppendLine(" LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            // Uses the same process, status and grade gate as GetAllCGB, plus PROD_CD 'PP'. It
            // omits the age gate, the 12-character length check and the spec exclusion, so it can
            // reach heats of plates that GetAllCGB would not list.
            sqlStr.AppendLine(" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'        ");
            sqlStr.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sqlStr.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                  ");
            sqlStr.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
            // strWHerePlate is appended verbatim and must begin with a connector such as AND.
            sqlStr.AppendLine(strWHerePlate);
            // The OR binds looser than the ANDs before it, so the plate in glstrPlateNo always
            // contributes its slab regardless of the other filters. Its value is quote-escaped by
            // ToSqlLiteral.
            sqlStr.AppendLine(" OR  GP.PLATE_NO = '" + ToSqlLiteral(glstrPlateNo) + "'");
            sqlStr.AppendLine(")                                                                                      ");
            sqlStr.AppendLine(")                                                                                      ");
            

            try
            {
                using (var context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The context is disposed right after the query. On any exception the caller
                    // receives the empty list created at the top.
                    QP_CHEM_RSLTList = context.Query<dorrodor.IPD.Entity.IPD_PS.QP_CHEM_RSLT>(sqlStr.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetChemistry 报错 : " , ex);
            }
            return QP_CHEM_RSLTList; 
        }

    }
}
