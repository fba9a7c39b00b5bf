/*
 * Reads rows from a set of tables through database contexts that SOA.Objects.ObjectContainer
 * supplies under the keys "db" and "db_sur", and returns them as typed lists. Every method follows
 * one pattern: it builds SQL text in a StringBuilder, opens a context inside a using block, runs
 * Query<T> and returns the list. On any exception from the query it logs through the shared logger
 * field and returns null, so callers must treat null as failure and not as an empty result.
 * GetOrder also reads the class fields glstrOrdNo and glstrOrdItem, so these must be set before it
 * is called.
 */
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using SinglePlateHandle.Enity;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// 得到SUPERSEDE的数据
        /// </summary>
        /// <returns></returns>
        public IList<SUPERSEDE> GetUnConSUPERSEDE()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SUPERSEDE> iDataTable = null;
            try
            {
                // There is no WHERE clause, so every SUPERSEDE row is returned on each call.
                sbSql.AppendLine("SELECT *  FROM SUPERSEDE");

                // The using block disposes the context when the block exits, including when Query
                // throws, so no connection outlives the call.
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db"))
                {
                    iDataTable = oDbContext.Query<SUPERSEDE>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so iDataTable stays null and null is returned. A
                // caller that iterates the result without a null check fails only at that later
                // point.
                logger.Error("GetUnConSUPERSEDE 报错", ex);
            }
            return iDataTable;
        }

        /// <summary>
        /// 得到SUPERSEDE_HISTORY的数据
        /// </summary>
        /// <returns></returns>
        public IList<SUPERSEDE_HISTORY> GetUnConSUPERSEDEHIS()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SUPERSEDE_HISTORY> iDataTable = null;
            try
            {
                // The "where 1=1" lets each following line begin with "and" without a special case
                // for the first condition.
                sbSql.AppendLine("SELECT *  FROM SUPERSEDE_HISTORY where 1=1");
                // In SQL a comparison with NULL is never true, so rows whose HAN_RSL is NULL are
                // dropped along with rows equal to 'S'.
                sbSql.AppendLine(" and HAN_RSL <> 'S'");
                // SUB_DATE is text parsed by to_date, and the cutoff is the current local time
                // minus 12 hours, rendered by the default DateTime.ToString. That uses the current
                // culture, so its text must fit the 'yyyy-mm-dd hh24:mi:ss' mask or Oracle rejects
                // the query. The bound is inclusive (>=). Any stored SUB_DATE that does not fit
                // the mask also makes the query fail, which ends in the null return below.
                sbSql.AppendLine(" and to_date(SUB_DATE,'yyyy-mm-dd hh24:mi:ss') >= to_date('" + DateTime.Now.AddHours(-12).ToString() + "','yyyy-mm-dd hh24:mi:ss')");

                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db"))
                {
                    iDataTable = oDbContext.Query<SUPERSEDE_HISTORY>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // A failure here gives the same null return as GetUnConSUPERSEDE.
                logger.Error("GetUnConSUPERSEDE 报错", ex);
            }
            return iDataTable;
        }


        public IList<TB_STOCK> GetTB_STOCK()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SinglePlateHandle.Enity.TB_STOCK> iDataTable = null;
            try
            {
                sbSql.AppendLine("SELECT *  FROM TB_STOCK where 1=1");
                // Keeps rows whose STOCK_DATE text parses to a time strictly later than now minus
                // one day. A row stamped exactly at the cutoff is excluded, unlike the inclusive
                // bound in GetUnConSUPERSEDEHIS. The culture rule for the cutoff text applies here
                // too.
                sbSql.AppendLine(" and to_date(STOCK_DATE,'yyyy-mm-dd hh24:mi:ss') > to_date('" + DateTime.Now.AddDays(-1).ToString() + "','yyyy-mm-dd hh24:mi:ss')");
           
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db"))
                {
                    iDataTable = oDbContext.Query<SinglePlateHandle.Enity.TB_STOCK>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs and returns null on failure, as the other readers do.
                logger.Error("GetTB_STOCK 报错", ex);
            }
            return iDataTable;
        }


        public IList<TB_NEW_ORD> GetTB_NEW_ORD()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SinglePlateHandle.Enity.TB_NEW_ORD> iDataTable = null;
            try
            {
                sbSql.AppendLine("SELECT *  FROM TB_NEW_ORD where 1=1");
                // Only rows whose STATUS is exactly 'N' are returned. NULL statuses are excluded.
                sbSql.AppendLine(" and STATUS = 'N'");
                

                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db"))
                {
                    iDataTable = oDbContext.Query<SinglePlateHandle.Enity.TB_NEW_ORD>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_NEW_ORD 报错", ex);
            }
            return iDataTable;
        }



        public IList<ONWAY_PLA_FUNGIBLE_SPECI> GetONWAY_PLA_FUNGIBLE_SPECI()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SinglePlateHandle.Enity.ONWAY_PLA_FUNGIBLE_SPECI> iDataTable = null;
            try
            {
                // "where 1=1" with nothing after it returns the whole ONWAY_PLA_FUNGIBLE_SPECI
                // table.
                sbSql.AppendLine("SELECT *  FROM ONWAY_PLA_FUNGIBLE_SPECI where 1=1");
           
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db"))
                {
                    iDataTable = oDbContext.Query<SinglePlateHandle.Enity.ONWAY_PLA_FUNGIBLE_SPECI>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure the method returns null, like the other readers.
                logger.Error("GetUnConSUPERSEDE 报错", ex);
            }
            return iDataTable;
        }

        public IList<TB_STDSPEC> GetSTDSPEC_Only_One()
        {
            StringBuilder sbSql = new StringBuilder();
            IList<SinglePlateHandle.Enity.TB_STDSPEC> iDataTable = null;
            try
            {
                // '-90' is added to SYSDATE, so the cutoff is 90 days before now, formatted as
                // 'yyyyMMdd'. Oracle format masks ignore case, so MM still means the month.
                // CUST_DEL_TO_DATE is compared to that text as a string, which orders correctly
                // only for eight-digit year-month-day values. The GROUP BY and HAVING keep each
                // STDSPEC that appears on exactly one order-item row in the window. A spec used
                // twice is left out entirely.
                sbSql.AppendLine(" select STDSPEC from TELMEREX.BP_ORDER_ITEM boi  where boi.CUST_DEL_TO_DATE >" +
                    "  TO_CHAR(SYSdate + '-90' ,'yyyyMMdd') GROUP BY STDSPEC HAVING count(STDSPEC) =1");

                // This query and the two below go to the "db_sur" context and name the TELMEREX
                // schema explicitly. The earlier readers use "db".
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    // Only the STDSPEC column is selected, so that is the only column each
                    // TB_STDSPEC row receives from the query.
                    iDataTable = oDbContext.Query<SinglePlateHandle.Enity.TB_STDSPEC>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetSTDSPEC_Only_One 报错", ex);
            }
            return iDataTable;
        }


        /// <summary>
        /// Returns the candidate rows for the single order item held in glstrOrdNo and
        /// glstrOrdItem, with computed shortage figures. strWHereOrd, strSpecialOrd and str are raw
        /// SQL fragments. They are appended in that order, which differs from the parameter order,
        /// after the fixed conditions. Each must be empty or begin with its own connector such as
        /// AND. A null fragment adds only a line break.
        /// </summary>
        public IList<BP_ORDER_ITEM> GetOrder(string strWHereOrd,string str,string strSpecialOrd)
        {
            StringBuilder sbSql = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
            IList<BP_ORDER_ITEM> iDataTable =null;
            // Opens a derived table that closes at the final line. The outer SELECT then narrows
            // the inner result to the global order item.
            sbSql.AppendLine("  SELECT * from(");
            // The slab joins further down add no columns to the select list, so DISTINCT folds the
            // duplicate rows they produce back into one row per order item. It also removes rows
            // that are fully identical for any other reason.
            sbSql.AppendLine("  SELECT DISTINCT");
            // REMARK comes from the ORD_REMARK derived table joined below. It is NULL when neither
            // remark source has a row.
            sbSql.AppendLine("  ORD_REMARK.REMARK ,");
            sbSql.AppendLine("  BOI.ORD_NO, BOI.ORD_ITEM, QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX ,BOI.REC_STS, BOI.PLN_ORD, BOI.PLN_ORD_ITEM, BOI.ORD_STS, BOI.HOLD_FL, BOI.HOLD_DATE, BOI.HOLD_TIME, BOI.HOLD_EMP_ID                              ");
            sbSql.AppendLine(", BOI.CURRENCY, BOI.EXTRA_FL, BOI.DISCON_PRC, BOI.TOT_PRC, BOI.TRANS_PRC, BOI.EMP_ID, BOI.PROD_PRC, BOI.REG_DATE, BOI.REG_TIME, BOI.CONF_DATE                                ");
            sbSql.AppendLine(", BOI.CONF_TIME, BOI.CONF_EMP_ID, BOI.CUST_CD, BOI.ORD_CUST_CD, BOI.PROD_DGR, BOI.SALE_WAY, BOI.DEPT_CD, BOI.DEST_CD, BOI.DEST_DETAIL                                        ");
            sbSql.AppendLine(", BOI.ENDUSE_CD, BOI.STLGRD, BOI.PAYMENT_COND, BOI.DEL_COND, BOI.DEL_TOL_UNIT, BOI.DEL_TOL_MAX, BOI.DEL_TOL_MIN, BOI.WGT_UNIT, BOI.WGT_GRP                                   ");
            sbSql.AppendLine(", BOI.PROD_WGT, BOI.PROD_WGT_MIN, BOI.PROD_WGT_MAX, BOI.TOT_WGT, BOI.STDSPEC, BOI.STDSPEC_YY, BOI.ORD_SIZE, BOI.ORD_WID, BOI.ORD_LEN, BOI.ORD_THK                            ");
            sbSql.AppendLine(", BOI.INDIA, BOI.OUTDIA, BOI.CAN_FL, BOI.CAN_DATE, BOI.CAN_TIME, BOI.CAN_EMP_ID, BOI.MOD_FL, BOI.MOD_DATE, BOI.MOD_TIME, BOI.DEL_FR_DATE, BOI.DEL_TO_DATE                    ");
            sbSql.AppendLine(", BOI.CUST_DEL_FR_DATE, BOI.CUST_DEL_TO_DATE, BOI.ORD_PROD_END_DATE, BOI.ORD_PROD_END_TIME, BOI.ORD_SHIP_END_DATE, BOI.ORD_SHIP_END_TIME, BOI.ORD_ACCP_DATE                  ");
            sbSql.AppendLine(", BOI.ORD_ACCP_TIME, BOI.CUST_REQ_PLANT, BOI.TENT_REQ_PLANT, BOI.CONF_PLANT, BOI.CUST_SPEC_NO, BOI.MARKING_WAY, BOI.STAMP, BOI.TRANSP_WAY, BOI.ORD_KND                       ");
            sbSql.AppendLine(", BOI.TRIM_FL, BOI.URGNT_FL, BOI.UST_FL, BOI.PAYMENT_FL, BOI.PAYMENT_DATE, BOI.PAYMENT_TIME, BOI.PAYMENT_EMP_ID, BOI.PACK_WAY, BOI.PACK_WGT_MAX                              ");
            sbSql.AppendLine(", BOI.PACK_WGT_MIN, BOI.NUM_PROD, BOI.SALE_EMP_ID, BOI.END_CUST_CD, BOI.INSP_CD, BOI.DOME_FL, BOI.PROD_CD, BOI.PROD_THK_TGT, BOI.SIZE_KND, BOI.ORD_LEN_MIN                   ");
            sbSql.AppendLine(", BOI.ORD_LEN_MAX, BOI.MATR_FL, BOI.CONT_END_DATE, BOI.CONT_END_TIME, BOI.CONT_END_EMP_ID, BOI.VESSEL_NO, BOI.CUST_REQ_NO, BOI.COLOR_STROKE, BOI.RELEASE_DATE                ");
            sbSql.AppendLine(", BOI.RELEASE_TIME, BOI.RELEASE_EMP_ID, BOI.PLN_SMS_PLT, BOI.PLN_MILL_PLT, BOI.CFM_SMS_PLT, BOI.CFM_MILL_PLT, BOI.HTM_SHOT_BLAST                                             ");
            sbSql.AppendLine(", BOI.INS_DATE, BOI.INS_TIME, BOI.INS_EMPID, BOI.INS_PGMID, BOI.UPD_DATE, BOI.UPD_TIME, BOI.UPD_EMPID, BOI.UPD_PGMID, BOI.SEALMEMO                                           ");
            sbSql.AppendLine(", BOI.INSPUNITCODEA, BOI.INSPUNITCODEB, BOI.INSPUNITCODEC, BOI.PRODSPECNOA, BOI.PRODSPECNOB, BOI.PRODSPECNOC, BOI.PAINTNUM, BOI.LP_HD_THK, BOI.LP_MD_THK, BOI.LP_TL_THK      ");
            sbSql.AppendLine(", BOI.LP_LEN1, BOI.LP_LEN2, BOI.LP_LEN3, BOI.LP_LEN4, BOI.LP_LEN5, BOI.IMP_CONT, BOI.INSPECT_ORGAN, BOI.CONTRACT_NO, BOI.TRIAL_PRODUCT, BOI.TRIAL_NUM, BOI.TRIAL_STR         ");
            sbSql.AppendLine(", BOI.TRIAL_END, BOI.SIDEMARK, BOI.JIT_STRINGA, BOI.JIT_STRINGB, BOI.JIT_STRINGC, BOI.JITID, BOI.JIT_FLAG, BOI.QO_FL, BOI.SAMPLE_MEMO, BOI.SIZE_MEMO, BOI.PACK_MEMO          ");
            sbSql.AppendLine(", BOI.FLUSH_FL, BOI.APPOINT_PLT, BOI.MORD_DESIGN_WGT, BOI.MORD_FL, BOI.APPOINT_PLT_REASON, BOI.SURFACE_REQUESTS, BOI.STAMP_FL, BOI.UST_INSP_FL, BOI.SPRAY_FL                 ");
            sbSql.AppendLine(", BOI.BUFPOOL_CD, BOI.MULTI_INSP_FL, BOI.CONTRACT_DATE, BOI.DELIVERY_STATUS, BOI.CUST_CLASS, BOI.CUST_LEVEL, BOI.SPECIAL_OPR_REQ, BOI.WITNESS_CONTENT, BOI.COGGING_FLAG      ");
            sbSql.AppendLine(", BOI.STD_DET_CLASS_CD, BOI.STD_DET_CLASS_LVL, BOI.CERT_NOTE, BOI.INSPECT_FLAG, BOI.E2E_CUST, BOI.CUST_PURCHASE, BOI.GUID, BOI.NEW_CLASS_STATE, BOI.FACEPAINT                ");
            sbSql.AppendLine(", BOI.IS_JC, BOI.UST_JC, BOI.LEVEL_JM, BOI.ORDER_NOFH, BOI.ITEM_NOFH, BOI.ORDER_THK_JC, BOI.ORDER_THK_FC, BOI.TYPEFH, BOI.PRODTYPENO, BOI.STEEL_SPRAY                        ");
            sbSql.AppendLine(", BOI.STEEL_PACK, BOI.STEEL_SHOTBLAST, BOI.STEEL_SLOTEPROCESS, BOI.ORDERQTY, BOI.ORDER_CNT, BOI.DELIVERY_STATUS1, BOI.DELIVERY_STATUS2, BOI.DELIVERY_STATUS3                 ");
            sbSql.AppendLine(", BOI.SPECNOA, BOI.SPECNOB, BOI.SPECNOC, BOI.SPECNOA_YY, BOI.SPECNOB_YY, BOI.SPECNOC_YY, BOI.INSPUNITCODE, BOI.SUBCUSTNO, BOI.ISSHIPORDER, BOI.SAILINGDATE                   ");
            sbSql.AppendLine(", BOI.MARINEBOARD, BOI.ORDERNOYPK, BOI.ORDERITEMYPK, BOI.SORTINGMARK, BOI.UST_FL_PRINT, BOI.PRINTUTLEVEL, BOI.RULLBOARDCUT, BOI.PAINTUPT, BOI.ORDERPRICEB                    ");
            sbSql.AppendLine(", BOI.ADJUSTPRICE, BOI.HOTUT, BOI.HOTUTRATE, BOI.SPECIALSIGN, BOI.UST_MODE, BOI.INSP_CD1, BOI.INSP_CD2, BOI.QKL_CUSTNO                                                       ");
            // ORD_WGT comes from cp_prc, which is the driving table of the join.
            sbSql.AppendLine(", CPP.ORD_WGT                                                                                                            ");
            // SUB_LACK_NUM is the count of active slab-request detail rows plus the remaining
            // weight converted to pieces, rounded to a whole number. The remaining weight is
            // NVL(ORD_REM_WGT,0) minus ORD_WGT times (DEL_TOL_MAX + ABS(DEL_TOL_MIN))/100. It is
            // divided by TRUNC(wid/1000 × len/1000 × thk/1000 × 7.85, 3). Example: wid 2000, len
            // 10000, thk 20 gives 2 × 10 × 0.02 × 7.85 = 3.14. ORD_WGT 100 with tolerances 5 and
            // −3 gives 8, and ORD_REM_WGT 20 leaves 12. Then 12/3.14 = 3.82, plus 2 rows gives
            // 5.82, which rounds to 6.
            sbSql.AppendLine(" , round((SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            // BLOCK_SEQ and SEQ are compared as text, so values such as '00' or an empty string
            // are excluded and '01' onward pass.
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3)) AS SUB_LACK_NUM ");
            // SUB_LACK_WGT is the same shortage measured in weight. It is the summed A.wgt of the
            // same active detail rows, with NVL turning no rows into 0, plus the same
            // remaining-weight term without the division. With the numbers above and detail
            // weights summing to 6, it is 6 + 12 = 18.
            sbSql.AppendLine(" ,nvl((SELECT sum(A.wgt)                                              ");
            sbSql.AppendLine("  FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B                ");
            sbSql.AppendLine("  WHERE  1 = 1                                                   ");
            sbSql.AppendLine("  AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM        ");
            sbSql.AppendLine("  AND A.BLOCK_SEQ >= '01'                                        ");
            sbSql.AppendLine("  AND A.SEQ >= '01'                                              ");
            sbSql.AppendLine("  And B.REQ_SEQ_NO = A.REQ_SEQ_NO                                ");
            sbSql.AppendLine("  AND A.ORD_FL = '1'                                             ");
            sbSql.AppendLine("  AND B.REC_STS = '1'),0)  + (NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100)  AS SUB_LACK_WGT                                         ");
            sbSql.AppendLine(",QQT.HTM_METH1                                                                                                                  ");
            sbSql.AppendLine(",QQT.HTM_METH2                                                                                                                  ");
            sbSql.AppendLine(",QQT.HTM_METH3                                                                                                                  ");
            sbSql.AppendLine(",MATR.ROUNDSTD                                                                                                                  ");
            // SLAB_LACK_NUM is only the count of active detail rows. round on an integer count
            // leaves it unchanged.
            sbSql.AppendLine("            ,round((SELECT COUNT(A.REQ_SEQ_NO)      ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B    ");
            sbSql.AppendLine(" WHERE  1 = 1                                                                                                                                                                                                          ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM                                                                                                                                                               ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                                                                                                                                                                               ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                                                                                                                                                                                     ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                                                                                                                                                                                       ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                                                                                                                                                                                    ");
            sbSql.AppendLine(" AND B.REC_STS = '1') ) SLAB_LACK_NUM                                                                                                                                                                                  ");
            // LACK_NUM repeats the SUB_LACK_NUM expression term for term, so the two columns
            // always hold the same value.
            sbSql.AppendLine(" ,round((SELECT COUNT(A.REQ_SEQ_NO)                                                                                                                                                                                    ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B                                                                                                                                                                       ");
            sbSql.AppendLine(" WHERE  1 = 1                                                                                                                                                                                                          ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM                                                                                                                                                               ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                                                                                                                                                                               ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                                                                                                                                                                                     ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                                                                                                                                                                                       ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                                                                                                                                                                                    ");
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3))  AS LACK_NUM ");
            // The inner join keeps only order items that have a cp_prc row. The nonzero width,
            // length and thickness conditions keep the TRUNC divisor from being built on zero
            // dimensions.
            sbSql.AppendLine("FROM TELMEREX.cp_prc CPP                                                                                                           ");
            sbSql.AppendLine("INNER JOIN                                                                                                                      ");
            sbSql.AppendLine("TELMEREX.BP_ORDER_ITEM boi                                                                                                         ");
            sbSql.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                                                                                                      ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                                                                                                 ");
            sbSql.AppendLine("AND BOI.ORD_WID <> 0                                                                                                            ");
            sbSql.AppendLine("AND BOI.ORD_LEN <> 0                                                                                                            ");
            sbSql.AppendLine("AND BOI.ORD_THK <> 0                                                                                                            ");
            // These LEFT JOINs keep an order item even when it has no quality-tech,
            // delivery-quality or material row. HTM_METH1-3, THK_TOL_MIN/MAX and ROUNDSTD are then
            // NULL.
            sbSql.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_TECH QQT                                                                                                ");
            sbSql.AppendLine("ON BOI.ORD_NO = QQT.ORD_NO                                                                                                      ");
            sbSql.AppendLine("AND BOI.ORD_ITEM = QQT.ORD_ITEM                                                                                                 ");
            sbSql.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_DELV QQD");
            sbSql.AppendLine("ON BOI.ORD_NO = QQD.ORD_NO");
            sbSql.AppendLine("AND BOI.ORD_ITEM = QQD.ORD_ITEM");
            // EP_SLAB_B and EP_SLAB_D are matched through QQD's keys, not boi's. When QQD has no
            // row, these joins match nothing.
            sbSql.AppendLine("LEFT JOIN TELMEREX.EP_REQ_SLAB EP_SLAB_B  ");
            sbSql.AppendLine("ON EP_SLAB_B.ORD_NO = QQD.ORD_NO ");
            sbSql.AppendLine("AND EP_SLAB_B.ORD_ITEM = QQD.ORD_ITEM ");
            sbSql.AppendLine("AND EP_SLAB_B.REC_STS = '1'");
            // Merges two remark sources per order item: ORD_REMARK.REMARK ranked 1, and
            // BP_ORDER_ITEM.COLOR_STROKE with spaces removed, ranked 2. ROW_NUMBER over that rank
            // keeps RN=1, so a row in ORD_REMARK takes precedence. COLOR_STROKE is used only when
            // ORD_REMARK has no row for the item.
            sbSql.AppendLine(" LEFT JOIN (SELECT REMARK,ORD_NO,ORD_ITEM from (SELECT REMARK,ORD_NO,ORD_ITEM,ROW_NUMBER() OVER (PARTITION BY ORD_NO,ORD_ITEM ORDER BY SRC) RN from (SELECT replace(A.COLOR_STROKE,' ','') REMARK,ORD_NO,ORD_ITEM,2 SRC  FROM TELMEREX.BP_ORDER_ITEM A UNION all SELECT  REMARK,ORD_NO,ORD_ITEM,1 SRC FROM  TELMEREX.ORD_REMARK)) WHERE RN=1)  ORD_REMARK    "); 
            sbSql.AppendLine("ON ORD_REMARK.ORD_NO = boi.ORD_NO ");
            sbSql.AppendLine("AND ORD_REMARK.ORD_ITEM= boi.ORD_ITEM");
            sbSql.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            sbSql.AppendLine("ON MATR.ORD_NO = boi.ORD_NO ");
            sbSql.AppendLine("AND MATR.ORD_ITEM= boi.ORD_ITEM");
            // The detail join repeats the active-status and sequence rules of the subqueries. Its
            // rows only multiply the result, and DISTINCT removes them.
            sbSql.AppendLine("LEFT JOIN TELMEREX.EP_REQ_SLAB_D EP_SLAB_D");
            sbSql.AppendLine("ON EP_SLAB_D.ORD_NO = QQD.ORD_NO ");
            sbSql.AppendLine("AND EP_SLAB_D.REQ_SEQ_NO= EP_SLAB_B.REQ_SEQ_NO");
            sbSql.AppendLine("AND EP_SLAB_D.ORD_ITEM = QQD.ORD_ITEM ");
            sbSql.AppendLine("AND EP_SLAB_D.BLOCK_SEQ >= '01'");
            sbSql.AppendLine("AND EP_SLAB_D.SEQ >= '01'");
            sbSql.AppendLine("AND EP_SLAB_B.REC_STS = '1'");
            sbSql.AppendLine("WHERE 1=1 ");
            // Admits an item only when the unrounded piece shortage is at least 0.95. Example:
            // count 0, remaining 3.0 and unit 3.14 give 0.955, which passes. Remaining 2.9 gives
            // 0.924, which fails. Because the threshold uses the unrounded value, an item can pass
            // here while its rounded SUB_LACK_NUM shows 1.
            sbSql.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sbSql.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sbSql.AppendLine(" WHERE  1 = 1                                                    ");
            sbSql.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sbSql.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sbSql.AppendLine(" AND A.SEQ >= '01'                                          ");
            sbSql.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sbSql.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sbSql.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // The fixed filters keep only product 'PP' with REC_STS '2', order status E or D, and
            // order kind A.
            sbSql.AppendLine("AND boi.PROD_CD = 'PP'                                                                                                          ");
            sbSql.AppendLine("AND boi.REC_STS = '2'                                                                                                           ");
            sbSql.AppendLine("and boi.ORD_STS IN('E', 'D')                                                                                                    ");
            sbSql.AppendLine("AND boi.ord_knd IN('A')                                                                         ");
            // The fragments are pasted verbatim, with no quoting or checks, after the fixed AND
            // chain.
            sbSql.AppendLine(strWHereOrd);
            sbSql.AppendLine(strSpecialOrd);
            sbSql.AppendLine(str);
            // AND binds tighter than OR, so this branch returns the glstrOrdNo/glstrOrdItem row
            // even when the conditions above reject it, provided the fragments add no unbalanced
            // grouping.
            sbSql.AppendLine(" or (boi.ORD_NO ='"+ glstrOrdNo + "'");
            sbSql.AppendLine(" AND boi.ORD_ITEM ='" + glstrOrdItem + "')");
            // Closes the derived table opened at the top. The outer WHERE keeps only rows whose
            // ORD_NO and ORD_ITEM equal the two global fields, so the result holds at most that
            // item's distinct rows.
            sbSql.AppendLine(") where   ORD_NO ='" + glstrOrdNo + "'  AND ORD_ITEM ='"+glstrOrdItem+"'                     ");
            // The SQL is built before the try, so the try guards only opening the context and
            // running the query.
            try
            {
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    iDataTable = oDbContext.Query<BP_ORDER_ITEM>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetOrder 报错", ex);
            }
            return iDataTable;
        }

        /// <summary>
        /// Returns BP_ORDER_ITEM rows, mapped to BP_ORDER_ITEM2, that match a caller-supplied
        /// condition fragment. An empty fragment returns the whole table.
        /// </summary>
        public IList<BP_ORDER_ITEM2> GetOrderNow(string orderNow)
        {
            StringBuilder sbSql = new StringBuilder();
            
            IList<BP_ORDER_ITEM2> iDataTable = null;
            sbSql.AppendLine("  SELECT * from TELMEREX.BP_ORDER_ITEM WHERE 1=1 ");
            // orderNow is appended verbatim after "WHERE 1=1", so it must begin with a connector
            // such as AND.
            sbSql.AppendLine(orderNow);
            // Writes the full SQL text at Info level before running it. The log then shows exactly
            // what ran even when the query fails.
            logger.InfoFormat("获取订单当前状态SQL：{0}",sbSql);
            try
            {
                using (IDbContext oDbContext = SOA.Objects.ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    iDataTable = oDbContext.Query<BP_ORDER_ITEM2>(sbSql.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs and returns null on failure, as the other readers do.
                logger.Error("GetOrderNow 报错", ex);
            }
            return iDataTable;
        }
    }
}
