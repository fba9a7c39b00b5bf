/*
 * Reads sample test results from six Oracle tables in the TELMEREX schema through the "db_sur"
 * database context, one method per table, each returning the rows whose SMP_NO belongs to a
 * qualifying set of plates. Every method builds the same SQL text: a subquery picks distinct
 * SMP_NO values from GP_PLATE, left-joined to ultrasonic results and to the union of two rolling
 * tables, and filtered by process code, grade, price-grade age and length rules. The caller's raw
 * WHERE fragment and an OR on the plate number held in glstrPlateNo are then added to that
 * subquery. ToSqlLiteral is the shared helper that quotes that plate number. Each method catches
 * any query exception, logs it through logger and returns an empty list instead, so a caller
 * cannot tell a failure from an absence of matching samples.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using Newtonsoft.Json;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    /// <summary>
    /// SMP组相关接口DataCollectService的测试用例
    /// </summary>
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// Turns any value into an Oracle string literal by wrapping it in single quotes and
        /// doubling every single quote inside, so the text cannot close the literal early; for
        /// example O'K becomes 'O''K'. A null value yields the empty literal ''.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            // Convert.ToString formats numbers and dates with the current culture, so a non-string
            // value appears as that culture writes it; the null-coalescing keeps the Replace call
            // below from running on null.
            string text = Convert.ToString(value) ?? string.Empty;
            // Doubling a quote is the SQL escape for a quote inside a literal: the 5-character
            // value A'B12 becomes the 8-character text 'A''B12', two wrapping quotes plus one
            // added quote.
            return "'" + text.Replace("'", "''") + "'";
        }

        //HF
        public IList<QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF(string strWHerePlate)
        {
            // The statement is built with AppendLine, so each fragment ends in a newline and
            // fragments never run together, even those without leading spaces and the caller's
            // fragment.
            StringBuilder strSql = new StringBuilder();
            // Starts as an empty list so the method still returns a non-null, empty result when
            // the query throws.
            IList<QP_TEST_RSLT_HF> EntityList = new List<QP_TEST_RSLT_HF>();

            // Outer query: every HF result row whose sample number appears in the plate subquery
            // below; SELECT* returns all columns, which are handed to Query<QP_TEST_RSLT_HF> for
            // mapping.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HF                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            // DISTINCT gives one entry per SMP_NO, even though several plates can share a sample
            // number and the left joins below can repeat a plate.
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            // The left join keeps plates that have no ultrasonic row; for them the UST columns are
            // null, so the ultrasonic branches of both CASE tests fail.
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // Rolling data comes from GP_ROLLINGW and GP_ROLLING combined with UNION, which also
            // drops rows identical in both. A plate matches on its first 10 characters, e.g. plate
            // ABCDEFGHIJ01 joins SLAB_NO ABCDEFGHIJ. A plate with no rolling row keeps a null
            // MILL_END_DATE.
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            // WHERE 1=1 lets every following condition, including the caller's fragment, start
            // with AND.
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            // Base filter: only process codes DZB, DZE, QAB or XAC, with PROD_CD 'PP', REC_STS '2'
            // and ord_fl '2'.
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            // The first CASE is a grade gate. Its branches are checked in order, and the first
            // match gives 1, which passes the plate. XAC needs product and surface grade 1, QAB
            // needs surface grade 1, and DZB and DZE need surface grade 4.
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            // This branch and the next one apply to any process code: product and surface grade 2
            // on PLT C3, or an ultrasonic UST_DEC of N with UST_DEC_FP_1 Y and surface grade 1, 2
            // or 4.
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // The second CASE is an age gate for XAC plates with price grade 2. months_between
            // gives the months from MILL_END_DATE to now, and trunc drops the fraction, which must
            // then be at most 6, so 6.9 months passes and 7.1 fails. Oracle converts the string
            // '6' to a number for the comparison. A null mill date makes this branch fail, and
            // MILL_END_DATE text not in the given layout can make to_date raise an error that
            // lands in the catch below.
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            // Every non-XAC plate passes this gate outright, and XAC plates also pass with price
            // grade 1 or no price grade. XAC plates with price grade 2 older than six months, or
            // with any other price grade, pass only through the C3 or ultrasonic branches repeated
            // from the first CASE.
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // Drops plates whose APLY_STDSPEC contains NG-XY anywhere; a null APLY_STDSPEC also
            // drops out, because NOT LIKE on null is not true.
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            // Keeps plates with Len below 50000; a null Len drops out for the same reason.
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's fragment is inserted verbatim after the fixed filters, so it must be
            // empty or SQL that continues this WHERE clause, such as a condition starting with
            // AND; it can use the aliases GP, UST and R.
            strSql.AppendLine(strWHerePlate);
            // Because AND binds tighter than OR, this clause stands apart from all the filters
            // above. The plate whose number equals glstrPlateNo adds its SMP_NO even if it fails
            // them, as long as it exists in GP_PLATE. An OR inside the caller's fragment would
            // regroup the conditions in the same way.
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            // Closes the IN subquery; the statement has no ORDER BY, so row order is whatever the
            // database returns.
            strSql.AppendLine(")               ");

            // Only context creation, execution and mapping are guarded; building the SQL text
            // above runs outside the try.
            try
            {
                // Each call gets its own context for the db_sur name from the object container,
                // and the using block disposes it as soon as the query returns or throws.
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    // The query result replaces the empty list only on success; if Query throws,
                    // the assignment never happens.
                    EntityList = dbContext.Query<QP_TEST_RSLT_HF>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // A failure in getting the context, running the SQL or mapping rows is logged with
                // the method name and swallowed, so no query error reaches the caller.
                logger.Error("GetQP_TEST_RSLT_HF 报错 : ", err);
            }
            // Returns either the mapped rows or the empty list from above; an empty result
            // therefore means no matches or a logged error.
            return EntityList;
        }

        //HJ
        public IList<QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ(string strWHerePlate)
        {
            // Same construction as GetQP_TEST_RSLT_HF but reading QP_TEST_RSLT_HJ. The plate
            // subquery is repeated word for word, so a change to the sample rules has to be made
            // in all six methods to keep their results aligned.
            StringBuilder strSql = new StringBuilder();
            // An empty list again serves as the result when the query fails.
            IList<QP_TEST_RSLT_HJ> EntityList = new List<QP_TEST_RSLT_HJ>();

            // Rows are matched on SMP_NO against the same subquery, so a sample with results in
            // several of these tables comes back from each matching method.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HJ                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // Same six-month age gate for XAC price grade 2 plates as in the HF query. Because
            // trunc counts whole months, a plate rolled 6 months and 29 days ago still passes.
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // Caller text goes in unchanged; an empty string leaves only a blank line, and the
            // fixed filters plus the plate-number test still apply.
            strSql.AppendLine(strWHerePlate);
            // glstrPlateNo is quoted through ToSqlLiteral when the method runs, so whatever value
            // it holds at that moment decides the extra plate.
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            strSql.AppendLine(")               ");

            try
            {
                // A fresh db_sur context is taken for this query alone and disposed when the block
                // ends.
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    // Rows are mapped to QP_TEST_RSLT_HJ; on an exception the list stays empty.
                    EntityList = dbContext.Query<QP_TEST_RSLT_HJ>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // Logged under this method's name, so failures in the six queries can be told
                // apart in the log.
                logger.Error("GetQP_TEST_RSLT_HJ 报错 : ", err);
            }
            // Returns the HJ rows, or the empty list after a logged failure.
            return EntityList;
        }
        //HK
        public IList<QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK(string strWHerePlate)
        {
            // Third copy of the pattern, targeting QP_TEST_RSLT_HK; only the table name, the
            // entity type and the log text differ from GetQP_TEST_RSLT_HF.
            StringBuilder strSql = new StringBuilder();
            IList<QP_TEST_RSLT_HK> EntityList = new List<QP_TEST_RSLT_HK>();

            // HK result rows are selected for every sample number the subquery yields.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HK                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            // Ultrasonic branch: UST_DEC must be N and UST_DEC_FP_1 Y, with surface grade 1, 2 or
            // 4; plates without ultrasonic data never pass by this branch.
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's condition joins the fixed filters with whatever operator it starts
            // with.
            strSql.AppendLine(strWHerePlate);
            // Adds the plate held in glstrPlateNo regardless of the filters above, as in the other
            // methods.
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            strSql.AppendLine(")               ");

            try
            {
                // The context is disposed before the list is returned, so the rows are already
                // fully read when the method returns.
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    EntityList = dbContext.Query<QP_TEST_RSLT_HK>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // Swallows the error after logging it, leaving the empty list as the result.
                logger.Error("GetQP_TEST_RSLT_HK 报错 : ", err);
            }
            // Returns the HK rows, or an empty list after a failure.
            return EntityList;
        }
        //HM
        public IList<QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM(string strWHerePlate)
        {
            // Fourth copy, reading QP_TEST_RSLT_HM with the same plate selection and the same
            // error handling.
            StringBuilder strSql = new StringBuilder();
            IList<QP_TEST_RSLT_HM> EntityList = new List<QP_TEST_RSLT_HM>();

            // HM result rows are filtered only through their SMP_NO.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HM                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            // Same base filter on process code, product code, record status and ord_fl.
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // Raw caller fragment, placed before the OR on the plate number so that the OR stays
            // the last condition.
            strSql.AppendLine(strWHerePlate);
            // The quoted plate number is compared as text with GP.PLATE_NO.
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            strSql.AppendLine(")               ");

            try
            {
                // Separate context per call; nothing is shared between the six methods except
                // logger and glstrPlateNo.
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    EntityList = dbContext.Query<QP_TEST_RSLT_HM>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // Logged under this method's name and then ignored.
                logger.Error("GetQP_TEST_RSLT_HM 报错 : ", err);
            }
            // Returns the HM rows, or the empty list if the query failed.
            return EntityList;
        }
        //HN
        public IList<QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN(string strWHerePlate)
        {
            // Fifth copy, reading QP_TEST_RSLT_HN; behaviour on empty input, failure and the extra
            // plate number matches the other methods.
            StringBuilder strSql = new StringBuilder();
            IList<QP_TEST_RSLT_HN> EntityList = new List<QP_TEST_RSLT_HN>();

            // HN result rows whose sample number the subquery yields.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HN                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // NG-XY exclusion and, on the next line, the length limit are the last fixed filters
            // before the caller's text.
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // Caller text is inserted as it stands.
            strSql.AppendLine(strWHerePlate);
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            strSql.AppendLine(")               ");

            try
            {
                // A db_sur context is taken from the container and disposed by using.
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    EntityList = dbContext.Query<QP_TEST_RSLT_HN>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // Errors are logged with this method's name and swallowed.
                logger.Error("GetQP_TEST_RSLT_HN 报错 : ", err);
            }
            // Returns the HN rows, or an empty list after a logged error.
            return EntityList;
        }
        //HR
        public IList<QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR(string strWHerePlate)
        {
            // Sixth copy, reading QP_TEST_RSLT_HR; the plate subquery matches the other five.
            StringBuilder strSql = new StringBuilder();
            IList<QP_TEST_RSLT_HR> EntityList = new List<QP_TEST_RSLT_HR>();

            // HR result rows are selected for the qualifying sample numbers.
            strSql.AppendLine("            SELECT* FROM TELMEREX.QP_TEST_RSLT_HR                                                                                            ");
            strSql.AppendLine(" WHERE SMP_NO IN                                                                                                                           ");
            strSql.AppendLine("(                                                                                                                                   ");
            strSql.AppendLine("	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            strSql.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            strSql.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            strSql.AppendLine("		WHERE 1=1                                                                                                                                         ");
            strSql.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            // Same grade gate as in the first query: any matching branch lets the plate through.
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            strSql.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            strSql.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            strSql.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            strSql.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            strSql.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            strSql.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            strSql.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's fragment is inserted here, after the length filter.
            strSql.AppendLine(strWHerePlate);
            // The plate number from glstrPlateNo is quoted and ORed in, outside the grouping of
            // the filters.
            strSql.AppendLine(" OR  GP.PLATE_NO = " + ToSqlLiteral((object)glstrPlateNo));
            strSql.AppendLine(")               ");

            try
            {
                using (IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))  //定义对象
                {
                    // Rows are mapped to QP_TEST_RSLT_HR; the empty list remains if this call
                    // throws.
                    EntityList = dbContext.Query<QP_TEST_RSLT_HR>(strSql.ToString());
                }
            }
            catch (Exception err)
            {
                // Logs the failure with this method's name; the caller receives no exception.
                logger.Error("GetQP_TEST_RSLT_HR 报错 : ", err);
            }
            // Returns the HR rows, or the empty list after a failure.
            return EntityList;
        }
    }
}
