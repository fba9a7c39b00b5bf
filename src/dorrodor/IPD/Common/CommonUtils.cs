/*
 * Static helpers that turn loosely typed values into strings, numbers and dates with fallbacks,
 * test strings against numeric and letter patterns, compare two DataTables, copy DataTable rows
 * onto objects by property name, and build a compact GUID and a byte-style length. No state is
 * shared. ObjToInt leans on isInt, and the object-to-decimal and object-to-double helpers pass the
 * object's text to their string counterparts. CompareDataTable checks the columns with
 * CompareColumn before it reads any cell.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Reflection;
using System.Text.RegularExpressions;

namespace dorrodor.IPD.Common
{
    public class CommonUtils
    {

        /// <summary>
        /// Null gives an empty string; otherwise both ends are trimmed, so "  ab " gives "ab".
        /// </summary>
        public static String ObjectToStr(Object obj)
        {
            if (obj == null)
                return "";
            return obj.ToString().Trim();
        }

        public static int ObjToInt(Object obj)
        {
            // Parses only text that isInt has already accepted, so int.Parse cannot throw here;
            // "1.5", "3000000000" and blank text all give 0.
            if (isInt(obj))
            {
                return int.Parse(obj.ToString());
            }
            else
            {
                return 0;
            }
        }

        public static bool isInt(Object o)
        {
            if (o == null)
            {
                return false;
            }
            else if (o.ToString().Trim().Length == 0)
            {
                return false;
            }
            else
            {
                int num;
                // int.TryParse allows white space at either end by default, so " 42 " counts as an
                // int even though only the emptiness test above trims.
                if (!int.TryParse(o.ToString(), out num))
                {
                    return false;
                }
                else
                    return true;
            }
        }

        public static decimal ObjToDecimal(object expression, decimal defValue)
        {
            if (expression != null)
                return StrToDecimal(expression.ToString(), defValue);
            return defValue;
        }
        /// <summary>
        /// Object转换成double(若转换失败，返回默认值)
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static double ObjToDouble(object expression, double defValue)
        {
            if (expression != null)
                return StrToDouble(expression.ToString(), defValue);
            return defValue;
        }
        /// <summary>
        /// string转成double,(若转换失败，返回默认值)
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static double StrToDouble(string expression, double defValue)
        {
            if (expression == null)
                return defValue;

            double intValue = defValue;
            if (expression != null)
            {
                // The pattern wants a minus sign or digit first, then digits, then optionally a
                // dot followed by letters, digits or underscores; "-12.5" passes, while "+5", " 5"
                // and "1e5" fail and return defValue.
                bool IsNum = System.Text.RegularExpressions.Regex.IsMatch(expression, @"^([-]|[0-9])[0-9]*(\.\w*)?$");
                // When the pattern passes but parsing fails, TryParse writes 0 into intValue, so
                // "-" alone or "1.x" give 0 rather than defValue; "1.2e5" gives 120000 because
                // double parsing accepts an exponent. Parsing follows the current culture.
                if (IsNum)
                    double.TryParse(expression, out intValue);
            }
            return intValue;
        }
        /// <summary>
        /// string转成decimal,(若转换失败，返回默认值)
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static decimal StrToDecimal(string expression, decimal defValue)
        {
            if (expression == null)
                return defValue;

            decimal intValue = defValue;
            if (expression != null)
            {
                bool IsNum = System.Text.RegularExpressions.Regex.IsMatch(expression, @"^([-]|[0-9])[0-9]*(\.\w*)?$");
                // Decimal parsing takes no exponent, so "1.2e5" passes the pattern but fails here
                // and, like any failed parse, gives 0 rather than defValue.
                if (IsNum)
                    decimal.TryParse(expression, out intValue);
            }
            return intValue;
        }




        /// <summary>
        /// 时间类型转换(DateTime)
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="defValue">默认转换值</param>
        /// <returns>日期类型</returns>
        public static DateTime StrToDateTime(string str, DateTime defValue)
        {
            // Null or empty text returns defValue without parsing; other text is parsed with the
            // current culture and falls back to defValue on failure.
            if (!string.IsNullOrEmpty(str))
            {
                DateTime castVale;
                if (DateTime.TryParse(str, out castVale))
                    return castVale;
            }
            return defValue;
        }

        public static bool IsNumber(string str)
        {
            // rx rejects any character but a digit, dot or minus, rx2 rejects two or more dots and
            // rx3 two or more minus signs; rx4 then needs either a sign or dot before digits that
            // end in a digit, or a sign or digit followed only by digits.
            Regex rx = new Regex("[^0-9.-]");
            Regex rx2 = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            Regex rx3 = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            string ge1 = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string ge2 = @"^([-]|[0-9])[0-9]*$";
            Regex rx4 = new Regex("(" + ge1 + ")|(" + ge2 + ")");
            // Traces: "-.5" and "12" pass, "1.2.3" and "1-2" fail, and a lone "-" passes through
            // the second pattern; a null string makes Regex throw ArgumentNullException.
            return !rx.IsMatch(str) && !rx2.IsMatch(str) && !rx3.IsMatch(str) && rx4.IsMatch(str);
        }

        public static bool IsNumber(string s, int precision, int scale)
        {
            if (precision == 0 && scale == 0)
            {
                return false;
            }
            // precision limits the digits before the dot and scale those after it, with no sign
            // allowed; for 5 and 2 the pattern becomes (^\d{1,5}\.\d{0,2}$)|(^\d{1,5}$), so
            // "12345.67" and "1." match while "123456" and "-1" do not.
            string pattern = "(^\\d{1," + precision.ToString() + "}";
            if (scale > 0)
            {
                pattern = pattern + "\\.\\d{0," + scale.ToString() + "}$)|" + pattern;
            }
            pattern += "$)";
            return Regex.IsMatch(s, pattern);
        }

        public static bool IsEnglish(string input)
        {
            // Needs at least one ASCII letter and nothing else, so empty text, digits, spaces or
            // accented letters give false.
            string pattern = @"^[A-Za-z]+$";
            Regex rx = new Regex(pattern);
            return rx.IsMatch(input);
        }

        public static bool CompareDataTable(DataTable dtA, DataTable dtB)
        {
            if (dtA.Rows.Count == dtB.Rows.Count)
            {

                if (CompareColumn(dtA.Columns, dtB.Columns))
                {
                    for (int i = 0; i < dtA.Rows.Count; i++)
                    {
                        for (int j = 0; j < dtA.Columns.Count; j++)
                        {
                            // Cells are matched by column position, while CompareColumn matched
                            // columns by name, so same-named columns in a different order are
                            // compared position by position; equality is object.Equals on the
                            // boxed values.
                            if (!dtA.Rows[i][j].Equals(dtB.Rows[i][j]))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool CompareColumn(DataColumnCollection dcA, DataColumnCollection dcB)
        {
            if (dcA.Count == dcB.Count)
            {

                foreach (DataColumn item in dcA)
                {
                    // Column order is ignored here: each column is looked up in dcB by name, and
                    // only its DataType is compared.
                    if (dcB.IndexOf(item.ColumnName) > -1)
                    {
                        if (item.DataType != dcB[dcB.IndexOf(item.ColumnName)].DataType)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        //DataTable 转换为List 集合，要求：DataTable列名与Model中属性名相同，与Model中属性顺序无关
        public static List<T> DataTableToList<T>(DataTable dt) where T : class, new()
        {
            List<T> list = new List<T>();
            string fildname = string.Empty;
            foreach (DataRow row in dt.Rows)
            {
                T _t = new T();
                // A column with no matching property is ignored, and a property with no matching
                // column, or whose cell is DBNull, keeps the value the parameterless constructor
                // gave it.
                System.Reflection.PropertyInfo[] propertys = _t.GetType().GetProperties();
                foreach (System.Reflection.PropertyInfo pi in propertys)
                {
                    fildname = pi.Name;
                    if (dt.Columns.Contains(fildname))
                    {
                        object o = row[fildname];
                        if (o != DBNull.Value)
                        {
                            // The cell is passed without conversion, so its type must be
                            // assignable to the property; a decimal cell feeding a string property
                            // makes SetValue throw ArgumentException and the whole call fails.
                            pi.SetValue(_t, o, null);
                        }
                    }
                }
                list.Add(_t);
            }
            return list;
        }
        public static string getGuid()
        {
            // Yields 32 uppercase hexadecimal characters: the default GUID text without its four
            // dashes.
            return Guid.NewGuid().ToString().Replace("-", "").ToUpper();
        }
        /// <summary>
        /// 计算字符串的长度，注：数据库字段长度，ASCII字符算一位，其它字符算三位
        /// </summary>
        /// <param name="str">字符串</param>
        public static int GetLength(string str)
        {
            // ASCIIEncoding把每个非ASCII字符编码为'?'(63)
            ASCIIEncoding ascii = new ASCIIEncoding();
            int i = 0;
            // A null string throws at str.Length; an empty one gives 0.
            if (str.Length == 0)
                return 0;
            else
            {
                byte[] byteArray = ascii.GetBytes(str);
                for (int j = 0; j < byteArray.Length; j++)
                {
                    // A literal '?' is also byte 63 and so counts as three; for "a中?" the bytes
                    // are 97, 63, 63 and the result is 1 + 3 + 3 = 7.
                    if (byteArray[j] == 63)
                    {
                        i = i + 3;
                    }
                    else
                        i++;
                }
                return i;
            }
        }
    }
}
