/*
 * These methods read plate, order and quality-requirement rows, mostly from the "db_sur"
 * connection, by building SQL text in a StringBuilder and mapping the result rows through
 * db.Query<T>. Each call opens its own IDbContext from ObjectContainer in a using block, catches
 * any exception, logs it through the shared logger and returns either null or the empty list it
 * started with. Several methods append caller-supplied SQL text after "WHERE 1=1", so the caller's
 * fragment must start with AND and use the aliases of that query. The five QP_QLTY_MATR_* readers
 * share one order-item selection and differ only in source table. No state is kept between calls,
 * and no call order is required.
 */
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;
using SOA.Objects;
using SOA.Persistent;
using SinglePlateHandle.Enity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubService
    {
        /// <summary>
        /// 936抽检生成方法
        /// </summary>
        /// <returns></returns>
        public IList<GP_USTRESULT> GetGP_USTRESULT()
        {
            StringBuilder strSql = new StringBuilder();
            // Stays null if building or running the query throws, so callers get null rather than
            // an empty list on failure.
            IList<GP_USTRESULT> results = null;
            try
            {
                // The outer query returns whole ultrasonic result rows for the plates chosen by
                // the IN subquery below. The filter after the closing parenthesis then narrows
                // them to rows whose own UST_DEC is 'N'.
                strSql.AppendLine(@"SELECT UST.* FROM TELMEREX.GP_USTRESULT UST WHERE 1=1                                                                                                                        ");
                strSql.AppendLine(@"AND UST.PLATE_NO IN (                                                                                                                                                     ");
                strSql.AppendLine(@"SELECT                                                                                                                                                                    ");
                // DISTINCT is needed because the left joins below can repeat a plate once per
                // matching replace, remark, inspection, result or rolling row.
                strSql.AppendLine(@" DISTINCT GP.PLATE_NO                                                                                                                                                     ");
                strSql.AppendLine(@"FROM TELMEREX.GP_PLATE GP                                                                                                                                                    ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.BP_ORDER_ITEM bob ON gp.ORD_NO = bob.ORD_NO AND gp.ORD_ITEM = bob.ORD_ITEM--//                                                                          ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.BP_ORDER_ITEM boo ON gp.ORG_ORD_NO = boo.ORD_NO AND gp.ORG_ORD_ITEM = boo.ORD_ITEM--//                                                                  ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.QP_QLTY_DELV QQD ON gp.ORG_ORD_NO = QQD.ORD_NO AND gp.ORG_ORD_ITEM = QQD.ORD_ITEM--//                                                                   ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.GP_PLATE_REPLACE gpr  ON gpr.PLATE_NO = gp.PLATE_NO                                                                                                     ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.GP_INSPPLATE  GI ON GI.MAT_NO = GP.PLATE_NO                                                                                                             ");
                // This inner UST alias is separate from the outer one. It exists so the CASE tests
                // can read UST_DEC and UST_DEC_FP_1; a plate with no result row gets nulls there,
                // so those WHEN branches cannot match it.
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
                strSql.AppendLine(@"LEFT JOIN   TELMEREX.GP_REMARK  RE ON RE.MAT_NO = GP.PLATE_NO                                                                                                                ");
                // MATR is reached through boo, the order item named by the plate's
                // ORG_ORD_NO/ORG_ORD_ITEM, not through the plate's current ORD_NO/ORD_ITEM.
                strSql.AppendLine(@"LEFT JOIN TELMEREX.QP_QLTY_MATR MATR                                                                                                                                         ");
                strSql.AppendLine(@"ON MATR.ORD_NO = boo.ORD_NO                                                                                                                                               ");
                strSql.AppendLine(@"AND MATR.ORD_ITEM= boo.ORD_ITEM                                                                                                                                           ");
                // The first 10 characters of PLATE_NO are matched to SLAB_NO in the union of both
                // rolling tables. UNION drops identical (SLAB_NO, MILL_END_DATE) pairs, but a slab
                // with two different dates still yields two rows, which DISTINCT above collapses.
                strSql.AppendLine(@" LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO        ");
                strSql.AppendLine(@"WHERE 1=1                                                                                                                                                                 ");
                // These base filters must all hold before either CASE is evaluated: one of four
                // proc_cd values, PROD_CD 'PP', REC_STS '2' and ord_fl '2'.
                strSql.AppendLine(@"AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                  ");
                // The CASE returns 1 on the first matching WHEN and 0 otherwise, so "= 1" works as
                // an OR of the listed branches. For example, proc_cd 'QAB' with SURF_GRD '1'
                // passes at the second WHEN, while 'QAB' with SURF_GRD '3' passes only through the
                // C3 branch or the UST branch.
                strSql.AppendLine(@"AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                       ");
                strSql.AppendLine(@"WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                      ");
                strSql.AppendLine(@"WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                      ");
                strSql.AppendLine(@"WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                      ");
                strSql.AppendLine(@"WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                     ");
                strSql.AppendLine(@"WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
                // For proc_cd 'XAC' with PRICE_GRD '2', the plate passes only if whole months
                // since MILL_END_DATE, truncated, are at most 6. For example, 6.9 months truncates
                // to 6 and passes, while 7.1 months truncates to 7 and fails. A missing rolling
                // row gives a null date, which fails this branch and leaves only the last two
                // WHENs.
                strSql.AppendLine(@"AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                     ");
                // Every proc_cd other than 'XAC' passes this second CASE, so the month and price
                // checks only ever restrict 'XAC' plates.
                strSql.AppendLine(@"WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                          ");
                strSql.AppendLine(@"WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                   ");
                strSql.AppendLine(@"WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                  ");
                strSql.AppendLine(@"WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                     ");
                strSql.AppendLine(@"WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
                // A null APLY_STDSPEC makes NOT LIKE unknown, so plates without a standard spec
                // are excluded along with those containing 'NG-XY'.
                strSql.AppendLine(@"AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                   ");
                // Only plates with Len strictly below 50000 are kept.
                strSql.AppendLine(@"AND GP.Len <50000                                                                                                                                                         ");
                // SYSdate + '-400' shifts the current date back 400 days, and TO_CHAR renders it
                // as yyyyMMdd. The comparison is therefore between fixed-width digit strings,
                // which sort in date order. Plates produced more recently pass; older plates pass
                // only if their STLGRD is in the listed set with STLGRD_FL 'N'.
                strSql.AppendLine(@" AND (GP.PROD_DATE >  TO_CHAR(SYSdate + '-400' ,'yyyyMMdd')  or GP.STLGRD in ( SELECT STLGRD  FROM TELMEREX.QP_TELMEREX_CHMC  WHERE STLGRD_FL='N'                               ");
                strSql.AppendLine(@" AND STLGRD IN('A20050NIQQT', 'A20051NIQQT', 'A20090NIQQT', 'A20092NIQQT', 'A20093NIQQT')))                                                                               ");
                // This parenthesis closes the PLATE_NO IN subquery. The condition after it applies
                // to the outer UST rows.
                strSql.AppendLine(@")  ");
                strSql.AppendLine(@"  AND UST.UST_DEC = 'N'  ");
                // The context is disposed when the using block ends, so the result list must be
                // fully built before the block returns.
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = db.Query<GP_USTRESULT>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method returns the null
                // assigned above.
                logger.Error("GetTBOrdNospe 报错", ex);
            }
            return results;
        }
        /// <summary>
        /// 获取特殊合同
        /// </summary>
        /// <returns></returns>
        public IList<TB_SPECIAL_ORD> GetTbSpecialOrd(string ORD_FLG)
        {
            StringBuilder strBuilde = new StringBuilder();
            IList<TB_SPECIAL_ORD> ts = null;
            try
            {
                // No filter is added after "where 1=1", so the whole table is returned.
                strBuilde.AppendLine("SELECT  *  FROM TB_SPECIAL_ORD where 1=1 ");
                using (var db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ts = db.Query<TB_SPECIAL_ORD>(strBuilde.ToString());
                }
            }
            catch (Exception err)
            {
                logger.Error("GetTBOrdSpe 报错", err);
            }
            return ts;
        }
        /// <summary>
        /// 描述:获取GP_PLATE_REPLACE表
        /// </summary>
        /// <returns></returns>
        public IList<GP_PLATE_REPLACE> GetGpPlateReplace(string PLATE_NO = null)
        {
            StringBuilder strSql = new StringBuilder();
            IList<GP_PLATE_REPLACE> gp = null;
            try
            {
                // GP is the alias any caller fragment must use for this table.
                strSql.AppendLine(@"SELECT * FROM TELMEREX.GP_PLATE_REPLACE GP where 1=1 ");
                if (!string.IsNullOrEmpty(PLATE_NO))
                {
                    // The fragment goes on its own line via AppendLine, so it must be a complete
                    // condition that starts with AND.
                    strSql.AppendLine(@PLATE_NO);
                }
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<GP_PLATE_REPLACE>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                logger.Error("GetGpPlateReplace 报错", err);
            }
            // The result is null when the query throws, because gp starts as null.
            return gp;
        }
        /// <summary>
        /// MES-功能描述:根据PLATE_NO或者判定无需检查或学习线进度
        /// </summary>
        /// <returns></returns>
        public IList<GP_ZZP_YJ> GetGP_ZZP_YJ(string PLATE_NO = null)  //钢板进度表查询
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starting with an empty list means a thrown query leaves callers an empty collection
            // instead of null.
            IList<GP_ZZP_YJ> gp = new List<GP_ZZP_YJ>();
            strSql.AppendLine(@"select * from TELMEREX.GP_ZZP_YJ  where 1=1  ");
            if (!string.IsNullOrEmpty(PLATE_NO))
            {
                // Appended only when non-empty; otherwise every GP_ZZP_YJ row is returned.
                strSql.AppendLine(@PLATE_NO);
            }
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<GP_ZZP_YJ>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetGP_ZZP_YJ 报错 : ", ex);
            }
            return gp;
        }

        /// <summary>
        /// strWhereSTD is always appended after "WHERE 1=1", so it must be empty, null or a clause
        /// starting with AND on YCTD_WH columns. AppendLine with a null string adds only a line
        /// break, leaving the full table selected. The result is null if the query throws.
        /// </summary>
        public IList<YCTD_WH> GetYCTDWH(string strWhereSTD)
        {
            StringBuilder strSQL = new StringBuilder();
            IList<YCTD_WH> dt = null;
            try
            {
                // FROM and WHERE sit on separate lines; the line break from AppendLine supplies
                // the whitespace between them.
                strSQL.AppendLine("SELECT  *  FROM TELMEREX.YCTD_WH");
                strSQL.AppendLine("WHERE 1=1 ");
                strSQL.AppendLine(strWhereSTD);
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    dt = db.Query<YCTD_WH>(strSQL.ToString());
                }
            }
            catch (Exception err)
            {
                logger.Error("GetYCTDWH 报错", err);
            }
            return dt;
        }

        /// <summary>
        /// Reads every NOTD_ORD row with no filter and returns null if the query throws.
        /// </summary>
        public IList<NOTD_ORD> GetNOTD_ORDs()
        {
            StringBuilder strSQL = new StringBuilder();
            IList<NOTD_ORD> dt = null;
            try
            {
                strSQL.AppendLine("SELECT  *  FROM TELMEREX.NOTD_ORD ");
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    dt = db.Query<NOTD_ORD>(strSQL.ToString());
                }
            }
            catch (Exception err)
            {
                logger.Error("GetNOTD_ORDs 报错", err);
            }
            return dt;
        }

        /// <summary>
        /// Selects QP_QLTY_MATR_MAIN rows for order items that pass the coverage test below,
        /// keeping only the highest-KND rows per order item. The two string arguments are appended
        /// inside the IN subquery, after the BOI and CPP filters, so they may reference those
        /// aliases. On failure the method returns the empty list created below.
        /// </summary>
        public IList< QP_QLTY_MATR_MAIN> GetQP_QLTY_MATR_MAIN(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_MAIN> gp = new List<QP_QLTY_MATR_MAIN>();
            strSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // rank() numbers rows within each (ord_no, ord_item) by KND descending. Rows that tie
            // on the highest KND all get rank 1 and are all returned, so one order item can yield
            // several rows.
            strSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_MAIN QQM                                       ");
            // The subquery converts ORD_NO and ORD_ITEM to character values so the tuple IN
            // compares text pairs.
            strSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSql.AppendLine(" SELECT                                                                  ");
            strSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSql.AppendLine("INNER JOIN                                          ");
            strSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            // The three nonzero checks keep zero order dimensions out of the divisor in the ratio
            // below.
            strSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSql.AppendLine("WHERE 1=1 ");
            // Keeps an order item when (slab request count) + (ORD_REM_WGT minus tolerance weight)
            // divided by the single-piece weight is at least 0.95. The tolerance weight is
            // ORD_WGT*(DEL_TOL_MAX+|DEL_TOL_MIN|)/100, and the piece weight is the product of the
            // three dimensions in metres, times 7.85, truncated to three decimals. For example,
            // 2000x10000x20 gives 0.4*7.85=3.14. With ORD_REM_WGT 10, ORD_WGT 100, DEL_TOL_MAX 5
            // and DEL_TOL_MIN -3, the weight term is (10-8)/3.14=0.637. One request gives 1.637
            // and passes; zero requests gives 0.637 and fails.
            strSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSql.AppendLine(" WHERE  1 = 1                                                    ");
            strSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            // BLOCK_SEQ and SEQ are compared as strings, so '01' is the lower bound only when the
            // values are zero-padded to two characters.
            strSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // NVL turns a missing ORD_REM_WGT into 0, so the weight term goes negative by the
            // tolerance weight rather than becoming null.
            strSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSql.AppendLine(" AND boi.REC_STS = '2'        ");
            strSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSql.AppendLine(" AND boi.ord_knd IN('A')      ");
            // The caller fragments are placed before the closing parenthesis of IN and can narrow
            // only the order-item set, not the ranked rows.
            strSql.AppendLine(strWHereOrd);
            strSql.AppendLine(strSpecialOrd);
            strSql.AppendLine(" )");
            // The filter on RK is applied in the outer query because a window function result
            // cannot be filtered in the same SELECT that computes it.
            strSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<QP_QLTY_MATR_MAIN>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("QP_QLTY_MATR_MAIN 报错 : ", ex);
            }
            return gp;
        }

        /// <summary>
        /// Same order-item selection, KND ranking and failure behaviour as GetQP_QLTY_MATR_MAIN,
        /// read from QP_QLTY_MATR_HA instead.
        /// </summary>
        public IList< QP_QLTY_MATR_HA> GetQP_QLTY_MATR_HA(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_HA> gp = new List<QP_QLTY_MATR_HA>();
            strSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Only the source table differs from the MAIN query; a change to the shared conditions
            // must be repeated in all five readers.
            strSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HA QQM                                       ");
            strSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSql.AppendLine(" SELECT                                                                  ");
            strSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSql.AppendLine("INNER JOIN                                          ");
            strSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSql.AppendLine("WHERE 1=1 ");
            strSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSql.AppendLine(" WHERE  1 = 1                                                    ");
            strSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            strSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSql.AppendLine(" AND boi.REC_STS = '2'        ");
            strSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSql.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Both fragments are appended inside the IN subquery and may be empty or null to add
            // no condition.
            strSql.AppendLine(strWHereOrd);
            strSql.AppendLine(strSpecialOrd);
            strSql.AppendLine(" )");
            strSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<QP_QLTY_MATR_HA>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the empty list created above is
                // returned.
                logger.Error("GetQP_QLTY_MATR_HA 报错 : ", ex);
            }
            return gp;
        }

        /// <summary>
        /// Same selection and ranking as GetQP_QLTY_MATR_MAIN over QP_QLTY_MATR_HB, returning rows
        /// with the highest KND per order item.
        /// </summary>
        public IList< QP_QLTY_MATR_HB> GetQP_QLTY_MATR_HB(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_HB> gp = new List<QP_QLTY_MATR_HB>();
            strSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Only this table name differs from the other four QP_QLTY_MATR readers.
            strSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HB QQM                                       ");
            strSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSql.AppendLine(" SELECT                                                                  ");
            strSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSql.AppendLine("INNER JOIN                                          ");
            strSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSql.AppendLine("WHERE 1=1 ");
            strSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSql.AppendLine(" WHERE  1 = 1                                                    ");
            strSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            strSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSql.AppendLine(" AND boi.REC_STS = '2'        ");
            strSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSql.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Caller fragments must start with AND and may use the BOI and CPP aliases.
            strSql.AppendLine(strWHereOrd);
            strSql.AppendLine(strSpecialOrd);
            strSql.AppendLine(" )");
            strSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<QP_QLTY_MATR_HB>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure, the empty list created above is returned.
                logger.Error("GetQP_QLTY_MATR_HB 报错 : ", ex);
            }
            return gp;
        }

        /// <summary>
        /// Same selection and ranking as GetQP_QLTY_MATR_MAIN over QP_QLTY_MATR_HC, returning rows
        /// with the highest KND per order item.
        /// </summary>
        public IList< QP_QLTY_MATR_HC> GetQP_QLTY_MATR_HC(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_HC> gp = new List<QP_QLTY_MATR_HC>();
            strSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Only this table name differs from the other four QP_QLTY_MATR readers.
            strSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HC QQM                                       ");
            strSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSql.AppendLine(" SELECT                                                                  ");
            strSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSql.AppendLine("INNER JOIN                                          ");
            strSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSql.AppendLine("WHERE 1=1 ");
            strSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSql.AppendLine(" WHERE  1 = 1                                                    ");
            strSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            strSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSql.AppendLine(" AND boi.REC_STS = '2'        ");
            strSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSql.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Caller fragments go inside the IN subquery, so they filter order items before
            // ranking.
            strSql.AppendLine(strWHereOrd);
            strSql.AppendLine(strSpecialOrd);
            strSql.AppendLine(" )");
            strSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<QP_QLTY_MATR_HC>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_QLTY_MATR_HC 报错 : ", ex);
            }
            // An empty list here means either no qualifying rows or a logged query failure.
            return gp;
        }

        /// <summary>
        /// Same selection and ranking as GetQP_QLTY_MATR_MAIN over QP_QLTY_MATR_HD, returning rows
        /// with the highest KND per order item.
        /// </summary>
        public IList< QP_QLTY_MATR_HD> GetQP_QLTY_MATR_HD(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_QLTY_MATR_HD> gp = new List<QP_QLTY_MATR_HD>();
            strSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Only this table name differs from the other four QP_QLTY_MATR readers.
            strSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HD QQM                                       ");
            strSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSql.AppendLine(" SELECT                                                                  ");
            strSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSql.AppendLine("INNER JOIN                                          ");
            strSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSql.AppendLine("WHERE 1=1 ");
            strSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSql.AppendLine(" WHERE  1 = 1                                                    ");
            strSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            strSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSql.AppendLine(" AND boi.REC_STS = '2'        ");
            strSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSql.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Caller fragments must start with AND and may use the BOI and CPP aliases.
            strSql.AppendLine(strWHereOrd);
            strSql.AppendLine(strSpecialOrd);
            strSql.AppendLine(" )");
            strSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (var db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    gp = db.Query<QP_QLTY_MATR_HD>(strSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers receive the initial empty
                // list.
                logger.Error("GetQP_QLTY_MATR_HD 报错 : ", ex);
            }
            // An empty list here means either no qualifying rows or a logged query failure.
            return gp;
        }
    }
}
