/*
 * Maps each row of a DataTable, in row order, onto a new model instance by reflection, copying a
 * column into the public writable property of the same name. ModelConvertHelper copies cell values
 * as they are. ModelConvertHelper1 reads each cell as text, keeps it for string properties and
 * passes it through ConverDataToInt for all others. Columns without a matching property, and
 * properties without a matching column, are ignored, and an empty table yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Linq;
using dorrodor.IPD.Entity.IpdPs;

namespace dorrodor.IPD.Controller.IPD_PS
{
    public partial class SurMatSubController
    {

        /// <summary>
        /// Direct copy with no conversion, so each mapped column's type must already suit its
        /// property.
        /// </summary>
        public class ModelConvertHelper<T> where T : new()
        {
            /// <summary>
            /// 转换实体(必须与排版实体一致)
            /// </summary>
            /// <param name="dt">数据库查询数据</param>
            /// <returns></returns>
            public static IList<T> ConvertToModel(DataTable dt)
            {
                // 定义集合    
                IList<T> ts = new List<T>();
                // Any exception ends the conversion and is passed on to the caller.
                try
                {
                    // 获得此模型的类型   
                    Type type = typeof(T);
                    string tempName = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A fresh instance per row, so properties whose cells are DBNull or have
                        // no column keep the model's defaults.
                        T t = new T();
                        // 获得此模型的公共属性      
                        PropertyInfo[] propertys = t.GetType().GetProperties();
                        foreach (PropertyInfo pi in propertys)
                        {
                            tempName = pi.Name;
                            if (dt.Columns.Contains(tempName))
                            {
                                // Read-only properties are skipped even when a column matches.
                                if (!pi.CanWrite) continue;
                                object value = dr[tempName];
                                // Any non-DBNull value goes to SetValue unchanged, which throws if
                                // it cannot be assigned to the property, e.g. a decimal cell into
                                // an int property.
                                if (value != DBNull.Value)
                                    pi.SetValue(t, value, null);
                            }
                        }
                        ts.Add(t);
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows with the original stack trace; the partly filled list is discarded.
                    throw;
                }
                return ts;
            }
        }

        /// <summary>
        /// Text-based variant for tables whose numeric values need turning into int.
        /// </summary>
        public class ModelConvertHelper1<T> where T : new()
        {
            /// <summary>
            /// 转换修改数据库类型（例：转换string类型为int）
            /// </summary>
            /// <param name="dt">数据库查询数据</param>
            /// <returns></returns>
            public static IList<T> ConvertToModel(DataTable dt)
            {
                // 定义集合    
                IList<T> ts = new List<T>();
                try
                {
                    // 获得此模型的类型   
                    Type type = typeof(T);
                    string tempName = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        T t = new T();
                        // 获得此模型的公共属性      
                        PropertyInfo[] propertys = t.GetType().GetProperties();
                        foreach (PropertyInfo pi in propertys)
                        {
                            tempName = pi.Name;
                            if (dt.Columns.Contains(tempName))
                            {
                                if (!pi.CanWrite) continue;
                                // DBNull.ToString() gives an empty string, so null cells are
                                // caught by the emptiness checks below.
                                string value = dr[tempName].ToString();
                                // Matched by the type's simple name; empty text is not stored, so
                                // the property keeps its default.
                                if (pi.PropertyType.Name == "String")
                                {
                                    if (!string.IsNullOrEmpty(value))
                                        pi.SetValue(t, value, null);
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(value))
                                        continue;
                                    // Every other mapped property receives the int from
                                    // ConverDataToInt, so such properties must accept an int value
                                    // or SetValue throws.
                                    int vlaueInt = ConverDataToInt(value);
                                    pi.SetValue(t, vlaueInt, null);
                                }
                            }
                        }
                        ts.Add(t);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
                return ts;
            }
        }

    }
}
