/*
 * Builds one Oracle query for a single surplus plate and returns the matching GP_PLATE rows from
 * the "db_sur" database. The plate number comes from the shared field glstrPlateNo, with quotes
 * doubled, and the caller's two filter fragments are spliced into the inner WHERE clause
 * unchanged. The inner query joins the plate to its current and original order items, quality,
 * replacement size, inspection, ultrasonic, remark and rolling data, then filters by process,
 * grade and price rules. An outer SELECT keeps only rows whose PLATE_NO equals that plate. Any
 * database error is logged and gives an empty list instead of an exception.
 */
namespace dorrodor.IPD.Service.IPD_PS
{
    using Entity.IpdPs;
    using log4net;
    using SOA.Objects;
    using SOA.Persistent;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// 获取查询板的信息
        /// </summary>
        public IList<GP_PLATE> GetAllMat(string strWHerePlate, string strNotinPlate)
        {
            StringBuilder sql = new StringBuilder();
            IList<GP_PLATE> getAllMat_List = new List<GP_PLATE>();
            // Doubling each single quote keeps the plate number a single SQL string literal,
            // because it is concatenated into the text twice below; a null field becomes the empty
            // string first.
            string plateNo = (glstrPlateNo ?? string.Empty).Replace("'", "''");
            sql.AppendLine("SELECT * from(");
            sql.AppendLine("SELECT");
            // DISTINCT applies to the whole select list, so rows multiplied by the one-to-many
            // LEFT JOINs collapse only when every selected column matches.
            sql.AppendLine(" DISTINCT GP.PLATE_NO                    ");
            // HJ_FLG is '1' when at least one GP_BH_INSPLATE row has this plate as MAT_NO,
            // otherwise '0'.
            sql.AppendLine(",CASE WHEN(SELECT COUNT(*) FROM telmerex.GP_BH_INSPLATE GBI  WHERE GBI.MAT_NO= GP.PLATE_NO)> 0 THEN '1' ELSE '0' END HJ_FLG");
            sql.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");
            // GU_CNT counts the ultrasonic results with UST_DEC = 'Y', matched against the trimmed
            // plate number.
            sql.AppendLine(",(SELECT COUNT(*)                          ");
            sql.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            sql.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            sql.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");
            sql.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // A positive replacement size wins unless the process code is XAC; for example gpr.THK
            // 20, gp.THK 22 and PROC_CD 'DZB' give THK 20, while 'XAC' gives 22. With no
            // replacement row gpr.THK is null, the test is not true, and gp.THK is used.
            sql.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");
            sql.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            sql.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");
            // The plate's own sizes and weight are also returned under GP_ aliases, because THK,
            // WID and LEN above may hold replacement values.
            sql.AppendLine(", GP.THK AS GP_THK ,GP.WID AS GP_WID ,GP.LEN AS GP_LEN,GP.WGT AS GP_WGT ");
            sql.AppendLine(", GP.WGT,GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            sql.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            sql.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            sql.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            sql.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            sql.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            sql.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            sql.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            sql.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            sql.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            sql.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            sql.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            sql.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            sql.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            sql.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            sql.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            sql.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            sql.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            sql.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            sql.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            sql.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            sql.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            sql.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            sql.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // The SUB_ columns are constants rather than table data; they only give the result set
            // columns with these names.
            sql.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            sql.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            sql.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            sql.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");
            // The bob columns describe the plate's current order item (ORD_NO, ORD_ITEM), and the
            // boo columns below describe its original order item (ORG_ORD_NO, ORG_ORD_ITEM); both
            // are null when no order item matches.
            sql.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            sql.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            sql.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            sql.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            sql.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            sql.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            sql.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            sql.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            sql.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            sql.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");
            sql.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            sql.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            sql.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            sql.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            sql.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            sql.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            sql.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            sql.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");
            sql.AppendLine(",TO_DATE(R.MILL_END_DATE, 'yyyy-mm-dd hh24:mi:ss') MILL_END_DATE      --//--轧制日期        ");
            sql.AppendLine(",RE.ORD_REMARK  REMARK     --//--余材备注           ");
            sql.AppendLine(",MATR.ROUNDSTD  ROUNDSTD     --//--修约标准           ");
            // IS_CP_MOVE is 1 only when all three replacement sizes are positive and the process
            // code is not XAC, which matches the cases where the THK, WID and LEN columns all take
            // replacement values.
            sql.AppendLine(", CASE WHEN gpr.THK > 0 and  gpr.WID > 0 and gpr.LEN >0 and gp.PROC_CD <> 'XAC' THEN 1 ELSE 0  END IS_CP_MOVE           ");
            // IS_UST flags a plate whose ultrasonic result has UST_DEC 'N' and UST_DEC_FP_1 'Y'.
            sql.AppendLine(", CASE WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' THEN 1 ELSE 0  END IS_UST           ");
            sql.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            sql.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            sql.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            // Tolerances and the rounding standard both come from the original order item, not the
            // current one.
            sql.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            sql.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            sql.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            sql.AppendLine("LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            sql.AppendLine("LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO              ");
            sql.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            sql.AppendLine("ON MATR.ORD_NO = boo.ORD_NO ");
            sql.AppendLine("AND MATR.ORD_ITEM= boo.ORD_ITEM");
            // The rolling end date is looked up by the first ten characters of the plate number,
            // from the union of both rolling tables; UNION drops repeated slab and date pairs.
            sql.AppendLine(" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO           ");
            // WHERE 1=1 allows every later condition, including the caller's fragments, to start
            // with AND.
            sql.AppendLine("WHERE 1=1 ");
            // Only PP plates in processes DZB, DZE, QAB or XAC with REC_STS '2' and ord_fl '2' are
            // considered.
            sql.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");
            // The first CASE is a quality gate: XAC needs PROD_GRD and SURF_GRD both '1', QAB
            // needs SURF_GRD '1', DZB and DZE need SURF_GRD '4'; a C3 plate with both grades '2',
            // or one with an ultrasonic N/Y result and SURF_GRD 1, 2 or 4, passes in any of these
            // processes.
            sql.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sql.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sql.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sql.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                   ");
            sql.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                           ");
            sql.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            // The second CASE limits XAC plates by price grade: grade '1' or null passes, and
            // grade '2' passes only when the whole months since the mill end date are at most six.
            // Plates outside XAC always pass, so the last two branches matter only for XAC.
            sql.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                                ");
            sql.AppendLine("WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                           ");
            sql.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                    ");
            sql.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                ");
            sql.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                           ");
            sql.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                                ");
            // NOT LIKE is not true for a null APLY_STDSPEC, so such plates are excluded as well as
            // those containing NG-XY.
            sql.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");
            sql.AppendLine("AND GP.Len <50000 ");
            // Both caller fragments are inserted verbatim, so each must be blank or a complete
            // condition that continues the AND chain.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(strNotinPlate);
            // AND binds tighter than OR, so this clause admits the given plate to the inner set
            // even when it fails every condition above.
            sql.AppendLine(" OR  GP.PLATE_NO = '" + plateNo + "'");
            sql.AppendLine("ORDER BY  GP.PLATE_NO");
            // The outer filter keeps only rows for glstrPlateNo, so the result holds this one
            // plate, or more than one row when the joins give it several distinct rows.
            sql.AppendLine(") where PLATE_NO = '" + plateNo + "'");
            try
            {
                // The context is resolved by name from the object container and disposed when the
                // using block ends, whether or not the query succeeds.
                using (IDbContext ctx = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    getAllMat_List = ctx.Query<GP_PLATE>(sql.ToString());
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the method falls through with the empty
                // list created at the start.
                logger.Error("GetAllMat 报错", ex);
            }

            return getAllMat_List;
        }
    }
}
