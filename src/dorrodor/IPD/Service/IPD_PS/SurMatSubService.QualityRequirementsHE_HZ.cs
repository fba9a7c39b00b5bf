/*
 * Reads rows from eight parallel quality-matter tables (QP_QLTY_MATR_HE, HF, HJ, HK, HM, HN, HR
 * and HZ) on the db_sur connection, keeping only rows whose order number and item belong to a
 * filtered set of order items. Each public method builds the same Oracle query text and differs
 * only in the table name and the mapped entity type. An inner subquery selects qualifying
 * BP_ORDER_ITEM rows joined with cp_prc, and the caller's two filter fragments are spliced into
 * that subquery. An outer RANK window then keeps the top-KND rows for each order and item. The
 * methods share no state besides the logger, can be called in any order, and on any exception log
 * the error and return an empty list instead of throwing.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using SOA.Objects;
using SOA.Persistent;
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
        /// 取得QP_QLTY_MATR_HE
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HE> GetQP_QLTY_MATR_HE(string strWHereOrd, string strSpecialOrd)
        {
            // Every fragment is appended with AppendLine, so the line break after each piece
            // separates SQL tokens even where a fragment has no trailing space, as with "WHERE 1=1
            // " followed by the next condition or the caller's text.
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts as an empty list so that the method returns an empty list, not null, when the
            // query throws before the assignment in the try block.
            IList<QP_QLTY_MATR_HE> lstQualityMatter = new List<QP_QLTY_MATR_HE>();

            // The outer select wraps the ranked inner select in a derived table T so the rank
            // column rk can be filtered in a WHERE clause, because a window function's result
            // can't be filtered at the query level where it is computed.
            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // RANK numbers the rows of each (ord_no, ord_item) group by KND descending. Rows tied
            // on KND share a rank, so more than one row per group can survive the RK = 1 filter.
            // In Oracle a descending order puts NULL values first, so a NULL KND ranks 1 ahead of
            // non-null ones.
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HE QQM                                       ");
            // Row-value IN keeps a QQM row only if its (ORD_NO, ORD_ITEM) pair is among the pairs
            // the subquery returns. Duplicate pairs produced by the join don't duplicate QQM rows.
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            // The order number and item are converted with TO_CHAR, so the pair is matched as text
            // against the QQM columns.
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            // Rows with zero width, length or thickness are dropped in the join condition. These
            // three values multiply into the divisor of the weight ratio below, so a zero in any
            // of them would make that divisor zero.
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            // WHERE 1=1 lets every later condition, including the caller's fragments, start with
            // AND.
            sbSql.AppendLine("WHERE 1=1 ");
            // The correlated count tallies EP_REQ_SLAB_D detail rows for this order and item whose
            // own ORD_FL is '1' and whose EP_REQ_SLAB header has REC_STS '1'; with no such rows
            // the count is 0. Only ORD_REM_WGT is defaulted with NVL, so a NULL in ORD_WGT, in
            // either tolerance or in a dimension makes the sum NULL and the item is excluded.
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            // BLOCK_SEQ and SEQ are compared with '01' as strings, so the test follows character
            // order, and NULL values fail it.
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The count is added to (NVL(ORD_REM_WGT, 0) − ORD_WGT × (DEL_TOL_MAX + |DEL_TOL_MIN|)
            // / 100) divided by TRUNC(W/1000 × L/1000 × T/1000 × 7.85, 3), and the item qualifies
            // when the sum is at least 0.95. Example: W 2000, L 10000 and T 20 give 2 × 10 × 0.02
            // × 7.85 = 3.14. ORD_WGT 100 with tolerances 5 and −5 deducts 10, and ORD_REM_WGT 12
            // leaves 2, so the ratio is 2 / 3.14 ≈ 0.637. With a count of 0 the item fails; with a
            // count of 1 the sum is 1.637 and it passes.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // Besides the weight test, an item must have PROD_CD 'PP', REC_STS '2', ORD_STS 'E' or
            // 'D' and ord_knd 'A'. All conditions are joined with AND, so failing any one drops
            // the item.
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            // The second parenthesis closes the derived table, and RK = 1 keeps only the
            // top-ranked rows of each order and item.
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                // The data context is resolved from ObjectContainer under the name db_sur and
                // disposed by the using block once Query returns.
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The full text runs as one statement, and its rows, which carry the QQM
                    // columns plus rk, are mapped to QP_QLTY_MATR_HE and replace the empty list.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HE>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from resolving the context, running the query or mapping
                // rows, is logged with the method name and swallowed. The caller then gets the
                // empty list and can't tell a failure from a query with no matches.
                logger.Error("GetQP_QLTY_MATR_HE 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HF
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HF> GetQP_QLTY_MATR_HF(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // The body matches GetQP_QLTY_MATR_HE except for the table name and entity type, so a
            // change to the shared filter must be made in all eight methods to keep their results
            // consistent.
            IList<QP_QLTY_MATR_HF> lstQualityMatter = new List<QP_QLTY_MATR_HF>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // This is the source table for this method; every other line of the query matches the
            // HE version, including the top-KND selection per order and item.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HF QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The threshold test is the same as in the HE query: the slab-request count plus the
            // tolerance-adjusted remaining weight over the computed divisor must reach 0.95.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Rows map to QP_QLTY_MATR_HF, and the list is empty when no order item passes
                    // the filters.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HF>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The log message names this method, so a failure can be traced to the HF table.
                logger.Error("GetQP_QLTY_MATR_HF 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HJ
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HJ> GetQP_QLTY_MATR_HJ(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Holds the HJ result and stays empty when the query throws.
            IList<QP_QLTY_MATR_HJ> lstQualityMatter = new List<QP_QLTY_MATR_HJ>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // When KND values tie, this method can return more than one row for a single (ord_no,
            // ord_item).
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HJ QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // A NULL remaining weight counts as 0 through NVL, which can make the ratio negative.
            // For example, ORD_WGT 100 with tolerances 5 and −5 gives (0 − 10) / 3.14 ≈ −3.18, so
            // at least 5 counted slab requests are needed to reach 0.95.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HJ while the db_sur context is open.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HJ>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and the HJ list returned below stays empty.
                logger.Error("GetQP_QLTY_MATR_HJ 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HK
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HK> GetQP_QLTY_MATR_HK(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts empty so that a failed query returns an empty list.
            IList<QP_QLTY_MATR_HK> lstQualityMatter = new List<QP_QLTY_MATR_HK>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Reads QP_QLTY_MATR_HK; only this line and the entity type set this method apart from
            // the other seven.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HK QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // ABS is applied to DEL_TOL_MIN, so a minimum stored as −3 or as 3 deducts the same
            // amount. With DEL_TOL_MAX 2 and ORD_WGT 50, the deduction is 50 × (2 + 3) / 100 =
            // 2.5.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HK; the rk column comes back along with
                    // the table's own columns.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HK>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // A failure is logged under this method's name and the empty list is returned.
                logger.Error("GetQP_QLTY_MATR_HK 报错 : ", ex);
            }
            return lstQualityMatter;
        }

        /// <summary>
        /// 取得QP_QLTY_MATR_HM
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HM> GetQP_QLTY_MATR_HM(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Stays empty if the query throws, so callers always receive a list object from this
            // method.
            IList<QP_QLTY_MATR_HM> lstQualityMatter = new List<QP_QLTY_MATR_HM>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Reads QP_QLTY_MATR_HM with the same ranking and subquery as the other methods.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HM QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The divisor is truncated, not rounded, to three decimals. Example: W 1500, L 6000
            // and T 10 give 1.5 × 6 × 0.01 × 7.85 = 0.7065, which TRUNC cuts to 0.706, slightly
            // raising the ratio.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HM.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HM>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged with this method's name, and the HM list stays empty.
                logger.Error("GetQP_QLTY_MATR_HM 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HN
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HN> GetQP_QLTY_MATR_HN(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts as an empty list and is replaced only by a successful query.
            IList<QP_QLTY_MATR_HN> lstQualityMatter = new List<QP_QLTY_MATR_HN>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Reads QP_QLTY_MATR_HN; the rest of the statement is shared with the other seven
            // methods.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HN QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The comparison is >=, so a sum of exactly 0.95 passes. For example, a count of 0
            // with a ratio of 0.95 keeps the item, while 0.949 drops it.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HN.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HN>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and an empty HN list is returned.
                logger.Error("GetQP_QLTY_MATR_HN 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HR
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HR> GetQP_QLTY_MATR_HR(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Remains empty unless the query below succeeds.
            IList<QP_QLTY_MATR_HR> lstQualityMatter = new List<QP_QLTY_MATR_HR>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Reads QP_QLTY_MATR_HR and keeps its top-KND rows per order and item.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HR QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // Only order items with status 'E' or 'D' and kind 'A' reach the weight test's result
            // set, whatever the caller's fragments add.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HR.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HR>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged with this method's name, and the HR list returned stays
                // empty.
                logger.Error("GetQP_QLTY_MATR_HR 报错 : ", ex);
            }
            return lstQualityMatter;
        }
        /// <summary>
        /// 取得QP_QLTY_MATR_HZ
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HZ> GetQP_QLTY_MATR_HZ(string strWHereOrd, string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts empty so that a failed query yields an empty HZ list.
            IList<QP_QLTY_MATR_HZ> lstQualityMatter = new List<QP_QLTY_MATR_HZ>();

            sbSql.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            sbSql.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            // Reads QP_QLTY_MATR_HZ, the last of the eight tables handled with this same query.
            sbSql.AppendLine("  from TELMEREX.QP_QLTY_MATR_HZ QQM                                       ");
            sbSql.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sbSql.AppendLine(" SELECT                                                                  ");
            sbSql.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            sbSql.AppendLine("INNER JOIN                                          ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            sbSql.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sbSql.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            sbSql.AppendLine("WHERE 1=1 ");
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The same slab-request count and weight-ratio threshold of 0.95 select the order
            // items for this table.
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            sbSql.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine(" AND boi.REC_STS = '2'        ");
            sbSql.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine(" AND boi.ord_knd IN('A')      ");


            //根据查询条件组where条件，添加到sql语句中
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);

            //sql语句组合
            sbSql.AppendLine(" )");
            sbSql.AppendLine(") T WHERE T.RK = 1");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_QLTY_MATR_HZ inside the using block.
                    lstQualityMatter = context.Query<QP_QLTY_MATR_HZ>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged with this method's name and not rethrown.
                logger.Error("GetQP_QLTY_MATR_HZ 报错 : ", ex);
            }
            // Returns the HZ rows, or the empty list when the query failed or matched nothing.
            return lstQualityMatter;
        }

    }
}
