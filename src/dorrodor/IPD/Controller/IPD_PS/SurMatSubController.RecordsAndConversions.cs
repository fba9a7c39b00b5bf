/*
 * Static helpers for the substitution-matching controller: they turn a plate and an order item
 * into match records, compute how much of a plate an order piece would use, and move results
 * between the database and files. Match records go into the static lists gCGB_DATA and
 * gGroupTEMP_DATA. The ratio methods read the static lists gTPM and gQP_QLTY_MATR_MAIN and the
 * threshold DecEFF_LEN, so those must be loaded before a ratio is requested. The three-argument
 * SetEffRate can blank a plate's SUB_LACK_CON, and AddGroupTempData copies that field as it
 * stands, so the order of these two calls changes what is stored. The remaining helpers turn
 * SUPERSEDE rows into interface or history records, clear the substitution columns in the
 * database, convert null-tolerant values, and write a tab-separated export into a dated folder.
 */
using dorrodor.IPD.Entity.IPD_PS;
using dorrodor.IPD.Entity.IpdPs;
using log4net;
using SinglePlateHandle.Common;
using SinglePlateHandle.Enity;
using SOA.Objects;
using SOA.Persistent;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {
        /// <summary>
        /// 新增配合板数据集
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <param name="intLackNum"></param>
        public static void AddCGBData(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, int intLackNum)
        {
            // Appends one shortfall record per call to the shared static list gCGB_DATA with no
            // duplicate check, so two calls for the same plate and order item leave two entries;
            // intLackNum is stored as given.
            CGB_DATA wCGB_DATA = new CGB_DATA();
            wCGB_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
            wCGB_DATA.ORD_NO = prorder.ORD_NO;
            wCGB_DATA.ORD_ITEM = prorder.ORD_ITEM;
            wCGB_DATA.DEF_NUM = intLackNum;
            gCGB_DATA.Add(wCGB_DATA);
        }

        /// <summary>
        /// 设置有效率
        /// </summary>
        /// <returns></returns>
        public static decimal SetEffRate(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder)
        {
            // Returns an unrounded fraction, not a percentage: order width × order length divided
            // by plate width × a charged length. The charged length is the order length when the
            // plate is at least DecEFF_LEN longer than the order, so the lengths cancel and only
            // the width ratio remains; otherwise it is the full plate length. Example with order
            // width 2000, plate width 2500 and order length 10000: a long enough plate gives
            // 2000/2500 = 0.8, and a 12000 plate that misses the threshold gives
            // 2000×10000/(2500×12000) ≈ 0.6667.
            decimal EffRate = 0M;

            // Quality records for the same order number and item; only the first one's SMP_LEN is
            // used below, as the sample length.
            var items = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

            // For size kind "02", ORD_LEN_MIN replaces ORD_LEN when it is non-zero; a null
            // ORD_LEN_MIN converts to 0 and so keeps ORD_LEN.
            decimal len = ConverDataToDecimal(prorder.ORD_LEN);
            if (prorder.SIZE_KND == "02" && ConverDataToDecimal(prorder.ORD_LEN_MIN) != 0)
            {
                len = ConverDataToDecimal(prorder.ORD_LEN_MIN);
            }
            // The sample-length rules apply only when gTPM holds an entry for this exact plate,
            // order and item and the plate's SUB_LACK_CON mentions "取样"; every other case falls
            // through to the plain calculation at the end.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() > 0)
            {
                // SUB_LACK_CON is read here with no null check, so it must already be set on the
                // plate.
                if (prP_PLATE.SUB_LACK_CON.Contains("取样"))
                {
                    // 100 is the sample length used when no quality record matches the order.
                    decimal smp_len = 100;
                    if (items.Count > 0)
                    {
                        smp_len = ConverDataToDecimal(items[0].SMP_LEN);
                    }

                    // If the width left over after the order width exceeds the sample length, the
                    // sample fits beside the piece, and the normal length rule is used unchanged.
                    if (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID) > smp_len)
                    {
                        if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(len) >= DecEFF_LEN)
                        {
                            EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(len));
                        }
                        else
                        {
                            EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                        }
                    }
                    else
                    {
                        // Otherwise the sample is taken along the length, so a long enough plate
                        // is charged order length plus sample length. Example: widths 2000 and
                        // 2500 leave 500, which is not above a sample of 600, and with length
                        // 10000 the result is 2000×10000/(2500×10600) ≈ 0.7547.
                        if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(len) >= DecEFF_LEN)
                        {
                            EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * (ConverDataToDecimal(len)+ smp_len));
                        }
                        else
                        {
                            EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                        }
                    }
                }
                else
                {
                    // No sample is required, so the same rule applies as in the final else branch.
                    if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(len) >= DecEFF_LEN)
                    {
                        EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(len));
                    }
                    else
                    {
                        EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                    }
                }
            }
            else
            {
                // There is no test record for this plate and order item, so the charged length is
                // the order length when the plate exceeds it by at least DecEFF_LEN, and the whole
                // plate length otherwise.
                if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(len) >= DecEFF_LEN)
                {
                    EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(len));
                }
                else
                {
                    EffRate = ConverDataToDecimal(len) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                }
            }
            return EffRate;
        }

        /// <summary>
        /// 设置有效率
        /// </summary>
        /// <returns></returns>
        public static decimal SetEffRate(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, decimal decLen)
        {
            // Same calculation as the two-argument overload, but the caller supplies the length as
            // decLen instead of taking ORD_LEN or ORD_LEN_MIN. The sample case is decided from the
            // test records' RETURN_RESULTS, not from the plate's own SUB_LACK_CON.
            decimal EffRate = 0M;

            var items = gQP_QLTY_MATR_MAIN.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

            // Side effect: when gTPM has no entry for this plate and order item, the plate's
            // SUB_LACK_CON is overwritten with an empty string, which later readers such as
            // AddGroupTempData and the two-argument overload then see.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM).Count() == 0)
            {
                prP_PLATE.SUB_LACK_CON = "";
            }
            // The sample branch is taken when at least one matching test record's RETURN_RESULTS
            // contains "物理"; gTPM is scanned once for each of these two checks.
            if (gTPM.Where(TPM => TPM.PLATE_NO == prP_PLATE.PLATE_NO && TPM.ORD_NO == prorder.ORD_NO && TPM.ORD_ITEM == prorder.ORD_ITEM && TPM.RETURN_RESULTS.Contains("物理")).Count() > 0)
            {
                decimal smp_len = 100;
                if (items.Count > 0)
                {
                    smp_len = ConverDataToDecimal(items[0].SMP_LEN);
                }
                // The width margin is above the sample length, so the sample fits across the width
                // and the charged length follows the plain rule.
                if (ConverDataToDecimal(prP_PLATE.WID) - ConverDataToDecimal(prorder.ORD_WID) > smp_len)
                {
                    if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(decLen) >= DecEFF_LEN)
                    {
                        EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(decLen));
                    }
                    else
                    {
                        EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                    }
                }
                else
                {
                    // The width margin is at or below the sample length, so when the plate is long
                    // enough the sample is charged along the length as decLen + smp_len.
                    if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(decLen) >= DecEFF_LEN)
                    {
                        EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * (ConverDataToDecimal(decLen) + smp_len));
                    }
                    else
                    {
                        EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                    }
                }
            }
            else
            {
                // There is no qualifying test record, so the result is the plain width ratio when
                // the plate exceeds decLen by at least DecEFF_LEN, and otherwise decLen × order
                // width over the whole plate area.
                if (ConverDataToDecimal(prP_PLATE.LEN) - ConverDataToDecimal(decLen) >= DecEFF_LEN)
                {
                    EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(decLen));
                }
                else
                {
                    EffRate = ConverDataToDecimal(decLen) * ConverDataToDecimal(prorder.ORD_WID) / (ConverDataToDecimal(prP_PLATE.WID) * ConverDataToDecimal(prP_PLATE.LEN));
                }
            }
            return EffRate;
        }

        /// <summary>
        /// 新增材料切成数据集
        /// </summary>
        /// <param name="prP_PLATE"></param>
        /// <param name="prorder"></param>
        /// <param name="intLackNum"></param>
        public static void AddGroupTempData(GP_PLATE prP_PLATE, BP_ORDER_ITEM prorder, int intLackNum, int intSubNum, string strSubKND)
        {
            // Builds one combination-match record and appends it to gGroupTEMP_DATA; SUB_PRI is
            // always "1" here, and SUB_LACK_CON is whatever the plate holds at call time.
            TEMP_DATA wGroupTEMP_DATA = new TEMP_DATA();
            wGroupTEMP_DATA.PLATE_NO = prP_PLATE.PLATE_NO;
            // SUB_RATE is the percentage of plate area taken by intSubNum order pieces, rounded to
            // two places with Math.Round's default banker's rounding. Example: one 2000×10000
            // piece on a 2500×12000 plate gives 20,000,000 / 30,000,000 × 100 = 66.67; two pieces
            // give 133.33, so the value is not capped at 100.
            wGroupTEMP_DATA.SUB_RATE = Math.Round(Convert.ToDecimal(prorder.ORD_WID) * Convert.ToDecimal(prorder.ORD_LEN) * intSubNum / (Convert.ToDecimal(prP_PLATE.WID) * Convert.ToDecimal(prP_PLATE.LEN))  * 100, 2);
            wGroupTEMP_DATA.ORD_NO = prorder.ORD_NO;
            wGroupTEMP_DATA.ORD_ITEM = prorder.ORD_ITEM;
            wGroupTEMP_DATA.DEF_NUM = intLackNum;
            wGroupTEMP_DATA.SUB_PRI = "1";
            wGroupTEMP_DATA.SUB_NUM = intSubNum;
            wGroupTEMP_DATA.SUB_KND = strSubKND;
            wGroupTEMP_DATA.SUB_LACK_CON = prP_PLATE.SUB_LACK_CON;

            // The log line ties the order number and item to the plate number for each combination
            // match.
            logger.InfoFormat("*组合匹配*---订单号【{0}-{1}】==>>钢板号【{2}】", prorder.ORD_NO, prorder.ORD_ITEM, prP_PLATE.PLATE_NO);

            gGroupTEMP_DATA.Add(wGroupTEMP_DATA);
        }

        /// <summary>
        /// 数据重置
        /// </summary>
        public static void ResetData()
        {
            // Clears all substitution results: deletes every SUPERSEDE row, then blanks the
            // substitution columns of every BP_ORDER_ITEM and GP_PLATE row, since none of the
            // statements has a WHERE clause.
            var sbDelSupersede = new StringBuilder();
            var sbDelOrderItme = new StringBuilder();
            var sbDelGpPlate = new StringBuilder();

            // The context comes from the container under the key "db" and is disposed at the end
            // of the using block.
            using (SOA.Persistent.IDbContext work = ObjectContainer.GetObject<IDbContext>("db"))
            {
                // The statements run one after another; if one throws, the rest are skipped, the
                // exception is only logged, and the caller gets no sign of failure.
                try
                {
                    sbDelSupersede.AppendLine("DELETE FROM SUPERSEDE   ");
                    work.Execute(sbDelSupersede.ToString());

                    // Order-item columns are set to empty strings, not NULL.
                    sbDelOrderItme.AppendLine("UPDATE BP_ORDER_ITEM SET ");
                    sbDelOrderItme.AppendLine("SUB_PRO_STA=''");
                    sbDelOrderItme.AppendLine(",SUB_CON_STA=''");
                    sbDelOrderItme.AppendLine(",SUB_SLAB_NO=''");
                    sbDelOrderItme.AppendLine(",SUB_SLAB_REM=''");
                    work.Execute(sbDelOrderItme.ToString());

                    // All plate columns, including numeric-looking ones such as SUB_NUM and
                    // SUB_LOS_WGT, are assigned empty strings.
                    sbDelGpPlate.AppendLine("UPDATE GP_PLATE SET ");
                    sbDelGpPlate.AppendLine("SUB_PRO_STA=''");
                    sbDelGpPlate.AppendLine(",SUB_CON_STA=''");
                    sbDelGpPlate.AppendLine(",SUB_CUT_POS_1=''");
                    sbDelGpPlate.AppendLine(",SUB_CUT_POS_2=''");
                    sbDelGpPlate.AppendLine(",SUB_ORD_NO=''");
                    sbDelGpPlate.AppendLine(",SUB_ORD_ITEM=''");
                    sbDelGpPlate.AppendLine(",SUB_ORD_REM=''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_LEN_1 = ''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_WID_1 = ''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_LEN_2 = ''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_WID_2 = ''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_STA_1 = ''");
                    sbDelGpPlate.AppendLine(", SUB_SUR_STA_2 = ''");
                    sbDelGpPlate.AppendLine(", SUB_DATE = ''");
                    sbDelGpPlate.AppendLine(", SUB_NUM = ''");
                    sbDelGpPlate.AppendLine(", SUB_DIR = ''");
                    sbDelGpPlate.AppendLine(", SUB_US_WID = ''");
                    sbDelGpPlate.AppendLine(", SUB_US_LEN = ''");
                    sbDelGpPlate.AppendLine(", SUB_CUT_X = ''");
                    sbDelGpPlate.AppendLine(", SUB_CUT_Y = ''");
                    sbDelGpPlate.AppendLine(", SUB_LOS_WGT = ''");
                    work.Execute(sbDelGpPlate.ToString());

                }
                catch (Exception ex)
                {
                    logger.Error("ERROR INFO:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// 取得指定型号数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static DataTable GetPlate(string model)
        {
            // Passes the model straight to Dal.GetPlate and returns its table unchanged.
            Dal dal = Dal.GetInstance();
            return dal.GetPlate(model);
        }


        /// <summary>
        /// Passes orderNow straight to Dal.GetOrderNow1 and returns the resulting table.
        /// </summary>
        public static DataTable GetOrderNow1(string orderNow)
        {
            Dal dal = Dal.GetInstance();
            return dal.GetOrderNow1(orderNow);
        }

        /// <summary>
        /// Delegates to Dal.GetGpPlateReplace with the given model and returns its table.
        /// </summary>
        public static DataTable GetdtPlateReplace(string model)
        {
            Dal dal = Dal.GetInstance();
            return dal.GetGpPlateReplace(model);
        }

        /// <summary>
        /// 取得时间戳
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // Returns the milliseconds since the Unix epoch in UTC as a decimal string;
            // Convert.ToInt64 rounds fractional milliseconds to the nearest whole number. Example:
            // one and a half seconds past the epoch gives "1500".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        }

        /// <summary>
        /// 获取中间表数据
        /// </summary>
        /// <returns></returns>
        public static TBDIPDO GetTBDIBKDPDO(SUPERSEDE prsup)
        {
            // Builds an interface record with fixed header values (queue "BKDMES000", status "N",
            // serial "0") and a DATA field holding a fixed-width text line built from the
            // SUPERSEDE row.
            TBDIPDO wTBDIPDO = new TBDIPDO();

            try
            {
                wTBDIPDO.TIMESTAMP = GetTimeStamp();
                wTBDIPDO.SERIALNO = "0";
                wTBDIPDO.QUEUEID = "BKDMES000";
                wTBDIPDO.HEADER = "";
                wTBDIPDO.STATUS = "N";
                // PROCESSTIME is local time as yyyyMMddHHmmss, while TIMESTAMP above is based on
                // UTC.
                wTBDIPDO.PROCESSTIME = DateTime.Now.ToString("yyyyMMddHHmmss");
                wTBDIPDO.DESCRIPTION = "";
                // DATA layout: the code padded to 10, ID to 12, SUB_FULL unpadded, PLATE_NO to 14,
                // ORD_NO to 11 and ORD_ITEM to 4. PadRight only adds spaces, so a longer value is
                // kept whole and shifts every later field, and SUB_FULL's own length also moves
                // the fields after it. Example: ID "A1" becomes "A1" followed by ten spaces.
                var sb = new StringBuilder();
                if (prsup.PROC_CD == "XAC")
                {
                    // PROC_CD "XAC" sends the ERP code; every other process sends the MES code.
                    // Both put ORD_ITEM in the last field.
                    sb.Append("BKDERP001".PadRight(10));
                    sb.Append(prsup.ID.PadRight(12));
                    sb.Append(prsup.SUB_FULL);
                    sb.Append(prsup.PLATE_NO.PadRight(14));
                    sb.Append(prsup.ORD_NO.PadRight(11));
                    sb.Append(prsup.ORD_ITEM.PadRight(4));

                }
                else
                {
                    sb.Append("BKDMES002".PadRight(10));
                    sb.Append(prsup.ID.PadRight(12));
                    sb.Append(prsup.SUB_FULL);
                    sb.Append(prsup.PLATE_NO.PadRight(14));
                    sb.Append(prsup.ORD_NO.PadRight(11));
                    sb.Append(prsup.ORD_ITEM.PadRight(4));
                }
                wTBDIPDO.DATA = sb.ToString();
            }
            catch (Exception ex)
            {
                // On any failure, such as a null field meeting PadRight, the error is logged and
                // the record is still returned with its header set, but DATA may not be assigned.
                logger.Error("GetTBDIBKDPDO 报错", ex);
            }
            return wTBDIPDO;
        }

        /// <summary>
        /// 获取超补历史数据
        /// </summary>
        /// <returns></returns>
        public static SUPERSEDE_HISTORY GetSupHis(SUPERSEDE prsup)
        {
            // Copies the SUPERSEDE row field by field into a history record; a field added to
            // either type must be added here by hand, or it stays at its default.
            SUPERSEDE_HISTORY wSUPERSEDE = new SUPERSEDE_HISTORY();
            wSUPERSEDE.APLY_STDSPEC = prsup.APLY_STDSPEC;
            wSUPERSEDE.ID = prsup.ID;
            wSUPERSEDE.PLATE_NO = prsup.PLATE_NO;
            wSUPERSEDE.APLY_STDSPEC = prsup.APLY_STDSPEC;
            wSUPERSEDE.PROC_CD = prsup.PROC_CD;
            wSUPERSEDE.THK = prsup.THK;
            wSUPERSEDE.WID = prsup.WID;
            wSUPERSEDE.LEN = prsup.LEN;
            wSUPERSEDE.WGT = prsup.WGT;
            wSUPERSEDE.REDO_HOT = prsup.REDO_HOT;
            wSUPERSEDE.SIZE_KND = prsup.SIZE_KND;
            wSUPERSEDE.TRIMMING = prsup.TRIMMING;
            wSUPERSEDE.ORD_NO = prsup.ORD_NO;
            wSUPERSEDE.SUB_RATE = prsup.SUB_RATE;
            wSUPERSEDE.ORD_ITEM = prsup.ORD_ITEM;
            wSUPERSEDE.STLGRD = prsup.STLGRD;
            wSUPERSEDE.TRIMMING_WID = prsup.TRIMMING_WID;
            wSUPERSEDE.TRIMMING_LEN = prsup.TRIMMING_LEN;
            wSUPERSEDE.SURPLUS_WID = prsup.SURPLUS_WID;
            wSUPERSEDE.SURPLUS_LEN = prsup.SURPLUS_LEN;
            wSUPERSEDE.PLATE_SIZE = prsup.PLATE_SIZE;
            wSUPERSEDE.SUB_DATE = prsup.SUB_DATE;
            wSUPERSEDE.GP_THK = prsup.GP_THK;
            wSUPERSEDE.GP_WID = prsup.GP_WID;
            wSUPERSEDE.GP_LEN = prsup.GP_LEN;
            wSUPERSEDE.GP_WGT = prsup.GP_WGT;
            wSUPERSEDE.GP_APLY_STDSPEC = prsup.GP_APLY_STDSPEC;
            wSUPERSEDE.GP_ORD_FL = prsup.GP_ORD_FL;
            wSUPERSEDE.GP_SURF_GRD = prsup.GP_SURF_GRD;
            wSUPERSEDE.BOI_ORD_NO = prsup.BOI_ORD_NO;
            wSUPERSEDE.BOI_ORD_ITEM = prsup.BOI_ORD_ITEM;
            wSUPERSEDE.BOI_STDSPEC = prsup.BOI_STDSPEC;
            wSUPERSEDE.BOI_ORD_THK = prsup.BOI_ORD_THK;
            wSUPERSEDE.BOI_ORD_WID = prsup.BOI_ORD_WID;
            wSUPERSEDE.BOI_ORD_LEN = prsup.BOI_ORD_LEN;
            wSUPERSEDE.BOI_WGT_UNIT = prsup.BOI_WGT_UNIT;
            wSUPERSEDE.BOI_CUST_CD = prsup.BOI_CUST_CD;
            wSUPERSEDE.BOI_ENDUSE_CD = prsup.BOI_ENDUSE_CD;
            wSUPERSEDE.BOI_ORD_KND = prsup.BOI_ORD_KND;
            wSUPERSEDE.BOB_ORD_NO = prsup.BOB_ORD_NO;
            wSUPERSEDE.BOB_ORD_ITEM = prsup.BOB_ORD_ITEM;
            wSUPERSEDE.BOB_STDSPEC = prsup.BOB_STDSPEC;
            wSUPERSEDE.BOB_ORD_THK = prsup.BOB_ORD_THK;
            wSUPERSEDE.BOB_ORD_WID = prsup.BOB_ORD_WID;
            wSUPERSEDE.BOB_ORD_LEN = prsup.BOB_ORD_LEN;
            wSUPERSEDE.BOB_WGT_UNIT = prsup.BOB_WGT_UNIT;
            wSUPERSEDE.BOB_CUST_CD = prsup.BOB_CUST_CD;
            wSUPERSEDE.BOB_ENDUSE_CD = prsup.BOB_ENDUSE_CD;
            wSUPERSEDE.BOB_ORD_KND = prsup.BOB_ORD_KND;
            wSUPERSEDE.BOO_ORD_NO = prsup.BOO_ORD_NO;
            wSUPERSEDE.BOO_ORD_ITEM = prsup.BOO_ORD_ITEM;
            wSUPERSEDE.BOO_STDSPEC = prsup.BOO_STDSPEC;
            wSUPERSEDE.BOO_ORD_THK = prsup.BOO_ORD_THK;
            wSUPERSEDE.BOO_ORD_WID = prsup.BOO_ORD_WID;
            wSUPERSEDE.BOO_ORD_LEN = prsup.BOO_ORD_LEN;
            wSUPERSEDE.BOO_WGT_UNIT = prsup.BOO_WGT_UNIT;
            wSUPERSEDE.BOO_CUST_CD = prsup.BOO_CUST_CD;
            wSUPERSEDE.SUB_USER = prsup.SUB_USER;
            wSUPERSEDE.SUR_PRO_REM = prsup.SUR_PRO_REM;
            wSUPERSEDE.GP_PLT = prsup.GP_PLT;
            wSUPERSEDE.GP_PROD_TIME = prsup.GP_PROD_TIME;
            wSUPERSEDE.SUR_FIR_TIM = prsup.SUR_FIR_TIM;
            wSUPERSEDE.GP_WOO_RSN = prsup.GP_WOO_RSN;
            wSUPERSEDE.SUR_COM = prsup.SUR_COM;
            wSUPERSEDE.SUB_NUM = prsup.SUB_NUM;
            wSUPERSEDE.SUB_DIR = prsup.SUB_DIR;
            wSUPERSEDE.SUB_US_WID = prsup.SUB_US_WID;
            wSUPERSEDE.SUB_US_LEN = prsup.SUB_US_LEN;
            wSUPERSEDE.SUB_CUT_X = prsup.SUB_CUT_X;
            wSUPERSEDE.SUB_CUT_Y = prsup.SUB_CUT_Y;
            wSUPERSEDE.SUB_LOS_WGT = prsup.SUB_LOS_WGT;
            wSUPERSEDE.SUB_FOR = prsup.SUB_FOR;
            wSUPERSEDE.SUB_REM = prsup.SUB_REM;
            wSUPERSEDE.GP_CUR_INV = prsup.GP_CUR_INV;
            wSUPERSEDE.GP_TRIM_FL = prsup.GP_TRIM_FL;
            wSUPERSEDE.GP_SIZE_KND = prsup.GP_SIZE_KND;
            wSUPERSEDE.ORD_REM = prsup.ORD_REM;
            wSUPERSEDE.GP_UST_RLT_CD = prsup.GP_UST_RLT_CD;
            wSUPERSEDE.GP_GAS_FL = prsup.GP_GAS_FL;
            wSUPERSEDE.GP_CL_FL = prsup.GP_CL_FL;
            wSUPERSEDE.GP_HTM_CNT = prsup.GP_HTM_CNT;
            wSUPERSEDE.GP_STLGRD = prsup.GP_STLGRD;
            wSUPERSEDE.BOI_SURFACE_REQUESTS = prsup.BOI_SURFACE_REQUESTS;
            wSUPERSEDE.BOI_VESSEL_NO = prsup.BOI_VESSEL_NO;
            wSUPERSEDE.BOI_SIDEMARK = prsup.BOI_SIDEMARK;
            wSUPERSEDE.BOI_FACEPAINT = prsup.BOI_FACEPAINT;
            wSUPERSEDE.BOI_SEALMEMO = prsup.BOI_SEALMEMO;
            wSUPERSEDE.BOI_ORD_PROD_END_TIME = prsup.BOI_ORD_PROD_END_TIME;
            wSUPERSEDE.BOI_PROD_CD = prsup.BOI_PROD_CD;
            wSUPERSEDE.BOI_DOME_FL = prsup.BOI_DOME_FL;
            wSUPERSEDE.BOI_DEL_FR_DATE = prsup.BOI_DEL_TO_DATE;

            wSUPERSEDE.SUB_FULL = prsup.SUB_FULL;
            // SUB_LACK_CON is rebuilt from the test records, not copied from prsup. All
            // RETURN_RESULTS of gTPM entries for this plate, order and item are joined with no
            // separator, so "A" and "B" give "AB", and no match gives an empty string.
            string gTPM_SUB_LACK_CON = string.Empty;
            try
            {
                gTPM_SUB_LACK_CON = string.Join("", gTPM.Where(p => p.PLATE_NO == prsup.PLATE_NO && p.ORD_NO == prsup.ORD_NO && p.ORD_ITEM == prsup.ORD_ITEM).Select(p => p.RETURN_RESULTS));
            }
            catch (Exception ex)
            {
                // A failure here is logged at Info level, and the history record keeps an empty
                // SUB_LACK_CON instead of the whole call failing.
                logger.Info("缺陷异常：" + ex.ToString());
            }
            wSUPERSEDE.SUB_LACK_CON = gTPM_SUB_LACK_CON;
            // The confirmation time comes from DateTime.Now.ToString(), so its text format follows
            // the current culture; the confirming user is recorded as "Auto".
            wSUPERSEDE.CON_DATE = DateTime.Now.ToString();
            wSUPERSEDE.CON_USER = "Auto";
            wSUPERSEDE.PROD_GRD = prsup.PROD_GRD;
            wSUPERSEDE.LOC = prsup.LOC;
            wSUPERSEDE.CUR_INV = prsup.CUR_INV;
            wSUPERSEDE.PRICE_GRD = prsup.PRICE_GRD;
            wSUPERSEDE.SUB_LACK_NUM = prsup.SUB_LACK_NUM;
            wSUPERSEDE.SUB_LACK_WGT = prsup.SUB_LACK_WGT;
            wSUPERSEDE.ORD_WGT = prsup.ORD_WGT;
            wSUPERSEDE.SLAB_LACK_FLG = prsup.SLAB_LACK_FLG;
            wSUPERSEDE.SLAB_LACK_NUM = prsup.SLAB_LACK_NUM;
            wSUPERSEDE.LACK_NUM = prsup.LACK_NUM;
            wSUPERSEDE.Cutting_WGT = prsup.Cutting_WGT;
            wSUPERSEDE.STEEL_SCRAP_WGT = prsup.STEEL_SCRAP_WGT;
            wSUPERSEDE.SUB_PLATE_WGT = prsup.SUB_PLATE_WGT;
            wSUPERSEDE.CUTTING_LEN = prsup.CUTTING_LEN;
            wSUPERSEDE.CUTTING_WID = prsup.CUTTING_WID;
            wSUPERSEDE.CUTTING_THK = prsup.CUTTING_THK;
            wSUPERSEDE.IS_END = prsup.IS_END;
            wSUPERSEDE.SPLITTING = prsup.SPLITTING;
            wSUPERSEDE.ALTERNATIVE_PRICE = prsup.ALTERNATIVE_PRICE;
            wSUPERSEDE.GENUINE_PRICE = prsup.GENUINE_PRICE;
            wSUPERSEDE.BREAKAGE_COSTS = prsup.BREAKAGE_COSTS;
            wSUPERSEDE.CUTTING_COSTS = prsup.CUTTING_COSTS;
            wSUPERSEDE.TRANSPORT_COSTS = prsup.TRANSPORT_COSTS;
            wSUPERSEDE.INSPECT_COSTS = prsup.INSPECT_COSTS;
            wSUPERSEDE.PRICE = prsup.PRICE;
            wSUPERSEDE.Spot_Price = prsup.Spot_Price;
            wSUPERSEDE.Scrap_Price = prsup.Scrap_Price;
            wSUPERSEDE.HOISTING_WAREHOUSE = prsup.HOISTING_WAREHOUSE;
            wSUPERSEDE.HOISTING_COSTS = prsup.HOISTING_COSTS;
            wSUPERSEDE.PROFIT = prsup.PROFIT;
            wSUPERSEDE.IS_SMALL_PLATE = prsup.IS_SMALL_PLATE;
            return wSUPERSEDE;
        }

        /// <summary>
        /// 处理字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ConverDataToString(string obj)
        {
            // Maps null to an empty string and returns any other string, including an empty one,
            // as the same reference.
            if (obj == null)
            {
                return string.Empty;
            }
            else
            {
                return obj;
            }
        }

        /// <summary>
        /// 处理数据类型,返回decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal ConverDataToDecimal(object obj)
        {
            // Null becomes 0. Anything else goes to Convert.ToDecimal, which parses strings with
            // the current culture and throws for an empty or non-numeric string or for
            // DBNull.Value. Example: "12.5" gives 12.5 under a culture that uses '.' as the
            // decimal separator.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(obj);
            }
        }


        /// <summary>
        /// 处理数据类型,返回int
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ConverDataToInt(object obj)
        {
            // Null becomes 0. Other values go to Convert.ToInt32, which rounds a double or decimal
            // to the nearest even number on ties (2.5 gives 2, 3.5 gives 4) but throws on a string
            // such as "2.5".
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 导出缺陷表信息
        /// </summary>
        /// <param name="gCOM_DATAs"></param>
        /// <param name="strFile"></param>
        public static void ExportDataGridToCSV(IList<COM_DATA> gCOM_DATAs, string strFile)
        {
            // Writes a tab-separated UTF-16 little-endian text file, with a byte-order mark, into
            // today's folder from CreateDirectoryOrFile; FileMode.Create replaces a file of the
            // same name written earlier that day.
            string path = CreateDirectoryOrFile();
            string fullpath = path + "\\" + strFile;
            FileStream file1 = new FileStream(fullpath, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(file1, new UnicodeEncoding());

            // The header row has fourteen column titles. Each title, and each value below, is
            // followed by a tab, so every line ends with a trailing tab before the line break.
            writer.Write("钢板号");
            writer.Write("\t");
            writer.Write("订单号");
            writer.Write("\t");
            writer.Write("订单明细号");
            writer.Write("\t");
            writer.Write("完全替代未找到信息");
            writer.Write("\t");
            writer.Write("部分替代未找到信息");
            writer.Write("\t");
            writer.Write("标准");
            writer.Write("\t");
            writer.Write("百分率");
            writer.Write("\t");
            writer.Write("热处理");
            writer.Write("\t");
            writer.Write("探伤");
            writer.Write("\t");
            writer.Write("切边");
            writer.Write("\t");
            writer.Write("物理特性");
            writer.Write("\t");
            writer.Write("化学特性");
            writer.Write("\t");
            writer.Write("仓库");
            writer.Write("\t");
            writer.Write("厚度公差");
            writer.Write("\t");
            writer.WriteLine("");

            // Writes one row per COM_DATA in list order; values go through TextWriter.Write, so a
            // null string produces an empty cell.
            foreach (COM_DATA COM_DATAs in gCOM_DATAs)
            {
                writer.Write(COM_DATAs.PLATE_NO);
                writer.Write("\t");
                writer.Write(COM_DATAs.ORD_NO);
                writer.Write("\t");
                writer.Write(COM_DATAs.ORD_ITEM);
                writer.Write("\t");
                writer.Write(COM_DATAs.NULL_FULL);
                writer.Write("\t");
                writer.Write(COM_DATAs.NULL_PART);
                writer.Write("\t");
                writer.Write(COM_DATAs.STDSPEC);
                writer.Write("\t");
                writer.Write(COM_DATAs.Rate);
                writer.Write("\t");
                writer.Write(COM_DATAs.Heat);
                writer.Write("\t");
                writer.Write(COM_DATAs.Flaw);
                writer.Write("\t");
                writer.Write(COM_DATAs.Cut);
                writer.Write("\t");
                writer.Write(COM_DATAs.Phy);
                writer.Write("\t");
                writer.Write(COM_DATAs.Chem);
                writer.Write("\t");
                writer.Write(COM_DATAs.War);
                writer.Write("\t");
                writer.Write(COM_DATAs.Thk);
                writer.Write("\t");
                writer.WriteLine("");
            }
            // Flush then Close pushes the buffered text to disk and releases the file.
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// 去掉产品标准中的特殊字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DelQuota(string str)
        {
            // Removes each listed punctuation character wherever it occurs, working through the
            // array in order. Example: "A.B/C-D" becomes "ABC-D", since "-" is not in the list.
            string result = str;
            string[] strQuota = { "~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "`", ";", "'", ",", ".", "/", ":", "/,", "<", ">", "?" };
            for (int i = 0; i < strQuota.Length; i++)
            {
                // The IndexOf check only skips Replace when the character is absent; the result is
                // the same either way.
                if (result.IndexOf(strQuota[i]) > -1)
                    result = result.Replace(strQuota[i], "");
            }
            return result;
        }

        /// <summary>
        ///  创建文件夹
        /// </summary>
        public static string CreateDirectoryOrFile()
        {
            // Returns the folder for the current local date, named yyyy-MM-dd under a fixed root
            // on drive D; only the folder is created, never a file.
            string savePath = "D:\\_NGProject";
            string path = savePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd");

            // 判断文件夹是否存在
            if (!Directory.Exists(path))
            {
                // 创建文件夹
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
