/*
 * Queries pending SUPERSEDE rows and archived SUPERSEDE_HISTORY rows, and confirms a pending row
 * by writing a TBDIPDO row, deleting the SUPERSEDE row and adding it to history. Each public
 * method returns a RequestEntity with code "1" when the database work succeeds, even when nothing
 * is found, and code "0" with a logged error when an exception is caught. Text filters are added
 * to the SQL as LIKE clauses, with single quotes doubled by EscapeSqlText. The confirmation holds
 * LOCK and runs inside one transaction, so its three writes commit together or are all rolled
 * back.
 */
using System;
using System.Data;
using System.Text;
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IPD_PS.QueryArgs;
using dorrodor.IPD.Entity.IPD_PS.RequestArgs;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Service.IPD_PS;
using Newtonsoft.Json;
using SOA.Objects;
using SOA.Persistent;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// surplusMaterial查询
        /// </summary>
        public RequestEntity GetSurplusMaterials(string strWHerePlate, string strNotinPlate)
        {
            RequestEntity model = new RequestEntity();
            StringBuilder strSql = new StringBuilder();
            DataTable dataTable = new DataTable();
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    // Both plate arguments go unchanged to SerSurMatSubService.GetAllMat, which
                    // builds the result. Any exception it throws becomes code "0" with the
                    // database error message.
                    model.data = SerSurMatSubService.GetAllMat(strWHerePlate, strNotinPlate);
                    model.msg = "操作成功！";
                    model.code = "1";
                }
            }
            catch (Exception e)
            {
                model.msg = "数据库错误！";
                model.code = "0";
                logger.Error("GetSurplusMaterials 报错 : ", e);
            }
            return model;
        }

        /// <summary>
        /// 查询SUPERSEDE数据
        /// </summary>
        public RequestEntity GetSupersede(SupersedeQueryArgs queryArgs)
        {
            RequestEntity model = new RequestEntity();
            StringBuilder strSql = new StringBuilder();
            DataTable dataTable = new DataTable();
            // "WHERE 1=1" lets every optional filter start with AND. With null or blank arguments,
            // no filter is added and the whole SUPERSEDE table is returned.
            strSql.AppendLine("SELECT  *    FROM   SUPERSEDE  sur WHERE 1=1 ");

            if (queryArgs != null)
            {
                if (!string.IsNullOrWhiteSpace(queryArgs.APLY_STDSPEC))
                    strSql.AppendLine(" AND sur.APLY_STDSPEC LIKE '%" + EscapeSqlText(queryArgs.APLY_STDSPEC) + "%'");

                // The thickness bounds are inclusive and are added without quotes. A bound is
                // added only when Common.CommonUtils.IsNumber accepts it and is skipped otherwise.
                // For example, START_THK "10" and END_THK "20" add THK >= 10 and THK <= 20.
                if (!string.IsNullOrWhiteSpace(queryArgs.START_THK) && Common.CommonUtils.IsNumber(queryArgs.START_THK))
                    strSql.AppendLine(" AND sur.THK  >=" + queryArgs.START_THK);

                if (!string.IsNullOrWhiteSpace(queryArgs.END_THK) && Common.CommonUtils.IsNumber(queryArgs.END_THK))
                    strSql.AppendLine(" AND sur.THK  <=" + queryArgs.END_THK);

                if (!string.IsNullOrWhiteSpace(queryArgs.PLATE_NO))
                    strSql.AppendLine(" AND sur.PLATE_NO LIKE '%" + EscapeSqlText(queryArgs.PLATE_NO) + "%'");

                if (!string.IsNullOrWhiteSpace(queryArgs.STLGRD))
                    strSql.AppendLine(" AND sur.STLGRD LIKE '%" + EscapeSqlText(queryArgs.STLGRD) + "%'");
            }
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {

                    // The same query runs twice. dataTable only decides the message, and
                    // model.data holds the second, separate result.
                    dataTable = dbContext.Query(strSql.ToString());
                    model.data = dbContext.Query(strSql.ToString());

                    // An empty result keeps code "1". Only the message tells callers that nothing
                    // matched.
                    if (dataTable.Rows.Count > 0)
                    {
                        model.msg = "操作成功！";
                        model.code = "1";
                    }
                    else
                    {
                        model.msg = "未找到查询所需数据！";
                        model.code = "1";
                    }
                }
            }
            catch (Exception e)
            {
                model.msg = "数据库错误！";
                model.code = "0";
                logger.Error("GetSupersede 报错", e);
            }
            return model;
        }
        /// <summary>
        /// 删除勾选数据,流转到历史表，新增TBDIPDO
        /// </summary>
        ///  1,删除SUPERSEDE,2,新增SUPERSEDE_HITORY,3,新增tbdipdo
        public RequestEntity DelSupAddSupersedeConfiram(SupersedeRequestArgs delAddModel)
        {
            // Requests that share LOCK run one at a time, so their read, inserts and delete of the
            // same ID cannot interleave.
            lock (LOCK)
            {
                RequestEntity model = new RequestEntity();
                DataTable dataTable = new DataTable();

                // The delete is keyed on ID together with plate, spec, order and order item. It is built
                // before the transaction, so its text depends only on the request.
                string strSql = string.Format(@"DELETE FROM SUPERSEDE WHERE ID = '{4}' AND PLATE_NO = '{0}' AND APLY_STDSPEC = '{1}' AND ORD_NO = '{2}' AND ORD_ITEM = '{3}'",
                    EscapeSqlText(delAddModel.PLATE_NO), EscapeSqlText(delAddModel.APLY_STDSPEC), EscapeSqlText(delAddModel.ORD_NO), EscapeSqlText(delAddModel.ORD_ITEM), EscapeSqlText(delAddModel.ID));

                SUPERSEDE_CONFIRAM confiramTemp = new SUPERSEDE_CONFIRAM()
                {
                    PLATE_NO = delAddModel.PLATE_NO,
                    PROC_CD = delAddModel.PROC_CD,
                    ORD_NO = delAddModel.ORD_NO,
                    ORD_ITEM = delAddModel.ORD_ITEM,
                    INS_DATE = DateTime.Now.ToString("yyyyMMdd"),
                    INS_TIME = DateTime.Now.ToString("HHmmss"),
                    STATE = delAddModel.STATE,
                };
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    try
                    {
                        // The transaction starts before the read, so the archived copy and the
                        // TBDIPDO row come from the same row that is later deleted.
                        dbContext.BeginTransaction();
                        SUPERSEDE sup = new SUPERSEDE();
                        string strW = "SELECT * FROM SUPERSEDE WHERE ID ='" + EscapeSqlText(delAddModel.ID) + "'";
                        // The full row is read by ID alone. The history and TBDIPDO objects are
                        // built from this copy before the delete removes it.
                        sup = dbContext.QuerySingle<SUPERSEDE>(strW);
                        SUPERSEDE_HISTORY supHis = GetSupHis(sup);
                        //将修改完成的数据写到TBDIPDO，流转回IPD系统
                        TBDIPDO tbdipdo = GetTBDIBKDPDO(sup);
                        // TBDIPDO is inserted before the delete is checked. Every later rollback
                        // also undoes this insert.
                        dbContext.Insert(tbdipdo);
                        // A count of zero means no pending row matched the ID and the four keys. The whole
                        // transaction is then rolled back and nothing is archived.
                        if (dbContext.Execute(strSql) > 0)
                        {
                            // Commit happens only when the delete removed at least one row and the
                            // history insert reports a positive count. Otherwise the transaction
                            // rolls back and the TBDIPDO insert is lost too.
                            if (dbContext.Insert(supHis) > 0)
                            {
                                model.msg = "操作成功！";
                                model.code = "1";
                                dbContext.Commit();
                            }
                            else
                            {
                                model.msg = "操作失败！";
                                model.code = "0";
                                dbContext.Rollback();
                            }
                        }
                        else
                        {
                            model.msg = "操作失败！";
                            model.code = "0";
                            dbContext.Rollback();
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from the read, the object building or the writes lands
                        // here. The rollback discards every write in the transaction before code
                        // "0" is returned.
                        dbContext.Rollback();
                        model.msg = "数据库错误！";
                        model.code = "0";
                        logger.Error("DelSupAddSupersedeConfiram 报错",e);
                    }
                }
                return model;
            }
        }

        /// <summary>
        /// 查询SUPERSEDE_HISTORY数据
        /// </summary>
        public RequestEntity GetSupersedeConfiram(SupersedeConfiramQueryArgs queryArgs)
        {
            RequestEntity model = new RequestEntity();
            StringBuilder strSql = new StringBuilder();
            DataTable dataTable = new DataTable();
            // Same pattern as GetSupersede: with no filters set, every SUPERSEDE_HISTORY row is
            // returned.
            strSql.AppendLine("SELECT * FROM SUPERSEDE_HISTORY WHERE 1 = 1 ");

            if (queryArgs != null)
            {
                // Spaces are removed from both the stored plate number and the search text before
                // matching. For example, searching "AB 12" becomes '%AB12%', so a stored "A B12"
                // (compared as "AB12") still matches.
                if (!string.IsNullOrWhiteSpace(queryArgs.PLATE_NO))
                    strSql.AppendLine(" AND TRIM(REPLACE(PLATE_NO,' ','')) LIKE TRIM(REPLACE('%" + EscapeSqlText(queryArgs.PLATE_NO) + "%',' ',''))");

                if (!string.IsNullOrWhiteSpace(queryArgs.PROC_CD))
                    strSql.AppendLine(" AND PROC_CD LIKE '%" + EscapeSqlText(queryArgs.PROC_CD) + "%'");

                if (!string.IsNullOrWhiteSpace(queryArgs.ORD_NO))
                    strSql.AppendLine(" AND ORD_NO LIKE '%" + EscapeSqlText(queryArgs.ORD_NO) + "%'");

                if (!string.IsNullOrWhiteSpace(queryArgs.ORD_ITEM))
                    strSql.AppendLine(" AND ORD_ITEM LIKE '%" + EscapeSqlText(queryArgs.ORD_ITEM) + "%'");
            }
            try
            {
                using (var dbContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    dataTable = dbContext.Query(strSql.ToString());
                    // Unlike GetSupersede, model.data here is a typed SUPERSEDE_HISTORY result.
                    // The DataTable from the first run only sets the message.
                    model.data = dbContext.Query<SUPERSEDE_HISTORY>(strSql.ToString());

                    if (dataTable.Rows.Count > 0)
                    {
                        model.msg = "操作成功！";
                        model.code = "1";
                    }
                    else
                    {
                        model.msg = "未找到查询所需数据！";
                        model.code = "1";
                    }
                }
            }
            catch (Exception e)
            {
                model.msg = "数据库错误！";
                model.code = "0";
                logger.Error("GetSupersedeConfiram 报错", e);
            }
            return model;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Convert.ToString turns a null object into an empty string, so a null filter value
            // adds an empty quoted value rather than throwing.
            string text = Convert.ToString(value);
            // Only single quotes are doubled, so "O'NEIL" becomes "O''NEIL". The characters % and
            // _ pass through unchanged and still act as LIKE wildcards.
            return text == null ? string.Empty : text.Replace("'", "''");
        }
    }
}
