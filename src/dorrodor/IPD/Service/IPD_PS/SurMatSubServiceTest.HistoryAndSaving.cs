/*
 * Reads steel plate, slab, chemistry, test, order and code-table rows from Oracle, and writes
 * substitution, manual-result and order-status records, all through IDbContext instances fetched
 * by name from ObjectContainer. Reads against the TELMEREX schema use the "db_sur" context, while
 * code tables, substitution history and every write use "db". Each method opens its own context in
 * a using block, so no connection or transaction is held between calls. The plate-selection
 * queries share a grading filter, append the caller's extra predicate, and also admit the plate
 * held in glstrPlateNo. Query methods log any exception and return their initial value, and the
 * transactional writers choose commit or rollback from affected-row counts.
 */
using dorrodor.IPD.Entity.IpdPs;
using SinglePlateHandle.Enity;
using dorrodor.IPD.Entity.IPD_PS;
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
    /// <summary>
    /// SurMater_替代服务
    /// </summary>
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// Returns chemistry result rows for the heats of plates that pass the selection filter, by
        /// nesting three lookups. Qualifying plates give slab numbers, and those slabs give heat
        /// numbers in FP_SLAB. A chemistry row then matches when the first eight characters of its
        /// SMP_NO equal one of those heat numbers. strWHerePlate is inserted as raw SQL after the
        /// fixed conditions, so it must be empty or a continuation such as one beginning with AND
        /// to keep the statement valid.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IPD_PS.QP_CHEM_RSLT_FP> GetQP_CHEM_RSLT_FP(string strWHerePlate)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();
            IList<dorrodor.IPD.Entity.IPD_PS.QP_CHEM_RSLT_FP> QP_CHEM_RSLT_FP = new List<dorrodor.IPD.Entity.IPD_PS.QP_CHEM_RSLT_FP>();

            sbSql.AppendLine(@"          SELECT * FROM TELMEREX.QP_CHEM_RSLT_FP WHERE substr(SMP_NO,1,8)  IN                                                                                                  ");
            sbSql.AppendLine(@"    (SELECT DISTINCT HEAT_NO FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                                                                                                            ");
            sbSql.AppendLine(@"    (SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                                                                                                     ");
            sbSql.AppendLine("\tLEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                            ");
            // Rolling end dates come from the union of GP_ROLLINGW and GP_ROLLING, matched on the
            // first ten characters of the plate number. As a LEFT JOIN, a plate with no rolling
            // row keeps a null MILL_END_DATE.
            sbSql.AppendLine("\tLEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO          ");
            sbSql.AppendLine("\tWHERE 1=1                                                                                                                                                                  ");
            // Only rows with these four process codes, product code PP, record status 2 and ord_fl
            // 2 reach the grade CASE filters below.
            sbSql.AppendLine("\tAND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                   ");
            // The CASE yields 1 when any branch matches, and "= 1" keeps the plate. For example, a
            // QAB plate with SURF_GRD '1' passes directly, while a DZB plate with SURF_GRD '1' can
            // pass only through the ultrasonic branch (UST_DEC 'N' and UST_DEC_FP_1 'Y').
            sbSql.AppendLine("\tAND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                        ");
            sbSql.AppendLine("\tWHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                       ");
            sbSql.AppendLine("\tWHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                       ");
            sbSql.AppendLine("\tWHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                       ");
            sbSql.AppendLine("\tWHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                      ");
            sbSql.AppendLine("\tWHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                              ");
            // This second CASE only restricts XAC plates, since any other process code passes at
            // its second branch. An XAC plate with PRICE_GRD '2' needs a mill end date no more
            // than six whole months back: 6.9 months truncates to 6 and passes, while 7.1 gives 7
            // and fails. A null MILL_END_DATE makes that comparison unknown, so such a plate can
            // pass only through the later branches.
            sbSql.AppendLine("\tAND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                      ");
            sbSql.AppendLine("\tWHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                           ");
            sbSql.AppendLine("\tWHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                    ");
            sbSql.AppendLine("\tWHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                   ");
            sbSql.AppendLine("\tWHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                      ");
            sbSql.AppendLine("\tWHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                              ");
            // Plates whose applied standard contains NG-XY, and plates with a length of 50000 or
            // more, are dropped.
            sbSql.AppendLine("\tAND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                    ");
            sbSql.AppendLine("\tAND GP.Len <50000                                                                                                                                                          ");
            sbSql.AppendLine(strWHerePlate);
            // Because SQL AND binds tighter than OR, this OR admits the plate in glstrPlateNo
            // regardless of the conditions before it, as long as strWHerePlate adds no grouping
            // around them.
            sbSql.AppendLine(" OR  GP.PLATE_NO = '" + ToSqlLiteral(glstrPlateNo) + "'");
            // These two parentheses close the slab-number and heat-number subqueries opened at the
            // start of the statement.
            sbSql.AppendLine(@"    )                                                                                                           ");
            sbSql.AppendLine(@"    )  "); ;

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_CHEM_RSLT_FP = context.Query<dorrodor.IPD.Entity.IPD_PS.QP_CHEM_RSLT_FP>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers cannot tell a failed query
                // from one that found no rows; the empty list created at the top is returned.
                logger.Error("GetQP_CHEM_RSLT_FP 报错 : ", ex);
            }

            return QP_CHEM_RSLT_FP;
        }

        /// <summary>
        /// Returns the FP_SLAB rows for the slabs of qualifying plates, using a shorter form of the
        /// filter in GetQP_CHEM_RSLT_FP. This version has no C3 branch, no price-grade and
        /// mill-date check, and no standard-name or length limit. strWHerePlate is appended after
        /// the grade CASE, and glstrPlateNo is OR-ed in the same way.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IpdPs.FP_SLAB> GetHeat(string strWHerePlate)
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();
            IList<dorrodor.IPD.Entity.IpdPs.FP_SLAB> FP_SLAB = new List<dorrodor.IPD.Entity.IpdPs.FP_SLAB>();

            sbSql.AppendLine(@"SELECT* FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                                        ");
            sbSql.AppendLine(@"(SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                ");
            sbSql.AppendLine(@" LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            sbSql.AppendLine(@" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                     ");
            sbSql.AppendLine(@"AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sbSql.AppendLine(@"WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sbSql.AppendLine(@"WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sbSql.AppendLine(@"WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                              ");
            sbSql.AppendLine(@"WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
            sbSql.AppendLine(strWHerePlate);
            sbSql.AppendLine(" OR  GP.PLATE_NO = '" + ToSqlLiteral(glstrPlateNo) + "'");
            sbSql.AppendLine(@")                                                                                  ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    FP_SLAB = context.Query<dorrodor.IPD.Entity.IpdPs.FP_SLAB>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetChemistry 报错 : ", ex);
            }

            return FP_SLAB;
        }
        /// <summary>
        /// Fetches one GP_PLATE by exact plate number, passing the number through ToSqlLiteral
        /// before quoting it. If the query throws, the error is logged and the caller receives the
        /// freshly constructed GP_PLATE rather than null. A failure therefore looks like a plate
        /// with unset fields.
        /// </summary>
        public dorrodor.IPD.Entity.IpdPs.GP_PLATE GetPlate(string strWHerePlate)
        {
            StringBuilder sbSql = new StringBuilder();

            dorrodor.IPD.Entity.IpdPs.GP_PLATE dtData = new dorrodor.IPD.Entity.IpdPs.GP_PLATE();
            sbSql.AppendFormat(@"SELECT * FROM TELMEREX.GP_PLATE WHERE PLATE_NO ='{0}'", ToSqlLiteral(strWHerePlate));
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    dtData = context.QuerySingle<dorrodor.IPD.Entity.IpdPs.GP_PLATE>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetPlate 报错 : ", ex);
            }
            return dtData;
        }
        /// <summary>
        /// Loads the standard header rows whose CERT_TYPE is 'S'; the query takes no input.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IPD_PS.QP_STD_HEAD> GetQP_STD_HEAD()
        {
            StringBuilder sbSql = new StringBuilder();

            IList<dorrodor.IPD.Entity.IPD_PS.QP_STD_HEAD> dtData = new List<dorrodor.IPD.Entity.IPD_PS.QP_STD_HEAD>();
            sbSql.AppendLine(@"SELECT * from TELMEREX.QP_STD_HEAD where CERT_TYPE ='S'");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    dtData = context.Query<dorrodor.IPD.Entity.IPD_PS.QP_STD_HEAD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_STD_HEAD 报错 : ", ex);
            }
            return dtData;
        }

        /// <summary>
        /// Reads the TELMEREX code-table entries under management number Q0052 through the db_sur
        /// context. They are mapped to TELMEREX_ZP_CD rather than ZP_CD.
        /// </summary>
        public IList<TELMEREX_ZP_CD> GetZP_CD_CD()
        {
            StringBuilder sbSql = new StringBuilder();

            IList<TELMEREX_ZP_CD> dtData = new List<TELMEREX_ZP_CD>();
            sbSql.AppendLine(@"SELECT T.* FROM TELMEREX.ZP_CD T WHERE T.CD_MANA_NO IN ('Q0052')");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    dtData = context.Query<TELMEREX_ZP_CD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetZP_CD_CD 报错 : ", ex);
            }
            return dtData;
        }
        /// <summary>
        /// Selects quality-matter rows whose order number and item, joined as "ORD_NO-ORD_ITEM",
        /// appear in the key list built by the subquery. The subquery produces the same hyphenated
        /// key, using TO_CHAR on both parts, so the two sides compare as text.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IpdPs.QP_QLTY_MATR> GetQP_QLTY_MATR()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<dorrodor.IPD.Entity.IpdPs.QP_QLTY_MATR> QP_QLTY_MATR = new List<dorrodor.IPD.Entity.IpdPs.QP_QLTY_MATR>();
            sbSql.AppendLine(@"SELECT* from QP_QLTY_MATR where(ORD_NO || '-' || ORD_ITEM)  IN(");
            sbSql.AppendLine("SELECT");
            sbSql.AppendLine("TO_CHAR(BOI.ORD_NO) || '-' || TO_CHAR(BOI.ORD_ITEM)");
            // The join excludes order items with a zero width, length or thickness, which keeps
            // the division in the WHERE clause from dividing by zero.
            sbSql.AppendLine("FROM cp_prc CPP                                                                                                                ");
            sbSql.AppendLine("INNER  JOIN                                                                                                                    ");
            sbSql.AppendLine("BP_ORDER_ITEM boi                                                                                                              ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                                                                                                     ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                                                                                                ");
            sbSql.AppendLine("AND BOI.ORD_WID <> 0                                                                                                           ");
            sbSql.AppendLine("AND BOI.ORD_LEN <> 0                                                                                                           ");
            sbSql.AppendLine("AND BOI.ORD_THK <> 0                                                                                                           ");
            // Each dimension is divided by 1000, and the product is scaled by 7.85 before it
            // divides the remaining weight. For example, 2000 x 10000 x 20 gives 2 x 10 x 0.02 =
            // 0.4, and 0.4 x 7.85 = 3.14. A remaining weight of 6.28 then gives a ratio of 2 and
            // passes, while 3.0 gives about 0.96 and fails.
            sbSql.AppendLine("WHERE   CPP.ORD_REM_WGT / (((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85) > 1");
            sbSql.AppendLine("AND boi.PROD_CD = 'PP'       ");
            sbSql.AppendLine("AND boi.REC_STS = '2'        ");
            sbSql.AppendLine("and boi.ORD_STS IN('E', 'D') ");
            sbSql.AppendLine("AND boi.ord_knd IN('A')      ");
            // With AND binding tighter than OR, the WHERE reads as (weight ratio and the four
            // status checks) OR this count. Any order item with at least one slab request detail
            // whose header has REC_STS '1' is therefore included, even when it fails the weight
            // and status tests.
            sbSql.AppendLine("OR (SELECT COUNT( A.REQ_SEQ_NO)");
            sbSql.AppendLine("  FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B");
            sbSql.AppendLine(" WHERE");
            sbSql.AppendLine(" 1 = 1 AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM=BOI.ORD_ITEM ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'");
            sbSql.AppendLine("   AND A.SEQ >= '01'");
            sbSql.AppendLine("   And B.REQ_SEQ_NO = A.REQ_SEQ_NO");
            sbSql.AppendLine("   AND B.REC_STS = '1') > 0 ");
            sbSql.AppendLine(")");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_QLTY_MATR = context.Query<dorrodor.IPD.Entity.IpdPs.QP_QLTY_MATR>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetChemistry 报错 : ", ex);
            }

            return QP_QLTY_MATR;
        }
        /// <summary>
        /// Returns test results for the sample numbers of plates chosen by a narrower filter than
        /// the plate queries above. It has no caller predicate, no glstrPlateNo, no ultrasonic or
        /// C3 branch and no ord_fl check, and its QAB branch tests PROD_GRD rather than SURF_GRD.
        /// The table names here carry no schema prefix, so they resolve through the db_sur
        /// connection's own schema or synonyms.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IpdPs.QP_TEST_RSLT> GetQP_TEST_RSLT()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<dorrodor.IPD.Entity.IpdPs.QP_TEST_RSLT> QP_TEST_RSLT = new List<dorrodor.IPD.Entity.IpdPs.QP_TEST_RSLT>();
            sbSql.AppendLine(@"SELECT * FROM QP_TEST_RSLT WHERE SMP_NO IN                                                                                                           ");
            sbSql.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM GP_PLATE GP                                                                                                                    ");
            sbSql.AppendLine(@"WHERE proc_cd IN('DZB','DZE','QAB','XAC') AND PROD_CD = 'PP' AND REC_STS = '2'       ");
            sbSql.AppendLine(@"AND(CASE WHEN proc_cd = 'XAC' AND PROD_GRD = '1' AND SURF_GRD = '1' THEN 1           ");
            sbSql.AppendLine(@"WHEN proc_cd = 'QAB' AND  PROD_GRD = '1' THEN 1                                                                                                                  ");
            sbSql.AppendLine(@"WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sbSql.AppendLine(@"WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            sbSql.AppendLine(@")                                                                                                                                                                ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    QP_TEST_RSLT = context.Query<dorrodor.IPD.Entity.IpdPs.QP_TEST_RSLT>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetChemistry 报错 : ", ex);
            }

            return QP_TEST_RSLT;
        }

        /// <summary>
        /// Loads code entries under management number G0099 from ZP_CD on the "db" context.
        /// GetZP_CD_CD, by contrast, reads the TELMEREX copy through "db_sur".
        /// </summary>
        public IList<ZP_CD> GetZP_CD()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<ZP_CD> ldtData = new List<ZP_CD>();
            sbSql.AppendLine("select * from ZP_CD where cd_mana_no='G0099' ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ldtData = context.Query<ZP_CD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetZP_CD 报错 : ", ex);
            }

            return ldtData;
        }

        /// <summary>
        /// Same shape as GetZP_CD, but for code group WLCK.
        /// </summary>
        public IList<ZP_CD> GetDZBWar()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<ZP_CD> ldtData = new List<ZP_CD>();
            sbSql.AppendLine("select * from ZP_CD where cd_mana_no='WLCK' ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ldtData = context.Query<ZP_CD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetZP_CD 报错 : ", ex);
            }

            return ldtData;
        }
        
        /// <summary>
        /// Same shape as GetZP_CD, but for code group RCLLW.
        /// </summary>
        public IList<ZP_CD> GetRCLLW()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<ZP_CD> ldtData = new List<ZP_CD>();
            sbSql.AppendLine("select * from ZP_CD where cd_mana_no='RCLLW' ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ldtData = context.Query<ZP_CD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetRCLLW 报错 : ", ex);
            }

            return ldtData;
        }
        /// <summary>
        /// Returns every THK_TOLER_INTER row, with no filter.
        /// </summary>
        public IList<THK_TOLER_INTER> GetGCJJ()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<THK_TOLER_INTER> ldtData = new List<THK_TOLER_INTER>();
            sbSql.AppendLine(" SELECT * from THK_TOLER_INTER  ");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ldtData = context.Query<THK_TOLER_INTER>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetGCJJ 报错 : ", ex);
            }

            return ldtData;
        }
        /// <summary>
        /// Returns substitution history rows whose SUB_DATE falls within the last two hours; at
        /// 14:30, for example, the cutoff is 12:30 the same day. SUB_DATE is stored as text and
        /// parsed with to_date. The cutoff is DateTime.Now.AddHours(-2).ToString(), so the current
        /// culture's default format must be parsable by the 'yyyy-mm-dd hh24:mi:ss' mask.
        /// </summary>
        public IList<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY> GetHistory()
        {
            StringBuilder sbSql = new StringBuilder();
            DataTable dtData = new DataTable();

            IList<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY> ldtData = new List<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY>();
            sbSql.AppendLine("SELECT * FROM SUPERSEDE_HISTORY WHERE 1=1 ");
            sbSql.AppendLine(" and to_date(SUB_DATE ,'yyyy-mm-dd hh24:mi:ss') > to_date('"+DateTime.Now.AddHours(-2).ToString()+ "','yyyy-mm-dd hh24:mi:ss')");

            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ldtData = context.Query<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetPlate 报错 : ", ex);
            }

            return ldtData;
        }

        /// <summary>
        /// Sets RETURN_RESULTS for each plate, order and item in one all-or-nothing transaction.
        /// The first update that matches no row stops the loop, and everything already updated is
        /// rolled back. An empty list commits an empty transaction. An exception also rolls back
        /// and is only logged, so the caller gets no signal either way.
        /// </summary>
        public void UpdateManual(IList<TB_PLATE_MANUAL> ltManual)
        {
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    string strDate = DateTime.Now.ToString("yyyyMMdd");
                    string strTime = DateTime.Now.ToString("HHmmss");
                    context.BeginTransaction();
                    bool boolFlag = true;
                    foreach (TB_PLATE_MANUAL updateModel in ltManual)
                    {
                        // Each field passes through ToSqlLiteral before it is quoted into the
                        // statement.
                        string strSql = string.Format(@"Update TB_PLATE_MANUAL Set RETURN_RESULTS = '{0}' WHERE PLATE_NO = '{1}' AND ORD_NO = '{2}' AND ORD_ITEM = '{3}'"
                            , ToSqlLiteral(updateModel.RETURN_RESULTS), ToSqlLiteral(updateModel.PLATE_NO), ToSqlLiteral(updateModel.ORD_NO), ToSqlLiteral(updateModel.ORD_ITEM));
                        // Execute returns the affected-row count. Zero means no TB_PLATE_MANUAL
                        // row had that plate, order and item, and this is treated as failure.
                        if (context.Execute(strSql) == 0)
                        {
                            boolFlag = false;
                            break;
                        }
                    }
                    if (boolFlag)
                    {
                        context.Commit();
                    }
                    else
                    {
                        context.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    context.Rollback();
                    logger.Error("UpdateManual 报错", ex);

                }
            }
        }
        /// <summary>
        /// Records confirmed substitutions in one transaction on the "db" context. It first inserts
        /// the SUPERSEDE and SUPERSEDE_ORDER lists. Then, for each substitution, it writes a
        /// location record, deletes the matching SUPERSEDE row and inserts a history row, and a
        /// delete or history insert that affects no row stops the loop. gTEMP_DATA must hold an
        /// entry for every plate, order and item in ltSup; if none matches, reading IsWG throws and
        /// the catch rolls back the whole batch.
        /// </summary>
        public void SaveSupersede(IList<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE> ltSup, IList<dorrodor.IPD.Entity.IpdPs.SUPERSEDE_ORDER> ltsupOrd, IList<dorrodor.IPD.Entity.IpdPs.TEMP_DATA> gTEMP_DATA)
        {
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    context.BeginTransaction();
                    // The bulk inserts run first, inside the transaction, so the per-plate lookup
                    // below queries SUPERSEDE on the same context after these rows have been
                    // added.
                    context.Insert<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE>(ltSup);
                    context.Insert<dorrodor.IPD.Entity.IpdPs.SUPERSEDE_ORDER>(ltsupOrd);
                    bool boolFlag = true;
                    foreach (dorrodor.IPD.Entity.IPD_PS.SUPERSEDE delAddModel in ltSup)
                    {
                        // The delete targets the exact plate, applied standard, order and item of
                        // this substitution.
                        string strDelSql = string.Format(@"DELETE FROM SUPERSEDE WHERE PLATE_NO = '{0}' AND APLY_STDSPEC = '{1}' AND ORD_NO = '{2}' AND ORD_ITEM = '{3}'"
                                , ToSqlLiteral(delAddModel.PLATE_NO), ToSqlLiteral(delAddModel.APLY_STDSPEC), ToSqlLiteral(delAddModel.ORD_NO), ToSqlLiteral(delAddModel.ORD_ITEM));

                        dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_CONFIRAM addM = new dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_CONFIRAM
                        {
                            PLATE_NO = delAddModel.PLATE_NO,
                            PROC_CD = delAddModel.PROC_CD,
                            ORD_NO = delAddModel.ORD_NO,
                            ORD_ITEM = delAddModel.ORD_ITEM,
                            INS_DATE = DateTime.Now.ToString("yyyyMMdd"),
                            INS_TIME = DateTime.Now.ToString("HHmmss"),
                            STATE = "1"
                        };
                        //查询实绩判定-危改标识
                        dorrodor.IPD.Entity.IpdPs.TEMP_DATA TEMPMode = gTEMP_DATA.Where(p => p.PLATE_NO == delAddModel.PLATE_NO && p.ORD_NO == delAddModel.ORD_NO && p.ORD_ITEM == delAddModel.ORD_ITEM).FirstOrDefault();

                        //钢材库存档
                        dorrodor.IPD.Entity.IPD_PS.SUPERSEDE STOCKMode = new dorrodor.IPD.Entity.IPD_PS.SUPERSEDE();
                        // The stock lookup matches on plate number only, not on standard, order
                        // and item as the delete does.
                        string strWHere_Stock = @"SELECT * FROM SUPERSEDE WHERE PLATE_NO ='" + ToSqlLiteral(delAddModel.PLATE_NO) + "'";

                        //替代表中查询钢材库存档的数据
                        STOCKMode = context.QuerySingle<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE>(strWHere_Stock);

                        //替代表REM_SUB_HIS的数据
                        dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY Supersede_History = GetSupHis(STOCKMode);
                        // TEMP_DATA's IsWG flag decides the target: "1" inserts a REMA_LOC_WG
                        // record, and any other value inserts a TBDIPDO record. Both are built
                        // from the SUPERSEDE row read above and the matching TEMP_DATA entry.
                        if (TEMPMode.IsWG == "1")
                        {
                            dorrodor.IPD.Entity.IpdPs.REMA_LOC_WG REMA_LOC_WG = GetREMA_LOC_WG(STOCKMode, TEMPMode);
                            context.Insert<dorrodor.IPD.Entity.IpdPs.REMA_LOC_WG>(REMA_LOC_WG);
                        }
                        else
                        {
                            dorrodor.IPD.Entity.IpdPs.TBDIPDO TBDIPDO = GetTBDIBKDPDO(STOCKMode, TEMPMode);
                            context.Insert<dorrodor.IPD.Entity.IpdPs.TBDIPDO>(TBDIPDO);
                        }
                        // The delete runs after the stock row was read and the history row built,
                        // so both still reflect the SUPERSEDE data before its removal. Zero rows
                        // deleted ends the loop with boolFlag false.
                        if (context.Execute(strDelSql) == 0)
                        {
                            boolFlag = false;
                            break;
                        }

                        // Insert's return value is treated as a row count; zero ends the loop,
                        // just like a failed delete.
                        if (context.Insert<dorrodor.IPD.Entity.IPD_PS.SUPERSEDE_HISTORY>(Supersede_History) == 0)
                        {
                            boolFlag = false;
                            break;
                        }
                        // This success message is written per item before the transaction is
                        // ended, so it records a completed step rather than a committed one.
                        logger.InfoFormat("钢板号：{0}，订单号：{1}-{2},替代方式：{3}，替代成功", delAddModel.PLATE_NO, delAddModel.ORD_NO, delAddModel.ORD_ITEM, delAddModel.SUB_FULL);
                    }
                    if (boolFlag)
                    {
                        context.Rollback();
                    }
                    else
                    {
                        context.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception rolls back all inserts and deletes made so far and is logged,
                    // not rethrown.
                    context.Rollback();
                    logger.Error("DelSupAddSupersedeConfiram 报错", ex);
                }
            }
        }
        /// <summary>
        /// Deletes TB_PLATE_SPE rows one plate at a time, with no transaction, so each delete
        /// stands alone. A failure is logged with its plate number and the loop moves on, and a
        /// plate with no rows is not an error.
        /// </summary>
        public void deleteTBPLATESPE(List<TB_PLATE_SPE> delModel)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    foreach (TB_PLATE_SPE model in delModel)
                    {

                        try
                        {
                            sbSql.AppendLine(@"DELETE FROM TB_PLATE_SPE WHERE 1=1 ");
                            sbSql.AppendLine(string.Format("AND PLATE_NO = '{0}' ", ToSqlLiteral(model.PLATE_NO)));
                            context.Execute(sbSql.ToString());
                            // The builder is reused across iterations. Clearing it after each
                            // statement, here and in the catch, keeps the next plate's DELETE from
                            // being appended to the previous one.
                            sbSql.Length = 0;
                        }
                        catch
                        {
                            sbSql.Length = 0;
                            logger.Error("该条记录删除失败: " + model.PLATE_NO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-plate try, such as obtaining the
                // context.
                logger.Error("DelTbPlateSpe 报错", ex);
            }
        }

        /// <summary>
        /// Inserts one TB_PROCESS_DATA row without a transaction. An exception is logged at Info
        /// level with its full text and is not rethrown.
        /// </summary>
        public void SaveProcessData(TB_PROCESS_DATA data)
        {
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    context.Insert<TB_PROCESS_DATA>(data);
                }
                catch (Exception errEx)
                {
                    logger.Info("替代确认错误信息：" + errEx.ToString());
                }
            }
        }
        /// <summary>
        /// Same as SaveProcessData, but for a single TB_STOCK row.
        /// </summary>
        public void SaveTB_STOCK(TB_STOCK data)
        {
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    context.Insert<TB_STOCK>(data);
                }
                catch (Exception errEx)
                {
                    logger.Info("替代确认错误信息：" + errEx.ToString());
                }
            }
        }

        /// <summary>
        /// Inserts the test plate and order-item lists in one transaction, skipping a list that is
        /// empty. An exception rolls back both inserts and is logged.
        /// </summary>
        public void SaveSupersedetest(IList<dorrodor.IPD.Entity.IpdPs.GP_PLATE_TEST> ltSup, IList<dorrodor.IPD.Entity.IpdPs.BP_ORDER_ITEM_TEST> ltsupOrd)
        {
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    context.BeginTransaction();
                    if (ltSup.Count > 0)
                        context.Insert<dorrodor.IPD.Entity.IpdPs.GP_PLATE_TEST>(ltSup);
                    if (ltsupOrd.Count > 0)
                        context.Insert<dorrodor.IPD.Entity.IpdPs.BP_ORDER_ITEM_TEST>(ltsupOrd);
                    bool boolFlag = true;
                    if (boolFlag)
                    {
                        context.Commit();
                    }
                    else
                    {
                        context.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    context.Rollback();
                    logger.Error("DelSupAddSupersedeConfiram 报错", ex);
                }
            }
        }

        /// <summary>
        /// Resets STATUS to '0' for each listed order and item in one transaction, skipping entries
        /// whose ORD_NO is the empty string. Unlike UpdateManual, the loop does not stop when an
        /// update matches no row: the remaining updates still run, then the whole batch is rolled
        /// back. With three entries where the second matches nothing, for example, the third still
        /// executes and all changes are undone.
        /// </summary>
        public void UpdateTbneword(IList<TB_NEW_ORD> list)
        {
            StringBuilder sbSql = new StringBuilder();
            using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db"))
            {
                // BeginTransaction is called before the try, so if it throws, the exception
                // reaches the caller instead of being logged here.
                context.BeginTransaction();
                try
                {

                    bool boolFlag = true;
                    foreach (TB_NEW_ORD model in list)
                    {
                        StringBuilder sbSql_classify = new StringBuilder();
                        if (model.ORD_NO != string.Empty)
                        {
                            sbSql_classify.AppendLine("UPDATE TB_NEW_ORD SET STATUS='0'");
                            sbSql_classify.AppendLine("WHERE ORD_NO='" + ToSqlLiteral(model.ORD_NO) + "'");
                            sbSql_classify.AppendLine("AND ORD_ITEM='" + ToSqlLiteral(model.ORD_ITEM) + "'");
                        }
                        // The ORD_NO check is repeated so that Execute is never called with the
                        // empty builder of a skipped entry.
                        if (model.ORD_NO != string.Empty && context.Execute(sbSql_classify.ToString()) == 0)
                        {
                            boolFlag = false;
                        }
                    }
                    if (boolFlag)
                    {
                        context.Commit();
                    }
                    else
                    {
                        context.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    context.Rollback();
                    logger.Error("UpdateTbneword 报错", ex);
                }
            }
        }

        /// <summary>
        /// Returns the current UTC time as milliseconds since 1970-01-01, formatted as a decimal
        /// string; it uses no instance state. Convert.ToInt64 rounds to the nearest whole
        /// millisecond, so 1.5 seconds after the epoch yields "1500".
        /// </summary>
        public static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalMilliseconds).ToString();
        }

    }
}
