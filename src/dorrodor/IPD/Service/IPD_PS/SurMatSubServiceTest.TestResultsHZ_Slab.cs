/*
 * Builds Oracle SQL text for sample test results and runs it through the "db_sur" database
 * context, returning rows mapped to QP_TEST_RSLT_* entities. Each method reads one result table,
 * keeping the rows whose SMP_NO belongs to a GP_PLATE row chosen by a subquery, and appends a
 * caller-supplied WHERE fragment word for word inside that subquery. GetQP_TEST_RSLT_HZ applies
 * process, grade, ultrasonic and age conditions and also pulls in the plate held in glstrPlateNo.
 * The *_SLAB methods only require TEST_KND='0' plus the fragment. Every method opens and disposes
 * its own context per call, logs any exception and returns an empty list on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IpdPs;
using IpdPs = dorrodor.IPD.Entity.IpdPs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using SOA.Persistent;
using SOA.Objects;
using System.Data;

namespace dorrodor.IPD.Service.IPD_PS
{
	public partial class SurMatSubServiceTest
	{
        /// <summary>
        /// One logger per declaring type, shared by all methods; each catch block writes the method
        /// name and the exception here.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Spliced as a quoted literal into the query built by GetQP_TEST_RSLT_HZ, so that plate's
        /// samples are returned alongside whatever the other conditions select.
        /// </summary>
        private static string glstrPlateNo = "25204215070101";
        private static string glstrOrdNo = "OMB22110001";
        private static string glstrOrdItem = "038";
		/// <summary>
		/// Returns HZ result rows for samples of plates that pass both CASE filters and the spec
		/// and length limits, plus the fixed plate. strWHerePlate is appended as raw SQL after the
		/// fixed conditions, so it must start with a connective such as AND, or be empty.
		/// </summary>
		public IList<IpdPs.QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ(string strWHerePlate)
		{
			StringBuilder sbBulider = new StringBuilder();
			DataTable dt_plateQC = new DataTable(); 
			// Starts as an empty list so that a failed query still returns a non-null list to the
			// caller.
			IList<IpdPs.QP_TEST_RSLT_HZ> results = new List<IpdPs.QP_TEST_RSLT_HZ>();
			sbBulider.AppendLine(@"            SELECT* FROM TELMEREX.QP_TEST_RSLT_HZ                                                                                            ");
			sbBulider.AppendLine(@" WHERE SMP_NO IN                                                                                                                           ");
			sbBulider.AppendLine(@"(                                                                                                                                   ");
			sbBulider.AppendLine(@"	SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP                                                                                                                           ");
			sbBulider.AppendLine(@"		LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                         ");
			// Merges slab mill end dates from both rolling tables; UNION also drops duplicate
			// SLAB_NO/MILL_END_DATE pairs. A plate matches the slab whose number equals the first
			// ten characters of its PLATE_NO. Because this is a LEFT JOIN, a plate with no rolling
			// row still appears, with a null MILL_END_DATE.
			sbBulider.AppendLine(@"		LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO ");
			sbBulider.AppendLine(@"		WHERE 1=1                                                                                                                                         ");
			// Base filter on process code, product code, record status and order flag. The CASE
			// expressions below then narrow these rows further.
			sbBulider.AppendLine(@"		AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                            ");
			// First check: a plate passes if any WHEN branch matches, and the result is compared
			// to 1. XAC needs product and surface grade 1, QAB needs surface grade 1, and DZB or
			// DZE need surface grade 4. The last two branches let other combinations through.
			sbBulider.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                     ");
			sbBulider.AppendLine(@"		WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                 ");
			sbBulider.AppendLine(@"		WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                           ");
			sbBulider.AppendLine(@"		WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                               ");
			sbBulider.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                ");
			// UST comes from a LEFT JOIN, so a plate with no ultrasonic row has null UST columns.
			// This branch is then not true, and the plate must qualify through an earlier branch.
			sbBulider.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                 ");
			// Second check limits the age of XAC plates with price grade 2. months_between is
			// truncated, so 6.9 months gives 6 and passes, while 7.1 months gives 7 and fails. A
			// null MILL_END_DATE makes this branch unknown, and evaluation falls through to the
			// later branches.
			sbBulider.AppendLine(@"		AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1        ");
			// Plates of any process other than XAC pass the age check unconditionally. Only XAC
			// plates are constrained by the price grade rules in this CASE.
			sbBulider.AppendLine(@"		WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                 ");
			sbBulider.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                      ");
			sbBulider.AppendLine(@"		WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                ");
			// These two branches repeat the last two branches of the first CASE, so such plates
			// pass the age check whatever their price grade or mill date.
			sbBulider.AppendLine(@"		WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                          ");
			sbBulider.AppendLine(@"		WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                           ");
			// Under SQL three-valued logic a null APLY_STDSPEC makes NOT LIKE unknown, so plates
			// with no applied spec are excluded as well.
			sbBulider.AppendLine(@"		AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                  ");
			sbBulider.AppendLine(@"		AND GP.Len <50000                                                                                              ");

            // Placed after the fixed AND conditions but before the closing parenthesis, so the
            // fragment narrows the plate subquery and not the outer result table. A null or empty
            // argument adds only a blank line.
            sbBulider.AppendLine(strWHerePlate); 
            // AND binds tighter than OR, so the fixed plate's SMP_NO is included even when it
            // fails every condition above, including those in strWHerePlate.
            sbBulider.AppendLine(@" OR  GP.PLATE_NO = '" + glstrPlateNo + "'"); 
            // Closes the IN subquery opened before the GP_PLATE select.
            sbBulider.AppendLine(@")               "); 

            try
			{
				// The context is resolved by name on each call and disposed when the using block
				// ends. A failure to resolve it is caught by the same handler as a query failure.
				using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
				{ 
					// Runs the assembled text as-is and maps each row of SELECT * onto the entity
					// type.
					results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HZ>(sbBulider.ToString());
				}
			}
			catch (Exception ex)
			{ 
                // Swallows the exception after logging it. The caller therefore gets the initial
                // empty list, which it cannot tell apart from a query that matched nothing.
                logger.Error("GetQP_TEST_RSLT_HZ 报错 : ",ex);
			}
			return results;
		}
        /// <summary>
        /// Returns HA result rows for samples of plates with TEST_KND='0' that also match the
        /// appended fragment.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HA> GetQP_TEST_RSLT_HA_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HA> results = new List<IpdPs.QP_TEST_RSLT_HA>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HA ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            // Fixed condition shared by all *_SLAB methods. The caller's fragment follows on the
            // next line, so it must begin with AND or OR.
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Only this method skips the query when the fragment is null or empty. With no
                    // fragment it returns the empty list instead of HA rows for every TEST_KND='0'
                    // plate.
                    if (!string.IsNullOrEmpty(strWHerePlate))
                    {
                        results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HA>(sbBulider.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HA_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// Same subquery as the HA method, over the HB table. It has no empty-fragment guard, so an
        /// empty argument queries every plate with TEST_KND='0'.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HB> GetQP_TEST_RSLT_HB_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HB> results = new List<IpdPs.QP_TEST_RSLT_HB>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HB ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Runs even when strWHerePlate is empty; errors are logged below and yield the
                    // empty list.
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HB>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HB_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HC variant of the per-table lookup: identical subquery and error handling, differing
        /// only in the result table and entity type.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HC> results = new List<IpdPs.QP_TEST_RSLT_HC>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HC ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // As with HB, no guard on the fragment, so results depend entirely on what the
                    // caller appended after TEST_KND='0'.
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HC>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HC_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HD variant: selects HD rows for samples of TEST_KND='0' plates narrowed by the caller's
        /// fragment.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HD> results = new List<IpdPs.QP_TEST_RSLT_HD>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HD ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HD>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HD_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HE variant: same query shape; an exception leaves the returned list empty.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HE> results = new List<IpdPs.QP_TEST_RSLT_HE>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HE ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HE>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HE_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HF variant: the fragment is inserted inside the IN subquery, so it may reference
        /// GP_PLATE columns through the GP alias.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HF> results = new List<IpdPs.QP_TEST_RSLT_HF>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HF ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HF>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HF_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HJ variant: a fresh context is resolved and disposed for this single query.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HJ> results = new List<IpdPs.QP_TEST_RSLT_HJ>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HJ ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HJ>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HJ_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HK variant: returns HK rows whose SMP_NO appears in the selected plate set. Duplicate
        /// sample numbers are removed by DISTINCT before matching.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HK> results = new List<IpdPs.QP_TEST_RSLT_HK>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HK ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HK>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HK_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HM variant of the same lookup, with identical fragment rules.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HM> results = new List<IpdPs.QP_TEST_RSLT_HM>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HM ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HM>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HM_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HN variant; logs under its own method name on failure.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HN> results = new List<IpdPs.QP_TEST_RSLT_HN>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HN ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HN>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HN_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// HR variant; an empty fragment selects samples of all TEST_KND='0' plates.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HR> results = new List<IpdPs.QP_TEST_RSLT_HR>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HR ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HR>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HR_SLAB 报错 : ", ex);
            }
            return results;
        }
        /// <summary>
        /// Reads the same HZ table as GetQP_TEST_RSLT_HZ but selects plates only by TEST_KND='0'
        /// and the fragment. It applies none of the grade, ultrasonic, age, spec or length
        /// conditions, and does not add the fixed plate.
        /// </summary>
        public IList<IpdPs.QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ_SLAB(string strWHerePlate)
        {
            StringBuilder sbBulider = new StringBuilder();
            DataTable dt_plateQC = new DataTable();
            IList<IpdPs.QP_TEST_RSLT_HZ> results = new List<IpdPs.QP_TEST_RSLT_HZ>();
            sbBulider.AppendLine(@"SELECT* FROM TELMEREX.QP_TEST_RSLT_HZ ");
            sbBulider.AppendLine(@" WHERE SMP_NO IN");
            sbBulider.AppendLine(@"(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            sbBulider.AppendLine(@" WHERE TEST_KND='0'");
            sbBulider.AppendLine(strWHerePlate);
            sbBulider.AppendLine(@") ");


            try
            {
                using (IDbContext dataAccess = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Returns whatever rows match; with an empty fragment this is every HZ row
                    // tied to a TEST_KND='0' plate.
                    results = dataAccess.Query<IpdPs.QP_TEST_RSLT_HZ>(sbBulider.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure, the list initialised above is returned unchanged, and so is empty.
                logger.Error("GetQP_TEST_RSLT_HZ_SLAB 报错 : ", ex);
            }
            return results;
        }
    }
}
