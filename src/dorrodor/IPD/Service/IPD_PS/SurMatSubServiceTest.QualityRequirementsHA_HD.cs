/*
 * Builds Oracle SQL text with a StringBuilder and runs it through named IDbContext instances to
 * load rows for the surface-quality judgement of plates. It loads ultrasonic results for plates
 * that qualify for a surface decision, several lookup tables, and the per-order-item requirement
 * rows from QP_QLTY_MATR_MAIN and its HA to HD variants. Each method stands alone: it assembles
 * the query, opens a context in a using block, maps the rows to the entity type and, on any
 * exception, logs through logger and returns whatever the list held before the query. The four HA
 * to HD methods also read the fields glstrOrdNo and glstrOrdItem when they are called, so those
 * fields must already hold the wanted order item.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using dorrodor.IPD.Entity.IPD_PS;
using Newtonsoft.Json;
using dorrodor.IPD.Service.IPD_PS;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        #region 状态》待判断》表面质量（连铸坯）

        /// <summary>
        /// 状态》待判断》表面质量（连铸坯）：取得连铸坯可进行表面判定数据
        /// </summary>
        /// <returns></returns>
        public IList<GP_USTRESULT> GetGP_USTRESULT()
        {
            // The query is an outer select over GP_USTRESULT, limited to plate numbers from a
            // subquery; the outer UST.UST_DEC = 'N' filter at the end is applied on top, so only
            // results with that decision come back even when a plate qualified through another
            // branch.
            StringBuilder sb = new StringBuilder();
            // Stays null if the query throws, so callers get null rather than an empty list on
            // failure.
            IList<GP_USTRESULT> list = null;
            try
            {

                // "WHERE 1=1" lets every following condition start with AND.
                sb.AppendLine("SELECT UST.* FROM TELMEREX.GP_USTRESULT UST WHERE 1=1                                                                                                                        ");
                sb.AppendLine("AND UST.PLATE_NO IN (                                                                                                                                                     ");
                sb.AppendLine("SELECT                                                                                                                                                                    ");
                // DISTINCT collapses the repeated plate numbers produced when a plate matches
                // several rows in the left-joined tables, for example several ultrasonic results.
                sb.AppendLine(" DISTINCT GP.PLATE_NO                                                                                                                                                     ");
                sb.AppendLine("FROM TELMEREX.GP_PLATE GP                                                                                                                                                    ");
                sb.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                                                                          ");
                sb.AppendLine("LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                                                                  ");
                sb.AppendLine("LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                                                                   ");
                sb.AppendLine("LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO                                                                                                     ");
                sb.AppendLine("LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO                                                                                                             ");
                // This inner UST alias is separate from the outer one; its columns feed the
                // ultrasonic branches of both CASE tests below.
                sb.AppendLine("LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
                sb.AppendLine("LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO                                                                                                                ");
                sb.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR                                                                                                                                         ");
                sb.AppendLine("ON MATR.ORD_NO = boo.ORD_NO                                                                                                                                               ");
                sb.AppendLine("AND MATR.ORD_ITEM= boo.ORD_ITEM                                                                                                                                           ");
                // Mill end dates come from the union of the two rolling tables, matched on the
                // first ten characters of the plate number; UNION drops identical slab/date pairs,
                // but a slab with different dates in the two tables still yields two rows.
                sb.AppendLine(" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO        ");
                sb.AppendLine("WHERE 1=1                                                                                                                                                                 ");
                // Base filter: process code is one of four values, product code is 'PP', record
                // status is '2' and order flag is '2'.
                sb.AppendLine("AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                  ");
                // First CASE: a plate passes only if its process code and grades match one branch;
                // for example proc_cd 'QAB' with SURF_GRD '1' yields 1, while 'QAB' with SURF_GRD
                // '4' yields 0 unless the grade-2/C3 branch or the ultrasonic branch matches.
                sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                       ");
                sb.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                      ");
                sb.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                      ");
                sb.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                      ");
                sb.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                     ");
                sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
                // Second CASE restricts only process 'XAC', and every other process passes at
                // once. With PRICE_GRD '2' the plate needs a mill end date at most six whole
                // months ago. A plate milled eight months ago, or one with no matching rolling row
                // (months_between is then null), fails unless a later branch matches.
                sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                     ");
                sb.AppendLine("WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                          ");
                sb.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                   ");
                sb.AppendLine("WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                  ");
                sb.AppendLine("WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                     ");
                sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
                // Excludes plates whose applied standard text contains 'NG-XY'.
                sb.AppendLine("AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                   ");
                sb.AppendLine("AND GP.Len <50000                                                                                                                                                         ");
                // SYSdate + '-400' moves the date back 400 days and formats it as yyyyMMdd, so the
                // string comparison keeps plates produced within the last 400 days; older plates
                // stay only if their steel grade is one of the listed grades with STLGRD_FL = 'N'.
                sb.AppendLine(" AND (GP.PROD_DATE >  TO_CHAR(SYSdate + '-400' ,'yyyyMMdd')  or GP.STLGRD in ( SELECT STLGRD  FROM TELMEREX.QP_TELMEREX_CHMC  WHERE STLGRD_FL='N'                               ");
                sb.AppendLine(" AND STLGRD IN('A20050NIQQT', 'A20051NIQQT', 'A20090NIQQT', 'A20092NIQQT', 'A20093NIQQT')))                                                                               ");
                sb.AppendLine(")  ");
                // Applied to the outer alias after the subquery closes.
                sb.AppendLine("  AND UST.UST_DEC = 'N'  ");
                // The context is resolved by the name "db_sur"; the using block disposes it once
                // the rows are mapped.
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = dbc.Query<GP_USTRESULT>(sb.ToString());

                 
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here; the log is the only trace of the failure, and
                // the caller receives null.
                logger.Error("GetTBOrdNospe 报错",ex);
            }
            return list;
        }
        #endregion
        #region 表面》状态》待判断》异常排除（内部）

        /// <summary>
        /// 特殊规格表
        /// </summary>
        /// <param name="ORD_FLG">1为通过</param>
        /// <returns></returns>
        public IList<TB_SPECIAL_ORD> GetTbSpecialOrd(string ORD_FLG)
        {
            StringBuilder sb = new StringBuilder();
            IList<TB_SPECIAL_ORD> list = null;
            try
            {
                // Loads every row of TB_SPECIAL_ORD with no condition. This is the only method
                // here that uses the "db" context rather than "db_sur".
                sb.AppendLine("SELECT  *  FROM TB_SPECIAL_ORD where 1=1 ");
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    list = dbc.Query<TB_SPECIAL_ORD>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTBOrdSpe 报错", ex);
            }
            return list;
        }

        /// <summary>
        /// 板坯替代表
        /// </summary>
        /// <param name="PLATE_NO"></param>
        /// <returns></returns>
        public IList<GP_PLATE_REPLACE> GetGpPlateReplace(string PLATE_NO = null)
        {

            //查询参数
            StringBuilder sb = new StringBuilder();
            // Stays null if the query throws.
            IList<GP_PLATE_REPLACE> list = null;
            try
            {
                // "where 1=1" lets the optional fragment below start with AND.
                sb.AppendLine("SELECT * FROM TELMEREX.GP_PLATE_REPLACE GP where 1=1 ");
                if (!string.IsNullOrEmpty(PLATE_NO))
                {
                    // The argument is appended verbatim as SQL text, not compared as a value, so
                    // it must be a whole condition such as one starting with AND. A null or empty
                    // argument returns the full table.
                    sb.AppendLine(PLATE_NO);
                }
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = dbc.Query<GP_PLATE_REPLACE>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetGpPlateReplace 报错", ex);
            }
            return list;
        }


        /// <summary>
        /// 改判延迟表
        /// </summary>
        public IList<GP_ZZP_YJ> GetGP_ZZP_YJ(string PLATE_NO = null)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts as an empty list, so a failed query returns an empty list rather than null.
            IList<GP_ZZP_YJ> list = new List<GP_ZZP_YJ>();
            // The SQL is built outside the try, so only the database call is guarded.
            sb.AppendLine("select * from TELMEREX.GP_ZZP_YJ  where 1=1  ");
            if (!string.IsNullOrEmpty(PLATE_NO))
            {

                // As in GetGpPlateReplace, the argument is raw SQL appended after "where 1=1", not
                // a plate number to compare.
                sb.AppendLine(PLATE_NO);
            }
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = dbc.Query<GP_ZZP_YJ>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs and falls through, returning the empty list created above.
                logger.Error("GetGP_ZZP_YJ 报错 : ",ex);
             
            }
            return list;
        }

        /// <summary>
        /// 异常处理判定问题发现详细表WH
        /// </summary>
        /// <param name="strWhereSTD"></param>
        /// <returns></returns>
        public IList<YCTD_WH> GetYCTDWH(string strWhereSTD)
        {
            StringBuilder sb = new StringBuilder();
            IList<YCTD_WH> list = null;
            try
            {
                // AppendLine puts a line break between the table name and the WHERE line that
                // follows, so the two stay separate tokens.
                sb.AppendLine("SELECT  *  FROM TELMEREX.YCTD_WH");
                sb.AppendLine("WHERE 1=1 ");
                // The fragment is appended verbatim; a null or empty value appends only a line
                // break, so every row is returned.
                sb.AppendLine(strWhereSTD);
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Rows are mapped to YCTD_WH; on an exception list stays null.
                    list = dbc.Query<YCTD_WH>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetYCTDWH 报错", ex);
            }
            return list;
        }

        /// <summary>
        /// 异常处理判定订单属性
        /// </summary>
        /// <returns></returns>
        public IList<NOTD_ORD> GetNOTD_ORDs()
        {
            StringBuilder sb = new StringBuilder();
            IList<NOTD_ORD> list = null;
            try
            {
                // Loads the whole table with no condition; on failure the result is null.
                sb.AppendLine("SELECT  *  FROM TELMEREX.NOTD_ORD ");
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = dbc.Query<NOTD_ORD>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetNOTD_ORDs 报错", ex);
            }
            return list;
        }
        /// <summary>
        /// 版坯头部(母板)
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_MAIN> GetQP_QLTY_MATR_MAIN(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts empty; this value is returned if the query throws.
            IList<QP_QLTY_MATR_MAIN> list = new List<QP_QLTY_MATR_MAIN>();
            // The inner select ranks rows per order number and item by knd in descending order,
            // and the outer filter keeps rank 1. Ties all get rank 1, so knd values 3, 3 and 1 for
            // one order item return two rows.
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_MAIN QQM                                       ");
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            // The order keys are turned into text with TO_CHAR before the tuple IN comparison with
            // the requirement table's keys.
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            // Zero dimensions are excluded in the join itself, so the dimension product used as a
            // divisor below is never built from a zero dimension.
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sb.AppendLine("WHERE 1=1 ");
            // An order item is kept when the ratio below reaches 0.95. The ratio is the count of
            // active slab request lines plus the remaining weight, less the order weight times the
            // summed tolerance percent, all divided by the truncated dimension product times 7.85.
            // Example: width 2000, length 10000, thickness 20 give 2*10*0.02*7.85 = 3.14. With
            // remaining weight 10, order weight 100 and tolerances 5 and -3, (10-8)/3.14 ≈ 0.64,
            // and one request line makes 1.64, which passes.
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // NVL makes a null remaining weight count as 0, and ABS makes a negative lower
            // tolerance add to the upper one.
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            // Only order items with status E or D and kind A qualify.
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Both caller fragments are appended verbatim inside the subquery, after the fixed
            // conditions, so each must start with AND or be empty; a null value appends only a
            // line break.
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            sb.AppendLine(" )");
            // Closes the ranked inline view and keeps only the top-ranked rows per order item.
            sb.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Result rows, including the extra rk column, are mapped onto
                    // QP_QLTY_MATR_MAIN.
                    list = dbc.Query<QP_QLTY_MATR_MAIN>(sb.ToString());
                   
                }
            }
            catch (Exception ex)
            {
                logger.Error("QP_QLTY_MATR_MAIN 报错 : ", ex);

            }
            return list;
        }
        /// <summary>
        /// 版坯化验值HA
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HA> GetQP_QLTY_MATR_HA(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_HA> list = new List<QP_QLTY_MATR_HA>();
            // This is the same ranked query as GetQP_QLTY_MATR_MAIN, here over QP_QLTY_MATR_HA,
            // plus one extra order-item clause.
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_HA QQM                                       ");
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sb.AppendLine("WHERE 1=1 ");
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
                // AND binds tighter than OR, so this branch admits the order item named by
                // glstrOrdNo and glstrOrdItem even when it fails the ratio, status, kind and
                // caller conditions; only the join conditions, including the nonzero dimensions,
                // still apply. Single quotes are doubled so each value stays inside its literal,
                // and null fields are treated as empty strings.
                sb.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
                sb.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            sb.AppendLine(" )");
            sb.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Rows map to QP_QLTY_MATR_HA; a failure leaves the empty list from the start
                    // of the method.
                    list = dbc.Query<QP_QLTY_MATR_HA>(sb.ToString());
                    
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_MATR_HA 报错 : ", ex);

            }
            return list;
        }

        /// <summary>
        /// 板坯化验值HB
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HB> GetQP_QLTY_MATR_HB(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Returned unchanged if the query throws.
            IList<QP_QLTY_MATR_HB> list = new List<QP_QLTY_MATR_HB>();
            // Same query and filters as GetQP_QLTY_MATR_HA; only the table and the result type
            // differ.
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_HB QQM                                       ");
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sb.AppendLine("WHERE 1=1 ");
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            // The same OR clause as in the HA query; it uses the values glstrOrdNo and
            // glstrOrdItem hold at this moment, so changing them between calls gives each call a
            // different extra order item.
            sb.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            sb.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            sb.AppendLine(" )");
            sb.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Mapped onto QP_QLTY_MATR_HB; rows are deduplicated only by the rank filter,
                    // not by the mapping.
                    list = dbc.Query<QP_QLTY_MATR_HB>(sb.ToString());
                   
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_MATR_HB 报错 : ", ex);

            }
            return list;
        }

        /// <summary>
        /// 版坯化验值HC
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HC> GetQP_QLTY_MATR_HC(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Returned unchanged if the query throws.
            IList<QP_QLTY_MATR_HC> list = new List<QP_QLTY_MATR_HC>();
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Same ranked query as the HA and HB variants, over QP_QLTY_MATR_HC.
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_HC QQM                                       ");
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sb.AppendLine("WHERE 1=1 ");
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            // The OR branch bypasses the preceding subquery conditions, including the caller
            // fragments, for the order item held in glstrOrdNo and glstrOrdItem.
            sb.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            sb.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            sb.AppendLine(" )");
            sb.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Mapped onto QP_QLTY_MATR_HC using the db_sur context.
                    list = dbc.Query<QP_QLTY_MATR_HC>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_MATR_HC 报错 : ", ex);

            }
            return list;
        }

        /// <summary>
        /// 版坯化验值HD
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HD> GetQP_QLTY_MATR_HD(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            // Returned unchanged if the query throws.
            IList<QP_QLTY_MATR_HD> list = new List<QP_QLTY_MATR_HD>();
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Same ranked query as the other variants, over QP_QLTY_MATR_HD.
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_HD QQM                                       ");
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sb.AppendLine("WHERE 1=1 ");
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            sb.AppendLine(strWHereOrd);
            sb.AppendLine(strSpecialOrd);
            // Same quote-doubled OR clause; it admits the order item held in glstrOrdNo and
            // glstrOrdItem regardless of the ratio and status filters above.
            sb.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            sb.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            sb.AppendLine(" )");
            sb.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext dbc = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Mapped onto QP_QLTY_MATR_HD; the context is disposed when the using block
                    // ends.
                    list = dbc.Query<QP_QLTY_MATR_HD>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs and continues, so callers cannot tell a failed query from a query that
                // matched no rows.
                logger.Error("GetQP_QLTY_MATR_HD 报错 : ", ex);

            }
            return list;
        }
        #endregion

    }
}
