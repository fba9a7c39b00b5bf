/*
 * Reads sample test-result rows from eight result tables, all in the same way: each method builds
 * a SQL string, places the caller's filter text inside a subquery over the plate table, and runs
 * it on a database context obtained under the "db_sur" key. The first six methods share one long
 * subquery. It selects the distinct sample numbers of plates that pass fixed conditions on
 * process, status, grade, ultrasonic result and rolling age; the six differ only in the result
 * table and row type. The last two methods use a short subquery limited to TEST_KND '0'. Each
 * method uses only local variables and the class logger, and a failed query is logged and yields
 * an empty list.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubService
    {
        #region 直接上线坯料 直发

        /// <summary>
        /// 直接上线坯料  直发
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ(string strWHerePlate)
        {
            // The statement is built line by line with AppendLine, so each fragment ends with a
            // newline; this keeps the closing tokens of one fragment from running into the first
            // tokens of the next, including the caller's filter text.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            // Starting with an empty list means the method returns an empty list rather than null
            // when the query throws before the assignment below.
            IList<QP_TEST_RSLT_HJ> StatSectPealedCar = new List<QP_TEST_RSLT_HJ>();
            // The outer query takes every column of the result rows whose SMP_NO appears in the
            // plate subquery; the filtering happens on plates, not on the result table itself.
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HJ                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            // DISTINCT collapses plates that share a sample number and rows multiplied by the two
            // left joins; the IN test would match the same result rows either way.
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            // A LEFT JOIN keeps plates that have no ultrasonic row; for them every UST column is
            // null, so only the ultrasonic branches of the two CASE tests fail, and the plate can
            // still qualify through another branch.
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // The rolling dates come from the union of two tables, and UNION drops duplicate
            // slab/date pairs. The join key is the first ten characters of the plate number, so a
            // twelve-character plate number ABCDEFGHIJKL is matched on ABCDEFGHIJ. A plate with no
            // match gets a null MILL_END_DATE.
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            // The constant true condition lets every following condition, and the caller's filter,
            // begin with AND.
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            // These fixed conditions apply before either CASE test: the process code must be one
            // of the four listed, and PROD_CD, REC_STS and ord_fl must equal the literals shown.
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            // The first CASE yields 1 if any branch holds and 0 otherwise, and only rows with 1
            // are kept. Every branch yields 1, so the order of the branches does not change the
            // outcome. For example, a QAB plate with SURF_GRD '1' passes by the second branch. A
            // QAB plate with SURF_GRD '3' fails every branch, because the last two branches need
            // surface grade 2 or grade 1, 2 or 4.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            // This branch does not test the process code, so a plate under any of the four codes
            // qualifies when PROD_GRD is '2', SURF_GRD is '2' and PLT is 'C3'.
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            // The ultrasonic branch needs UST_DEC 'N' together with UST_DEC_FP_1 'Y' and a surface
            // grade of 1, 2 or 4. A plate with no ultrasonic row has nulls here and cannot pass
            // through this branch.
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // The second CASE limits XAC plates by price grade. With PRICE_GRD '2' the plate
            // passes only if the truncated month difference between now and MILL_END_DATE is at
            // most 6. A gap of 6.9 months truncates to 6 and passes; a gap of 7.1 months gives 7
            // and fails. If the date is null, the comparison is unknown and evaluation moves on to
            // the later branches.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            // Every plate whose process code is not XAC passes this second test at once, so the
            // price and age rules above affect only XAC plates.
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            // XAC plates that fail the price checks can still pass through the grade/plant branch
            // or the ultrasonic branch, which repeat branches of the first CASE. For example, an
            // XAC plate with price grade '2' rolled nine months ago passes if it has PROD_GRD '2',
            // SURF_GRD '2' and PLT 'C3'.
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // Any applied spec that contains NG-XY anywhere is dropped. A null APLY_STDSPEC makes
            // NOT LIKE unknown, so those plates are dropped as well.
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            // The length must be strictly below 50000, so a plate of exactly 50000 is excluded,
            // and so is a plate with a null length.
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's text is placed verbatim after the fixed conditions and inside the
            // subquery, so it must be empty or begin with AND, and it may use the GP, UST and R
            // aliases. Passing null adds only a newline. A filter that starts with OR would stand
            // on its own, because AND binds tighter and the fixed conditions would no longer apply
            // to it.
            sqlStrBlder.AppendLine(strWHerePlate);
            // This closes the IN subquery. An unbalanced parenthesis in the caller's text makes
            // the statement fail, and the error ends in the catch below.
            sqlStrBlder.AppendLine(")               ");
            try
            {
                // A context is obtained for each call under the "db_sur" key, and the using block
                // disposes it when the query finishes or throws.
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // The empty list is replaced only when the query completes.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HJ>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // Failures from obtaining the context, from SQL syntax such as a malformed filter,
                // or from execution are logged with the method name and not rethrown. The caller
                // therefore gets an empty list and cannot tell a failure from a filter that
                // matched nothing.
                logger.Error("GetQP_TEST_RSLT_HJ 报错 : ", error);
            }
            return StatSectPealedCar;
        }

        #endregion

        #region 直接上线坯料 热装

        /// <summary>
        /// 直接上线坯料 热装
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK(string strWHerePlate)
        {
            // Builds the same plate subquery as GetQP_TEST_RSLT_HJ against a different result
            // table and row type. A change to the plate conditions has to be repeated in all six
            // copies, or the methods will return results for different plate sets.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HK> StatSectPealedCar = new List<QP_TEST_RSLT_HK>();
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HK                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // As in the other copies, plates whose first ten characters match no slab get a null
            // mill date, which only matters for XAC plates with price grade '2'.
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            // DZB and DZE plates pass this first test only with surface grade '4', unless the
            // grade/plant branch or the ultrasonic branch applies.
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // For a DZB plate this second test is always satisfied by the branch below, so only
            // the first CASE and the fixed conditions decide whether it is kept.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The filter follows the length condition, so a value such as " AND GP.PLATE_NO = 'X'"
            // narrows the plate set further. An empty string returns results for every qualifying
            // plate.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(")               ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_TEST_RSLT_HK, and the outer query selects every
                    // column of that table.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HK>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // The logged name identifies this copy, because the SQL text is otherwise the same
                // across the six methods.
                logger.Error("GetQP_TEST_RSLT_HK 报错 : ", error);
            }
            return StatSectPealedCar;
        }

        #endregion

        #region 直接上线坯料   微合金

        /// <summary>
        /// 直接上线坯料   微合金
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM(string strWHerePlate)
        {
            // Same plate selection as GetQP_TEST_RSLT_HJ, reading the HM result table instead.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HM> StatSectPealedCar = new List<QP_TEST_RSLT_HM>();
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HM                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            // An XAC plate passes this first test through its own branch only when PROD_GRD and
            // SURF_GRD are both '1'. For example, an XAC plate with SURF_GRD '2' needs the
            // grade/plant branch or the ultrasonic branch instead.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            // An XAC plate with no price grade passes this second test regardless of rolling age,
            // so a null price grade is treated like grade '1'.
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's filter text is interpolated as is; it is not parameterized or checked,
            // so it must be well-formed SQL that begins with AND.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(")               ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // A successful query replaces the empty list with the rows mapped to
                    // QP_TEST_RSLT_HM.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HM>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                logger.Error("GetQP_TEST_RSLT_HM 报错 : ", error);
            }
            // The method returns the query rows, or the empty list when the query threw.
            return StatSectPealedCar;

        }

        #endregion

        #region 直接上线坯料    碳素结构钢

        /// <summary>
        /// 直接上线坯料    碳素结构钢
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN(string strWHerePlate)
        {
            // Same plate selection as GetQP_TEST_RSLT_HJ, reading the HN result table.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HN> StatSectPealedCar = new List<QP_TEST_RSLT_HN>();
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HN                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            // A plate with several ultrasonic rows is tested once per row, so the plate qualifies
            // if any one of those rows satisfies the ultrasonic branch.
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // An XAC plate with a price grade other than '1', '2' or null, for example '3', passes
            // this second test only through the last two branches.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // An empty filter leaves only the fixed plate conditions; see GetQP_TEST_RSLT_HJ for
            // the rules the text must follow.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(")               ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HN>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // The error is logged and the method falls through to return the still-empty list.
                logger.Error("GetQP_TEST_RSLT_HN 报错 : ", error);
            }
            return StatSectPealedCar;
        }

        #endregion

        #region 直接上线坯料    高强度结构钢

        /// <summary>
        /// 直接上线坯料    高强度结构钢
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR(string strWHerePlate)
        {
            // Same plate selection as GetQP_TEST_RSLT_HJ, reading the HR result table.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HR> StatSectPealedCar = new List<QP_TEST_RSLT_HR>();
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HR                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            // A QAB plate needs surface grade '1' here, while DZB and DZE plates need grade '4'.
            // The same surface grade can therefore qualify a plate under one process code and not
            // under another.
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // The age test compares whole months. A mill date that does not match the 'yyyymmdd
            // hh24:mi:ss' format makes to_date raise an error, and the whole query fails into the
            // catch block.
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The filter is placed inside the subquery, so it restricts plates, not the result
            // rows of the outer query.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(")               ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_TEST_RSLT_HR.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HR>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // Logged, not rethrown: the method returns an empty list on any error.
                logger.Error("GetQP_TEST_RSLT_HR 报错 : ", error);
            }
            return StatSectPealedCar;
        }

        #endregion

        #region 直接上线坯料    容器板

        /// <summary>
        /// 直接上线坯料    容器板
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ(string strWHerePlate)
        {
            // Same plate selection as GetQP_TEST_RSLT_HJ, reading the HZ result table.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HZ> StatSectPealedCar = new List<QP_TEST_RSLT_HZ>();
            sqlStrBlder.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HZ                                                                                            ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sqlStrBlder.AppendLine(@"(                                                                                                                                   ");
            sqlStrBlder.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sqlStrBlder.AppendLine("		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sqlStrBlder.AppendLine("		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sqlStrBlder.AppendLine("		WHERE 1=1                                                                                                                                         ");
            // A plate with a process code outside the four listed is excluded here, before either
            // CASE test is evaluated.
            sqlStrBlder.AppendLine("		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sqlStrBlder.AppendLine("		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sqlStrBlder.AppendLine("		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sqlStrBlder.AppendLine("		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            // ELSE 0 turns every plate matched by no branch into a rejection, because the CASE
            // result must equal 1.
            sqlStrBlder.AppendLine("		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sqlStrBlder.AppendLine("		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sqlStrBlder.AppendLine("		AND GP.Len <50000                                                                                              ");
            // The caller's text must start with AND; see GetQP_TEST_RSLT_HJ.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(")               ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_TEST_RSLT_HZ.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HZ>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // The method name in the message identifies which of the six identical queries
                // failed.
                logger.Error("GetQP_TEST_RSLT_HZ 报错 : ", error);
            }
            return StatSectPealedCar;
        }

        #endregion

        #region 直接上线坯料   SLAB_STDSPEC;SLAB_APLY_STDSPEC;SLAB_STEEL_KND;SLAB_STEEL_CLS;SLAB_BRND_CD

        /// <summary>
        /// SLAB_STDSPEC;SLAB_APLY_STDSPEC;SLAB_STEEL_KND;SLAB_STEEL_CLS;SLAB_BRND_CD	
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA_SLAB(string strWHerePlate)
        {
            // Uses a much shorter subquery than the six methods above: no joins, no grade or age
            // rules, only TEST_KND '0' plus the caller's filter.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HA> StatSectPealedCar = new List<QP_TEST_RSLT_HA>();
            sqlStrBlder.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HA ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN");
            // Only GP_PLATE is in this subquery, so the caller's filter can refer only to GP
            // columns.
            sqlStrBlder.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sqlStrBlder.AppendLine(" WHERE TEST_KND='0'");
            // The filter comes directly after the TEST_KND condition and must begin with AND. For
            // example, " AND GP.PLATE_NO = 'X'" limits the result to that plate's sample number.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(") ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // An empty or null filter skips the query, so the method returns an empty list
                    // instead of results for every TEST_KND '0' sample. The context is still
                    // obtained and disposed.
                    if (!string.IsNullOrEmpty(strWHerePlate))
                    {
                        StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HA>(sqlStrBlder.ToString());
                    }

                }
            }
            catch (Exception error)
            {
                // Errors are logged, and the empty list is returned.
                logger.Error("GetQP_TEST_RSLT_HA_SLAB 报错 : ", error);
            }
            // Returns the rows mapped to QP_TEST_RSLT_HA, or an empty list when the filter was
            // empty or the query failed.
            return StatSectPealedCar;
        }
        #endregion

        #region 直接上线坯料   SLAB_QLTY_GRD;SLAB_QLTY_ITEM_CD;SLAB_USE_PURP_CD

        /// <summary>
        /// SLAB_QLTY_GRD;SLAB_QLTY_ITEM_CD;SLAB_USE_PURP_CD	
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB_SLAB(string strWHerePlate)
        {
            // Builds the same short TEST_KND '0' subquery as GetQP_TEST_RSLT_HA_SLAB against the
            // HB result table.
            StringBuilder sqlStrBlder = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HB> StatSectPealedCar = new List<QP_TEST_RSLT_HB>();
            sqlStrBlder.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HB ");
            sqlStrBlder.AppendLine(@" WHERE SMP_NO IN");
            sqlStrBlder.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sqlStrBlder.AppendLine(" WHERE TEST_KND='0'");
            // Unlike GetQP_TEST_RSLT_HA_SLAB, this method runs the query even when the filter is
            // empty or null. In that case it returns the result rows of every sample number whose
            // plate has TEST_KND '0'.
            sqlStrBlder.AppendLine(strWHerePlate);
            sqlStrBlder.AppendLine(") ");
            try
            {
                using (SOA.Persistent.IDbContext dbContext = SOA.Objects.ObjectContainer.GetObject<SOA.Persistent.IDbContext>("db_sur"))
                {
                    // The rows are mapped to QP_TEST_RSLT_HB; the query runs whenever the context
                    // is obtained.
                    StatSectPealedCar = dbContext.Query<QP_TEST_RSLT_HB>(sqlStrBlder.ToString());
                }
            }
            catch (Exception error)
            {
                // Errors are logged with the method name, and the empty list is returned.
                logger.Error("GetQP_TEST_RSLT_HB_SLAB 报错 : ", error);
            }
            // Returns either the mapped rows or the empty list set at the start.
            return StatSectPealedCar;
        }
        #endregion

    }
}
