/*
 * Builds one SQL query for candidate plates and returns its rows as a list of GP_PLATE. The query
 * reads TELMEREX.GP_PLATE and left-joins order, quality, replacement, inspection, ultrasonic,
 * remark and rolling tables to it. Fixed WHERE rules pick plates by process code, grade and
 * ultrasonic result. Three caller-supplied SQL fragments are then appended before the ORDER BY.
 * The query runs on the "db_sur" context, and on any exception the error is logged and an empty
 * list is returned.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// The three arguments are raw SQL appended after the fixed conditions, in the order
        /// strWHerePlate, strNotinPlate, then str, which differs from the parameter order. Each
        /// fragment must be empty or start with AND or OR. A null or empty argument adds only a
        /// blank line.
        /// </summary>
        public IList<GP_PLATE> GetAllMat1(string strWHerePlate, string str,string strNotinPlate)
        {
            StringBuilder strSQL = new StringBuilder();
            // Starts as an empty list so that a failed query returns an empty list rather than
            // null.
            IList<GP_PLATE> resultList = new List<GP_PLATE>();
            strSQL.AppendLine("SELECT");
            // DISTINCT applies to the whole selected row, not just PLATE_NO. A plate that joins to
            // two rows with different values, for example two GP_REMARK rows, still appears twice.
            strSQL.AppendLine(" DISTINCT GP.PLATE_NO                    ");
            // HJ_FLG is the string '1' when GP_BH_INSPLATE has at least one row whose MAT_NO
            // equals the plate number, and '0' otherwise.
            strSQL.AppendLine(",CASE WHEN(SELECT COUNT(*) FROM telmerex.GP_BH_INSPLATE GBI  WHERE GBI.MAT_NO= GP.PLATE_NO)> 0 THEN '1' ELSE '0' END HJ_FLG");//20250205 订单计划大区接口对接 增加整板修止试板判定、整板水印判定
            strSQL.AppendLine(",GI.INSP_B_DEP_FLAW2                       ");//上表面判定
            // GU_CNT counts the GP_USTRESULT rows with UST_DEC = 'Y' for the trimmed plate number.
            // The UST join further down compares the untrimmed value instead.
            strSQL.AppendLine(",(SELECT COUNT(*)                          ");
            strSQL.AppendLine("      FROM TELMEREX.GP_USTRESULT GU           ");
            strSQL.AppendLine("     WHERE GU.PLATE_NO = TRIM(GP.PLATE_NO) ");
            strSQL.AppendLine("       AND GU.UST_DEC = 'Y')  GU_CNT       ");

            strSQL.AppendLine(", QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX , GP.OCCR_CD, GP.PLT, GP.PRC_LINE, GP.REC_STS, GP.PROC_CD, GP.BEF_PROC_CD, GP.PROD_CD, GP.STLGRD");
            // Each dimension is chosen on its own: the GP_PLATE_REPLACE value when it is positive
            // and PROC_CD is not 'XAC', otherwise the GP_PLATE value. For example, gpr.THK 20 with
            // gpr.WID 0 gives THK 20 but WID from gp. With no gpr row the test is unknown and the
            // ELSE applies. The unreplaced values are also returned as GP_THK, GP_WID and GP_LEN.
            strSQL.AppendLine(", CASE WHEN gpr.THK > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.THK ELSE gp.THK  END THK");//补料板优先用补料板宽长厚
            strSQL.AppendLine(", CASE WHEN gpr.WID > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.WID ELSE gp.WID  END WID");
            strSQL.AppendLine(", CASE WHEN gpr.LEN > 0 and gp.PROC_CD <> 'XAC' THEN  gpr.LEN ELSE gp.LEN  END LEN");
            strSQL.AppendLine(", GP.THK AS GP_THK ,GP.WID AS GP_WID ,GP.LEN AS GP_LEN,GP.WGT AS GP_WGT");
            strSQL.AppendLine(", GP.WGT, GP.CAL_WGT, GP.THK_GRP, GP.WID_GRP, GP.OVER_FL, GP.ORD_FL, GP.WOO_RSN                   ");
            strSQL.AppendLine(", GP.ORD_NO, GP.ORD_ITEM, GP.ORG_ORD_NO, GP.ORG_ORD_ITEM, GP.ENDUSE_CD, GP.DEL_TO_DATE, GP.PROD_DATE                      ");
            strSQL.AppendLine(", GP.PROD_TIME, GP.SHIFT, GP.GROUP_CD, GP.LOC, GP.BED_PILE_DATE, GP.SMP_FL, GP.SMP_LOC, GP.SMP_LEN                        ");
            strSQL.AppendLine(", GP.SMP_NO, GP.INSP_EMP, GP.DSC_DATE, GP.DSC_TIME, GP.PROD_GRD, GP.SURF_GRD, GP.QUALITY_GRD                              ");
            strSQL.AppendLine(", GP.QUALITY_UPD_GRD, GP.APLY_STDSPEC, GP.APLY_ENDUSE_CD, GP.IN_PLT_CD, GP.IN_PLT, GP.IN_PLT_DATE                         ");
            strSQL.AppendLine(", GP.IN_PLT_TIME, GP.IN_CAR_NO, GP.SLAB_NO, GP.IN_PLT_CO, GP.OUT_PLT_CD, GP.OUT_PLT, GP.OUT_PLT_DATE                      ");
            strSQL.AppendLine(", GP.OUT_PLT_TIME, GP.OUT_CAR_NO, GP.OUT_SHEET_NO, GP.HOUSING_DATE, GP.HOUSING_TIME, GP.SHP_IST_NO                        ");
            strSQL.AppendLine(", GP.SHP_IST_DATE, GP.SHP_IST_TIME, GP.SHP_DATE, GP.SHP_TIME, GP.TRNS_NO, GP.CAR_NO, GP.TRNS_CMPY_CD                      ");
            strSQL.AppendLine(", GP.SHP_EMP, GP.TRAIN_LINE_NAME, GP.DEST_DETAIL, GP.CERT_RPT_FL, GP.CERT_RPT_DATE, GP.CERT_RPT_TIME                      ");
            strSQL.AppendLine(", GP.SHP_IST_CAN_DATE, GP.SHP_IST_CAN_TIME, GP.SHP_IST_CAN_FL, GP.INS_DATE, GP.INS_EMP_CD, GP.INS_PGMID                   ");
            strSQL.AppendLine(", GP.UPD_DATE, GP.UPD_EMP_CD, GP.UPD_PGM, GP.PLATE_SEC, GP.CR_CD, GP.PILE_NO, GP.PRC, GP.SF_ORNOT, GP.UST_FL              ");
            strSQL.AppendLine(", GP.TRIM_FL, GP.END_RES, GP.ORG_PLATE, GP.ORD_THK, GP.ORD_WID, GP.ORD_LEN, GP.ORD_WGT, GP.NEXT_PROC                      ");
            strSQL.AppendLine(", GP.ACT_SMP_FL, GP.ACT_SMP_LEN, GP.CUST_CD, GP.CUR_INV, GP.BEF_APLY_STDSPEC, GP.STDSPEC_UPD_FL                           ");
            strSQL.AppendLine(", GP.SIZE_KND, GP.BAOXIN_IF_DATE, GP.SLAB_WGT, GP.CUST_SPEC_NO, GP.LOAD_WGT, GP.PRICE_GRD                                 ");
            strSQL.AppendLine(", GP.PRICE_GRD_DATE, GP.PRICE_GRD_TIME, GP.PRICE_GRD_EMP_CD, GP.CHG_GRD_RES, GP.MARKING_FL                                ");
            strSQL.AppendLine(", GP.MAT_OWNER_FL, GP.MAT_OWNER_CUST_CD, GP.RSLT_PROC_CD, GP.UST_RLT_CD, GP.UST_STATUS                                    ");
            strSQL.AppendLine(", GP.HTM_SHOT_BLAST, GP.HTM_SHOT_BLAST_RLT, GP.HTM_RSLT_FL, GP.HTM_METH1, GP.HTM_COND1                                    ");
            strSQL.AppendLine(", GP.HTM_RLT_METH1, GP.HTM_METH2, GP.HTM_COND2, GP.HTM_RLT_METH2, GP.HTM_METH3, GP.HTM_COND3                              ");
            strSQL.AppendLine(", GP.HTM_RLT_METH3, GP.HTM_METH4, GP.HTM_COND4, GP.HTM_RLT_METH4, GP.HTM_METH5, GP.HTM_COND5                              ");
            strSQL.AppendLine(", GP.HTM_RLT_METH5, GP.GRID_FL, GP.GRID_RSLT, GP.CL_FL, GP.CL_RSLT, GP.GAS_FL, GP.GAS_RSLT, GP.UST_CNT                    ");
            strSQL.AppendLine(", GP.CUT_CNT, GP.HTM_CNT, GP.CL_CNT, GP.SB_CNT, GP.GRD_CNT, GP.CLAIM_RES, GP.CLAIM_DATE, GP.CLAIM_THK                     ");
            strSQL.AppendLine(", GP.CLAIM_WID, GP.CLAIM_LEN, GP.CLAIM_WGT, GP.ERP_IF_DATE, GP.NEXT_PLAN_HTM, GP.NEXT_PLAN_HTM_COND                       ");
            strSQL.AppendLine(", GP.PLAN_CUT_CNT, GP.SMP_SET_FL, GP.FP_FL, GP.FP_RSLT, GP.FP_CNT, GP.ACT_SMP_FL_R, GP.ACT_SMP_LEN_R                      ");
            strSQL.AppendLine(", GP.SMP_NO_R, GP.ERP_MPLATE_CHK, GP.ERP_PLATE_IN                                                                         ");
            // The SUB_* columns are empty constants, so every row carries these names with no
            // data.
            strSQL.AppendLine(", '' SUB_PRO_STA, '' SUB_CON_STA, '' SUB_CUT_POS_1,'' SUB_FULL,'' SUB_LACK_CON                                             ");
            strSQL.AppendLine(", '' SUB_CUT_POS_2, '' SUB_ORD_NO, '' SUB_ORD_ITEM, '' SUB_ORD_REM, '' SUB_SUR_LEN_1, '' SUB_SUR_WID_1                     ");
            strSQL.AppendLine(", '' SUB_SUR_LEN_2, '' SUB_SUR_WID_2, '' SUB_SUR_STA_1, '' SUB_SUR_STA_2, '' SUB_LOS_WGT, '' SUB_DATE                     ");
            strSQL.AppendLine(", '' SUB_NUM, '' SUB_DIR, '' SUB_US_WID, '' SUB_US_LEN, '' SUB_CUT_X, '' SUB_CUT_Y, '' SUB_USER                           ");
            // Each SQL "--" comment ends at the newline that AppendLine adds. If these calls were
            // changed to Append, the comment would swallow the rest of the query. bob is the item
            // for the plate's current order and boo the item for its original order.
            strSQL.AppendLine(",bob.ORD_NO BOB_ORD_NO        --//--替代前订单订单号                                                                           ");
            strSQL.AppendLine(",bob.ORD_ITEM BOB_ORD_ITEM    --//--替代前订单序列                                                                             ");
            strSQL.AppendLine(",bob.STDSPEC BOB_STDSPEC      --//--替代前订单订单标准                                                                          ");
            strSQL.AppendLine(",bob.ORD_THK BOB_ORD_THK      --//--替代前订单厚度                                                                             ");
            strSQL.AppendLine(",bob.ORD_WID BOB_ORD_WID      --//--替代前订单宽度                                                                             ");
            strSQL.AppendLine(",bob.ORD_LEN BOB_ORD_LEN      --//--替代前订单长度                                                                             ");
            strSQL.AppendLine(",bob.PROD_WGT BOB_WGT_UNIT    --//--替代前订单重量                                                                             ");
            strSQL.AppendLine(",bob.CUST_CD BOB_CUST_CD      --//--替代前订单客户名称                                                                          ");
            strSQL.AppendLine(",bob.ENDUSE_CD BOB_ENDUSE_CD  --//--替代前订单订单用途                                                                          ");
            strSQL.AppendLine(",bob.ORD_KND BOB_ORD_KND      --//--替代前订单订单种类                                                                          ");
            strSQL.AppendLine(",boo.ORD_NO BOO_ORD_NO        --//--原始订单订单号                                                                             ");
            strSQL.AppendLine(",boo.ORD_ITEM BOO_ORD_ITEM    --//--原始订单序列                                                                               ");
            strSQL.AppendLine(",boo.STDSPEC BOO_STDSPEC      --//--原始订单订单标准                                                                           ");
            strSQL.AppendLine(",boo.ORD_THK BOO_ORD_THK      --//--原始订单厚度                                                                               ");
            strSQL.AppendLine(",boo.ORD_WID BOO_ORD_WID      --//--原始订单宽度                                                                               ");
            strSQL.AppendLine(",boo.ORD_LEN BOO_ORD_LEN      --//--原始订单长度                                                                               ");
            strSQL.AppendLine(",boo.PROD_WGT BOO_WGT_UNIT    --//--原始订单重量                                                                               ");
            strSQL.AppendLine(",boo.CUST_CD BOO_CUST_CD      --//--原始订单客户名称                                                                            ");
            strSQL.AppendLine(",TO_DATE(R.MILL_END_DATE, 'yyyy-mm-dd hh24:mi:ss') MILL_END_DATE      --//--轧制日期        ");
            strSQL.AppendLine(",RE.ORD_REMARK  REMARK     --//--余材备注           ");//20250205 订单计划大区接口对接 增加备注字段返回
            // ROUNDSTD comes from QP_QLTY_MATR, which is joined through boo's order columns. When
            // no boo row matches, ROUNDSTD is null.
            strSQL.AppendLine(",MATR.ROUNDSTD  ROUNDSTD     --//--修约标准           ");//20250416 修约标准对应threshold返回为比上下限小数位数多1
            // IS_CP_MOVE needs all three replacement dimensions to be positive, which is stricter
            // than the per-dimension choice above. A plate can therefore get one replaced
            // dimension and still have IS_CP_MOVE = 0.
            strSQL.AppendLine(", CASE WHEN gpr.THK > 0 and  gpr.WID > 0 and gpr.LEN >0 and gp.PROC_CD <> 'XAC' THEN 1 ELSE 0  END IS_CP_MOVE           ");//20250513 订单计划大区接口对接 增加补料板标识
            // IS_UST repeats the ultrasonic test used in both WHERE CASE blocks: UST_DEC 'N'
            // together with UST_DEC_FP_1 'Y'.
            strSQL.AppendLine(", CASE WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' THEN 1 ELSE 0  END IS_UST           ");//20250710 针对板材探伤判入合格情况
            strSQL.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                        ");
            strSQL.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                              ");
            strSQL.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                      ");
            // QQD supplies THK_TOL_MIN and THK_TOL_MAX and is matched on the original order, not
            // the current one.
            strSQL.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                       ");
            strSQL.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO            ");
            strSQL.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO             ");
            // UST is joined by plate number alone, so a plate with several GP_USTRESULT rows
            // yields several rows. Each UST row is tested separately in the WHERE clause.
            strSQL.AppendLine("LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            strSQL.AppendLine("LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO              ");//20250205 订单计划大区接口对接 增加备注 

            //20250416 修约标准对应threshold返回为比上下限小数位数多1

            strSQL.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            strSQL.AppendLine("ON MATR.ORD_NO = boo.ORD_NO ");
            strSQL.AppendLine("AND MATR.ORD_ITEM= boo.ORD_ITEM");
          
            // R is the UNION of the two rolling tables, matched on the first 10 characters of the
            // plate number. UNION removes identical pairs, but a slab listed with different
            // MILL_END_DATE values still duplicates the plate's row.
            strSQL.AppendLine(" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING)  R " +
                " ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO           ");
            // "1=1" lets every later condition, including the caller fragments, begin with AND.
            strSQL.AppendLine("WHERE 1=1 ");                                                                                                         
            // Only rows with PROD_CD 'PP', REC_STS '2', ORD_FL '2' and one of the four listed
            // process codes pass.
            strSQL.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                   ");  //通过计划明细的板材号判断 //20250205 订单计划大区接口对接 【和力推平会恢复成非计划的1,2级板】   

            // The CASE evaluates to 1 if any branch matches, so it acts as an OR of the branches.
            // For example, a 'DZB' plate with SURF_GRD '1' fails its own branch. It still passes
            // when UST_DEC is 'N' and UST_DEC_FP_1 is 'Y', because the last branch accepts surface
            // grades 1, 2 and 4.
            strSQL.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1    ");// 20240521 重废击警，复尺优选：不能选3级板
            strSQL.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1     ");// 20240521 重废击警，复尺优选：不能选3级板
            strSQL.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1     ");// 20240521 重废击警，复尺优选：不能选3级板
            strSQL.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1     ");// 20240521 重废击警，复尺优选：不能选3级板
            strSQL.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1    ");//20250205 订单计划大区接口对接 和力推瓶部判定
            strSQL.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1  ");  //20250710 针对板材探伤判入合格情况    //20250618 者末TEST2板子不能做修止试板

            // A non-'XAC' plate always passes this block through the second branch. An 'XAC' plate
            // passes when PRICE_GRD is '1' or null, or when PRICE_GRD is '2' and it was rolled at
            // most 6 whole months ago. A plate 6.9 months old truncates to 6 and passes, while one
            // 7.2 months old truncates to 7 and fails unless a later branch matches. A null mill
            // date fails this branch.
            strSQL.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1  ");//20241218 复尺与计划短倍尺订单，修磨出的倍尺板，倍尺板号段，标准和牌号没有变化，不允许修止
            strSQL.AppendLine("WHEN GP.proc_cd <> 'XAC'  THEN 1 ");//20241218 复尺与计划短倍尺订单，修磨出的倍尺板，倍尺板号段，标准和牌号没有变化，不允许修止
            strSQL.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1  ");//20241218 复尺与计划短倍尺订单，修磨出的倍尺板，倍尺板号段，标准和牌号没有变化，不允许修止
            strSQL.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1  ");//20241218 复尺与计划短倍尺订单，修磨出的倍尺板，倍尺板号段，标准和牌号没有变化，不允许修止
            strSQL.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1    ");//20250205 订单计划大区接口对接 和力推瓶部判定
            strSQL.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1  ");  //20250710 针对板材探伤判入合格情况   //20250618 者末TEST2板子不能做修止试板

            //20250314 2704订单修止场景 不能选择订单标准带NG-XY的板子
            strSQL.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'");

            //20200316 修止屏蔽超过50米的超长计划板
            strSQL.AppendLine("AND GP.Len <50000 ");

            // Before these fragments, rows whose APLY_STDSPEC is null or contains NG-XY, and
            // plates 50000 or longer, are already excluded. NOT LIKE on a null column is unknown,
            // so such rows drop out. Each fragment is placed on its own line.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(strNotinPlate);
            strSQL.AppendLine(str);
            // Sorting by PLATE_NO keeps any duplicate rows for one plate next to each other.
            strSQL.AppendLine("ORDER BY  GP.PLATE_NO");
            try
            {
                // The context is resolved by name on each call and disposed when the using block
                // ends, including when Query throws.
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The mapped result replaces the empty list only if Query returns without
                    // throwing.
                    resultList = dataAccess.Query<GP_PLATE>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller cannot tell a failed query
                // from one that matched no plates.
                logger.Error("GetAllMat 报错", ex);
            }
            return resultList;
        }
    }
}
