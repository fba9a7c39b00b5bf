/*
 * Fetches quality-material rows for order items and test-result rows for plate samples from the
 * TELMEREX schema through the "db_sur" database context. Each method builds its SQL in a
 * StringBuilder from fixed filter lines and appends the caller's WHERE fragments verbatim. It then
 * adds an OR clause built from a shared class member: glstrOrdNo and glstrOrdItem for the order
 * query, glstrPlateNo for the plate queries. The five test-result methods use the same
 * sample-number subquery over GP_PLATE text for text and differ only in the table read and the
 * entity type returned. Every method logs any exception and returns an empty list in that case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dorrodor.IPD.Entity.IpdPs;
using SOA.Objects;
using SOA.Persistent;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// 取订单匹配资料HZ
        /// </summary>
        /// <param name="strWHereOrd"></param>
        /// <param name="strSpecialOrd"></param>
        /// <returns></returns>
        public IList<QP_QLTY_MATR_HZ> GetQP_QLTY_MATR_HZ(string strWHereOrd,string strSpecialOrd)
        {

            // The query text is assembled line by line. AppendLine ends each piece with a newline,
            // so the caller's fragments added below always start on a line of their own and cannot
            // run into the fixed text.
            StringBuilder sb = new StringBuilder();
            // This list is created before the query runs so that a failed query still returns an
            // empty, non-null list.
            IList<QP_QLTY_MATR_HZ> QP_QLTY_MATR_HZs = new List<QP_QLTY_MATR_HZ>();
            // The outer SELECT wraps the ranked rows as T so that the filter on the rank can be
            // applied after the window function has been evaluated.
            sb.AppendLine("  SELECT* FROM(SELECT QQM.*,");
            // rank() numbers the rows inside each (ord_no, ord_item) group by knd, highest first.
            // Tied rows share a rank, so two rows with the top knd both get 1 and both are
            // returned. Under Oracle's default, a NULL knd sorts first in descending order and
            // therefore takes rank 1.
            sb.AppendLine("  rank() over(partition by QQM.ord_no, QQM.ord_item order by knd desc) rk");
            sb.AppendLine("  from TELMEREX.QP_QLTY_MATR_HZ QQM                                       ");
            // This is a tuple IN: a quality row is kept only when its order number and item pair
            // appear in the subquery's result.
            sb.AppendLine("  where(QQM.ORD_NO, QQM.ORD_ITEM)  IN(                                   ");
            sb.AppendLine(" SELECT                                                                  ");
            // TO_CHAR turns the order-item keys into text so that they are compared as text with
            // QQM's ORD_NO and ORD_ITEM.
            sb.AppendLine(" TO_CHAR(BOI.ORD_NO), TO_CHAR(BOI.ORD_ITEM)                              ");
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                               ");
            // The INNER JOIN keeps only order items that have a matching cp_prc row on the same
            // order number and item.
            sb.AppendLine("INNER JOIN                                          ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                             ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                          ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                     ");
            // These nonzero width, length and thickness checks remove items that would make the
            // piece-weight divisor in the condition below zero.
            sb.AppendLine("AND BOI.ORD_WID<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_LEN<> 0                                 ");
            sb.AppendLine("AND BOI.ORD_THK<> 0                                 ");
            // WHERE 1=1 lets every later condition, including the caller's fragments, begin with
            // AND.
            sb.AppendLine("WHERE 1=1 ");
            // The correlated count looks at detail rows A for the current order item that have
            // ORD_FL '1', BLOCK_SEQ and SEQ at least '01' (compared as text), and a header row B
            // with REC_STS '1'.
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            // The count is added to the surplus weight divided by the piece weight, and the sum
            // must be at least 0.95. Example: the count is 1, ORD_REM_WGT is 10, ORD_WGT is 100,
            // DEL_TOL_MAX is 5 and DEL_TOL_MIN is -3, giving a surplus of 10 - 100*8/100 = 2. With
            // dimensions 2000, 10000 and 20, the piece weight is TRUNC(2*10*0.02*7.85, 3) = 3.14.
            // The total is 1 + 2/3.14 ≈ 1.64, so the item passes; with a count of 0 it would be
            // 0.64 and fail. A null ORD_REM_WGT counts as 0, but a null ORD_WGT makes the whole
            // condition null and excludes the row.
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // Only order items with product code 'PP', record status '2', order status 'E' or 'D'
            // and order kind 'A' qualify.
            sb.AppendLine(" AND boi.PROD_CD = 'PP'       ");
            sb.AppendLine(" AND boi.REC_STS = '2'        ");
            sb.AppendLine(" and boi.ORD_STS IN('E', 'D') ");
            sb.AppendLine(" AND boi.ord_knd IN('A')      ");
            // The caller's order filter is inserted as raw SQL, so it must continue the WHERE
            // clause (for example, begin with AND). A null string appends only a newline.
            sb.AppendLine(strWHereOrd);
            // The second caller fragment follows the first directly, under the same rule about
            // continuing the WHERE clause.
            sb.AppendLine(strSpecialOrd);
            // Single quotes in the member values are doubled so each value stays inside its SQL
            // string literal, and null becomes an empty string. Because AND binds tighter than OR,
            // this branch stands beside the whole AND chain above. A matching order item is
            // therefore admitted even when it fails the count and status filters, as long as it
            // passes the join.
            sb.AppendLine(" or (boi.ORD_NO ='" + (glstrOrdNo ?? string.Empty).Replace("'", "''") + "'");
            sb.AppendLine(" AND boi.ORD_ITEM ='" + (glstrOrdItem ?? string.Empty).Replace("'", "''") + "')");
            // This parenthesis closes the tuple IN subquery that was opened after the WHERE on the
            // quality table.
            sb.AppendLine(" )");
            // Only the top-ranked row or rows per order item are kept, so each item yields its
            // highest-knd quality record.
            sb.AppendLine(") T WHERE T.RK = 1" );
            // Any exception raised while getting the context or running the query is caught below.
            // The caller then cannot tell a failure apart from a query that returned no rows.
            try
            {
                // ObjectContainer resolves the context registered under "db_sur", and the using
                // block disposes it once the query has finished.
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The raw SQL string is executed, and the rows are mapped onto QP_QLTY_MATR_HZ
                    // objects.
                    QP_QLTY_MATR_HZs = dbContext.Query<QP_QLTY_MATR_HZ>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged and not rethrown, so the empty list created earlier
                // is what the caller receives.
                logger.Error("GetQP_QLTY_MATR_HZ 报错 : ", ex);
            }
            // The method returns the query result, or the initial empty list if an error occurred.
            return QP_QLTY_MATR_HZs;
        }

        /// <summary>
        /// 取订单匹配资料HA
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA(string strWHerePlate)
        {

            // The same builder pattern is used as in the order query. Here the result is every HA
            // test row whose sample number belongs to at least one qualifying plate.
            StringBuilder sb = new StringBuilder();
            // The list starts empty so a failed query returns an empty list rather than null.
            IList<QP_TEST_RSLT_HA> QP_TEST_RSLT_HAs = new List<QP_TEST_RSLT_HA>();
            sb.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HA                                                                                                                   ");
            // The outer query filters only on SMP_NO, so every HA row of a qualifying sample is
            // returned, not just one row per sample.
            sb.AppendLine(" WHERE SMP_NO IN                                                                                                                                                 ");
            sb.AppendLine("(                                                                                                                                   ");
            // A plate can match several joined rows, which repeats its sample number. DISTINCT
            // reduces the subquery to one entry per sample number.
            sb.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            // The LEFT JOIN keeps plates that have no ultrasonic result row. For those plates the
            // UST columns are null, so the UST-based CASE branches below can never select them.
            sb.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // UNION merges the two rolling tables and drops duplicate (SLAB_NO, MILL_END_DATE)
            // pairs. The join matches the first 10 characters of the plate number against the slab
            // number, and a plate with no match gets a null MILL_END_DATE.
            sb.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO       ");
            // WHERE 1=1 lets the fixed conditions and the caller's fragment all begin with AND.
            sb.AppendLine("		WHERE 1=1                                                                                                                                                               ");
            // Plates must have one of the four listed process codes, product code 'PP', record
            // status '2' and ord_fl '2'.
            sb.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                ");
            // This first CASE is a grade gate: a plate passes when any branch yields 1. The
            // branches are XAC with PROD_GRD 1 and SURF_GRD 1; QAB with SURF_GRD 1; DZB or DZE
            // with SURF_GRD 4; PROD_GRD 2, SURF_GRD 2 and PLT 'C3'; or UST_DEC 'N' with
            // UST_DEC_FP_1 'Y' and SURF_GRD 1, 2 or 4. For example, an XAC plate with PROD_GRD 2
            // and SURF_GRD 1 passes only through the UST branch.
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sb.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                    ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                    ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                    ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                   ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // This second CASE lets every non-XAC plate through. An XAC plate passes when
            // PRICE_GRD is '1' or null, or when PRICE_GRD is '2' and its mill end lies within six
            // whole months. It can also pass through the same C3 or UST branches as the first
            // CASE.
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                   ");
            sb.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                        ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                   ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // Plates whose APLY_STDSPEC contains 'NG-XY' are excluded. A null APLY_STDSPEC makes
            // NOT LIKE unknown, which excludes those plates too.
            sb.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                 ");
            // Only plates with Len below 50000 qualify.
            sb.AppendLine("		AND GP.Len <50000                                                                                                                                                       ");
            // The caller's plate filter is inserted as raw SQL and must continue the WHERE clause.
            // A null string appends only a newline.
            sb.AppendLine(strWHerePlate);
            // The quotes in glstrPlateNo are doubled and null becomes an empty string. Because
            // this OR sits beside the whole AND chain, a plate with that number adds its sample
            // number whatever the filters above decide.
            sb.AppendLine(" OR  GP.PLATE_NO = '" + (glstrPlateNo ?? string.Empty).Replace("'", "''") + "'");
            // This parenthesis closes the SMP_NO IN subquery.
            sb.AppendLine(")                                                                                                                           ");

            // Context and query errors are caught and logged, and the initial empty list is then
            // returned.
            try
            {
                // The "db_sur" context is resolved per call and disposed by the using block after
                // the query.
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_TEST_RSLT_HAs = dbContext.Query<QP_TEST_RSLT_HA>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller sees an empty list after a
                // failure.
                logger.Error("GetQP_TEST_RSLT_HA 报错 : ", ex);
            }
            // The method returns the HA rows, or an empty list on error.
            return QP_TEST_RSLT_HAs;
        }

        /// <summary>
        /// 取订单匹配资料HB
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB(string strWHerePlate)
        {

            // The plate-selection text is the same as in GetQP_TEST_RSLT_HA; only the table read
            // changes, here to QP_TEST_RSLT_HB. A change to the filter must be made in each of
            // these methods to keep them in step.
            StringBuilder sb = new StringBuilder();
            IList<QP_TEST_RSLT_HB> QP_TEST_RSLT_HBs = new List<QP_TEST_RSLT_HB>();
            sb.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HB                                                                                            ");
            sb.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            sb.AppendLine("(                                                                                                                                   ");
            // As in the HA query, DISTINCT collapses sample numbers repeated by the LEFT JOIN
            // rows.
            sb.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sb.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sb.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sb.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sb.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sb.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // XAC plates with PRICE_GRD '2' are rejected once more than six whole months have
            // passed since mill end. They can still pass through the C3 or UST branches.
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sb.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sb.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sb.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's raw fragment continues the subquery's WHERE clause, in the same way as
            // in the HA query.
            sb.AppendLine(strWHerePlate);
            // This OR branch adds the sample number of the plate named by glstrPlateNo regardless
            // of the AND filters above it.
            sb.AppendLine(" OR  GP.PLATE_NO = '" + (glstrPlateNo ?? string.Empty).Replace("'", "''") + "'");
            sb.AppendLine(")               ");
            // Any error leaves the initial empty list in place, and the error is logged below.
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped onto QP_TEST_RSLT_HB; the rest of the flow matches the
                    // HA method.
                    QP_TEST_RSLT_HBs = dbContext.Query<QP_TEST_RSLT_HB>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HB 报错 : ", ex);
            }
            // The method returns the HB rows, or an empty list on error.
            return QP_TEST_RSLT_HBs;
        }


        /// <summary>
        /// 取订单匹配资料HC
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC(string strWHerePlate)
        {

            // The same sample-number subquery is reused to read QP_TEST_RSLT_HC. The selection
            // rules are kept word for word with the other test-result methods.
            StringBuilder sb = new StringBuilder();
            IList<QP_TEST_RSLT_HC> QP_TEST_RSLT_HCs = new List<QP_TEST_RSLT_HC>();
            sb.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HC                                                                                            ");
            sb.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            sb.AppendLine("(                                                                                                                                   ");
            sb.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sb.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // UNION joins both rolling tables on the first 10 characters of the plate number. A
            // plate without a match has a null mill end date, which fails the six-month branch.
            sb.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sb.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sb.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sb.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sb.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sb.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sb.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's fragment is appended verbatim and must keep the WHERE syntax valid.
            sb.AppendLine(strWHerePlate);
            // Because of AND-before-OR precedence, the plate numbered glstrPlateNo contributes its
            // sample regardless of the filters.
            sb.AppendLine(" OR  GP.PLATE_NO = '" + (glstrPlateNo ?? string.Empty).Replace("'", "''") + "'");
            sb.AppendLine(")               ");
            // Failures are logged, and the method then returns the empty list created above.
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped onto QP_TEST_RSLT_HC.
                    QP_TEST_RSLT_HCs = dbContext.Query<QP_TEST_RSLT_HC>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HC 报错 : ", ex);
            }
            // The method returns the HC rows, or an empty list on error.
            return QP_TEST_RSLT_HCs;
        }

        /// <summary>
        /// 取订单匹配资料HD
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD(string strWHerePlate)
        {

            // The HD variant is built with the same plate filter as the other test-result queries
            // and reads QP_TEST_RSLT_HD.
            StringBuilder sb = new StringBuilder();
            IList<QP_TEST_RSLT_HD> QP_TEST_RSLT_HDs = new List<QP_TEST_RSLT_HD>();
            sb.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HD                                                                                            ");
            sb.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            sb.AppendLine("(                                                                                                                                   ");
            sb.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sb.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sb.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sb.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sb.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            // A plate passes this grade gate through any one branch; for example, a QAB plate
            // needs SURF_GRD '1' unless the C3 or UST branch applies.
            sb.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sb.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sb.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sb.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's raw fragment is inserted here, inside the subquery's WHERE clause.
            sb.AppendLine(strWHerePlate);
            // Doubling single quotes keeps the plate number inside its literal, and this OR stands
            // beside the AND chain above.
            sb.AppendLine(" OR  GP.PLATE_NO = '" + (glstrPlateNo ?? string.Empty).Replace("'", "''") + "'");
            sb.AppendLine(")               ");
            // Errors are logged and the initial empty list is returned.
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped onto QP_TEST_RSLT_HD.
                    QP_TEST_RSLT_HDs = dbContext.Query<QP_TEST_RSLT_HD>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HD 报错 : ", ex);
            }
            // The method returns the HD rows, or an empty list on error.
            return QP_TEST_RSLT_HDs;
        }
        /// <summary>
        /// 取订单匹配资料HE
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE(string strWHerePlate)
        {

            // The HE variant follows the same pattern and reads QP_TEST_RSLT_HE for every sample
            // of a qualifying plate.
            StringBuilder sb = new StringBuilder();
            IList<QP_TEST_RSLT_HE> QP_TEST_RSLT_HEs = new List<QP_TEST_RSLT_HE>();
            sb.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HE                                                                                            ");
            sb.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            sb.AppendLine("(                                                                                                                                   ");
            sb.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sb.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sb.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sb.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sb.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sb.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sb.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sb.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            // A non-XAC plate always passes this price and age gate, so only XAC plates are
            // checked against PRICE_GRD and the mill end date.
            sb.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sb.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sb.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sb.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sb.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sb.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's fragment continues the WHERE clause verbatim; a null string adds only a
            // newline.
            sb.AppendLine(strWHerePlate);
            // The plate named by glstrPlateNo adds its sample number regardless of the AND filters
            // above.
            sb.AppendLine(" OR  GP.PLATE_NO = '" + (glstrPlateNo ?? string.Empty).Replace("'", "''") + "'");
            sb.AppendLine(")               ");
            // Any error leaves the empty list in place and is logged below.
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // The rows are mapped onto QP_TEST_RSLT_HE, and the using block disposes the
                    // context afterwards.
                    QP_TEST_RSLT_HEs = dbContext.Query<QP_TEST_RSLT_HE>(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HE 报错 : ", ex);
            }
            // The method returns the HE rows, or an empty list on error.
            return QP_TEST_RSLT_HEs;
        }
    }
}
