/*
 * Reads plate, slab, chemistry, test, standard and code-table rows with raw SQL, and writes
 * substitution results and related records back. Each read builds its SQL in a StringBuilder and
 * runs it on an IDbContext taken from ObjectContainer: "db_sur" for the TELMEREX material tables
 * and "db" for code tables, history and all writes. If a read throws, it logs the error and
 * returns the empty list or new object it started with, so callers see a failure as "no rows".
 * Writes that must succeed together run in one explicit transaction and commit only if every step
 * affects a row. Values placed inside quotes go through EscapeSqlLiteral, while strWHerePlate
 * fragments are appended to the query text as given.
 */
using Newtonsoft.Json;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using dorrodor.IPD.Entity.IpdPs;
using dorrodor.IPD.Entity.IPD_PS;
using log4net;

namespace dorrodor.IPD.Service.IPD_PS
{
    /// <summary>
    /// 钢板物料与替代数据服务
    /// </summary>
    public partial class SurMatSubService
    {
        /// <summary>
        /// 获取物料数据QP_CHEM_RSLT_FP
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<QP_CHEM_RSLT_FP> GetQP_CHEM_RSLT_FP(string strWHerePlate)
        {
            StringBuilder sb = new StringBuilder();

            DataTable dtConnect = new DataTable();
          
            // Returned unchanged as an empty list when the query throws.
            IList<QP_CHEM_RSLT_FP> qPs = new List<QP_CHEM_RSLT_FP>();

            // Chemistry rows are matched by the first eight characters of SMP_NO against the
            // HEAT_NO of slabs that belong to qualifying plates, through two nested IN subqueries.
            sb.AppendLine("          SELECT * FROM TELMEREX.QP_CHEM_RSLT_FP WHERE substr(SMP_NO,1,8)  IN                                                                                                  ");
            sb.AppendLine("    (SELECT DISTINCT HEAT_NO FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                                                                                                            ");
            sb.AppendLine("    (SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                                                                                                     ");
            sb.AppendLine("	LEFT JOIN TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO                                                                                                            ");
            // R merges the mill end dates from GP_ROLLINGW and GP_ROLLING, and UNION drops
            // duplicate pairs. It joins on the first ten characters of PLATE_NO, so each plate
            // finds its slab's rolling record in either table.
            sb.AppendLine("	LEFT JOIN (SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLINGW UNION SELECT SLAB_NO,MILL_END_DATE from TELMEREX.GP_ROLLING) R  ON substr(GP.PLATE_NO,1,10)=R.SLAB_NO          ");
            // The 1=1 lets every later condition, including the appended fragment, start with AND.
            sb.AppendLine("	WHERE 1=1                                                                                                                                                                  ");
            sb.AppendLine("	AND GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                                                                   ");
            // A plate passes only if some WHEN branch gives 1; ELSE 0 drops it. For example, an
            // XAC plate needs PROD_GRD 1 and SURF_GRD 1 unless the C3 or ultrasonic branch admits
            // it.
            sb.AppendLine("	AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                                                                        ");
            sb.AppendLine("	WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                                                                       ");
            sb.AppendLine("	WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                                                                       ");
            sb.AppendLine("	WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                                                                                                                       ");
            sb.AppendLine("	WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                      ");
            // An ultrasonic result of 'N' with UST_DEC_FP_1 'Y' admits surface grades 1, 2 and 4
            // whatever the process code. Plates with no GP_USTRESULT row get nulls from the LEFT
            // JOIN and fail this branch.
            sb.AppendLine("	WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                              ");
            // In this second CASE, only XAC plates with PRICE_GRD 2 face an age limit: at most six
            // whole months since MILL_END_DATE. A null or missing mill end date makes
            // months_between null, so that branch fails and only the later branches can admit the
            // plate.
            sb.AppendLine("	AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '2' AND trunc(months_between(sysdate,to_date(R.MILL_END_DATE,'yyyymmdd hh24:mi:ss'))) <='6' THEN 1                      ");
            sb.AppendLine("	WHEN GP.proc_cd <> 'XAC'  THEN 1                                                                                                                                           ");
            sb.AppendLine("	WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD = '1'   THEN 1                                                                                                                    ");
            sb.AppendLine("	WHEN GP.proc_cd = 'XAC' AND GP.PRICE_GRD is null  THEN 1                                                                                                                   ");
            sb.AppendLine("	WHEN GP.PROD_GRD = '2' AND GP.SURF_GRD = '2' AND  GP.PLT='C3'  THEN 1                                                                                                      ");
            sb.AppendLine("	WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                              ");
            // Plates whose applied spec contains NG-XY anywhere are excluded.
            sb.AppendLine("	AND GP.APLY_STDSPEC  NOT LIKE '%NG-XY%'                                                                                                                                    ");
            sb.AppendLine("	AND GP.Len <50000                                                                                                                                                          ");
            // The caller's fragment goes inside the innermost subquery, so it filters GP_PLATE
            // rows and may use the GP, UST and R aliases. It must be empty or a complete condition
            // that begins with AND.
            sb.AppendLine(strWHerePlate);
            sb.AppendLine("    )                                                                                                           ");
            // Closes the FP_SLAB subquery and then the outer IN.
            sb.AppendLine("    )  ");

            try
            {
                // The context is disposed after each call, so every read opens its own connection
                // scope.
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    qPs = db.Query<QP_CHEM_RSLT_FP>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                // The exception is logged, not rethrown, so the empty list above is returned.
                logger.Error("GetQP_CHEM_RSLT_FP 报错 : ", error);
            }


            return qPs;
        }


        /// <summary>
        /// 获取物料数据FPSlab
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<FP_SLAB> GetHeat(string strWHerePlate)
        {
            StringBuilder sb = new StringBuilder();
       
            DataTable dtConnect = new DataTable();
      
            IList<FP_SLAB> qPs = new List<FP_SLAB>();

            // Returns the FP_SLAB rows of qualifying plates. The plate filter is narrower than in
            // GetQP_CHEM_RSLT_FP: it has no C3 branch, no price-grade or age CASE, and no
            // spec-name or length limits.
            sb.AppendLine("SELECT* FROM TELMEREX.FP_SLAB WHERE SLAB_NO IN                                        ");
            sb.AppendLine("(SELECT DISTINCT  GP.SLAB_NO FROM TELMEREX.GP_PLATE GP                                ");
            sb.AppendLine(" LEFT JOIN   TELMEREX.GP_USTRESULT  UST ON UST.PLATE_NO = GP.PLATE_NO             ");
            sb.AppendLine(" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl='2'                     ");
            sb.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                                           ");
            sb.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sb.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1                              ");
            sb.AppendLine("WHEN UST.UST_DEC = 'N' and  UST.UST_DEC_FP_1 = 'Y' AND (GP.SURF_GRD = '1' OR GP.SURF_GRD = '2' OR GP.SURF_GRD = '4')  THEN 1  ELSE 0 END) = 1                             ");
            // The fragment can use only the GP and UST aliases here, because this query has no
            // rolling join.
            sb.AppendLine(strWHerePlate);
            sb.AppendLine(")                                                                                  ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    qPs = db.Query<FP_SLAB>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetChemistry 报错 : ", error);
            }


            return qPs;
        }


        /// <summary>
        /// 获取物料数据来自GPPlate
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public GP_PLATE GetPlate(string strWHerePlate)
        {
            StringBuilder sb = new StringBuilder();
          
            // A new, empty GP_PLATE is returned if the query throws.
            GP_PLATE qPs = new GP_PLATE();

            // The plate number is escaped and quoted, so a value such as A'1 becomes 'A''1' in the
            // SQL.
            sb.AppendFormat("SELECT * FROM TELMEREX.GP_PLATE WHERE PLATE_NO ='{0}'", EscapeSqlLiteral(strWHerePlate));
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    qPs = db.QuerySingle<GP_PLATE>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetPlate 报错 : ", error);
            }


            return qPs;
        }


        /// <summary>
        /// 获取物料数据QP_STD_HEAD
        /// </summary>
        /// <returns></returns>
        public IList<QP_STD_HEAD> GetQP_STD_HEAD()
        {
            StringBuilder sb = new StringBuilder();
            IList<QP_STD_HEAD> qPs = new List<QP_STD_HEAD>();

            // Only standards with CERT_TYPE 'S' are loaded.
            sb.AppendLine("SELECT * from TELMEREX.QP_STD_HEAD where CERT_TYPE ='S'");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    qPs = db.Query<QP_STD_HEAD>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetQP_STD_HEAD 报错 : ", error);
            }

            return qPs;
        }

        /// <summary>
        /// 获取物料数据
        /// </summary>
        /// <returns></returns>
        public IList<TELMEREX_ZP_CD> GetZP_CD_CD()
        {
            StringBuilder sb = new StringBuilder();
            IList<TELMEREX_ZP_CD> qPs = new List<TELMEREX_ZP_CD>();

            // Loads the code-table rows of group Q0052 from the TELMEREX schema.
            sb.AppendLine("SELECT T.* FROM TELMEREX.ZP_CD T WHERE T.CD_MANA_NO IN ('Q0052')");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    qPs = db.Query<TELMEREX_ZP_CD>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetZP_CD_CD 报错 : ", error);
            }

            return qPs;
        }


        /// <summary>
        /// 获取数据:QP_QLTY_MATR
        /// </summary>
        /// <returns></returns>
        public IList<QP_QLTY_MATR> GetQP_QLTY_MATR()
        {
            StringBuilder sbPlateList = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<QP_QLTY_MATR> lstEPRequestDM = new List<QP_QLTY_MATR>();
            // Orders are matched on a joined key of ORD_NO, '-' and ORD_ITEM. For example, order
            // A1 item 02 matches the key 'A1-02'.
            sbPlateList.AppendLine("SELECT* from QP_QLTY_MATR where(ORD_NO || '-' || ORD_ITEM)  IN(");
            sbPlateList.AppendLine("SELECT");
            sbPlateList.AppendLine("TO_CHAR(BOI.ORD_NO) || '-' || TO_CHAR(BOI.ORD_ITEM)");
            sbPlateList.AppendLine("FROM cp_prc CPP                                                                                                                ");
            sbPlateList.AppendLine("INNER  JOIN                                                                                                                    ");
            sbPlateList.AppendLine("BP_ORDER_ITEM boi                                                                                                              ");
            sbPlateList.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                                                                                                     ");
            sbPlateList.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                                                                                                ");
            // These join conditions drop items with a zero dimension, which keeps the divisor in
            // the weight test below non-zero.
            sbPlateList.AppendLine("AND BOI.ORD_WID <> 0                                                                                                           ");
            sbPlateList.AppendLine("AND BOI.ORD_LEN <> 0                                                                                                           ");
            sbPlateList.AppendLine("AND BOI.ORD_THK <> 0                                                                                                           ");
            // Divides the remaining weight by one plate's weight in tonnes, converting each
            // dimension from mm to m and using density 7.85. Example: 2000 x 10000 x 20 mm gives 2
            // x 10 x 0.02 = 0.4 m3, times 7.85 is 3.14 t, so more than 3.14 t must remain.
            sbPlateList.AppendLine("WHERE   CPP.ORD_REM_WGT / (((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85) > 1");
            sbPlateList.AppendLine("AND boi.PROD_CD = 'PP'       ");
            sbPlateList.AppendLine("AND boi.REC_STS = '2'        ");
            sbPlateList.AppendLine("and boi.ORD_STS IN('E', 'D') ");
            sbPlateList.AppendLine("AND boi.ord_knd IN('A')      ");
            // AND binds tighter than OR, so an item that fails the weight, product, status or kind
            // conditions is still selected when it has at least one matching slab request row
            // whose header has REC_STS '1'. The inner join conditions above still apply.
            sbPlateList.AppendLine("OR (SELECT COUNT( A.REQ_SEQ_NO)");
            sbPlateList.AppendLine("  FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B");
            sbPlateList.AppendLine(" WHERE");
            sbPlateList.AppendLine(" 1 = 1 AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM=BOI.ORD_ITEM ");
            // BLOCK_SEQ and SEQ are compared as strings, so '01' and above pass.
            sbPlateList.AppendLine(" AND A.BLOCK_SEQ >= '01'");
            sbPlateList.AppendLine("   AND A.SEQ >= '01'");
            sbPlateList.AppendLine("   And B.REQ_SEQ_NO = A.REQ_SEQ_NO");
            sbPlateList.AppendLine("   AND B.REC_STS = '1') > 0 ");

            sbPlateList.AppendLine(")");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    lstEPRequestDM = db.Query<QP_QLTY_MATR>(sbPlateList.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetChemistry 报错 : ", error);
            }

            return lstEPRequestDM;
        }

        /// <summary>
        /// 获取数据:QP_TEST_RSLT
        /// </summary>
        /// <returns></returns>
        public IList<QP_TEST_RSLT> GetQP_TEST_RSLT()
        {
            StringBuilder sbPlateList = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<QP_TEST_RSLT> lstQP_TEST_RSLT = new List<QP_TEST_RSLT>();
            // Test results are matched through each qualifying plate's SMP_NO. Here QAB plates are
            // admitted by PROD_GRD 1, and there is no ultrasonic join and no ord_fl condition.
            sbPlateList.AppendLine("SELECT * FROM QP_TEST_RSLT WHERE SMP_NO IN                                                                                                           ");
            sbPlateList.AppendLine("(SELECT DISTINCT  GP.SMP_NO FROM GP_PLATE GP                                                                                                                    ");
            sbPlateList.AppendLine("WHERE proc_cd IN('DZB','DZE','QAB','XAC') AND PROD_CD = 'PP' AND REC_STS = '2'       ");
            sbPlateList.AppendLine("AND(CASE WHEN proc_cd = 'XAC' AND PROD_GRD = '1' AND SURF_GRD = '1' THEN 1           ");
            sbPlateList.AppendLine("WHEN proc_cd = 'QAB' AND  PROD_GRD = '1' THEN 1                                                                                                                  ");
            sbPlateList.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            sbPlateList.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            sbPlateList.AppendLine(")                                                                                                                                                                ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    lstQP_TEST_RSLT = db.Query<QP_TEST_RSLT>(sbPlateList.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetChemistry 报错 : ", error);
            }

            return lstQP_TEST_RSLT;
        }


        /// <summary>
        /// 获取优先级
        /// </summary>
        /// <returns></returns>
        public IList<ZP_CD> GetZP_CD()
        {
            StringBuilder sbPlateList = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<ZP_CD> zp_Cds = new List<ZP_CD>();
            // Loads code group G0099 from the "db" connection, not from "db_sur".
            sbPlateList.AppendLine("select * from ZP_CD where cd_mana_no='G0099' ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    zp_Cds = db.Query<ZP_CD>(sbPlateList.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetZP_CD 报错 : ", error);
            }

            return zp_Cds;
        }

        /// <summary>
        /// 获取替代预警
        /// </summary>
        /// <returns></returns>
        public IList<ZP_CD> GetDZBWar()
        {
            StringBuilder sbPlateList = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<ZP_CD> zp_Cds = new List<ZP_CD>();
            // Loads code group WLCK.
            sbPlateList.AppendLine("select * from ZP_CD where cd_mana_no='WLCK' ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    zp_Cds = db.Query<ZP_CD>(sbPlateList.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetZP_CD 报错 : ", error);
            }

            return zp_Cds;
        }

        /// <summary>
        /// 获取显示在预警
        /// </summary>
        /// <returns></returns>
        public IList<ZP_CD> GetRCLLW()
        {
            StringBuilder sbPlateList = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<ZP_CD> zp_Cds = new List<ZP_CD>();
            // Loads code group RCLLW.
            sbPlateList.AppendLine("select * from ZP_CD where cd_mana_no='RCLLW' ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    zp_Cds = db.Query<ZP_CD>(sbPlateList.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetRCLLW 报错 : ", error);
            }

            return zp_Cds;
        }

        /// <summary>
        /// 获取厚度精度
        /// </summary>
        /// <returns></returns>
        public IList<THK_TOLER_INTER> GetGCJJ()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<THK_TOLER_INTER> tHK_TOLER_INTER = new List<THK_TOLER_INTER>();
            // Loads every row of THK_TOLER_INTER with no filter.
            sb.AppendLine(" SELECT * from THK_TOLER_INTER  ");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    tHK_TOLER_INTER = db.Query<THK_TOLER_INTER>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetGCJJ 报错 : ", error);
            }

            return tHK_TOLER_INTER;
        }

        /// <summary>
        /// 获取取替代数据
        /// </summary>
        /// <returns></returns>
        public IList<SUPERSEDE_HISTORY> GetHistory()
        {
            StringBuilder sb = new StringBuilder();
            DataTable dtConnect = new DataTable();
            IList<SUPERSEDE_HISTORY> sUPERSEDE_HISTORYs = new List<SUPERSEDE_HISTORY>();
            sb.AppendLine("SELECT * FROM SUPERSEDE_HISTORY WHERE 1=1 ");
            // Keeps history whose SUB_DATE text, parsed as yyyy-mm-dd hh24:mi:ss, is later than
            // two hours before this process's local clock. At 14:30:00 the cutoff is 12:30:00 the
            // same day. Any SUB_DATE in another format makes to_date fail, and the method then
            // returns an empty list.
            sb.AppendLine(" and to_date(SUB_DATE ,'yyyy-mm-dd hh24:mi:ss') > to_date('" + DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss')");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    sUPERSEDE_HISTORYs = db.Query<SUPERSEDE_HISTORY>(sb.ToString());

                }
            }
            catch (Exception error)
            {
                logger.Error("GetPlate 报错 : ", error);
            }

            return sUPERSEDE_HISTORYs;
        }

        /// <summary>
        /// 更新TB_PLATE_MANUAL的RETURN_RESULTS
        /// </summary>
        /// <param name="ltManual"></param>
        public void UpdateManual(IList<TB_PLATE_MANUAL> ltManual)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    string insDate = DateTime.Now.ToString("yyyyMMdd");
                    string insTime = DateTime.Now.ToString("HHmmss");
                    // All updates share one transaction, so the batch is applied in full or not at
                    // all.
                    db.BeginTransaction();
                    bool isSuccess = true;
                    foreach (TB_PLATE_MANUAL updateModel in ltManual)
                    {
                        // Each row is updated by plate number, order number and order item, with
                        // all four values escaped.
                        string strUpdateSql = string.Format(@"Update TB_PLATE_MANUAL Set RETURN_RESULTS = '{0}' WHERE PLATE_NO = '{1}' AND ORD_NO = '{2}' AND ORD_ITEM = '{3}'", EscapeSqlLiteral(updateModel.RETURN_RESULTS), EscapeSqlLiteral(updateModel.PLATE_NO), EscapeSqlLiteral(updateModel.ORD_NO), EscapeSqlLiteral(updateModel.ORD_ITEM));
                        // An update that matches no row stops the loop, and the rollback below
                        // also undoes the updates already run.
                        if (db.Execute(strUpdateSql) == 0)
                        {
                            isSuccess = false;
                            break;
                        }
                    }
                    if (isSuccess)
                    {
                        db.Commit();
                    }
                    else
                    {

                        db.Rollback();
                    }
                }
                catch (Exception error)
                {
                    // Any exception rolls back the whole batch and is only logged; the caller is
                    // not told.
                    db.Rollback();
                    logger.Error("UpdateManual 报错", error);
                }
            }
        }


        /// <summary>
        /// 保存替代记录SaveSupersede
        /// </summary>
        /// <param name="ltSup"></param>
        /// <param name="ltsupOrd"></param>
        /// <param name="gTEMP_DATA"></param>
        public void SaveSupersede(IList<SUPERSEDE> ltSup, IList<SUPERSEDE_ORDER> ltsupOrd, IList<TEMP_DATA> gTEMP_DATA)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    // The inserts, the per-plate deletes and the history inserts below all share
                    // this transaction.
                    db.BeginTransaction();
                    // Inserting all SUPERSEDE and SUPERSEDE_ORDER rows first means a failure for
                    // any later plate also rolls these inserts back.
                    db.Insert(ltSup);
                    db.Insert(ltsupOrd);
                    bool isSuccess = true;
                    foreach (SUPERSEDE delAddModel in ltSup)
                    {
                        // The delete matches plate, applied spec, order number and item, so it
                        // removes the row just inserted for this plate and any earlier row with
                        // the same keys.
                        string delSql = string.Format(@"DELETE FROM SUPERSEDE WHERE PLATE_NO = '{0}' AND APLY_STDSPEC = '{1}' AND ORD_NO = '{2}' AND ORD_ITEM = '{3}'", EscapeSqlLiteral(delAddModel.PLATE_NO), EscapeSqlLiteral(delAddModel.APLY_STDSPEC), EscapeSqlLiteral(delAddModel.ORD_NO), EscapeSqlLiteral(delAddModel.ORD_ITEM));

                        SUPERSEDE_CONFIRAM addConfirmModel = new SUPERSEDE_CONFIRAM
                        {
                            PLATE_NO = delAddModel.PLATE_NO,
                            PROC_CD = delAddModel.PROC_CD,
                            ORD_NO = delAddModel.ORD_NO,
                            ORD_ITEM = delAddModel.ORD_ITEM
                            ,
                            INS_DATE = DateTime.Now.ToString("yyyyMMdd"),
                            INS_TIME = DateTime.Now.ToString("HHmmss"),
                            STATE = "1",

                        };


                        // Finds the working row for this plate and order. If there is none, model
                        // is null, the IsWG check below throws, and the catch rolls back the whole
                        // save.
                        TEMP_DATA model = gTEMP_DATA.Where(p => p.PLATE_NO == delAddModel.PLATE_NO && p.ORD_NO == delAddModel.ORD_NO && p.ORD_ITEM == delAddModel.ORD_ITEM).FirstOrDefault();
                        SUPERSEDE supersedeModel = new SUPERSEDE();
                        // Reads back by plate number only, inside the same transaction, so the
                        // query sees the rows inserted above before they are deleted.
                        string strWhere = "SELECT * FROM SUPERSEDE WHERE PLATE_NO ='" + EscapeSqlLiteral(delAddModel.PLATE_NO) + "'";
                        supersedeModel = db.QuerySingle<SUPERSEDE>(strWhere);
                        // The history row is built from the row read back, before the delete
                        // removes it.
                        SUPERSEDE_HISTORY SUPERSEDE_HISTORY = GetSupHis(supersedeModel);

                        // When IsWG is "1", a REMA_LOC_WG record is written; any other value
                        // writes a TBDIPDO record. Both are built from the read-back row and the
                        // working row.
                        if (model.IsWG == "1")
                        {

                            REMA_LOC_WG datamodel = GetREMA_LOC_WG(supersedeModel, model);
                            db.Insert(datamodel);
                        }
                        else
                        {
                            TBDIPDO datamodel = GetTBDIBKDPDO(supersedeModel, model);
                            db.Insert(datamodel);
                        }

                        // A delete that removes nothing ends the loop, and the whole save is
                        // rolled back.
                        if (db.Execute(delSql) == 0)
                        {
                            isSuccess = false;
                            break;
                        }
                        // A failed history insert likewise rolls back every plate in the batch.
                        if (db.Insert(SUPERSEDE_HISTORY) == 0)
                        {
                            isSuccess = false;
                            break;
                        }


                        // Logged after this plate's steps succeed but before the commit, so a
                        // later plate's failure can still undo a plate logged here.
                        logger.InfoFormat("钢板号：{0}，订单号：{1}-{2},替代方式：{3}，替代成功", delAddModel.PLATE_NO, delAddModel.ORD_NO, delAddModel.ORD_ITEM, delAddModel.SUB_FULL);

                    }
                    if (isSuccess)
                    {
                        db.Commit();
                    }
                    else
                    {

                        db.Rollback();
                    }

                }
                catch (Exception error)
                {
                    db.Rollback();
                    logger.Error("DelSupAddSupersedeConfiram 报错", error);
                }

            }

        }

        public void deleteTBPLATESPE(List<TB_PLATE_SPE> delModel)
        {
            // One builder is reused for every plate, which is why it is cleared after each delete.
            StringBuilder sbUpdate = new StringBuilder();

            try
            {
                // No transaction is used: each delete stands alone, and a failure for one plate
                // does not undo the others.
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    foreach (TB_PLATE_SPE model in delModel)
                    {
                        try
                        {
                            sbUpdate.AppendLine("DELETE FROM TB_PLATE_SPE WHERE 1=1 ");
                            sbUpdate.AppendLine(string.Format(@"AND PLATE_NO = '{0}' ", EscapeSqlLiteral(model.PLATE_NO)));
                            db.Execute(sbUpdate.ToString());
                            // Without this reset, the next plate's SQL would be appended to the
                            // previous statement.
                            sbUpdate.Length = 0; //清空sb避免执行错误
                        }
                        catch
                        {
                            // The builder is also cleared on failure, so the next delete runs
                            // alone; the failed plate number is logged and the loop continues.
                            sbUpdate.Length = 0;
                            logger.Error("该条记录删除失败: " + model.PLATE_NO);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                logger.Error("DelTbPlateSpe 报错", error);
            }

        }


        /// <summary>
        /// SaveProcessData
        /// </summary>
        /// <param name="data"></param>
        public void SaveProcessData(TB_PROCESS_DATA data)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    // A single insert with no transaction; a failure is logged at Info level and
                    // not rethrown.
                    db.Insert(data);
                }
                catch (Exception error)
                {
                    logger.Info("替代确认错误信息：" + error.ToString());
                }

            }

        }

        /// <summary>
        /// InsertTB_PLATE_MANUAL
        /// </summary>
        /// <param name="data"></param>
        public void InsertTB_PLATE_MANUAL(IList<TB_PLATE_MANUAL> data)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    // Inserts the whole list in one call; errors are logged at Info level only.
                    db.Insert(data);
                }
                catch (Exception error)
                {
                    logger.Info("日志信息：" + error.ToString());
                }

            }

        }


        /// <summary>
        /// SaveTB_STOCK
        /// </summary>
        /// <param name="data"></param>
        public void SaveTB_STOCK(TB_STOCK data)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    // Same pattern as SaveProcessData: one insert, and errors are only logged.
                    db.Insert(data);
                }
                catch (Exception error)
                {
                    logger.Info("替代确认错误信息：" + error.ToString());
                }

            }

        }


        /// <summary>
        /// 保存测试数据
        /// </summary>
        /// <param name="ltSup"></param>
        /// <param name="ltsupOrd"></param>
        public void SaveSupersedetest(IList<GP_PLATE_TEST> ltSup, IList<BP_ORDER_ITEM_TEST> ltsupOrd)
        {
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                try
                {
                    db.BeginTransaction();
                    // Empty lists are skipped, so Insert is called only when there are rows.
                    if(ltSup.Count>0)
                    {
                        db.Insert(ltSup);
                    }
                   
                    if(ltsupOrd.Count>0)
                    {
                        db.Insert(ltsupOrd);
                    }
                    
                    bool isSuccess = true;
                    // The commit runs whenever both inserts finish without an exception, because
                    // isSuccess is never set to false here.
                    if (isSuccess)
                    {
                        db.Commit();
                    }
                    else
                    {

                        db.Rollback();
                    }

                }
                catch (Exception error)
                {
                    db.Rollback();
                    logger.Error("DelSupAddSupersedeConfiram 报错", error);
                }

            }

        }


        /// <summary>
        /// 改变特钢自动化相关字段的值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public void UpdateTbneword(IList<TB_NEW_ORD> list)
        {
            StringBuilder stringBuilder = new StringBuilder();

            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
            {
                // The transaction begins outside the try, so if BeginTransaction itself throws,
                // that error is not caught by this method.
                db.BeginTransaction();
                try
                {
                    bool isSuccess = true;
                    foreach (TB_NEW_ORD model in list)
                    {
                        StringBuilder sb = new StringBuilder();

                        // Only an exactly empty ORD_NO is skipped. A null ORD_NO still builds SQL:
                        // EscapeSqlLiteral returns null, which concatenates as nothing, so the
                        // condition becomes ORD_NO=''.
                        if (model.ORD_NO != string.Empty)
                        {
                            sb.AppendLine("UPDATE TB_NEW_ORD SET STATUS='0'");
                            sb.AppendLine("WHERE ORD_NO='" + EscapeSqlLiteral(model.ORD_NO) + "'");
                            sb.AppendLine("AND ORD_ITEM='" + EscapeSqlLiteral(model.ORD_ITEM) + "'");
                        }
                        //数据更新操作
                        if (model.ORD_NO != string.Empty && db.Execute(sb.ToString()) == 0)
                        {
                            isSuccess = false;
                        }
                    }
                    if (isSuccess)
                    {
                        db.Commit();
                    }
                    else
                    {
                        db.Rollback();
                    }
                }

                catch (Exception error)
                {
                    db.Rollback();
                    logger.Error("UpdateTbneword 报错", error);
                }
            }
        }



        /// <summary>
        /// Returns milliseconds since 1970-01-01 UTC as a decimal string; one second after the
        /// epoch gives "1000". Using UtcNow keeps the result independent of the local time zone.
        /// </summary>
        public static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalMilliseconds).ToString();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(object value)
        {
            // Null stays null, and string.Format renders it as empty, so a quoted '{0}' becomes
            // ''.
            if (value == null)
            {
                return null;
            }
            // Each single quote is doubled, so A'B becomes A''B and stays one SQL string literal.
            // Any other value is first turned into text by its ToString.
            return value.ToString().Replace("'", "''");
        }
    }
}
