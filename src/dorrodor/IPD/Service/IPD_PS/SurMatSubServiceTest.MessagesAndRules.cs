/*
 * Builds fixed-width text messages that describe a plate substitution record, copies a
 * substitution record into a history row, and reads rule, plate and movement data from database
 * tables. GetREMA_LOC_WG and GetTBDIBKDPDO assemble the same character layout from a SUPERSEDE and
 * a TEMP_DATA, and differ only in the wrapper object and header fields they fill. Both call
 * GetSlabNo, which queries the "db_sur" context for a request sequence number while the message is
 * being built. GetSupHis copies a SUPERSEDE into a SUPERSEDE_HISTORY marked as confirmed by
 * "Auto". The remaining instance methods each run one query on the "db" or "db_sur" context and
 * log any exception through logger: GetTBPSRules and GetWarDiffDays then return null, and the
 * others return an empty list.
 */
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Transactions;
using System.Windows;
using SOA.Objects;
using dorrodor.IPD.Entity.IPD_PS;
using System.Data;
using SinglePlateHandle.Enity;
using System.Collections;

namespace dorrodor.IPD.Service.IPD_PS
{
    /// <summary>
    /// 增修求意外改判子程序
    /// </summary>
    public partial class SurMatSubServiceTest
    {
        /// <summary>
        /// Fills plate, order and item from TD, takes inventory, location and SUB_FULL from prsup,
        /// and writes the fixed-width message into DATA. The queue id is chosen by whether PROC_CD
        /// is "XAC". GetTBDIBKDPDO builds the same DATA string, so any layout change must be made
        /// in both methods.
        /// </summary>
        public static REMA_LOC_WG GetREMA_LOC_WG(SUPERSEDE prsup, TEMP_DATA TD)
        {
            REMA_LOC_WG REMA = new REMA_LOC_WG();
            REMA.PLATE_NO = TD.PLATE_NO;
            REMA.ORD_NO = TD.ORD_NO;
            REMA.ORD_ITEM = TD.ORD_ITEM;
            // Local time as 14 digits, for example 20240105083015 for 08:30:15 on that day.
            REMA.INS_DATE = DateTime.Now.ToString("yyyyMMddHHmmss");
            REMA.GP_CUR_INV = prsup.GP_CUR_INV;
            REMA.LOC = prsup.LOC;
            REMA.SUB_FULL = prsup.SUB_FULL;
            // Both branches below reassign QUEUEID, so the final value depends only on PROC_CD.
            REMA.QUEUEID = "BKDMES000";

            StringBuilder SBD = new StringBuilder();
            bool IsSMPL = false;


            // The XAC branch and the else branch append the same fields in the same order and
            // differ only in the 10-character header and the queue id.
            if (prsup.PROC_CD == "XAC")
            {
                // Layout: header 10, ID 12, SUB_FULL unpadded, plate 14, order 11, item 4, slab
                // number 14. PadRight only pads and never truncates, so a longer value shifts
                // every later field. With a one-character SUB_FULL, the plate starts at offset 23,
                // the order at 37, the item at 48 and the slab number at 52, and the slab field
                // ends at 66.
                SBD.Append("BKDERP001".PadRight(10));
                SBD.Append(prsup.ID.PadRight(12));
                SBD.Append(prsup.SUB_FULL);
                SBD.Append(prsup.PLATE_NO.PadRight(14));
                SBD.Append(prsup.ORD_NO.PadRight(11));
                SBD.Append(prsup.ORD_ITEM.PadRight(4));
                // GetSlabNo runs a database query on each call. An empty result still takes 14
                // spaces here, so later offsets stay fixed.
                SBD.Append(GetSlabNo(prsup).PadRight(14));
                // Sample flag: "1" only when SUB_FULL is not "C" and SUB_LACK_CON contains "取样". A
                // null or empty SUB_LACK_CON, or SUB_FULL "C", gives "0".
                if (prsup.SUB_FULL != "C")
                {

                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            SBD.Append("1");
                            IsSMPL = true;

                        }
                        else
                        {
                            SBD.Append("0");
                        }
                    }
                    else
                    {
                        SBD.Append("0");
                    }
                }
                else
                {
                    SBD.Append("0");
                }
                // End flag, one character: "1" only for the exact text "是".
                if (prsup.IS_END == "是")
                {
                    SBD.Append("1");
                }
                else

                {
                    SBD.Append("0");
                }

                // SPLITTING "1" appends "B" padded to 20, then a 5-character length. SIZE_KND "02"
                // uses BOI_ORD_LEN. Otherwise GP_LEN is parsed as decimal and printed back.
                if (prsup.SPLITTING == "1")
                {
                    // GP_LEN is parsed even when SIZE_KND is "02", so non-numeric text throws
                    // before the length is chosen. A null GP_LEN converts to 0.
                    var GP_LEN = Convert.ToDecimal(prsup.GP_LEN);
                    var bendStr = "B";
                    SBD.Append(bendStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(GP_LEN.ToString().PadRight(5));
                    }
                }
                // SPLITTING "2" appends "A" padded to 20. For SIZE_KND other than "02",
                // CUTTING_LEN is preferred and GP_LEN is used only when CUTTING_LEN is null or
                // empty.
                if (prsup.SPLITTING == "2")
                {
                    var cleaStr = "A";
                    SBD.Append(cleaStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if(!string.IsNullOrEmpty(prsup.CUTTING_LEN)) SBD.Append(prsup.CUTTING_LEN.PadRight(5));
                        else
                            SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                // A null or empty SPLITTING appends 20 spaces and then the length. A value other
                // than "1", "2" or empty matches none of the three blocks, so those 25 characters
                // are left out entirely.
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    var noStr = "";
                    var noStr1 = "";
                    SBD.Append(noStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                // XAC messages go to the ERP queue id. All others keep the MES one.
                REMA.QUEUEID = "BKDERP000";
            }
            else
            {
                // Same layout as the XAC branch, with the "BKDMES002" header.
                SBD.Append("BKDMES002".PadRight(10));
                SBD.Append(prsup.ID.PadRight(12));
                SBD.Append(prsup.SUB_FULL);
                SBD.Append(prsup.PLATE_NO.PadRight(14));
                SBD.Append(prsup.ORD_NO.PadRight(11));
                SBD.Append(prsup.ORD_ITEM.PadRight(4));
                // Same slab lookup and 14-character field as in the XAC branch.
                SBD.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {

                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            SBD.Append("1");
                            IsSMPL = true;
                        }
                        else
                        {
                            SBD.Append("0");
                        }
                    }
                    else
                    {
                        SBD.Append("0");
                    }
                }
                else
                {
                    SBD.Append("0");
                }
                if (prsup.IS_END == "是")
                {
                    SBD.Append("1");
                }
                else
                {
                    SBD.Append("0");
                }
                // Same three SPLITTING cases as above. Exactly one of them applies when SPLITTING
                // is "1", "2" or empty.
                if (prsup.SPLITTING == "1")
                {
                    var GP_LEN = Convert.ToDecimal(prsup.GP_LEN);
                    var bendStr = "B";
                    SBD.Append(bendStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(GP_LEN.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2")
                {
                    var cleaStr = "A";
                    SBD.Append(cleaStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN)) SBD.Append(prsup.CUTTING_LEN.PadRight(5));
                        else
                            SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    var noStr = "";
                    var noStr1 = "";
                    SBD.Append(noStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                REMA.QUEUEID = "BKDMES000";
            }
            // Nitrogen flag: "1" when SUB_LACK_CON contains "化学成分N". Here only null is tested, but
            // an empty string also falls through to Contains and gives "0".
            if (prsup.SUB_LACK_CON == null)
            {
                SBD.Append("0");
            }
            else
            {
                if (prsup.SUB_LACK_CON.Contains("化学成分N"))
                {
                    SBD.Append("1");
                }
                else
                {
                    SBD.Append("0");
                }
            }
            // Seal memo flag: "1" whenever BOI_SEALMEMO has any text.
            if (!string.IsNullOrEmpty(prsup.BOI_SEALMEMO))
            {
                SBD.Append("1");
            }
            else
            {
                SBD.Append("0");
            }
            // Fourteen blank characters keep a reserved span in the layout. Continuing the
            // example, 66 + 1 + 1 + 20 + 5 + 1 + 1 = 95 characters, so this span covers offsets 95
            // to 108.
            var noSBD = "";
            SBD.Append(noSBD.PadRight(14));
            // The four TEMP_DATA values are appended without padding, so their own lengths set the
            // tail of the message. A null value appends nothing and pulls the last flag forward.
            SBD.Append(TD.IS_MERGE);
            SBD.Append(TD.AGREEMENT);
            SBD.Append(TD.IsSMPLens);
            SBD.Append(TD.IsXAC);
            // The small-plate flag is always the last character.
            if (TD.IS_SMALL_PLATE == "是")
            {
                SBD.Append("1");
            }
            else
            {
                SBD.Append("0");
            }
            REMA.DATA = SBD.ToString();
            return REMA;
        }

        /// <summary>
        /// Wraps the same DATA layout as GetREMA_LOC_WG in a TBDIPDO row. The row carries a
        /// timestamp from GetTimeStamp, serial "0", status "N", empty header and description, and
        /// the current time as PROCESSTIME.
        /// </summary>
        public static TBDIPDO GetTBDIBKDPDO(SUPERSEDE prsup, TEMP_DATA TD)
        {
            BP_ORDER_ITEM BOI = new BP_ORDER_ITEM();
            TBDIPDO TIB = new TBDIPDO();
            TIB.TIMESTAMP = GetTimeStamp();
            TIB.SERIALNO = "0";
            TIB.QUEUEID = "BKDMES000";
            TIB.HEADER = "";
            TIB.STATUS = "N";
            // Same 14-digit local-time format as INS_DATE in GetREMA_LOC_WG.
            TIB.PROCESSTIME = DateTime.Now.ToString("yyyyMMddHHmmss");
            TIB.DESCRIPTION = "";

            StringBuilder SBD = new StringBuilder();
            bool IsSMPL = false;


            // Queue id becomes "BKDERP000" for XAC and "BKDMES000" otherwise, exactly as in
            // GetREMA_LOC_WG.
            if (prsup.PROC_CD == "XAC")
            {
                // Field order and widths match GetREMA_LOC_WG: header 10, ID 12, SUB_FULL, plate
                // 14, order 11, item 4, slab 14.
                SBD.Append("BKDERP001".PadRight(10));
                SBD.Append(prsup.ID.PadRight(12));
                SBD.Append(prsup.SUB_FULL);
                SBD.Append(prsup.PLATE_NO.PadRight(14));
                SBD.Append(prsup.ORD_NO.PadRight(11));
                SBD.Append(prsup.ORD_ITEM.PadRight(4));
                SBD.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {

                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            SBD.Append("1");
                            IsSMPL = true;

                        }
                        else
                        {
                            SBD.Append("0");
                        }
                    }
                    else
                    {
                        SBD.Append("0");
                    }
                }
                else
                {
                    SBD.Append("0");
                }
                if (prsup.IS_END == "是")
                {
                    SBD.Append("1");
                }
                else

                {
                    SBD.Append("0");
                }

                // Length block, keyed by SPLITTING. Another value such as "3" appends neither the
                // 20-character mark nor the 5-character length.
                if (prsup.SPLITTING == "1")
                {
                    // Throws on non-numeric GP_LEN, even when the SIZE_KND "02" path does not use
                    // the parsed value.
                    var GP_LEN = Convert.ToDecimal(prsup.GP_LEN);
                    var bendStr = "B";
                    SBD.Append(bendStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(GP_LEN.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2")
                {
                    var cleaStr = "A";
                    SBD.Append(cleaStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN)) SBD.Append(prsup.CUTTING_LEN.PadRight(5));
                        else
                            SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    var noStr = "";
                    var noStr1 = "";
                    SBD.Append(noStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                TIB.QUEUEID = "BKDERP000";
            }
            else
            {
                // The non-XAC header. The rest of this branch mirrors the XAC branch field for
                // field.
                SBD.Append("BKDMES002".PadRight(10));
                SBD.Append(prsup.ID.PadRight(12));
                SBD.Append(prsup.SUB_FULL);
                SBD.Append(prsup.PLATE_NO.PadRight(14));
                SBD.Append(prsup.ORD_NO.PadRight(11));
                SBD.Append(prsup.ORD_ITEM.PadRight(4));
                SBD.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {

                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            SBD.Append("1");
                            IsSMPL = true;
                        }
                        else
                        {
                            SBD.Append("0");
                        }
                    }
                    else
                    {
                        SBD.Append("0");
                    }
                }
                else
                {
                    SBD.Append("0");
                }
                if (prsup.IS_END == "是")
                {
                    SBD.Append("1");
                }
                else
                {
                    SBD.Append("0");
                }
                if (prsup.SPLITTING == "1")
                {
                    var GP_LEN = Convert.ToDecimal(prsup.GP_LEN);
                    var bendStr = "B";
                    SBD.Append(bendStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(GP_LEN.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2")
                {
                    var cleaStr = "A";
                    SBD.Append(cleaStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN)) SBD.Append(prsup.CUTTING_LEN.PadRight(5));
                        else
                            SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    var noStr = "";
                    var noStr1 = "";
                    SBD.Append(noStr.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        SBD.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        SBD.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                TIB.QUEUEID = "BKDMES000";
            }
            // Trailing flags from here on are shared by both branches: nitrogen, seal memo, 14
            // blanks, the four TEMP_DATA values and the small-plate flag.
            if (prsup.SUB_LACK_CON == null)
            {
                SBD.Append("0");
            }
            else
            {
                if (prsup.SUB_LACK_CON.Contains("化学成分N"))
                {
                    SBD.Append("1");
                }
                else
                {
                    SBD.Append("0");
                }
            }
            if (!string.IsNullOrEmpty(prsup.BOI_SEALMEMO))
            {
                SBD.Append("1");
            }
            else
            {
                SBD.Append("0");
            }
            var noSBD = "";
            SBD.Append(noSBD.PadRight(14));
            // Unpadded values, so their lengths set where the final flag falls.
            SBD.Append(TD.IS_MERGE);
            SBD.Append(TD.AGREEMENT);
            SBD.Append(TD.IsSMPLens);
            SBD.Append(TD.IsXAC);
            if (TD.IS_SMALL_PLATE == "是")
            {
                SBD.Append("1");
            }
            else
            {
                SBD.Append("0");
            }
            TIB.DATA = SBD.ToString();
            return TIB;
        }

        /// <summary>
        /// Returns REQ_SEQ_NO from the first row that joins EP_REQ_SLAB_D to an EP_REQ_SLAB header
        /// with REC_STS '1' for prsup's order and item. Returns an empty string when no row matches
        /// or when the query throws; the exception is discarded without logging. The query has no
        /// ORDER BY, so when several rows match, the database decides which row comes first.
        /// </summary>
        public static string GetSlabNo(SUPERSEDE prsup)
        {
            var rs = string.Empty;
            DataTable dt = new DataTable();
            var REDSql = new StringBuilder();
            try
            {
                // Uses the "db_sur" context, not the "db" context used by most of the rule
                // queries.
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    REDSql.AppendLine("    SELECT A.REQ_SEQ_NO                                ");
                    REDSql.AppendLine("   FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B");
                    REDSql.AppendLine("   WHERE                                             ");
                    REDSql.AppendLine("   1 = 1                                             ");
                    // BLOCK_SEQ and SEQ are compared as text against '01', so the zero-padded
                    // two-character form is assumed.
                    REDSql.AppendLine("   AND A.BLOCK_SEQ >= '01'                             ");
                    REDSql.AppendLine("     AND A.SEQ >= '01'                              ");
                    REDSql.AppendLine("     And B.REQ_SEQ_NO = A.REQ_SEQ_NO                  ");
                    REDSql.AppendLine("     AND B.REC_STS = '1'                        ");
                    // Single quotes are doubled so the value stays inside the SQL literal, and
                    // null becomes an empty literal. AppendFormat adds no line break, so the
                    // trailing spaces are what separate this clause from the next one.
                    REDSql.AppendFormat("   AND A.ORD_NO = '{0}'                        ", (prsup.ORD_NO ?? string.Empty).Replace("'", "''"));
                    REDSql.AppendFormat("   AND A.ORD_ITEM = '{0}'                      ", (prsup.ORD_ITEM ?? string.Empty).Replace("'", "''"));
                    // The untyped query result is cast to DataTable. An invalid cast falls into
                    // the same silent catch and yields an empty string.
                    dt = (DataTable)db.Query(REDSql.ToString());
                    if (dt.Rows.Count > 0)
                    {
                        rs = dt.Rows[0]["REQ_SEQ_NO"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return rs;
        }

        /// <summary>
        /// Copies the substitution record field by field into a new history record and stamps it as
        /// confirmed. CON_USER is "Auto", CON_RSL is "1" and STATE is "1". Any field not assigned
        /// here keeps its default value in the new record.
        /// </summary>
        public static SUPERSEDE_HISTORY GetSupHis(SUPERSEDE prsup)
        {
            SUPERSEDE_HISTORY prhis = new SUPERSEDE_HISTORY();

            prhis.APLY_STDSPEC = prsup.APLY_STDSPEC;
            prhis.ID = prsup.ID;
            prhis.PLATE_NO = prsup.PLATE_NO;
            prhis.APLY_STDSPEC = prsup.APLY_STDSPEC;
            prhis.PROC_CD = prsup.PROC_CD;
            prhis.THK = prsup.THK;
            prhis.WID = prsup.WID;
            prhis.LEN = prsup.LEN;
            prhis.WGT = prsup.WGT;
            prhis.REDO_HOT = prsup.REDO_HOT;
            prhis.SIZE_KND = prsup.SIZE_KND;
            prhis.TRIMMING = prsup.TRIMMING;
            prhis.ORD_NO = prsup.ORD_NO;
            prhis.SUB_RATE = prsup.SUB_RATE;
            prhis.ORD_ITEM = prsup.ORD_ITEM;
            prhis.STLGRD = prsup.STLGRD;
            prhis.TRIMMING_WID = prsup.TRIMMING_WID;
            prhis.TRIMMING_LEN = prsup.TRIMMING_LEN;
            prhis.SURPLUS_WID = prsup.SURPLUS_WID;
            prhis.SURPLUS_LEN = prsup.SURPLUS_LEN;
            prhis.PLATE_SIZE = prsup.PLATE_SIZE;
            prhis.SUB_DATE = prsup.SUB_DATE;
            prhis.GP_THK = prsup.GP_THK;
            prhis.GP_WID = prsup.GP_WID;
            prhis.GP_LEN = prsup.GP_LEN;
            prhis.GP_WGT = prsup.GP_WGT;
            prhis.GP_Y_THK = prsup.GP_Y_THK;
            prhis.GP_Y_WID = prsup.GP_Y_WID;
            prhis.GP_Y_LEN = prsup.GP_Y_LEN;
            prhis.GP_Y_WGT = prsup.GP_Y_WGT;
            prhis.GP_APLY_STDSPEC = prsup.GP_APLY_STDSPEC;
            prhis.GP_ORD_FL = prsup.GP_ORD_FL;
            prhis.GP_SURF_GRD = prsup.GP_SURF_GRD;
            prhis.BOI_ORD_NO = prsup.BOI_ORD_NO;
            prhis.BOI_ORD_ITEM = prsup.BOI_ORD_ITEM;
            prhis.BOI_STDSPEC = prsup.BOI_STDSPEC;
            prhis.BOI_ORD_THK = prsup.BOI_ORD_THK;
            prhis.BOI_ORD_WID = prsup.BOI_ORD_WID;
            prhis.BOI_ORD_LEN = prsup.BOI_ORD_LEN;
            prhis.BOI_WGT_UNIT = prsup.BOI_WGT_UNIT;
            prhis.BOI_CUST_CD = prsup.BOI_CUST_CD;
            prhis.BOI_ENDUSE_CD = prsup.BOI_ENDUSE_CD;
            prhis.BOI_ORD_KND = prsup.BOI_ORD_KND;
            prhis.BOB_ORD_NO = prsup.BOB_ORD_NO;
            prhis.BOB_ORD_ITEM = prsup.BOB_ORD_ITEM;
            prhis.BOB_STDSPEC = prsup.BOB_STDSPEC;
            prhis.BOB_ORD_THK = prsup.BOB_ORD_THK;
            prhis.BOB_ORD_WID = prsup.BOB_ORD_WID;
            prhis.BOB_ORD_LEN = prsup.BOB_ORD_LEN;
            prhis.BOB_WGT_UNIT = prsup.BOB_WGT_UNIT;
            prhis.BOB_CUST_CD = prsup.BOB_CUST_CD;
            prhis.BOB_ENDUSE_CD = prsup.BOB_ENDUSE_CD;
            prhis.BOB_ORD_KND = prsup.BOB_ORD_KND;
            prhis.BOO_ORD_NO = prsup.BOO_ORD_NO;
            prhis.BOO_ORD_ITEM = prsup.BOO_ORD_ITEM;
            prhis.BOO_STDSPEC = prsup.BOO_STDSPEC;
            prhis.BOO_ORD_THK = prsup.BOO_ORD_THK;
            prhis.BOO_ORD_WID = prsup.BOO_ORD_WID;
            prhis.BOO_ORD_LEN = prsup.BOO_ORD_LEN;
            prhis.BOO_WGT_UNIT = prsup.BOO_WGT_UNIT;
            prhis.BOO_CUST_CD = prsup.BOO_CUST_CD;
            prhis.SUB_USER = prsup.SUB_USER;
            prhis.SUR_PRO_REM = prsup.SUR_PRO_REM;
            prhis.GP_PLT = prsup.GP_PLT;
            prhis.GP_PROD_TIME = prsup.GP_PROD_TIME;
            prhis.SUR_FIR_TIM = prsup.SUR_FIR_TIM;
            prhis.GP_WOO_RSN = prsup.GP_WOO_RSN;
            prhis.SUR_COM = prsup.SUR_COM;
            prhis.SUB_NUM = prsup.SUB_NUM;
            prhis.SUB_DIR = prsup.SUB_DIR;
            prhis.SUB_US_WID = prsup.SUB_US_WID;
            prhis.SUB_US_LEN = prsup.SUB_US_LEN;
            prhis.SUB_CUT_X = prsup.SUB_CUT_X;
            prhis.SUB_CUT_Y = prsup.SUB_CUT_Y;
            prhis.SUB_LOS_WGT = prsup.SUB_LOS_WGT;
            prhis.SUB_FOR = prsup.SUB_FOR;
            prhis.SUB_REM = prsup.SUB_REM;
            prhis.GP_CUR_INV = prsup.GP_CUR_INV;
            prhis.GP_TRIM_FL = prsup.GP_TRIM_FL;
            prhis.GP_SIZE_KND = prsup.GP_SIZE_KND;
            prhis.ORD_REM = prsup.ORD_REM;
            prhis.GP_UST_RLT_CD = prsup.GP_UST_RLT_CD;
            prhis.GP_GAS_FL = prsup.GP_GAS_FL;
            prhis.GP_CL_FL = prsup.GP_CL_FL;
            prhis.GP_HTM_CNT = prsup.GP_HTM_CNT;
            prhis.GP_STLGRD = prsup.GP_STLGRD;
            prhis.BOI_SURFACE_REQUESTS = prsup.BOI_SURFACE_REQUESTS;
            prhis.BOI_VESSEL_NO = prsup.BOI_VESSEL_NO;
            prhis.BOI_SIDEMARK = prsup.BOI_SIDEMARK;
            prhis.BOI_FACEPAINT = prsup.BOI_FACEPAINT;
            prhis.BOI_SEALMEMO = prsup.BOI_SEALMEMO;
            prhis.BOI_ORD_PROD_END_TIME = prsup.BOI_ORD_PROD_END_TIME;
            prhis.BOI_PROD_CD = prsup.BOI_PROD_CD;
            prhis.BOI_DOME_FL = prsup.BOI_DOME_FL;
            prhis.BOI_DEL_FR_DATE = prsup.BOI_DEL_TO_DATE;
            prhis.SUB_FULL = prsup.SUB_FULL;
            prhis.SUB_LACK_CON = prsup.SUB_LACK_CON;
            // Uses DateTime.ToString() with the current culture. This differs from the 14-digit
            // yyyyMMddHHmmss form used by the message builders.
            prhis.CON_DATE = DateTime.Now.ToString();
            prhis.CON_USER = "Auto";
            prhis.CON_RSL = "1";
            prhis.PROD_GRD = prsup.PROD_GRD;
            prhis.CUR_INV = prsup.CUR_INV;
            prhis.LOC = prsup.LOC;
            prhis.EFF_RATE = prsup.EFF_RATE;
            prhis.PRICE_GRD = prsup.PRICE_GRD;
            prhis.STATE = "1";
            prhis.SUB_LACK_NUM = prsup.SUB_LACK_NUM;
            prhis.ORD_WGT = prsup.ORD_WGT;
            prhis.SUB_LACK_WGT = prsup.SUB_LACK_WGT;
            prhis.SLAB_LACK_NUM = prsup.SLAB_LACK_NUM;
            prhis.LACK_NUM = prsup.LACK_NUM;
            prhis.SLAB_LACK_FLG = prsup.SLAB_LACK_FLG;
            prhis.Cutting_WGT = prsup.Cutting_WGT;
            prhis.STEEL_SCRAP_WGT = prsup.STEEL_SCRAP_WGT;
            prhis.SUB_PLATE_WGT = prsup.SUB_PLATE_WGT;
            prhis.CUTTING_LEN = prsup.CUTTING_LEN;
            prhis.CUTTING_WID = prsup.CUTTING_WID;
            prhis.CUTTING_THK = prsup.CUTTING_THK;
            prhis.IS_END = prsup.IS_END;
            prhis.ALTERNATIVE_PRICE = prsup.ALTERNATIVE_PRICE;
            prhis.GENUINE_PRICE = prsup.GENUINE_PRICE;
            prhis.BREAKAGE_COSTS = prsup.BREAKAGE_COSTS;
            prhis.CUTTING_COSTS = prsup.CUTTING_COSTS;
            prhis.TRANSPORT_COSTS = prsup.TRANSPORT_COSTS;
            prhis.INSPECT_COSTS = prsup.INSPECT_COSTS;
            prhis.INSPECT_COSTS = prsup.INSPECT_COSTS;
            prhis.PRICE = prsup.PRICE;
            prhis.Spot_Price = prsup.Spot_Price;
            prhis.Scrap_Price = prsup.Scrap_Price;
            prhis.HOISTING_WAREHOUSE = prsup.HOISTING_WAREHOUSE;
            prhis.HOISTING_COSTS = prsup.HOISTING_COSTS;
            prhis.PROFIT = prsup.PROFIT;
            prhis.IS_SMALL_PLATE = prsup.IS_SMALL_PLATE;
            prhis.SPLITTING = prsup.SPLITTING;
            return prhis;
        }

        /// <summary>
        /// 获取NQP规则
        /// </summary>
        /// <returns></returns>
        public IList<TB_PS_CONFIG> GetTBPSRules()
        {
            // Reads every row of TB_PS_CONFIG from the "db" context. ilist stays null when the
            // query throws, so callers receive null rather than an empty list.
            StringBuilder doSql = new StringBuilder();
            IList<TB_PS_CONFIG> ilist = null;
            try
            {
                doSql.AppendLine("SELECT  *  FROM TB_PS_CONFIG");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ilist = db.Query<TB_PS_CONFIG>(doSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTBSubRules 报错", ex);
            }

            return ilist;
        }

        /// <summary>
        /// Returns TB_NEW_PLATE rows whose STATUS is 'N' and whose INS_DATE and INS_TIME fall
        /// within the last hour. The list starts empty, so a failed query returns an empty list
        /// after logging.
        /// </summary>
        public IList<TB_NEW_PLATE> GetTB_NEW_PLATE()
        {
            StringBuilder SBD = new StringBuilder();
            DataTable dt = new DataTable();
            IList<TB_NEW_PLATE> ilist = new List<TB_NEW_PLATE>();
            SBD.AppendLine("SELECT * FROM TB_NEW_PLATE ");
            SBD.AppendLine(" WHERE STATUS ='N'");
            // The cutoff is one hour before now. A call at 10:30 compares against 09:30, and one
            // at 00:20 compares against 23:20 of the previous day. The cutoff text comes from
            // DateTime.ToString() in the current culture and must parse under the 'yyyy-mm-dd
            // hh24:mi:ss' mask. The stored INS_DATE || INS_TIME concatenation must fit the same
            // mask.
            SBD.AppendLine(" and to_date(INS_DATE || INS_TIME,'yyyy-mm-dd hh24:mi:ss') > to_date('" + (DateTime.Now.AddHours(-1)).ToString() + "','yyyy-mm-dd hh24:mi:ss')");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ilist = db.Query<TB_NEW_PLATE>(SBD.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);
            }
            return ilist;
        }
        /// <summary>
        /// Returns TB_INVENTORY_ANALYSIS rows inserted within the last three calendar months. Like
        /// GetTB_NEW_PLATE, it returns an empty list after logging on failure.
        /// </summary>
        public IList<TB_INVENTORY_ANALYSIS> GetTB_INVENTORY_ANALYSIS()
        {
            StringBuilder SBD = new StringBuilder();
            DataTable dt = new DataTable();
            IList<TB_INVENTORY_ANALYSIS> ilist = new List<TB_INVENTORY_ANALYSIS>();
            SBD.AppendLine("SELECT * FROM TB_INVENTORY_ANALYSIS ");
            SBD.AppendLine(" WHERE 1=1");
            // AddMonths clamps to the last valid day, so a call on 31 May uses a cutoff on 28 or
            // 29 February at the same time of day. The cutoff text is rendered by the current
            // culture and must match the to_date mask.
            SBD.AppendLine(" and to_date(INS_DATE || INS_TIME,'yyyy-mm-dd hh24:mi:ss') > to_date('" + (DateTime.Now.AddMonths(-3)).ToString() + "','yyyy-mm-dd hh24:mi:ss')");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ilist = db.Query<TB_INVENTORY_ANALYSIS>(SBD.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_INVENTORY_ANALYSIS 报错 : ", ex);
            }
            return ilist;
        }
        /// <summary>
        /// Returns only the SUB_TYPE_MGT rows whose IS_RUN is exactly '是', or an empty list after
        /// logging when the query fails.
        /// </summary>
        public IList<SUB_TYPE_MGT> GetSUB_TYPE_MGT()
        {
            StringBuilder SBD = new StringBuilder();
            DataTable dt = new DataTable();
            IList<SUB_TYPE_MGT> ilist = new List<SUB_TYPE_MGT>();
            SBD.AppendLine("SELECT * FROM SUB_TYPE_MGT ");
            SBD.AppendLine(" WHERE IS_RUN ='是'");
            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ilist = db.Query<SUB_TYPE_MGT>(SBD.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);
            }
            return ilist;
        }
        /// <summary>
        /// 获取移动指令
        /// </summary>
        /// <param name="strWHerePlate"></param>
        /// <returns></returns>
        public IList<CP_MOVE_SLT> GetCPMOVESLT( string strWHerePlate)
        {
            // Runs on "db_sur". For each MAT_NO, rank() orders that plate's CP_MOVE_SLT rows by
            // SND_TIME, newest first, and the outer filter keeps rank 1. Rows that tie on the
            // newest SND_TIME all rank 1, so one plate can appear more than once.
            StringBuilder SBD = new StringBuilder();
            DataTable dt = new DataTable();
            IList<CP_MOVE_SLT> ilist = new List<CP_MOVE_SLT>();
            SBD.AppendLine("SELECT * FROM(                                                                                                 ");
            SBD.AppendLine("SELECT                                                                                                         ");
            SBD.AppendLine("rank() over(partition BY CMS.MAT_NO order by CMS.SND_TIME desc) rk ,CMS.*                                      ");
            SBD.AppendLine("FROM TELMEREX.CP_MOVE_SLT CMS                                                                                     ");
            SBD.AppendLine(" WHERE CMS.MAT_NO IN                                                                                           ");
            // Candidate plates come from GP_PLATE: proc_cd is one of DZB, DZE, QAB or XAC, PROD_CD
            // is 'PP', REC_STS is '2' and ord_fl is '2'.
            SBD.AppendLine("(SELECT DISTINCT  GP.PLATE_NO FROM TELMEREX.GP_PLATE GP                                                             ");
            SBD.AppendLine(" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl = '2'  ");
            // The grade test depends on the process code. XAC needs PROD_GRD '1' and SURF_GRD '1'.
            // QAB needs SURF_GRD '1'. DZB and DZE need SURF_GRD '4'. Any other combination
            // evaluates to 0 and is excluded.
            SBD.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                            ");
            SBD.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                           ");
            SBD.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            SBD.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            // strWHerePlate is inserted verbatim inside the GP_PLATE subquery, after the CASE
            // test. It must be empty or a fragment that continues that WHERE clause, for example
            // one starting with AND.
            SBD.AppendLine(strWHerePlate);
            // Closes the IN subquery and the derived table that holds the rank column.
            SBD.AppendLine(")  )                                                                                                           ");
            SBD.AppendLine("WHERE rk = 1                                                                                                   ");

            try
            {
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {
                    ilist = db.Query<CP_MOVE_SLT>(SBD.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetChemistry 报错 : ", ex);
            }
            return ilist;
        }
        /// <summary>
        /// Reads every row of REMA_PLA_SUBSI_WAREH_MANAGE from the "db" context. It returns null,
        /// not an empty list, when the query throws.
        /// </summary>
        public IList<IPD.Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE> GetWarDiffDays()
        {
            StringBuilder doSql = new StringBuilder();
            IList<IPD.Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE> ilist = null;
            try
            {
                doSql.AppendLine("SELECT  *  FROM REMA_PLA_SUBSI_WAREH_MANAGE");
                using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    ilist = db.Query<IPD.Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE>(doSql.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetWarDiffDays 报错", ex);
            }

            return ilist;
        }
    }
}
