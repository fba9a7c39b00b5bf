/*
 * Seven query methods each read one quality-specification table (QP_QLTY_MATR_HE, HF, HJ, HK, HM,
 * HN or HR) from the "db_sur" database and return its rows mapped to the matching entity type. All
 * seven build the same Oracle SQL text apart from the table name. An inner subquery picks
 * qualifying order items from cp_prc joined with BP_ORDER_ITEM, and the outer query keeps, for
 * each order number and item, only the rows with the highest knd. Caller-supplied WHERE fragments
 * and the class fields glstrOrdNo and glstrOrdItem are spliced into that subquery, so the fields
 * must hold the wanted values before a call. Any error is logged and turns into an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SOA.Persistent;
using SOA.Objects;
using System.Data;
using System.Web;
using log4net;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using System.Collections;
using Newtonsoft.Json.Linq;


using System.Transactions;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        #region 获取技术规范-HE
        /// <summary>
        /// 获取技术规范-HE
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HE> GetQP_QLTY_MATR_HE(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // Created before the query so the catch path has something to return. When the query
            // throws, callers receive this empty list, which looks the same as a query that
            // matched nothing.
            IList<QP_QLTY_MATR_HE> objList = new List<QP_QLTY_MATR_HE>();

            // The outer SELECT wraps the ranked rows because a window function's result can't be
            // filtered in the WHERE of its own query level. The rank column rk is filtered only at
            // the very end.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // rank() numbers the rows of each order number and item by knd, descending, so rk = 1
            // marks the rows with the largest knd. Unlike row_number, rank gives ties the same
            // number, so two rows sharing the top knd are both returned.
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HE QQM                                       ");
            // Row-value IN: only specification rows whose (ORD_NO, ORD_ITEM) pair appears in the
            // subquery result are ranked at all. Rows for any other order item are dropped before
            // ranking.
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            // TO_CHAR turns both order keys into text, so each pair is compared with QQM's key
            // columns as strings.
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            // The three nonzero dimension checks sit in the join condition, so they also apply to
            // the OR branch further down. Width, length and thickness form the divisor of the
            // weight ratio below.
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            // The count term counts EP_REQ_SLAB_D rows for this order item that have BLOCK_SEQ and
            // SEQ at or above '01' and ORD_FL '1', and whose EP_REQ_SLAB header has REC_STS '1'. A
            // count of zero still leaves the weight ratio to decide.
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // To the count it adds (NVL(ORD_REM_WGT, 0) minus ORD_WGT times (DEL_TOL_MAX +
            // |DEL_TOL_MIN|) / 100), divided by the three dimensions each divided by 1000, times
            // 7.85, truncated to 3 decimals. The item passes when the sum is at least 0.95.
            // Example: 2000, 10000 and 20 give 2×10×0.02×7.85 = 3.14. Then 10 − 100×8/100 = 2, and
            // 2/3.14 ≈ 0.64. With a count of 1 the sum is 1.64 and the item passes; with a count
            // of 0 it fails. A NULL ORD_WGT or tolerance makes the sum NULL, which excludes the
            // item.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // These fixed filters are ANDed with the ratio test: product code 'PP', REC_STS '2',
            // ORD_STS E or D, ord_knd A. An item must meet all of them unless the OR branch below
            // admits it.
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Both caller fragments are appended exactly as given after the fixed filters, so each
            // must be a complete SQL continuation such as an AND or OR clause. A null or empty
            // argument adds only a line break and leaves the filter unchanged.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            // AND binds tighter than OR, so this branch admits the order item named by glstrOrdNo
            // and glstrOrdItem even when it fails the filters above. It must still satisfy the
            // join conditions. A null field becomes empty text, and single quotes are doubled so
            // each value stays inside its string literal.
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            // This parenthesis closes the IN subquery. The alias T and RK = 1 on the next line
            // keep only the top-knd rows per order item.
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                // The context is resolved by the name "db_sur" from ObjectContainer. The using
                // block disposes it as soon as the query ends, including when the query throws.
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query<T> runs the assembled text and maps each result row to
                    // QP_QLTY_MATR_HE. The assignment replaces the empty placeholder list.
                    objList = objDB.Query<QP_QLTY_MATR_HE>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // Any failure, from resolving the context to running the SQL, is logged under this
                // method's name and swallowed. The list created at the start, still empty, is
                // returned.
                logger.Error("GetQP_QLTY_MATR_HE 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HF
        /// <summary>
        /// 获取技术规范-HF
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HF> GetQP_QLTY_MATR_HF(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // Empty until the query succeeds, and returned unchanged if it fails.
            IList<QP_QLTY_MATR_HF> objList = new List<QP_QLTY_MATR_HF>();

            // Same query text as in GetQP_QLTY_MATR_HE except that the ranked table is
            // QP_QLTY_MATR_HF. A change to the shared filters has to be repeated in every method.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // Ranking by knd descending within each order item. Rows tied at the top knd all get
            // rk 1 and are all kept.
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HF QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // Same count-plus-weight-ratio test with the 0.95 threshold. The nonzero dimension
            // checks in the join keep the divisor from being built from a zero dimension.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Caller fragments are inserted as given, before the OR branch for glstrOrdNo and
            // glstrOrdItem, and they share the subquery's WHERE with it.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                // Each call opens and disposes its own "db_sur" context; no connection is kept
                // between the seven methods.
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Rows are mapped to QP_QLTY_MATR_HF. On any exception the catch below logs it
                    // and returns the still-empty list.
                    objList = objDB.Query<QP_QLTY_MATR_HF>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // The log text names the HF method, which tells apart failures of the seven
                // otherwise identical queries.
                logger.Error("GetQP_QLTY_MATR_HF 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HJ
        /// <summary>
        /// 获取技术规范-HJ
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HJ> GetQP_QLTY_MATR_HJ(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // Returned empty when the query throws, exactly as for an order set that matches
            // nothing.
            IList<QP_QLTY_MATR_HJ> objList = new List<QP_QLTY_MATR_HJ>();

            // Same SQL shape as the HE and HF queries, reading QP_QLTY_MATR_HJ instead. The outer
            // level exists only so that rk can be filtered.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HJ QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // An item needs a slab-request count plus weight ratio of at least 0.95. For example,
            // a count of 0 and a ratio of 0.64 fails, while a count of 1 and the same ratio
            // passes.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Appended exactly as given; a null or empty fragment leaves the fixed filters as the
            // only conditions besides the OR branch.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            // The OR branch is the path by which the order item held in glstrOrdNo and
            // glstrOrdItem gets in even when it fails the ANDed filters; the values are
            // quote-doubled first.
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Maps the rows to QP_QLTY_MATR_HJ and replaces the placeholder list only when
                    // the query completes.
                    objList = objDB.Query<QP_QLTY_MATR_HJ>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // The exception is logged with this method's name, and the empty placeholder list
                // is returned instead of rethrowing.
                logger.Error("GetQP_QLTY_MATR_HJ 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HK
        /// <summary>
        /// 获取技术规范-HK
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HK> GetQP_QLTY_MATR_HK(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // The placeholder list is what callers receive if building the context or running the
            // query throws.
            IList<QP_QLTY_MATR_HK> objList = new List<QP_QLTY_MATR_HK>();

            // Identical query text, but the specification rows come from QP_QLTY_MATR_HK. The rank
            // and RK = 1 filter keep only the highest-knd rows per order item.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HK QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The same 0.95 threshold on the count of qualifying slab-request rows plus the
            // tolerance-adjusted weight ratio.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Both fragments follow the fixed filters directly, so the text they contain must
            // start with its own AND or OR.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            // Null fields become empty strings before quoting. Because of operator precedence,
            // this branch stands apart from all the ANDed conditions above.
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Results are mapped to QP_QLTY_MATR_HK, and the context is disposed when the
                    // using block ends.
                    objList = objDB.Query<QP_QLTY_MATR_HK>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // A failure is swallowed after logging, so callers must treat an empty list as
                // possibly meaning an error.
                logger.Error("GetQP_QLTY_MATR_HK 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HM
        /// <summary>
        /// 获取技术规范-HM
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HM> GetQP_QLTY_MATR_HM(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // Kept empty on failure, so callers always get a non-null list back.
            IList<QP_QLTY_MATR_HM> objList = new List<QP_QLTY_MATR_HM>();

            // The HM variant of the shared query ranks QP_QLTY_MATR_HM rows by knd descending
            // within each order number and item.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HM QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // An item needs at least 0.95 from the request-row count plus the weight ratio. NULL
            // in ORD_WGT or either tolerance drops the item.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // The caller's WHERE fragments go in unchanged, before the OR branch for the order
            // item held in the class fields.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Runs the assembled text and maps the rows to QP_QLTY_MATR_HM.
                    objList = objDB.Query<QP_QLTY_MATR_HM>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // Logged under the HM method name; the empty list from the start is the return
                // value on error.
                logger.Error("GetQP_QLTY_MATR_HM 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HN
        /// <summary>
        /// 获取技术规范-HN
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HN> GetQP_QLTY_MATR_HN(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // The empty default is returned whenever the query throws.
            IList<QP_QLTY_MATR_HN> objList = new List<QP_QLTY_MATR_HN>();

            // Ranks QP_QLTY_MATR_HN rows within each order item. Ties at the highest knd all
            // survive the final RK = 1 filter.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HN QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // Same threshold test. The ratio's divisor uses the dimensions divided by 1000 times
            // 7.85, truncated to 3 decimals.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // Appended as given; these two fragments are the only per-call way to narrow or widen
            // the order item set.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Maps each returned row to QP_QLTY_MATR_HN inside the disposing using block.
                    objList = objDB.Query<QP_QLTY_MATR_HN>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // Errors are logged with the HN method name and turned into the empty placeholder
                // result.
                logger.Error("GetQP_QLTY_MATR_HN 报错 : ", exp);
                return objList;
            }

        }
        #endregion

        #region 获取技术规范-HR
        /// <summary>
        /// 获取技术规范-HR
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HR> GetQP_QLTY_MATR_HR(string strWHereOrd, string strSpecialOrd)
        {

            // SQL字符串
            StringBuilder strSQL = new StringBuilder();
            // 返回DataTable
            DataTable objDT = new DataTable();

            // Stays empty unless the query completes.
            IList<QP_QLTY_MATR_HR> objList = new List<QP_QLTY_MATR_HR>();

            // Last of the seven identical queries. It ranks QP_QLTY_MATR_HR rows and keeps only
            // those with the top knd per order item.
            strSQL.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            strSQL.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            strSQL.AppendLine("  from TELMEREX.QP_QLTY_MATR_HR QQM                                       ");
            strSQL.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            strSQL.AppendLine(" SELECT                                                                  ");
            strSQL.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            strSQL.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            strSQL.AppendLine("INNER JOIN                                          ");
            strSQL.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            strSQL.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            strSQL.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            strSQL.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            strSQL.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            strSQL.AppendLine("WHERE 1=1 ");
            strSQL.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            strSQL.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            strSQL.AppendLine(" WHERE  1 = 1                                                    ");
            strSQL.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            strSQL.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            strSQL.AppendLine(" AND A.SEQ >= '01'                                          ");
            strSQL.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            strSQL.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // Passes items whose slab-request count plus weight ratio reaches 0.95. With 3.14 as
            // the divisor and 2 as the adjusted weight, the ratio alone is about 0.64.
            strSQL.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            strSQL.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            strSQL.AppendLine(" AND boi.REC_STS = '2'        ");
            strSQL.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            strSQL.AppendLine(" AND boi.ord_knd IN('A')      ");
            // The caller fragments and the OR branch below extend the WHERE clause exactly as in
            // the other six methods.
            strSQL.AppendLine(strWHereOrd);
            strSQL.AppendLine(strSpecialOrd);
            // Single quotes in the field values are doubled so each value stays a single SQL
            // string literal.
            strSQL.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? "").Replace("'", "''") + "'");
            strSQL.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? "").Replace("'", "''") + "')");
            strSQL.AppendLine(" )");
            strSQL.AppendLine(") T WHERE T.RK = 1");

            try
            {
                using (IDbContext objDB = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Results are mapped to QP_QLTY_MATR_HR and returned right after the context
                    // is disposed.
                    objList = objDB.Query<QP_QLTY_MATR_HR>(strSQL.ToString());
                }
                return objList;
            }
            catch (Exception exp)
            {
                // The HR failure is logged and the empty list is returned rather than the
                // exception being propagated.
                logger.Error("GetQP_QLTY_MATR_HR 报错 : ", exp);
                return objList;
            }

        }
        #endregion


    }

}
