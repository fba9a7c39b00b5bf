/*
 * Reads slab test results from the db_sur database: each method runs one query that returns every
 * row of its QP_TEST_RSLT table whose SMP_NO belongs to a GP_PLATE row with TEST_KND '0' that also
 * meets the caller's extra condition, and maps those rows to the matching entity. The methods
 * share one shape: the caller's strWHerePlate fragment is appended as is inside the subquery, a
 * fresh context is taken from ObjectContainer and disposed per call, and any exception is logged
 * and turns into an empty list.
 */
using dorrodor.IPD.Common;
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubService
    {
        /// <summary>
        /// 获取本地质量的化学成分
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HC> GetQP_TEST_RSLT_HC_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HC> Entitis = new List<QP_TEST_RSLT_HC>();
            // The finished text reads SELECT* FROM TELMEREX.QP_TEST_RSLT_HC WHERE SMP_NO IN
            // (SELECT DISTINCT GP.SMP_NO FROM TELMEREX.GP_PLATE GP WHERE TEST_KND='0', then the
            // fragment and a closing parenthesis, each piece on its own line.
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HC ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            // The fragment lands right after TEST_KND='0', so it must open with a connective such
            // as AND and may use the alias GP; " AND GP.PLATE_NO='P1'" narrows the result to that
            // plate's samples, while an empty fragment keeps every sample whose TEST_KND is '0'.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                // The context is resolved by the name db_sur on each call and disposed by the
                // using block before the list is returned.
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HC>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                // Failures in resolving the context, running the SQL or mapping rows all end here,
                // and the caller receives the empty list created above, the same value it gets
                // when no sample matches.
                logger.Error("GetQP_TEST_RSLT_HC_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的拉伸
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HD> GetQP_TEST_RSLT_HD_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HD> Entitis = new List<QP_TEST_RSLT_HD>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HD ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            // A null fragment is accepted, since StringBuilder.AppendLine(null) adds only the line
            // break, so the query then behaves as with an empty fragment.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Query maps the result columns onto QP_TEST_RSLT_HD; its list replaces the
                    // empty default only when the call completes.
                    Entitis = context.Query<QP_TEST_RSLT_HD>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HD_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的夏氏
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HE> GetQP_TEST_RSLT_HE_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HE> Entitis = new List<QP_TEST_RSLT_HE>();
            // SELECT* hands every column to Query, so a column added to the table reaches the
            // mapping without any change here.
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HE ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            // The fragment joins the TEST_KND test without brackets, so an OR in it needs brackets
            // of its own: " OR GP.PLATE_NO='P1'" would add that plate's samples of any test kind.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HE>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HE_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的夏氏*冲击实验结果报告信息
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HF> GetQP_TEST_RSLT_HF_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HF> Entitis = new List<QP_TEST_RSLT_HF>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HF ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            // DISTINCT only shortens the subquery's list; IN already ignores duplicates, so each
            // HF row appears once however many plates share its sample.
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HF>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HF_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的冷弯
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HJ> GetQP_TEST_RSLT_HJ_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HJ> Entitis = new List<QP_TEST_RSLT_HJ>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HJ ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            // Rows are picked by sample, not by plate, so a caller that needs plate-level results
            // has to match them back to plates through GP_PLATE's SMP_NO.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HJ>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HJ_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的硬度
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HK> GetQP_TEST_RSLT_HK_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HK> Entitis = new List<QP_TEST_RSLT_HK>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HK ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            // A GP_PLATE row whose SMP_NO is NULL adds nothing, since IN compares by equality and
            // NULL equals nothing.
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HK>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HK_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的晶粒度
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HM> GetQP_TEST_RSLT_HM_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HM> Entitis = new List<QP_TEST_RSLT_HM>();
            // The table after FROM and the type argument to Query must name the same table, since
            // only the query text differs between these methods and the type decides how the rows
            // are mapped.
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HM ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HM>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HM_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的非金属夹杂物
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HN> GetQP_TEST_RSLT_HN_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            // Entitis starts as an empty List so the error path never returns null.
            IList<QP_TEST_RSLT_HN> Entitis = new List<QP_TEST_RSLT_HN>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HN ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HN>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception object is passed along with the method name, so the stack trace of
                // the failed query reaches the log.
                logger.Error("GetQP_TEST_RSLT_HN_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的带状组织
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HR> GetQP_TEST_RSLT_HR_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HR> Entitis = new List<QP_TEST_RSLT_HR>();
            // The query has no ORDER BY, so row order is whatever the database returns.
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HR ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HR>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HR_SLAB 报错 : ", ex);
            }
            return Entitis;

        }
        /// <summary>
        /// 获取本地质量的其它力学性能
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_TEST_RSLT_HZ> GetQP_TEST_RSLT_HZ_SLAB(string strWHerePlate)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable();
            IList<QP_TEST_RSLT_HZ> Entitis = new List<QP_TEST_RSLT_HZ>();
            strSQL.AppendLine("SELECT* FROM TELMEREX.QP_TEST_RSLT_HZ ");
            strSQL.AppendLine(" WHERE SMP_NO IN");
            strSQL.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM TELMEREX.GP_PLATE GP");
            strSQL.AppendLine(" WHERE TEST_KND='0'");
            strSQL.AppendLine(strWHerePlate);
            strSQL.AppendLine(") ");
            try
            {
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    Entitis = context.Query<QP_TEST_RSLT_HZ>(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetQP_TEST_RSLT_HZ_SLAB 报错 : ", ex);
            }
            // Callers get the rows found, an empty list when no sample matches, or the same empty
            // list after a logged failure.
            return Entitis;

        }
    }
}
