/*
 * Static helpers for working out substitution counts for order items, plus general conversion and
 * comparison utilities. SetSubNum turns an item's lacking weight into a piece count, using a
 * thickness allowance from the shared gltGPTHKADD list and a density from gltQPSTDHEAD. GetSubNum
 * adds up the SUB_NUM values already recorded in gltUnConSur for the same order and item.
 * SetSubMore and recCut group temporary data by plate and measure leftover extents against cut
 * corner points. The rest map DataTable rows to objects, compare objects property by property, and
 * check or trim strings.
 */
using dorrodor.IPD.Entity;
using dorrodor.IPD.Entity.IpdPs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using dorrodor.IPD.Entity.IPD_PS;


namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {

        /// <summary>
        /// A negative SUB_LACK_WGT gives 0. Any SIZE_KND other than "02" returns SUB_LACK_NUM
        /// unchanged, and only "02" items get a count derived from weight.
        /// </summary>
        public static int SetSubNum(BP_ORDER_ITEM prorder)
        {
            int iSubNum = prorder.SUB_LACK_NUM;
            if (ConverDataToDecimal(prorder.SUB_LACK_WGT) < 0)
            {
                return 0;
            }

            if (ConverDataToString(prorder.SIZE_KND) == "02")
            {
                Decimal dThis_THK_ADD = 0;

                // 7.85 is the fallback density. It stays in use when no standard row is found,
                // when GRAVITY fails to convert, or when the value falls outside the range checked
                // below.
                Double iMagnitude = 7.85;
                try
                {
                    // All four bounds are strict, so an order thickness or width equal to a MIN or
                    // MAX does not match. The first active row for the end use wins. Any exception
                    // is swallowed and leaves the allowance at 0.
                    GP_THK_ADD v_ThkAdd = gltGPTHKADD.Where(
                        p => ConverDataToString(p.ENDUSE_CD) == ConverDataToString(prorder.ENDUSE_CD) &&
                              ConverDataToDecimal(p.THK_MIN) < ConverDataToDecimal(prorder.ORD_THK) &&
                              ConverDataToDecimal(p.THK_MAX) > ConverDataToDecimal(prorder.ORD_THK) &&
                              ConverDataToDecimal(p.WID_MIN) < ConverDataToDecimal(prorder.ORD_WID) &&
                              ConverDataToDecimal(p.WID_MAX) > ConverDataToDecimal(prorder.ORD_WID) &&
                              ConverDataToString(p.USE_CD) == "Y").FirstOrDefault();
                    if (v_ThkAdd != null)
                    {
                        dThis_THK_ADD = ConverDataToDecimal(v_ThkAdd.THK_ADD);
                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    // Picks the newest STDSPEC_YY among rows whose character code is not "N". The
                    // query below then fetches the first row of that year using string
                    // comparisons.
                    QP_STD_HEAD v_QpStdHead = gltQPSTDHEAD.Where(
                       p => p.STDSPEC == prorder.STDSPEC &&
                            ConverDataToString(p.STDSPEC_CHR_CD) != "N").OrderByDescending(p => p.STDSPEC_YY).FirstOrDefault();
                    if (v_QpStdHead != null)
                    {
                        string v_Yy = ConverDataToString(v_QpStdHead.STDSPEC_YY);
                        QP_STD_HEAD v_QpStdHead2 = gltQPSTDHEAD.Where(
                       p => ConverDataToString(p.STDSPEC) == prorder.STDSPEC &&
                            ConverDataToString(p.STDSPEC_YY) == v_Yy &&
                            ConverDataToString(p.STDSPEC_CHR_CD) != "N").FirstOrDefault();
                        if (v_QpStdHead2 != null)
                        {
                            try
                            {
                                iMagnitude = Convert.ToDouble(v_QpStdHead2.GRAVITY);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
                catch (Exception ex) { }


                // Only densities from 4 to 10 inclusive are accepted; anything else falls back to
                // 7.85.
                if (!(iMagnitude >= 4 && iMagnitude <= 10))
                {
                    iMagnitude = 7.85;
                }

                // Divides the lacking weight by the single-piece weight, rounded to 3 decimals,
                // and takes the floor. For example, thickness 10 with allowance 0, width 2000,
                // length 10000 and density 7.85 give 1,570,000,000 / 1e9 = 1.57. A lacking weight
                // of 5 then gives floor(3.18) = 3.
                iSubNum = ConverDataToInt(Math.Floor(ConverDataToDecimal(prorder.SUB_LACK_WGT) / Math.Round(
                    ConverDataToDecimal(((dThis_THK_ADD + ConverDataToDecimal(prorder.ORD_THK)) * ConverDataToDecimal(prorder.ORD_WID) * ConverDataToDecimal(prorder.ORD_LEN) * ConverDataToDecimal(iMagnitude)) / 1000000000), 3)));

            }
            return iSubNum;
        }



        public static int GetSubNum(BP_ORDER_ITEM prorder)
        {
            int iSubNum = 0;


            // Returns 0 when no record shares both ORD_NO and ORD_ITEM.
            List<SUPERSEDE> ltquery = gltUnConSur.Where(p => p.ORD_NO == prorder.ORD_NO && p.ORD_ITEM == prorder.ORD_ITEM).ToList();

            if (ltquery.Count > 0)
            {
                foreach (SUPERSEDE row in ltquery)
                {
                    iSubNum = iSubNum + ConverDataToInt(row.SUB_NUM);
                }
            }
            return iSubNum;
        }



        public static void SetSubMore(List<GP_PLATE> prP_PLATE,
                                      List<BP_ORDER_ITEM> prorder,
                                      List<TEMP_DATA> tEMP_DATAs
                                      )
        {
            // Each group is rebuilt by filtering the full list on PLATE_NO and sorting it widest
            // first, then longest. A new cut position with both corners at the origin is created
            // for every plate.
            IEnumerable<IGrouping<string, TEMP_DATA>> ltgropdat = tEMP_DATAs.GroupBy(p => p.PLATE_NO);
            foreach (IGrouping<string, TEMP_DATA> igrp in ltgropdat)
            {
                List<TEMP_DATA> ltGrpData = tEMP_DATAs.Where(p => p.PLATE_NO == igrp.Key).OrderByDescending(p => p.WID).ThenByDescending(p => p.LEN).ToList();

                CUT_POS_INFO CPI = new CUT_POS_INFO();
                CPI.POS_X_1 = 0;
                CPI.POS_Y_1 = 0;
                CPI.POS_X_2 = 0;
                CPI.POS_Y_2 = 0;
            }

        }

        /// <summary>
        /// Measures leftover length and width of the first entry in ltGrpData relative to CPI's
        /// first corner and its second corner. ltGrpData must be non-empty, or the [0] index
        /// throws.
        /// </summary>
        public static void recCut(CUT_POS_INFO CPI, List<TEMP_DATA> ltGrpData)
        {

            //剩余部分
            //剩余部分X轴
            Decimal dLenX = ConverDataToDecimal(ltGrpData[0].LEN) - CPI.POS_X_1;
            //剩余部分Y轴
            Decimal dWidY = ConverDataToDecimal(ltGrpData[0].WID) - CPI.POS_Y_1;

            //剩余部分X轴
            Decimal dLenX_Right = ConverDataToDecimal(ltGrpData[0].LEN) - CPI.POS_X_2;
            //剩余部分Y轴
            Decimal dWidY_Right = ConverDataToDecimal(ltGrpData[0].WID) - CPI.POS_Y_2;

        }


        
        /// <summary>
        /// Copies the items into a new list, so adding or removing items in the result leaves
        /// listObjects untouched.
        /// </summary>
        private static IList<T> ConvertToIList<T>(List<T> listObjects)
        {
            IList<T> newCollection = new List<T>();
            foreach (T item in listObjects)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }

        /// <summary>
        /// Returns true at the first property whose string form differs between source and current.
        /// Names are skipped by substring match, so "REMARK" also skips any property whose name
        /// contains it. A property missing on current compares as null. Any exception reports the
        /// objects as equal.
        /// </summary>
        protected static bool DifferenceComparison<T1, T2>(T1 source, T2 current)
        {
            try
            {
                Type sourceType = source.GetType();
                Type currentType = current.GetType();
                PropertyInfo[] pros = sourceType.GetProperties();
                for (int i = 0; i < pros.Length; i++)
                {
                    var proName = pros[i].Name;
                    if (proName.Contains("SUB_FULL") || proName.Contains("SUB_LACK_CON") || proName.Contains("IS_CP_MOVE")
                        || proName.Contains("IS_UST") || proName.Contains("MILL_END_DATE") || proName.Contains("REMARK") || proName.Contains("ROUNDSTD"))
                    {
                        continue;
                    }
                    var sourceVal = pros[i].GetValue(source, null)?.ToString();
                    var currentVal = currentType.GetProperty(proName)?.GetValue(current, null)?.ToString();
                    if (sourceVal != currentVal)
                    {
                        return true;//比较的结果不同
                    }
                }
                return false;//比较的结果相同
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// Accepts only ASCII digits with no sign or decimal point, so "007" passes and "-1" or
        /// "1.5" fail. Null and whitespace are rejected before the regex, so an empty string never
        /// reaches it.
        /// </summary>
        public static bool IsNumber(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return false;
            else
            {
                //判断是否为整数
                Regex _regex = new Regex("^[0-9]*$");
                return _regex.IsMatch(s);
            }
        }

        public static string substring(string str)
        {
            if (str.Length > 3)
            {
                // Keeps the last three characters, so "ABCDE" becomes "CDE". Strings of three or
                // fewer characters come back unchanged, and null throws at Length.
                return Regex.Replace(str, @"^[\s\S]*([\s\S]{3}$)", "$1");
            }
            return str;



        }

        /// <summary>
        /// Columns are matched to properties by exact name, and unmatched columns are ignored. A
        /// DBNull value leaves the property at its default.
        /// </summary>
        public static List<T> ToDataList<T>(DataTable dt)  //dateTable转成list
        {
            List<T> data = new List<T>();
            List<PropertyInfo> propertys = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow row in dt.Rows)
            {
                // T needs a public parameterless constructor.
                T _t = Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    PropertyInfo info = propertys.Find(p => p.Name == dt.Columns[i].ColumnName);
                    if (info != null)
                    {
                        try
                        {
                            if (!Convert.IsDBNull(row[i]))
                            {
                                object _value = null;
                                // Nullable properties are converted to their underlying type
                                // first, because ChangeType cannot target Nullable<T> directly.
                                if (info.PropertyType.ToString().Contains("System.Nullable"))
                                {
                                    _value = Convert.ChangeType(row[i], Nullable.GetUnderlyingType(info.PropertyType));
                                }
                                else
                                {
                                    _value = Convert.ChangeType(row[i], info.PropertyType);
                                }
                                info.SetValue(_t, _value, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rethrows with the property name and raw value so a failing column
                            // can be identified. The original exception text is appended rather
                            // than kept as the inner exception.
                            throw new Exception("字段[" + info.Name + "]转换出错,value:" + row[i]?.ToString() + ex.ToString());
                        }
                    }
                }
                data.Add(_t);
            }
            return data;
        }
    }
}
