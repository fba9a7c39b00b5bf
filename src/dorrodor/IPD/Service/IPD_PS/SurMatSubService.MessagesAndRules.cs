/*
 * Builds positional text messages from a SUPERSEDE row and a TEMP_DATA row, copies a SUPERSEDE row
 * into a history entity, and loads rule, plate and warehouse rows from the "db" and "db_sur"
 * connections. GetREMA_LOC_WG and GetTBDIBKDPDO append the same field layout. Each of them calls
 * GetSlabNo, which opens its own "db_sur" connection to look up a REQ_SEQ_NO, and picks a queue id
 * from PROC_CD. GetSupHis copies values only and touches no database. Each remaining instance
 * method runs one SELECT through an IDbContext from ObjectContainer and logs any exception through
 * logger. On failure it returns an empty list or null, depending on how its result variable
 * starts.
 */
using Newtonsoft.Json;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;


namespace dorrodor.IPD.Service.IPD_PS
{

    public partial class SurMatSubService
    {


        /// <summary>
        /// 保存REMA_LOC_WG 
        /// </summary>
        /// <param name="prsup"></param>
        /// <returns></returns>
        public static Entity.IpdPs.REMA_LOC_WG GetREMA_LOC_WG(Entity.IPD_PS.SUPERSEDE prsup,Entity.IpdPs.TEMP_DATA TD)
        {
            // The key fields come from TD, while GP_CUR_INV, LOC, SUB_FULL and the DATA text come
            // from prsup. QUEUEID is set here and then assigned again in whichever branch runs
            // below, so only the branch value is returned.
            Entity.IpdPs.REMA_LOC_WG remaEname = new Entity.IpdPs.REMA_LOC_WG();

            remaEname.PLATE_NO = TD.PLATE_NO;
            remaEname.ORD_NO = TD.ORD_NO;
            remaEname.ORD_ITEM = TD.ORD_ITEM;
            remaEname.INS_DATE = DateTime.Now.ToString("yyyyMMddHHmmss");
            remaEname.GP_CUR_INV = prsup.GP_CUR_INV;
            remaEname.LOC = prsup.LOC;
            remaEname.SUB_FULL = prsup.SUB_FULL;
            remaEname.QUEUEID = "BKDMES000";
            // Record layout, in order: 10-char message code, ID padded to 12, SUB_FULL unpadded,
            // PLATE_NO 14, ORD_NO 11, ORD_ITEM 4, slab number 14, sampling flag, tail-order flag,
            // 20-char cut marker plus 5-char length, chemistry flag, seal flag, 14 spaces, four TD
            // values and the small-plate flag. PadRight only pads and never cuts, so an over-long
            // value pushes every later field right. Every value that gets PadRight must be
            // non-null, or the call throws.
            StringBuilder stb = new StringBuilder();
            bool isNatch = false;
            // PROC_CD "XAC" selects message code BKDERP001 and queue BKDERP000. Every other value,
            // including null, takes the else branch with BKDMES002 and BKDMES000. Apart from these
            // two values, the branches append identical fields.
            if (prsup.PROC_CD == "XAC")   //二级
            {
                stb.Append("BKDERP001".PadRight(10));
                stb.Append(prsup.ID.PadRight(12));
                // SUB_FULL has no padding, so positions only hold when it is exactly one
                // character. A null SUB_FULL appends nothing and moves every later field one place
                // left.
                stb.Append(prsup.SUB_FULL);
                stb.Append(prsup.PLATE_NO.PadRight(14));
                stb.Append(prsup.ORD_NO.PadRight(11));
                stb.Append(prsup.ORD_ITEM.PadRight(4));
                // A failed or empty lookup returns an empty string, which becomes 14 spaces and
                // keeps the following positions intact.
                stb.Append(GetSlabNo(prsup).PadRight(14));
                // The sampling flag is "1" only when SUB_FULL is not "C" and SUB_LACK_CON contains
                // 取样. A null or empty SUB_LACK_CON, any other text, or SUB_FULL "C" gives "0".
                // Example: SUB_FULL "B" with SUB_LACK_CON "取样,尺寸" gives "1".
                if (prsup.SUB_FULL != "C")
                {
                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            stb.Append("1");
                            isNatch = true;
                        }
                        else
                        {
                            stb.Append("0");
                        }
                    }
                    else
                    {
                        stb.Append("0");
                    }
                }
                else
                {
                    stb.Append("0");   //默认取样不缺陷判定为0         
                }
                // Only the exact text 是 gives "1"; null, empty or any other value gives "0".
                if (prsup.IS_END == "是")
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");
                }
                // SPLITTING "1" writes "B" padded to 20, "2" writes "A", and null or empty writes
                // 20 spaces; each case then adds a 5-char length. Any other SPLITTING value
                // matches none of the three ifs, so the record comes out 25 characters shorter and
                // every later field moves left.
                if (prsup.SPLITTING == "1")  //热切
                {
                    // Parsing runs before the SIZE_KND test, so a non-numeric GP_LEN throws
                    // FormatException even when BOI_ORD_LEN is what gets written. A null GP_LEN
                    // converts to 0. Parsing follows the current culture.
                    decimal bd = Convert.ToDecimal(prsup.GP_LEN);
                    string str = "B";
                    stb.Append(str.PadRight(20));
                    // SIZE_KND "02" writes the order length BOI_ORD_LEN instead of the plate
                    // length. Otherwise the parsed GP_LEN is written, e.g. "12000" fills the five
                    // characters exactly.
                    if (prsup.SIZE_KND == "02") //热切勾切 向上取整单图尺寸
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        // decimal.ToString keeps the scale it was parsed with. "12000" stays five
                        // characters, but "8500.0" is written as six and moves the later fields.
                        stb.Append(bd.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2") //切边
                {
                    string str = "A";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        // For edge cutting without SIZE_KND "02", a non-empty CUTTING_LEN takes
                        // precedence over GP_LEN. GP_LEN is written here as its raw string, with
                        // no parsing.
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN))
                            stb.Append(prsup.CUTTING_LEN.PadRight(5));   //切边时根据切边尺寸判断
                        else
                            stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                // A record with no cut type still keeps the 20-char slot as spaces, so the length
                // field stays at the same offset as in the "B" and "A" cases.
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    string str = "";
                    string str1 = "";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                // The queue is set after the body, so the record text and the queue always come
                // from the same branch.
                remaEname.QUEUEID = "BKDERP000";
            }
            else
            {
                // This branch repeats the XAC branch field for field; only the code and the queue
                // differ. Any change to the layout has to be made in both branches and in
                // GetTBDIBKDPDO to keep the records aligned.
                stb.Append("BKDMES002".PadRight(10));
                stb.Append(prsup.ID.PadRight(12));
                stb.Append(prsup.SUB_FULL);
                stb.Append(prsup.PLATE_NO.PadRight(14));
                stb.Append(prsup.ORD_NO.PadRight(11));
                stb.Append(prsup.ORD_ITEM.PadRight(4));
                stb.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {
                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        if (prsup.SUB_LACK_CON.Contains("取样"))
                        {
                            stb.Append("1");
                            isNatch = true;
                        }
                        else
                        {
                            stb.Append("0");
                        }
                    }
                    else
                    {
                        stb.Append("0");
                    }
                }
                else
                {
                    stb.Append("0");   //默认取样不缺陷判定为0
                }
                if (prsup.IS_END == "是")
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");
                }
                // Hot-cut handling matches the XAC branch, including the parse of GP_LEN before
                // the SIZE_KND test.
                if (prsup.SPLITTING == "1")  //热切
                {
                    decimal bd = Convert.ToDecimal(prsup.GP_LEN);
                    string str = "B";
                    stb.Append(str.PadRight(20));

                    if (prsup.SIZE_KND == "02") //热切勾切 向上取整单图尺寸
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(bd.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2") //切边
                {
                    string str = "A";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN))
                            stb.Append(prsup.CUTTING_LEN.PadRight(5));   //切边时根据切边尺寸判断
                        else
                            stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    string str = "";
                    string str1 = "";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }

                // The value matches the one set at the top, so non-XAC records go to BKDMES000.
                remaEname.QUEUEID = "BKDMES000";

            }


            // This flag only tests for null, so an empty SUB_LACK_CON reaches Contains and also
            // gives "0". "1" requires the text 化学成分N. Unlike the sampling flag, it is written
            // whatever SUB_FULL holds.
            if (prsup.SUB_LACK_CON == null)
            {
                stb.Append("0");     //取样时另需判定化学成分分析
            }
            else
            {
                if (prsup.SUB_LACK_CON.Contains("化学成分N"))
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");     //取样时另需判定化学成分分析
                }
            }
            //是否封做
            if (!string.IsNullOrEmpty(prsup.BOI_SEALMEMO))
            {
                // Any non-empty BOI_SEALMEMO sets the flag, including one made only of spaces.
                stb.Append("1");
            }
            else
            {
                stb.Append("0");
            }
            string strPut = "";
            // Fourteen spaces hold a fixed blank field between the seal flag and the TD values.
            stb.Append(strPut.PadRight(14));

            // The four TD values are appended with no padding, so their combined width is whatever
            // text they hold. The small-plate flag's position therefore depends on them.
            stb.Append(TD.IS_MERGE);
            stb.Append(TD.AGREEMENT);
            stb.Append(TD.IsSMPLens);
            stb.Append(TD.IsXAC);


            // Only the exact text 是 in TD.IS_SMALL_PLATE gives "1".
            if (TD.IS_SMALL_PLATE == "是")   //截小板发到二级
            {
                stb.Append("1");
            }
            else
            {
                stb.Append("0");
            }




            // The finished record is stored as one string; nothing checks its total length.
            remaEname.DATA = stb.ToString();

            return remaEname;
        }

        /// <summary>
        /// 赋值到TBDIPDO表中
        /// </summary>
        /// <param name="prsup"></param>
        /// <returns></returns>
        public static Entity.IpdPs.TBDIPDO GetTBDIBKDPDO(Entity.IPD_PS.SUPERSEDE prsup,Entity.IpdPs.TEMP_DATA TD)
        {
            Entity.IpdPs.BP_ORDER_ITEM orderitem = new Entity.IpdPs.BP_ORDER_ITEM();
            // This builds the same record as GetREMA_LOC_WG but wraps it in a TBDIPDO row.
            // TIMESTAMP comes from GetTimeStamp, SERIALNO is "0", STATUS is "N", and PROCESSTIME
            // is local time as yyyyMMddHHmmss. QUEUEID is assigned again by the branch below.
            Entity.IpdPs.TBDIPDO TBDO = new Entity.IpdPs.TBDIPDO();

            TBDO.TIMESTAMP = GetTimeStamp();
            TBDO.SERIALNO = "0";
            TBDO.QUEUEID = "BKDMES000";
            TBDO.HEADER = "";
            TBDO.STATUS = "N";
            TBDO.PROCESSTIME = DateTime.Now.ToString("yyyyMMddHHmmss");
            TBDO.DESCRIPTION = "";

            StringBuilder stb = new StringBuilder();
            bool isNatch = false;
            if (prsup.PROC_CD == "XAC")   //二级
            {
                stb.Append("BKDERP001".PadRight(10));
                stb.Append(prsup.ID.PadRight(12));
                stb.Append(prsup.SUB_FULL);
                stb.Append(prsup.PLATE_NO.PadRight(14));
                stb.Append(prsup.ORD_NO.PadRight(11));
                stb.Append(prsup.ORD_ITEM.PadRight(4));
                stb.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {
                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        // This is the only layout difference from GetREMA_LOC_WG: the sampling
                        // flag is also "1" for 物理 or 标准. Example: SUB_LACK_CON "物理性能" gives "1"
                        // here but "0" in the REMA_LOC_WG record built from the same row.
                        if ((prsup.SUB_LACK_CON.Contains("取样") || prsup.SUB_LACK_CON.Contains("物理")) || prsup.SUB_LACK_CON.Contains("标准"))
                        {
                            stb.Append("1");
                            isNatch = true;
                        }
                        else
                        {
                            stb.Append("0");
                        }
                    }
                    else
                    {
                        stb.Append("0");
                    }
                }
                else
                {
                    stb.Append("0");   //默认取样不缺陷判定为0         
                }
                if (prsup.IS_END == "是")
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");
                }
                if (prsup.SPLITTING == "1")  //热切
                {
                    decimal bd = Convert.ToDecimal(prsup.GP_LEN);
                    string str = "B";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02") //热切勾切 向上取整单图尺寸
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(bd.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2") //切边
                {
                    string str = "A";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN))
                            stb.Append(prsup.CUTTING_LEN.PadRight(5));   //切边时根据切边尺寸判断
                        else
                            stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    string str = "";
                    string str1 = "";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                // As in GetREMA_LOC_WG, the XAC branch routes the row to BKDERP000.
                TBDO.QUEUEID = "BKDERP000";
            }
            else
            {
                stb.Append("BKDMES002".PadRight(10));
                stb.Append(prsup.ID.PadRight(12));
                stb.Append(prsup.SUB_FULL);
                stb.Append(prsup.PLATE_NO.PadRight(14));
                stb.Append(prsup.ORD_NO.PadRight(11));
                stb.Append(prsup.ORD_ITEM.PadRight(4));
                stb.Append(GetSlabNo(prsup).PadRight(14));
                if (prsup.SUB_FULL != "C")
                {
                    if (!string.IsNullOrEmpty(prsup.SUB_LACK_CON))
                    {
                        // The same three-way match as the XAC branch, so the wider sampling rule
                        // holds here for every PROC_CD.
                        if ((prsup.SUB_LACK_CON.Contains("取样") || prsup.SUB_LACK_CON.Contains("物理")) || prsup.SUB_LACK_CON.Contains("标准"))
                        {
                            stb.Append("1");
                            isNatch = true;
                        }
                        else
                        {
                            stb.Append("0");
                        }
                    }
                    else
                    {
                        stb.Append("0");
                    }
                }
                else
                {
                    stb.Append("0");   //默认取样不缺陷判定为0
                }
                if (prsup.IS_END == "是")
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");
                }
                if (prsup.SPLITTING == "1")  //热切
                {
                    decimal bd = Convert.ToDecimal(prsup.GP_LEN);
                    string str = "B";
                    stb.Append(str.PadRight(20));

                    if (prsup.SIZE_KND == "02") //热切勾切 向上取整单图尺寸
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(bd.ToString().PadRight(5));
                    }
                }
                if (prsup.SPLITTING == "2") //切边
                {
                    string str = "A";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prsup.CUTTING_LEN))
                            stb.Append(prsup.CUTTING_LEN.PadRight(5));   //切边时根据切边尺寸判断
                        else
                            stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }
                if (string.IsNullOrEmpty(prsup.SPLITTING))
                {
                    string str = "";
                    string str1 = "";
                    stb.Append(str.PadRight(20));
                    if (prsup.SIZE_KND == "02")
                    {
                        stb.Append(prsup.BOI_ORD_LEN.PadRight(5));
                    }
                    else
                    {
                        stb.Append(prsup.GP_LEN.PadRight(5));
                    }
                }

                // Non-XAC rows keep the BKDMES000 queue.
                TBDO.QUEUEID = "BKDMES000";

            }


            // From here on the fields match GetREMA_LOC_WG exactly, so the two records differ only
            // in the sampling flag.
            if (prsup.SUB_LACK_CON == null)
            {
                stb.Append("0");     //取样时另需判定化学成分分析
            }
            else
            {
                if (prsup.SUB_LACK_CON.Contains("化学成分N"))
                {
                    stb.Append("1");
                }
                else
                {
                    stb.Append("0");     //取样时另需判定化学成分分析
                }
            }
            //是否封做
            if (!string.IsNullOrEmpty(prsup.BOI_SEALMEMO))
            {
                stb.Append("1");
            }
            else
            {
                stb.Append("0");
            }
            string strPut = "";
            stb.Append(strPut.PadRight(14));

            stb.Append(TD.IS_MERGE);
            stb.Append(TD.AGREEMENT);
            stb.Append(TD.IsSMPLens);
            stb.Append(TD.IsXAC);


            if (TD.IS_SMALL_PLATE == "是")   //截小板发到二级
            {
                stb.Append("1");
            }
            else
            {
                stb.Append("0");
            }




            // DATA holds the whole record; the other TBDIPDO fields are the fixed values set at
            // the top.
            TBDO.DATA = stb.ToString();

            return TBDO;
        }

        /// <summary>
        /// 获取炉次
        /// </summary>
        public static string GetSlabNo(Entity.IPD_PS.SUPERSEDE prsup)
        {
            // Returns the REQ_SEQ_NO of the first matching row for prsup's order and item. It
            // returns an empty string when nothing matches or when anything in the block throws,
            // because the catch returns the value unchanged.
            string returnStr = string.Empty;
            DataTable dtResult = new DataTable();
            StringBuilder stb = new StringBuilder();
            try
            {


                // The "db_sur" context is disposed by the using block even when Query throws.
                using (IDbContext crmDbContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {

                    stb.AppendLine("    SELECT A.REQ_SEQ_NO                                ");
                    stb.AppendLine("   FROM TELMEREX.EP_REQ_SLAB_D A, TELMEREX.EP_REQ_SLAB B");
                    stb.AppendLine("   WHERE                                             ");
                    stb.AppendLine("   1 = 1                                             ");
                    // BLOCK_SEQ and SEQ are compared with '01' as text, so the result follows the
                    // database's string ordering.
                    stb.AppendLine("   AND A.BLOCK_SEQ >= '01'                             ");
                    stb.AppendLine("     AND A.SEQ >= '01'                              ");
                    stb.AppendLine("     And B.REQ_SEQ_NO = A.REQ_SEQ_NO                  ");
                    stb.AppendLine("     AND B.REC_STS = '1'                        ");
                    // A null ORD_NO becomes empty so Replace cannot throw, and single quotes are
                    // doubled before the value goes into the SQL text, e.g. A'B becomes 'A''B'.
                    // AppendFormat adds no newline, but the trailing spaces keep the two
                    // conditions apart.
                    stb.AppendFormat("   AND A.ORD_NO = '{0}'                        ", (prsup.ORD_NO ?? string.Empty).Replace("'", "''"));

                    stb.AppendFormat("   AND A.ORD_ITEM = '{0}'                      ", (prsup.ORD_ITEM ?? string.Empty).Replace("'", "''"));


                    dtResult = crmDbContext.Query(stb.ToString());

                    // Only the first row is used. The query has no ORDER BY, so when several rows
                    // match, the database decides which one comes first.
                    if (dtResult.Rows.Count > 0)
                    {
                        returnStr = dtResult.Rows[0]["REQ_SEQ_NO"].ToString();
                    }

                }
            }
            catch (Exception)
            {
                return returnStr;
            }
            return returnStr;
        }


        /// <summary>
        /// 保存SUPERSEDE_HISTORY
        /// </summary>
        /// <param name="prsup"></param>
        /// <returns></returns>
        public static Entity.IPD_PS.SUPERSEDE_HISTORY GetSupHis(Entity.IPD_PS.SUPERSEDE prsup)
        {
            // Copies prsup into a new history entity field by field. It also stamps the
            // confirmation fields CON_DATE, CON_USER, CON_RSL and STATE with fixed or current
            // values.
            Entity.IPD_PS.SUPERSEDE_HISTORY subTy = new Entity.IPD_PS.SUPERSEDE_HISTORY();

            subTy.APLY_STDSPEC = prsup.APLY_STDSPEC;
            subTy.ID = prsup.ID;
            subTy.PLATE_NO = prsup.PLATE_NO;
            subTy.APLY_STDSPEC = prsup.APLY_STDSPEC;
            subTy.PROC_CD = prsup.PROC_CD;
            subTy.THK = prsup.THK;
            subTy.WID = prsup.WID;
            subTy.LEN = prsup.LEN;
            subTy.WGT = prsup.WGT;
            subTy.REDO_HOT = prsup.REDO_HOT;
            subTy.SIZE_KND = prsup.SIZE_KND;
            subTy.TRIMMING = prsup.TRIMMING;
            subTy.ORD_NO = prsup.ORD_NO;
            subTy.SUB_RATE = prsup.SUB_RATE;
            subTy.ORD_ITEM = prsup.ORD_ITEM;
            subTy.STLGRD = prsup.STLGRD;
            subTy.TRIMMING_WID = prsup.TRIMMING_WID;
            subTy.TRIMMING_LEN = prsup.TRIMMING_LEN;
            subTy.SURPLUS_WID = prsup.SURPLUS_WID;
            subTy.SURPLUS_LEN = prsup.SURPLUS_LEN;
            subTy.PLATE_SIZE = prsup.PLATE_SIZE;
            subTy.SUB_DATE = prsup.SUB_DATE;
            subTy.GP_THK = prsup.GP_THK;
            subTy.GP_WID = prsup.GP_WID;
            subTy.GP_LEN = prsup.GP_LEN;
            subTy.GP_WGT = prsup.GP_WGT;
            subTy.GP_Y_THK = prsup.GP_Y_THK;
            subTy.GP_Y_WID = prsup.GP_Y_WID;
            subTy.GP_Y_LEN = prsup.GP_Y_LEN;
            subTy.GP_Y_WGT = prsup.GP_Y_WGT;
            subTy.GP_APLY_STDSPEC = prsup.GP_APLY_STDSPEC;
            subTy.GP_ORD_FL = prsup.GP_ORD_FL;
            subTy.GP_SURF_GRD = prsup.GP_SURF_GRD;
            subTy.BOI_ORD_NO = prsup.BOI_ORD_NO;
            subTy.BOI_ORD_ITEM = prsup.BOI_ORD_ITEM;
            subTy.BOI_STDSPEC = prsup.BOI_STDSPEC;
            subTy.BOI_ORD_THK = prsup.BOI_ORD_THK;
            subTy.BOI_ORD_WID = prsup.BOI_ORD_WID;
            subTy.BOI_ORD_LEN = prsup.BOI_ORD_LEN;
            subTy.BOI_WGT_UNIT = prsup.BOI_WGT_UNIT;
            subTy.BOI_CUST_CD = prsup.BOI_CUST_CD;
            subTy.BOI_ENDUSE_CD = prsup.BOI_ENDUSE_CD;
            subTy.BOI_ORD_KND = prsup.BOI_ORD_KND;
            subTy.BOB_ORD_NO = prsup.BOB_ORD_NO;
            subTy.BOB_ORD_ITEM = prsup.BOB_ORD_ITEM;
            subTy.BOB_STDSPEC = prsup.BOB_STDSPEC;
            subTy.BOB_ORD_THK = prsup.BOB_ORD_THK;
            subTy.BOB_ORD_WID = prsup.BOB_ORD_WID;
            subTy.BOB_ORD_LEN = prsup.BOB_ORD_LEN;
            subTy.BOB_WGT_UNIT = prsup.BOB_WGT_UNIT;
            subTy.BOB_CUST_CD = prsup.BOB_CUST_CD;
            subTy.BOB_ENDUSE_CD = prsup.BOB_ENDUSE_CD;
            subTy.BOB_ORD_KND = prsup.BOB_ORD_KND;
            subTy.BOO_ORD_NO = prsup.BOO_ORD_NO;
            subTy.BOO_ORD_ITEM = prsup.BOO_ORD_ITEM;
            subTy.BOO_STDSPEC = prsup.BOO_STDSPEC;
            subTy.BOO_ORD_THK = prsup.BOO_ORD_THK;
            subTy.BOO_ORD_WID = prsup.BOO_ORD_WID;
            subTy.BOO_ORD_LEN = prsup.BOO_ORD_LEN;
            subTy.BOO_WGT_UNIT = prsup.BOO_WGT_UNIT;
            subTy.BOO_CUST_CD = prsup.BOO_CUST_CD;
            subTy.SUB_USER = prsup.SUB_USER;
            subTy.SUR_PRO_REM = prsup.SUR_PRO_REM;
            subTy.GP_PLT = prsup.GP_PLT;
            subTy.GP_PROD_TIME = prsup.GP_PROD_TIME;
            subTy.SUR_FIR_TIM = prsup.SUR_FIR_TIM;
            subTy.GP_WOO_RSN = prsup.GP_WOO_RSN;
            subTy.SUR_COM = prsup.SUR_COM;
            subTy.SUB_NUM = prsup.SUB_NUM;
            subTy.SUB_DIR = prsup.SUB_DIR;
            subTy.SUB_US_WID = prsup.SUB_US_WID;
            subTy.SUB_US_LEN = prsup.SUB_US_LEN;
            subTy.SUB_CUT_X = prsup.SUB_CUT_X;
            subTy.SUB_CUT_Y = prsup.SUB_CUT_Y;
            subTy.SUB_LOS_WGT = prsup.SUB_LOS_WGT;
            subTy.SUB_FOR = prsup.SUB_FOR;
            subTy.SUB_REM = prsup.SUB_REM;
            subTy.GP_CUR_INV = prsup.GP_CUR_INV;
            subTy.GP_TRIM_FL = prsup.GP_TRIM_FL;
            subTy.GP_SIZE_KND = prsup.GP_SIZE_KND;
            subTy.ORD_REM = prsup.ORD_REM;
            subTy.GP_UST_RLT_CD = prsup.GP_UST_RLT_CD;
            subTy.GP_GAS_FL = prsup.GP_GAS_FL;
            subTy.GP_CL_FL = prsup.GP_CL_FL;
            subTy.GP_HTM_CNT = prsup.GP_HTM_CNT;
            subTy.GP_STLGRD = prsup.GP_STLGRD;
            subTy.BOI_SURFACE_REQUESTS = prsup.BOI_SURFACE_REQUESTS;
            subTy.BOI_VESSEL_NO = prsup.BOI_VESSEL_NO;
            subTy.BOI_SIDEMARK = prsup.BOI_SIDEMARK;
            subTy.BOI_FACEPAINT = prsup.BOI_FACEPAINT;
            subTy.BOI_SEALMEMO = prsup.BOI_SEALMEMO;
            subTy.BOI_ORD_PROD_END_TIME = prsup.BOI_ORD_PROD_END_TIME;
            subTy.BOI_PROD_CD = prsup.BOI_PROD_CD;
            subTy.BOI_DOME_FL = prsup.BOI_DOME_FL;
            subTy.BOI_DEL_FR_DATE = prsup.BOI_DEL_TO_DATE;
            subTy.SUB_FULL = prsup.SUB_FULL;
            subTy.SUB_LACK_CON = prsup.SUB_LACK_CON;
            // CON_DATE uses DateTime's default ToString under the current culture, not the
            // 14-digit format used for the message timestamps.
            subTy.CON_DATE = DateTime.Now.ToString();
            // The confirmation is recorded as automatic, with result "1" and STATE "1", whatever
            // the source row held.
            subTy.CON_USER = "Auto";
            subTy.CON_RSL = "1";
            subTy.PROD_GRD = prsup.PROD_GRD;
            subTy.CUR_INV = prsup.CUR_INV;
            subTy.LOC = prsup.LOC;
            subTy.EFF_RATE = prsup.EFF_RATE;
            subTy.PRICE_GRD = prsup.PRICE_GRD;
            subTy.STATE = "1";
            subTy.SUB_LACK_NUM = prsup.SUB_LACK_NUM;
            subTy.ORD_WGT = prsup.ORD_WGT;
            subTy.SUB_LACK_WGT = prsup.SUB_LACK_WGT;
            subTy.SLAB_LACK_NUM = prsup.SLAB_LACK_NUM;
            subTy.LACK_NUM = prsup.LACK_NUM;
            subTy.SLAB_LACK_FLG = prsup.SLAB_LACK_FLG;

            subTy.Cutting_WGT = prsup.Cutting_WGT;       //切边重量
            subTy.STEEL_SCRAP_WGT = prsup.STEEL_SCRAP_WGT;  //废钢重量
            subTy.SUB_PLATE_WGT = prsup.SUB_PLATE_WGT;   //降级板重量
            subTy.CUTTING_LEN = prsup.CUTTING_LEN;       //切边长度
            subTy.CUTTING_WID = prsup.CUTTING_WID;       //切边宽度
            subTy.CUTTING_THK = prsup.CUTTING_THK;       //切边厚度
            subTy.IS_END = prsup.IS_END;          //是否尾单   

            subTy.ALTERNATIVE_PRICE = prsup.ALTERNATIVE_PRICE;    //替代板价
            subTy.GENUINE_PRICE = prsup.GENUINE_PRICE;        //正品价
            subTy.BREAKAGE_COSTS = prsup.BREAKAGE_COSTS;      //破损价
            subTy.CUTTING_COSTS = prsup.CUTTING_COSTS;        //飞边费用
            subTy.TRANSPORT_COSTS = prsup.TRANSPORT_COSTS;      //转运费用
            subTy.INSPECT_COSTS = prsup.INSPECT_COSTS;        //探伤费用
            subTy.INSPECT_COSTS = prsup.INSPECT_COSTS;        //探伤费用
            subTy.PRICE = prsup.PRICE;
            subTy.Spot_Price = prsup.Spot_Price;          //现货价格
            subTy.Scrap_Price = prsup.Scrap_Price;        //废钢价格
            subTy.HOISTING_WAREHOUSE = prsup.HOISTING_WAREHOUSE;    //吊装入库费用
            subTy.HOISTING_COSTS = prsup.HOISTING_COSTS;      //吊装出库费用
            // PROFIT is copied as stored; nothing here computes the formula in the comment.
            subTy.PROFIT = prsup.PROFIT; //利润额 = 替代板价（板) -正品板价 + 破损暂借价(单倍） + 飞边费用（固定） + 转运费用 + 探伤费用 + 吊装入库费用 + 吊装出库费用              
            subTy.IS_SMALL_PLATE = prsup.IS_SMALL_PLATE;  //是否小板

            subTy.SPLITTING = prsup.SPLITTING;          //切边
            return subTy;
        }


        /// <summary>
        ///  TB_PS_CONFIG
        /// </summary>
        public IList<Entity.IpdPs.TB_PS_CONFIG> GetTBPSRules()
        {

            // configList starts as null and is only assigned when Query returns. An exception is
            // logged and the caller receives null, not an empty list.
            StringBuilder strSql = new StringBuilder();
            IList<Entity.IpdPs.TB_PS_CONFIG> configList = null;
            try
            {

                // Every row of TB_PS_CONFIG is loaded, with no filter or ordering.
                strSql.AppendLine("SELECT  *  FROM TB_PS_CONFIG");

                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    configList = currentContext.Query<Entity.IpdPs.TB_PS_CONFIG>(strSql.ToString());

                }


            }

            catch (Exception ex)
            {

                logger.Error("GetTBSubRules 报错", ex);

            }

            return configList;

        }

        public IList<TB_NEW_PLATE> GetTB_NEW_PLATE()
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dtResult = new DataTable();
            // The list starts empty, so on a query failure the caller gets an empty list, not
            // null.
            IList<TB_NEW_PLATE> tbList = new List<TB_NEW_PLATE>();

            strSql.AppendLine("SELECT * FROM TB_NEW_PLATE ");
            strSql.AppendLine(" WHERE STATUS ='N'");
            // Returns rows with STATUS 'N' whose INS_DATE and INS_TIME, joined, fall within the
            // last hour. Example: a row inserted 30 minutes ago is returned, one from 90 minutes
            // ago is not. The cutoff is written with DateTime's default ToString under the process
            // culture, so that text must parse under the Oracle to_date mask.
            strSql.AppendLine(" and to_date(INS_DATE || INS_TIME,'yyyy-mm-dd hh24:mi:ss') > to_date('" + DateTime.Now.AddHours(-1) + "','yyyy-mm-dd hh24:mi:ss')");
            try
            {
                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db"))
                {

                    tbList = currentContext.Query<TB_NEW_PLATE>(strSql.ToString());

                }
            }
            catch (Exception ex)
            {

                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);

            }

            return tbList;
        }


        public IList<TB_INVENTORY_ANALYSIS> GetTB_INVENTORY_ANALYSIS()
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dtResult = new DataTable();
            IList<TB_INVENTORY_ANALYSIS> tbList = new List<TB_INVENTORY_ANALYSIS>();

            strSql.AppendLine("SELECT * FROM TB_INVENTORY_ANALYSIS ");
            strSql.AppendLine(" WHERE 1=1");
            // This uses the same date construction as GetTB_NEW_PLATE with a three-month window
            // and no status filter. The list starts empty, so a failure returns an empty list.
            strSql.AppendLine(" and to_date(INS_DATE || INS_TIME,'yyyy-mm-dd hh24:mi:ss') > to_date('" + DateTime.Now.AddMonths(-3) + "','yyyy-mm-dd hh24:mi:ss')");
            try
            {
                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db"))
                {

                    tbList = currentContext.Query<TB_INVENTORY_ANALYSIS>(strSql.ToString());

                }
            }
            catch (Exception ex)
            {

                logger.Error("GetTB_INVENTORY_ANALYSIS 报错 : ", ex);

            }

            return tbList;
        }

        public IList<SUB_TYPE_MGT> GetSUB_TYPE_MGT()
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dtResult = new DataTable();
            IList<SUB_TYPE_MGT> tbList = new List<SUB_TYPE_MGT>();

            strSql.AppendLine("SELECT * FROM SUB_TYPE_MGT ");
            // Only rows whose IS_RUN is exactly 是 are returned; an error is logged and returns an
            // empty list.
            strSql.AppendLine(" WHERE IS_RUN ='是'");
            try
            {
                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db"))
                {

                    tbList = currentContext.Query<SUB_TYPE_MGT>(strSql.ToString());

                }
            }
            catch (Exception ex)
            {

                logger.Error("GetTB_NEW_PLATE 报错 : ", ex);

            }

            return tbList;
        }

        /// <summary>
        ///  发送到二级的钢板数据库连接
        /// </summary>
        /// <returns></returns>
        public IList<Entity.IpdPs.CP_MOVE_SLT> GetCPMOVESLT(string strWHerePlate)
        {

            StringBuilder strSql = new StringBuilder();
            DataTable dtResult = new DataTable();

            // The list starts empty, so a query failure returns an empty list after logging.
            IList<Entity.IpdPs.CP_MOVE_SLT> prCheminalList = new List<Entity.IpdPs.CP_MOVE_SLT>();

            strSql.AppendLine("SELECT * FROM(                                                                                                 ");
            strSql.AppendLine("SELECT                                                                                                         ");
            // rank() numbers each MAT_NO's moves newest SND_TIME first, and rk = 1 keeps the
            // latest. Rows sharing the same latest SND_TIME all get rank 1, so a plate can appear
            // more than once.
            strSql.AppendLine("rank() over(partition BY CMS.MAT_NO order by CMS.SND_TIME desc) rk ,CMS.*                                      ");
            strSql.AppendLine("FROM TELMEREX.CP_MOVE_SLT CMS                                                                                     ");
            strSql.AppendLine(" WHERE CMS.MAT_NO IN                                                                                           ");
            strSql.AppendLine("(SELECT DISTINCT  GP.PLATE_NO FROM TELMEREX.GP_PLATE GP                                                             ");
            // A plate qualifies only when it is in process DZB, DZE, QAB or XAC and has PROD_CD
            // 'PP', REC_STS '2' and ord_fl '2'.
            strSql.AppendLine(" WHERE GP.proc_cd IN('DZB','DZE','QAB','XAC') AND GP.PROD_CD = 'PP' AND GP.REC_STS = '2'  and GP.ord_fl = '2'  ");
            // Grade rule by process: XAC needs PROD_GRD and SURF_GRD both '1', QAB needs SURF_GRD
            // '1', and DZB and DZE need SURF_GRD '4'. Example: a QAB plate with SURF_GRD '4' is
            // excluded.
            strSql.AppendLine("AND(CASE WHEN GP.proc_cd = 'XAC' AND GP.PROD_GRD = '1' AND GP.SURF_GRD = '1' THEN 1                            ");
            strSql.AppendLine("WHEN GP.proc_cd = 'QAB' AND GP.SURF_GRD = '1' THEN 1                                                           ");
            strSql.AppendLine("WHEN GP.proc_cd = 'DZB' AND GP.SURF_GRD = '4' THEN 1                                                                          ");
            strSql.AppendLine("WHEN GP.proc_cd = 'DZE' AND GP.SURF_GRD = '4' THEN 1  ELSE 0 END) = 1                                   ");
            // strWHerePlate is inserted verbatim after the CASE test inside the subquery, with no
            // escaping here. It must be empty or begin with a connective such as AND, and refer to
            // GP columns.
            strSql.AppendLine(strWHerePlate);
            // The first parenthesis closes the IN subquery and the second closes the derived table
            // that the rk filter reads.
            strSql.AppendLine(")  )                                                                                                           ");
            strSql.AppendLine("WHERE rk = 1                                                                                                   ");
            try
            {

                // This query runs on "db_sur", the same connection GetSlabNo uses, not "db".
                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db_sur"))
                {

                    prCheminalList = currentContext.Query<Entity.IpdPs.CP_MOVE_SLT>(strSql.ToString());

                }

            }

            catch (Exception ex)
            {

                logger.Error("GetChemistry 报错 : ", ex);

            }

            return prCheminalList;

        }

        /// <summary>
        ///  热卷库区
        /// </summary>
        /// <returns></returns>
        public IList<Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE> GetWarDiffDays()
        {
            StringBuilder strSql = new StringBuilder();
            // Starts as null, so an exception is logged and null is returned. On success every row
            // of REMA_PLA_SUBSI_WAREH_MANAGE comes back unfiltered.
            IList<Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE> configList = null;
            try
            {

                strSql.AppendLine("SELECT  *  FROM REMA_PLA_SUBSI_WAREH_MANAGE");

                using (IDbContext currentContext = ObjectContainer.GetObject<IDbContext>("db"))
                {
                    configList = currentContext.Query<Entity.IPD_MR.HotRoll.REMA_PLA_SUBSI_WAREH_MANAGE>(strSql.ToString());

                }


            }

            catch (Exception ex)
            {

                logger.Error("GetWarDiffDays 报错", ex);

            }

            return configList;

        }

    }
}
