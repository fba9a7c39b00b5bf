/*
 * Lists order items of product code PP together with computed remaining-quantity figures, by
 * building one Oracle SQL statement as text and running it against the "db_sur" database context.
 * GetOrders joins the cp_prc remaining-weight rows to the order items and to several quality,
 * remark and slab-request tables. It turns the remaining weight into a piece count, adds a count
 * of linked slab detail rows, keeps only items whose total clears a threshold, and groups per
 * order item. Two caller strings are spliced in as raw SQL: one into the inner WHERE, and one into
 * an outer wrapper that can filter on the computed columns. A failing query is logged and the
 * method returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Linq;
using SOA.Persistent;
using SOA.Objects;
using dorrodor.IPD.Entity.IpdPs;

namespace dorrodor.IPD.Service.IPD_PS
{
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// strWHereOrd is appended after the fixed inner filters and before GROUP BY, so it must be
        /// empty or start with AND, and it may use the inner aliases such as BOI, CPP, QQT, QQD and
        /// MATR. strwhere is appended after the outer "where 1=1", so it must also be empty or
        /// start with AND, and it can refer to result columns by name. AppendLine(null) adds only a
        /// line break, so null behaves like an empty string.
        /// </summary>
        public IList<BP_ORDER_ITEM> GetOrders(string strWHereOrd, string strwhere)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder str = new StringBuilder();
            IList<BP_ORDER_ITEM> list = null;
            // The grouped query is wrapped in an outer SELECT so that strwhere can filter on
            // aliases such as SUB_LACK_NUM and LACK_NUM, which Oracle does not accept in the WHERE
            // of the query level that defines them.
            sb.AppendLine("  SELECT * from(");
            sb.AppendLine("  SELECT ");


            // REMARK comes from the ORD_REMARK derived table below, which keeps at most one row
            // per order item, so this column does not multiply result rows.
            sb.AppendLine("  DISTINCT ORD_REMARK.REMARK ,");


            sb.AppendLine("  BOI.ORD_NO, BOI.ORD_ITEM, QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX ,BOI.REC_STS, BOI.PLN_ORD, BOI.PLN_ORD_ITEM, BOI.ORD_STS, BOI.HOLD_FL, BOI.HOLD_DATE, BOI.HOLD_TIME, BOI.HOLD_EMP_ID                              ");
            sb.AppendLine(", BOI.CURRENCY, BOI.EXTRA_FL, BOI.DISCON_PRC, BOI.TOT_PRC, BOI.TRANS_PRC, BOI.EMP_ID, BOI.PROD_PRC, BOI.REG_DATE, BOI.REG_TIME, BOI.CONF_DATE                                ");
            sb.AppendLine(", BOI.CONF_TIME, BOI.CONF_EMP_ID, BOI.CUST_CD, BOI.ORD_CUST_CD, BOI.PROD_DGR, BOI.SALE_WAY, BOI.DEPT_CD, BOI.DEST_CD, BOI.DEST_DETAIL                                        ");
            sb.AppendLine(", BOI.ENDUSE_CD, BOI.STLGRD, BOI.PAYMENT_COND, BOI.DEL_COND, BOI.DEL_TOL_UNIT, BOI.DEL_TOL_MAX, BOI.DEL_TOL_MIN, BOI.WGT_UNIT, BOI.WGT_GRP                                   ");
            sb.AppendLine(", BOI.PROD_WGT, BOI.PROD_WGT_MIN, BOI.PROD_WGT_MAX, BOI.TOT_WGT, BOI.STDSPEC, BOI.STDSPEC_YY, BOI.ORD_SIZE, BOI.ORD_WID, BOI.ORD_LEN, BOI.ORD_THK                            ");
            sb.AppendLine(", BOI.INDIA, BOI.OUTDIA, BOI.CAN_FL, BOI.CAN_DATE, BOI.CAN_TIME, BOI.CAN_EMP_ID, BOI.MOD_FL, BOI.MOD_DATE, BOI.MOD_TIME, BOI.DEL_FR_DATE, BOI.DEL_TO_DATE                    ");
            sb.AppendLine(", BOI.CUST_DEL_FR_DATE, BOI.CUST_DEL_TO_DATE, BOI.ORD_PROD_END_DATE, BOI.ORD_PROD_END_TIME, BOI.ORD_SHIP_END_DATE, BOI.ORD_SHIP_END_TIME, BOI.ORD_ACCP_DATE                  ");
            sb.AppendLine(", BOI.ORD_ACCP_TIME, BOI.CUST_REQ_PLANT, BOI.TENT_REQ_PLANT, BOI.CONF_PLANT, BOI.CUST_SPEC_NO, BOI.MARKING_WAY, BOI.STAMP, BOI.TRANSP_WAY, BOI.ORD_KND                       ");
            sb.AppendLine(", BOI.TRIM_FL, BOI.URGNT_FL, BOI.UST_FL, BOI.PAYMENT_FL, BOI.PAYMENT_DATE, BOI.PAYMENT_TIME, BOI.PAYMENT_EMP_ID, BOI.PACK_WAY, BOI.PACK_WGT_MAX                              ");
            sb.AppendLine(", BOI.PACK_WGT_MIN, BOI.NUM_PROD, BOI.SALE_EMP_ID, BOI.END_CUST_CD, BOI.INSP_CD, BOI.DOME_FL, BOI.PROD_CD, BOI.PROD_THK_TGT, BOI.SIZE_KND, BOI.ORD_LEN_MIN                   ");
            sb.AppendLine(", BOI.ORD_LEN_MAX, BOI.MATR_FL, BOI.CONT_END_DATE, BOI.CONT_END_TIME, BOI.CONT_END_EMP_ID, BOI.VESSEL_NO, BOI.CUST_REQ_NO, BOI.COLOR_STROKE, BOI.RELEASE_DATE                ");
            sb.AppendLine(", BOI.RELEASE_TIME, BOI.RELEASE_EMP_ID, BOI.PLN_SMS_PLT, BOI.PLN_MILL_PLT, BOI.CFM_SMS_PLT, BOI.CFM_MILL_PLT, BOI.HTM_SHOT_BLAST                                             ");
            sb.AppendLine(", BOI.INS_DATE, BOI.INS_TIME, BOI.INS_EMPID, BOI.INS_PGMID, BOI.UPD_DATE, BOI.UPD_TIME, BOI.UPD_EMPID, BOI.UPD_PGMID, BOI.SEALMEMO                                           ");
            sb.AppendLine(", BOI.INSPUNITCODEA, BOI.INSPUNITCODEB, BOI.INSPUNITCODEC, BOI.PRODSPECNOA, BOI.PRODSPECNOB, BOI.PRODSPECNOC, BOI.PAINTNUM, BOI.LP_HD_THK, BOI.LP_MD_THK, BOI.LP_TL_THK      ");
            sb.AppendLine(", BOI.LP_LEN1, BOI.LP_LEN2, BOI.LP_LEN3, BOI.LP_LEN4, BOI.LP_LEN5, BOI.IMP_CONT, BOI.INSPECT_ORGAN, BOI.CONTRACT_NO, BOI.TRIAL_PRODUCT, BOI.TRIAL_NUM, BOI.TRIAL_STR         ");
            sb.AppendLine(", BOI.TRIAL_END, BOI.SIDEMARK, BOI.JIT_STRINGA, BOI.JIT_STRINGB, BOI.JIT_STRINGC, BOI.JITID, BOI.JIT_FLAG, BOI.QO_FL, BOI.SAMPLE_MEMO, BOI.SIZE_MEMO, BOI.PACK_MEMO          ");
            sb.AppendLine(", BOI.FLUSH_FL, BOI.APPOINT_PLT, BOI.MORD_DESIGN_WGT, BOI.MORD_FL, BOI.APPOINT_PLT_REASON, BOI.SURFACE_REQUESTS, BOI.STAMP_FL, BOI.UST_INSP_FL, BOI.SPRAY_FL                 ");
            sb.AppendLine(", BOI.BUFPOOL_CD, BOI.MULTI_INSP_FL, BOI.CONTRACT_DATE, BOI.DELIVERY_STATUS, BOI.CUST_CLASS, BOI.CUST_LEVEL, BOI.SPECIAL_OPR_REQ, BOI.WITNESS_CONTENT, BOI.COGGING_FLAG      ");
            sb.AppendLine(", BOI.STD_DET_CLASS_CD, BOI.STD_DET_CLASS_LVL, BOI.CERT_NOTE, BOI.INSPECT_FLAG, BOI.E2E_CUST, BOI.CUST_PURCHASE, BOI.GUID, BOI.NEW_CLASS_STATE, BOI.FACEPAINT                ");
            sb.AppendLine(", BOI.IS_JC, BOI.UST_JC, BOI.LEVEL_JM, BOI.ORDER_NOFH, BOI.ITEM_NOFH, BOI.ORDER_THK_JC, BOI.ORDER_THK_FC, BOI.TYPEFH, BOI.PRODTYPENO, BOI.STEEL_SPRAY                        ");
            sb.AppendLine(", BOI.STEEL_PACK, BOI.STEEL_SHOTBLAST, BOI.STEEL_SLOTEPROCESS, BOI.ORDERQTY, BOI.ORDER_CNT, BOI.DELIVERY_STATUS1, BOI.DELIVERY_STATUS2, BOI.DELIVERY_STATUS3                 ");
            sb.AppendLine(", BOI.SPECNOA, BOI.SPECNOB, BOI.SPECNOC, BOI.SPECNOA_YY, BOI.SPECNOB_YY, BOI.SPECNOC_YY, BOI.INSPUNITCODE, BOI.SUBCUSTNO, BOI.ISSHIPORDER, BOI.SAILINGDATE                   ");
            sb.AppendLine(", BOI.MARINEBOARD, BOI.ORDERNOYPK, BOI.ORDERITEMYPK, BOI.SORTINGMARK, BOI.UST_FL_PRINT, BOI.PRINTUTLEVEL, BOI.RULLBOARDCUT, BOI.PAINTUPT, BOI.ORDERPRICEB                    ");
            sb.AppendLine(", BOI.ADJUSTPRICE, BOI.HOTUT, BOI.HOTUTRATE, BOI.SPECIALSIGN, BOI.UST_MODE, BOI.INSP_CD1, BOI.INSP_CD2, BOI.QKL_CUSTNO                                                       ");
            sb.AppendLine(", CPP.ORD_WGT                                                                                                            ");
            // SUB_LACK_NUM starts from the remaining weight, with null read as 0. It subtracts
            // ORD_WGT times the sum of DEL_TOL_MAX and the absolute DEL_TOL_MIN as a percentage.
            // It then divides by width × length × thickness, each divided by 1000, times 7.85,
            // truncated to 3 decimals, and floors the result. Example: 2000, 10000 and 20 give 2 ×
            // 10 × 0.02 × 7.85 = 3.14. ORD_REM_WGT 50, ORD_WGT 100, DEL_TOL_MAX 5 and DEL_TOL_MIN
            // -3 give 50 - 8 = 42, and 42 / 3.14 ≈ 13.38 floors to 13. A negative numerator gives
            // a negative count.
            sb.AppendLine(",FLOOR( (NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100)/ TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85,3)) AS SUB_LACK_NUM        ");
            // SUB_LACK_WGT is the same numerator without the division, which is 42 in the example
            // above.
            sb.AppendLine(",(NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100)  AS SUB_LACK_WGT ");
            sb.AppendLine(",QQT.HTM_METH1                                                                                                                  ");
            sb.AppendLine(",QQT.HTM_METH2                                                                                                                  ");
            sb.AppendLine(",QQT.HTM_METH3                                                                                                                  ");
            sb.AppendLine(",MATR.ROUNDSTD                                                                                                                  ");
            // COUNT of a column skips nulls, so an item with no matching slab detail row gets
            // SLAB_LACK_NUM 0, not 1. LACK_NUM adds that count to the floored piece count; for
            // example, 2 detail rows and 13 pieces give 15.
            sb.AppendLine(",count(EP_SLAB_D.REQ_SEQ_NO) SLAB_LACK_NUM  ,    count(EP_SLAB_D.REQ_SEQ_NO) +  FLOOR( (NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100)/ TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85,3))  AS LACK_NUM     ");
            // This is an inner join, so order items without a cp_prc row are dropped.
            sb.AppendLine("FROM TELMEREX.cp_prc CPP                                                                                                           ");
            sb.AppendLine("INNER JOIN                                                                                                                      ");
            sb.AppendLine("TELMEREX.BP_ORDER_ITEM boi                                                                                                         ");
            sb.AppendLine("ON BOI.ORD_NO = CPP.ORD_NO                                                                                                      ");
            sb.AppendLine("AND BOI.ORD_ITEM = CPP.ORD_ITEM                                                                                                 ");
            // A zero width, length or thickness would make the piece-weight divisor zero, so such
            // items are excluded in the join itself.
            sb.AppendLine("AND BOI.ORD_WID <> 0                                                                                                            ");
            sb.AppendLine("AND BOI.ORD_LEN <> 0                                                                                                            ");
            sb.AppendLine("AND BOI.ORD_THK <> 0                                                                                                            ");
            // These left joins keep order items that have no quality row; the selected columns
            // from such tables then come back null.
            sb.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_TECH QQT                                                                                                ");
            sb.AppendLine("ON BOI.ORD_NO = QQT.ORD_NO                                                                                                      ");
            sb.AppendLine("AND BOI.ORD_ITEM = QQT.ORD_ITEM                                                                                                 ");
            sb.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_DELV QQD");
            sb.AppendLine("ON BOI.ORD_NO = QQD.ORD_NO");
            sb.AppendLine("AND BOI.ORD_ITEM = QQD.ORD_ITEM");

            // EP_SLAB_B is not selected. It only supplies REQ_SEQ_NO, so that detail rows are
            // restricted to headers with REC_STS '1'. It is keyed through QQD, so without a
            // QP_QLTY_DELV row no slab rows match and SLAB_LACK_NUM is 0.
            sb.AppendLine("LEFT JOIN TELMEREX.EP_REQ_SLAB EP_SLAB_B  ");
            sb.AppendLine("ON EP_SLAB_B.ORD_NO = QQD.ORD_NO ");
            sb.AppendLine("AND EP_SLAB_B.ORD_ITEM = QQD.ORD_ITEM ");
            sb.AppendLine("AND EP_SLAB_B.REC_STS = '1'");

            // Picks one remark per order item. ORD_REMARK rows get SRC 1, and each item's
            // COLOR_STROKE with spaces removed gets SRC 2. ROW_NUMBER orders by SRC, so RN=1 keeps
            // an ORD_REMARK row when one exists and the stroke text otherwise. Several ORD_REMARK
            // rows for one item tie on SRC, so which one is kept is not fixed.
            sb.AppendLine(" LEFT JOIN (SELECT REMARK,ORD_NO,ORD_ITEM from (SELECT REMARK,ORD_NO,ORD_ITEM,ROW_NUMBER() OVER (PARTITION BY ORD_NO,ORD_ITEM ORDER BY SRC) RN from (SELECT replace(A.COLOR_STROKE,' ','') REMARK,ORD_NO,ORD_ITEM,2 SRC  FROM TELMEREX.BP_ORDER_ITEM A UNION all SELECT  REMARK,ORD_NO,ORD_ITEM,1 SRC FROM  TELMEREX.ORD_REMARK)) WHERE RN=1)  ORD_REMARK    ");
            sb.AppendLine("ON ORD_REMARK.ORD_NO = boi.ORD_NO ");
            sb.AppendLine("AND ORD_REMARK.ORD_ITEM= boi.ORD_ITEM");

            sb.AppendLine("LEFT JOIN TELMEREX.QP_QLTY_MATR MATR  ");
            sb.AppendLine("ON MATR.ORD_NO = boi.ORD_NO ");
            sb.AppendLine("AND MATR.ORD_ITEM= boi.ORD_ITEM");

            // Each matching detail row adds one to SLAB_LACK_NUM. The header status is repeated
            // here so that only headers with REC_STS '1' contribute.
            sb.AppendLine("LEFT JOIN TELMEREX.EP_REQ_SLAB_D EP_SLAB_D");
            sb.AppendLine("ON EP_SLAB_D.ORD_NO = QQD.ORD_NO ");
            sb.AppendLine("AND EP_SLAB_D.REQ_SEQ_NO= EP_SLAB_B.REQ_SEQ_NO");
            sb.AppendLine("AND EP_SLAB_D.ORD_ITEM = QQD.ORD_ITEM ");
            // BLOCK_SEQ and SEQ are compared as strings, so values at or after '01' in character
            // order pass and a value such as '00' is left out.
            sb.AppendLine("AND EP_SLAB_D.BLOCK_SEQ >= '01'");
            sb.AppendLine("AND EP_SLAB_D.SEQ >= '01'");
            sb.AppendLine("AND EP_SLAB_B.REC_STS = '1'");


            // "1=1" lets every following filter, including strWHereOrd, start with AND.
            sb.AppendLine("WHERE 1=1 ");
            // This correlated count uses the same slab tables as the join, but it also requires
            // ORD_FL '1' and keys on BOI directly, so it can differ from SLAB_LACK_NUM. The count
            // is added to the unfloored piece count, and the item is kept only if the sum is at
            // least 0.95. For example, 0 rows and 42 / 3.14 ≈ 13.38 pass, while 0 rows and a
            // numerator of 2 (2 / 3.14 ≈ 0.64) do not.
            sb.AppendLine(" AND (SELECT COUNT(A.REQ_SEQ_NO)                             ");
            sb.AppendLine(" FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B            ");
            sb.AppendLine(" WHERE  1 = 1                                                    ");
            sb.AppendLine(" AND A.ORD_NO = BOI.ORD_NO AND A.ORD_ITEM = BOI.ORD_ITEM    ");
            sb.AppendLine(" AND A.BLOCK_SEQ >= '01'                                    ");
            sb.AppendLine(" AND A.SEQ >= '01'                                          ");
            sb.AppendLine(" And B.REQ_SEQ_NO = A.REQ_SEQ_NO                            ");
            sb.AppendLine(" AND A.ORD_FL = '1'                                         ");
            sb.AppendLine(" AND B.REC_STS = '1') + (NVL(CPP.ORD_REM_WGT, 0) - CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) / TRUNC(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85, 3) >= 0.95 ");
            // These are the fixed scope filters: product code PP, record status '2', order status
            // E or D, and order kind A.
            sb.AppendLine("AND boi.PROD_CD = 'PP'                                                                                                          ");
            sb.AppendLine("AND boi.REC_STS = '2'                                                                                                           ");
            sb.AppendLine("and boi.ORD_STS IN('E', 'D')                                                                                                    ");
            sb.AppendLine("AND boi.ord_knd IN('A')                                                                         ");
            // Inserted verbatim as SQL text after the fixed filters; it filters rows before
            // grouping, so it cannot use the computed aliases.
            sb.AppendLine(strWHereOrd);
            // GROUP BY has to cover every non-aggregated select expression, including the computed
            // shortage expressions and REMARK. A column added to the SELECT list must therefore be
            // added here as well.
            sb.AppendLine("GROUP BY  BOI.ORD_NO, BOI.ORD_ITEM, QQD.THK_TOL_MIN ,QQD.THK_TOL_MAX ,BOI.REC_STS, BOI.PLN_ORD, BOI.PLN_ORD_ITEM, BOI.ORD_STS, BOI.HOLD_FL, BOI.HOLD_DATE, BOI.HOLD_TIME, BOI.HOLD_EMP_ID ");
            sb.AppendLine(", BOI.CURRENCY, BOI.EXTRA_FL, BOI.DISCON_PRC, BOI.TOT_PRC, BOI.TRANS_PRC, BOI.EMP_ID, BOI.PROD_PRC, BOI.REG_DATE, BOI.REG_TIME, BOI.CONF_DATE                                ");
            sb.AppendLine(", BOI.CONF_TIME, BOI.CONF_EMP_ID, BOI.CUST_CD, BOI.ORD_CUST_CD, BOI.PROD_DGR, BOI.SALE_WAY, BOI.DEPT_CD, BOI.DEST_CD, BOI.DEST_DETAIL                                        ");
            sb.AppendLine(", BOI.ENDUSE_CD, BOI.STLGRD, BOI.PAYMENT_COND, BOI.DEL_COND, BOI.DEL_TOL_UNIT, BOI.DEL_TOL_MAX, BOI.DEL_TOL_MIN, BOI.WGT_UNIT, BOI.WGT_GRP                                   ");
            sb.AppendLine(", BOI.PROD_WGT, BOI.PROD_WGT_MIN, BOI.PROD_WGT_MAX, BOI.TOT_WGT, BOI.STDSPEC, BOI.STDSPEC_YY, BOI.ORD_SIZE, BOI.ORD_WID, BOI.ORD_LEN, BOI.ORD_THK                            ");
            sb.AppendLine(", BOI.INDIA, BOI.OUTDIA, BOI.CAN_FL, BOI.CAN_DATE, BOI.CAN_TIME, BOI.CAN_EMP_ID, BOI.MOD_FL, BOI.MOD_DATE, BOI.MOD_TIME, BOI.DEL_FR_DATE, BOI.DEL_TO_DATE                    ");
            sb.AppendLine(", BOI.CUST_DEL_FR_DATE, BOI.CUST_DEL_TO_DATE, BOI.ORD_PROD_END_DATE, BOI.ORD_PROD_END_TIME, BOI.ORD_SHIP_END_DATE, BOI.ORD_SHIP_END_TIME, BOI.ORD_ACCP_DATE                  ");
            sb.AppendLine(", BOI.ORD_ACCP_TIME, BOI.CUST_REQ_PLANT, BOI.TENT_REQ_PLANT, BOI.CONF_PLANT, BOI.CUST_SPEC_NO, BOI.MARKING_WAY, BOI.STAMP, BOI.TRANSP_WAY, BOI.ORD_KND                       ");
            sb.AppendLine(", BOI.TRIM_FL, BOI.URGNT_FL, BOI.UST_FL, BOI.PAYMENT_FL, BOI.PAYMENT_DATE, BOI.PAYMENT_TIME, BOI.PAYMENT_EMP_ID, BOI.PACK_WAY, BOI.PACK_WGT_MAX                              ");
            sb.AppendLine(", BOI.PACK_WGT_MIN, BOI.NUM_PROD, BOI.SALE_EMP_ID, BOI.END_CUST_CD, BOI.INSP_CD, BOI.DOME_FL, BOI.PROD_CD, BOI.PROD_THK_TGT, BOI.SIZE_KND, BOI.ORD_LEN_MIN                   ");
            sb.AppendLine(", BOI.ORD_LEN_MAX, BOI.MATR_FL, BOI.CONT_END_DATE, BOI.CONT_END_TIME, BOI.CONT_END_EMP_ID, BOI.VESSEL_NO, BOI.CUST_REQ_NO, BOI.COLOR_STROKE, BOI.RELEASE_DATE                ");
            sb.AppendLine(", BOI.RELEASE_TIME, BOI.RELEASE_EMP_ID, BOI.PLN_SMS_PLT, BOI.PLN_MILL_PLT, BOI.CFM_SMS_PLT, BOI.CFM_MILL_PLT, BOI.HTM_SHOT_BLAST                                             ");
            sb.AppendLine(", BOI.INS_DATE, BOI.INS_TIME, BOI.INS_EMPID, BOI.INS_PGMID, BOI.UPD_DATE, BOI.UPD_TIME, BOI.UPD_EMPID, BOI.UPD_PGMID, BOI.SEALMEMO                                           ");
            sb.AppendLine(", BOI.INSPUNITCODEA, BOI.INSPUNITCODEB, BOI.INSPUNITCODEC, BOI.PRODSPECNOA, BOI.PRODSPECNOB, BOI.PRODSPECNOC, BOI.PAINTNUM, BOI.LP_HD_THK, BOI.LP_MD_THK, BOI.LP_TL_THK      ");
            sb.AppendLine(", BOI.LP_LEN1, BOI.LP_LEN2, BOI.LP_LEN3, BOI.LP_LEN4, BOI.LP_LEN5, BOI.IMP_CONT, BOI.INSPECT_ORGAN, BOI.CONTRACT_NO, BOI.TRIAL_PRODUCT, BOI.TRIAL_NUM, BOI.TRIAL_STR         ");
            sb.AppendLine(", BOI.TRIAL_END, BOI.SIDEMARK, BOI.JIT_STRINGA, BOI.JIT_STRINGB, BOI.JIT_STRINGC, BOI.JITID, BOI.JIT_FLAG, BOI.QO_FL, BOI.SAMPLE_MEMO, BOI.SIZE_MEMO, BOI.PACK_MEMO          ");
            sb.AppendLine(", BOI.FLUSH_FL, BOI.APPOINT_PLT, BOI.MORD_DESIGN_WGT, BOI.MORD_FL, BOI.APPOINT_PLT_REASON, BOI.SURFACE_REQUESTS, BOI.STAMP_FL, BOI.UST_INSP_FL, BOI.SPRAY_FL                 ");
            sb.AppendLine(", BOI.BUFPOOL_CD, BOI.MULTI_INSP_FL, BOI.CONTRACT_DATE, BOI.DELIVERY_STATUS, BOI.CUST_CLASS, BOI.CUST_LEVEL, BOI.SPECIAL_OPR_REQ, BOI.WITNESS_CONTENT, BOI.COGGING_FLAG      ");
            sb.AppendLine(", BOI.STD_DET_CLASS_CD, BOI.STD_DET_CLASS_LVL, BOI.CERT_NOTE, BOI.INSPECT_FLAG, BOI.E2E_CUST, BOI.CUST_PURCHASE, BOI.GUID, BOI.NEW_CLASS_STATE, BOI.FACEPAINT                ");
            sb.AppendLine(", BOI.IS_JC, BOI.UST_JC, BOI.LEVEL_JM, BOI.ORDER_NOFH, BOI.ITEM_NOFH, BOI.ORDER_THK_JC, BOI.ORDER_THK_FC, BOI.TYPEFH, BOI.PRODTYPENO, BOI.STEEL_SPRAY                        ");
            sb.AppendLine(", BOI.STEEL_PACK, BOI.STEEL_SHOTBLAST, BOI.STEEL_SLOTEPROCESS, BOI.ORDERQTY, BOI.ORDER_CNT, BOI.DELIVERY_STATUS1, BOI.DELIVERY_STATUS2, BOI.DELIVERY_STATUS3                 ");
            sb.AppendLine(", BOI.SPECNOA, BOI.SPECNOB, BOI.SPECNOC, BOI.SPECNOA_YY, BOI.SPECNOB_YY, BOI.SPECNOC_YY, BOI.INSPUNITCODE, BOI.SUBCUSTNO, BOI.ISSHIPORDER, BOI.SAILINGDATE                   ");
            sb.AppendLine(", BOI.MARINEBOARD, BOI.ORDERNOYPK, BOI.ORDERITEMYPK, BOI.SORTINGMARK, BOI.UST_FL_PRINT, BOI.PRINTUTLEVEL, BOI.RULLBOARDCUT, BOI.PAINTUPT, BOI.ORDERPRICEB                    ");
            sb.AppendLine(", BOI.ADJUSTPRICE, BOI.HOTUT, BOI.HOTUTRATE, BOI.SPECIALSIGN, BOI.UST_MODE, BOI.INSP_CD1, BOI.INSP_CD2, BOI.QKL_CUSTNO                      ");
            sb.AppendLine(", CPP.ORD_WGT   ,FLOOR( (NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100)/(((BOI.ORD_WID / 1000) * (BOI.ORD_LEN / 1000) * (BOI.ORD_THK / 1000)) * 7.85)) ,(NVL(CPP.ORD_REM_WGT, 0) -  CPP.ORD_WGT * (CPP.DEL_TOL_MAX + ABS(CPP.DEL_TOL_MIN)) / 100) ");
            sb.AppendLine(", QQT.HTM_METH1                                                       ");
            sb.AppendLine(", QQT.HTM_METH2                                                        ");
            sb.AppendLine(", QQT.HTM_METH3                           ");
            sb.AppendLine(", MATR.ROUNDSTD                            ");
            sb.AppendLine(", ORD_REMARK.REMARK                          ");


            // Closes the derived table; strwhere follows this outer "where 1=1".
            sb.AppendLine(") where  1=1                  ");
            // Filters placed here see the computed columns by name, for example " AND LACK_NUM >
            // 0".
            sb.AppendLine(strwhere);
            try
            {
                // The context is resolved from ObjectContainer by the name "db_sur" and is
                // disposed by the using block after the single query.
                using (IDbContext context = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    list = context.Query<BP_ORDER_ITEM>(sb.ToString());
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so list keeps its null start value.
                logger.Error("GetOrder 报错", e);
            }
            // When the query throws, the method returns null, so callers must check for null
            // before using the list.
            return list;
        }
    }
}
