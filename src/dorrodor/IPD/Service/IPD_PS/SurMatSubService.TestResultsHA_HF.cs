/*
 * Six lookup methods of the partial SurMatSubService class each return the rows of one result
 * table, QP_TEST_RSLT_HA through QP_TEST_RSLT_HF, whose SMP_NO is in a set of sample numbers drawn
 * from GP_PLATE. Every method builds the same subquery text. It joins GP_PLATE to GP_USTRESULT and
 * to the union of GP_ROLLINGW and GP_ROLLING, filters plates by process code, grades, spec and
 * length, and then adds the caller's extra condition. The query runs on the IDbContext registered
 * as "db_sur". Only the target table, the entity type and the log text differ between the methods,
 * and a failure is logged and yields an empty list.
 */
using System;
using System.Text;
using SOA.Objects;
using System.Data;
using System.Collections.Generic;
using SOA.Persistent;
using dorrodor.IPD.Entity.IpdPs;
using log4net;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubService
    {
        /// <summary>
        /// 表面缺陷明细_卷取明细_0平面抽检-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA(string strWHerePlate)
        {
            // The query is built line by line: an outer SELECT on the result table, then a
            // parenthesised subquery that yields the SMP_NO set, and last the caller's filter just
            // before the closing parenthesis. The order of the AppendLine calls is the order of
            // the SQL text.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            // Starts as an empty list so the method returns an empty, non-null list when the query
            // throws. Callers therefore cannot tell a failed query from one that matched nothing.
            IList<QP_TEST_RSLT_HA> dobj = new List<QP_TEST_RSLT_HA>();
            // The outer query takes every column of QP_TEST_RSLT_HA, and the mapping in Query
            // works from those columns. IN tests membership rather than joining, so a sample
            // number shared by several plates still returns each HA row once.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HA                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            // GP_PLATE drives the subquery. DISTINCT collapses the repeats that arise when several
            // plates share one SMP_NO, or when the joins below fan one plate out into several
            // rows.
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            // The LEFT JOIN keeps plates that have no GP_USTRESULT row. For those plates the UST
            // columns are null, so the WHEN branches that test UST.UST_DEC never match, and such
            // plates must qualify through another branch.
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // R is the union of SLAB_NO and MILL_END_DATE from GP_ROLLINGW and GP_ROLLING. UNION
            // drops identical pairs, but a slab listed with two different dates still gives two
            // rows per plate. The match uses only the first ten characters of PLATE_NO, so plates
            // whose numbers share those ten characters join to the same R rows, and an unmatched
            // plate keeps a null MILL_END_DATE.
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO       ");
            // The constant true condition lets every later filter, including the caller's
            // fragment, begin with AND.
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                                               ");
            // These fixed filters apply before the two CASE tests. A plate whose proc_cd is not
            // one of the four listed codes, or whose PROD_CD, REC_STS or ord_fl differ, is never
            // selected, whatever the caller adds.
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                ");
            // The first CASE acts as an OR of its WHEN branches, because every branch yields 1 and
            // only ELSE yields 0. For example, a QAB plate with SURF_GRD '1' passes on the second
            // branch. A DZB plate with SURF_GRD '1' fails the DZB branch and passes only if a
            // later branch holds.
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                    ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                    ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                    ");
            // This branch and the UST branch below do not test proc_cd. They can therefore admit a
            // plate of any of the four codes whose own code-specific branch failed.
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                   ");
            // A plate passes here only when its GP_USTRESULT row has UST_DEC 'N' and UST_DEC_FP_1
            // 'Y' and SURF_GRD is '1', '2' or '4'. A null in either UST column leaves the
            // comparison unknown, so the CASE falls to ELSE 0 and the plate is dropped.
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // The second CASE only restricts XAC plates. An XAC plate with PRICE_GRD '2' passes
            // here when the truncated count of months since MILL_END_DATE is at most 6: a plate
            // milled 6.9 months ago gives 6 and passes, and one milled 7.2 months ago gives 7 and
            // fails. A null MILL_END_DATE from an unmatched join makes the test unknown, so the
            // plate falls through to the later branches.
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                   ");
            // Any plate not coded XAC is accepted by the second CASE at once, so for DZB, DZE and
            // QAB plates only the first CASE decides.
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                        ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                 ");
            // An XAC plate whose PRICE_GRD is '1' or null passes without any date check. An XAC
            // plate with any PRICE_GRD other than '1', '2' or null can pass only through the two
            // branches that follow.
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                ");
            // The last two branches repeat those of the first CASE. An XAC plate that fails the
            // price and date tests is still kept when it meets the PROD_GRD, SURF_GRD and PLT test
            // or the UST test.
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                   ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            // NOT LIKE on a null APLY_STDSPEC is unknown rather than true. Plates with no spec
            // value are therefore excluded, along with those whose spec contains the pattern
            // anywhere.
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                 ");
            // The length bound is strict, so a plate with Len exactly 50000 is dropped. A null Len
            // is dropped too.
            sql.AppendLine(@"		AND GP.Len <50000                                                                                                                                                       ");
            // The caller's text is appended verbatim inside the subquery, so it must be a SQL
            // fragment that starts with AND and may refer to the GP, UST and R aliases. An empty
            // string adds no condition, and a null adds only a line break. Any parenthesis the
            // fragment opens must close within it, or the next line no longer ends the subquery.
            sql.AppendLine(strWHerePlate);
            // Closes the IN subquery. Nothing follows it, so no ordering is applied and rows come
            // back in whatever order the database returns them.
            sql.AppendLine(@")                                                                                                                           ");
            try
            {
                // Each call gets a new context from ObjectContainer by the name "db_sur". The
                // using block disposes it whether Query returns or throws.
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps each result row onto a QP_TEST_RSLT_HA and replaces the empty
                    // list; if it throws, dobj keeps the empty list.
                    dobj = db_sur.Query<QP_TEST_RSLT_HA>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // The exception is logged with the method name and not rethrown, so execution
                // continues to the return below.
                logger.Error("GetQP_TEST_RSLT_HA 报错 : ", e);
            }
            // Returns either the mapped rows or the initial empty list.
            return dobj;
        }

        /// <summary>
        /// 表面缺陷明细_卷取明细_1平面抽检-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB(string strWHerePlate)
        {
            // Builds the same subquery as GetQP_TEST_RSLT_HA, with identical joins and filters,
            // but the outer query reads QP_TEST_RSLT_HB. A change to the plate filter has to be
            // made in all six methods to keep their sample sets equal.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            // An empty list is returned when the query fails, the same as for HA.
            IList<QP_TEST_RSLT_HB> dobj = new List<QP_TEST_RSLT_HB>();
            // Only this outer table differs; the IN subquery below selects sample numbers exactly
            // as the HA query does.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HB                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sql.AppendLine(@"		AND GP.Len <50000                                                                                              ");
            // Given the same fragment and unchanged data, this subquery yields the same SMP_NO set
            // as the other five methods, so their results share sample numbers.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(@")               ");
            try
            {
                // Each call opens its own db_sur context, so calling several of these methods in
                // turn uses separate contexts.
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the rows to QP_TEST_RSLT_HB objects.
                    dobj = db_sur.Query<QP_TEST_RSLT_HB>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // The failure is logged under this method's name and swallowed, and the empty list
                // from above is returned.
                logger.Error("GetQP_TEST_RSLT_HB 报错 : ", e);
            }
            return dobj;
        }


        /// <summary>
        /// 表面缺陷明细_卷取明细_0边部抽检-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC(string strWHerePlate)
        {
            // Same structure as the HA and HB queries, this time against QP_TEST_RSLT_HC.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HC> dobj = new List<QP_TEST_RSLT_HC>();
            // A QP_TEST_RSLT_HC row whose SMP_NO is null never satisfies IN, so it is not
            // returned, even if the subquery yields rows.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HC                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            // sysdate makes this date test the only condition that depends on the current time.
            // The same call can therefore return fewer HC rows as XAC plates with PRICE_GRD '2'
            // age past the six-month bound.
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sql.AppendLine(@"		AND GP.Len <50000                                                                                              ");
            // The caller's condition narrows the plates before DISTINCT, so it controls which
            // SMP_NO values reach the outer HC select.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(@")               ");
            try
            {
                // The context comes from the same "db_sur" registration as in the other methods
                // and is disposed at the end of the block.
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the rows to QP_TEST_RSLT_HC objects.
                    dobj = db_sur.Query<QP_TEST_RSLT_HC>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed; the method still returns a list.
                logger.Error("GetQP_TEST_RSLT_HC 报错 : ", e);
            }
            return dobj;
        }


        /// <summary>
        /// 表面缺陷明细_卷取明细_1边部抽检-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD(string strWHerePlate)
        {
            // Same query shape again, targeting QP_TEST_RSLT_HD.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HD> dobj = new List<QP_TEST_RSLT_HD>();
            // The outer select reads every QP_TEST_RSLT_HD column for the qualifying sample
            // numbers.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HD                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
            // A plate must meet this line, both CASE expressions, the spec and length tests and
            // the caller's fragment together, since all of them are joined by AND.
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sql.AppendLine(@"		AND GP.Len <50000                                                                                              ");
            // The caller's fragment is placed after the length test and before the closing
            // parenthesis, as in the other methods.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(@")               ");
            try
            {
                // A fresh db_sur context is used for this HD query alone.
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the rows to QP_TEST_RSLT_HD objects.
                    dobj = db_sur.Query<QP_TEST_RSLT_HD>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the HD method name, and an empty list is returned.
                logger.Error("GetQP_TEST_RSLT_HD 报错 : ", e);
            }
            return dobj;
        }


        /// <summary>
        /// 表面缺陷明细_卷取明细_0残氧-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE(string strWHerePlate)
        {
            // Same query shape, targeting QP_TEST_RSLT_HE.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HE> dobj = new List<QP_TEST_RSLT_HE>();
            // Only the rows of QP_TEST_RSLT_HE whose SMP_NO is in the plate set are read.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HE                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            // As in the other methods, a slab found in both rolling tables with one identical date
            // contributes a single R row, because UNION removes the duplicate pair.
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sql.AppendLine(@"		AND GP.Len <50000                                                                                              ");
            // The fragment is inserted unchanged; a condition meant for the HE table itself would
            // not work here, because only the GP, UST and R aliases are in scope.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(@")               ");
            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the rows to QP_TEST_RSLT_HE objects.
                    dobj = db_sur.Query<QP_TEST_RSLT_HE>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // Logged under the HE method's name; an empty list results.
                logger.Error("GetQP_TEST_RSLT_HE 报错 : ", e);
            }
            return dobj;
        }


        /// <summary>
        /// 表面缺陷明细_卷取明细_1残氧-显示坯号基础数据
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF(string strWHerePlate)
        {
            // Same query shape, targeting QP_TEST_RSLT_HF.
            StringBuilder sql = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HF> dobj = new List<QP_TEST_RSLT_HF>();
            // The outer select reads QP_TEST_RSLT_HF, the last of the six result tables served by
            // identical plate filters.
            sql.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HF                                                                                            ");
            sql.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
            sql.AppendLine(@"(                                                                                                                                   ");
            sql.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
            sql.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
            sql.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
            sql.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
            sql.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
            sql.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
            sql.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
            sql.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
            sql.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
            sql.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
            sql.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
            sql.AppendLine(@"		AND GP.Len <50000                                                                                              ");
            // The caller's fragment is appended here, with the same requirements as in the other
            // methods: it must start with AND and use the subquery's aliases.
            sql.AppendLine(strWHerePlate);
            sql.AppendLine(@")               ");
            try
            {
                using (IDbContext db_sur = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the rows to QP_TEST_RSLT_HF objects inside a context that is
                    // disposed afterwards.
                    dobj = db_sur.Query<QP_TEST_RSLT_HF>(sql.ToString());
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed, so the caller sees an empty list instead of an exception.
                logger.Error("GetQP_TEST_RSLT_HF 报错 : ", e);
            }
            // Returns the mapped HF rows or the empty list.
            return dobj;
        }


    }
}
