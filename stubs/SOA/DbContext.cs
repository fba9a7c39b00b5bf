// Stand-in for the SOA framework: the database context, on PostgreSQL 15 + orafce through Npgsql
// instead of Oracle. It runs the program's Oracle SQL after the few text rewrites PostgreSQL needs
// (OracleSqlAdapter below), and gives results the way the Oracle context did: upper-case column
// names, no empty strings (Oracle has none: '' is NULL), entities filled by column name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SOA.Persistent
{
    /// <summary>
    /// An <see cref="IDbContext"/> on PostgreSQL. The object container creates it and sets
    /// <see cref="ConnectionString"/> (an Npgsql connection string; its "Search Path" decides which
    /// schema bare table names come from). The connection opens on first use.
    /// </summary>
    public class PostgresDbContext : IDbContext
    {
        private NpgsqlConnection connection;
        private NpgsqlTransaction transaction;

        public string ConnectionString { get; set; }

        private NpgsqlConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    if (string.IsNullOrWhiteSpace(ConnectionString))
                    {
                        throw new InvalidOperationException("PostgresDbContext: ConnectionString is not set");
                    }
                    connection = new NpgsqlConnection(ConnectionString);
                    connection.Open();
                }
                return connection;
            }
        }

        // ---------------------------------------------------------------- queries

        public DataTable Query(string sql)
        {
            using (NpgsqlCommand command = NewCommand(OracleSqlAdapter.Adapt(sql)))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                var table = new DataTable();
                var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Oracle gives upper-case names; a repeated name gets a number, as a DataAdapter does.
                    string name = reader.GetName(i).ToUpperInvariant();
                    string unique = name;
                    for (int n = 1; names.Contains(unique); n++)
                    {
                        unique = name + n;
                    }
                    names.Add(unique);
                    table.Columns.Add(unique, ColumnType(reader.GetFieldType(i)));
                }
                var values = new object[reader.FieldCount];
                table.BeginLoadData();
                while (reader.Read())
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = ReadValue(reader, i);
                    }
                    table.Rows.Add(values);
                }
                table.EndLoadData();
                table.AcceptChanges();
                return table;
            }
        }

        public IList<T> Query<T>(string sql)
        {
            DataTable table = Query(sql);
            var result = new List<T>(table.Rows.Count);
            if (IsScalar(typeof(T)))
            {
                foreach (DataRow row in table.Rows)
                {
                    result.Add((T)ConvertTo(table.Columns.Count > 0 ? row[0] : null, typeof(T), table.Columns.Count > 0 ? table.Columns[0].ColumnName : "?"));
                }
                return result;
            }
            List<KeyValuePair<PropertyInfo, int>> map = ColumnMap(typeof(T), table);
            foreach (DataRow row in table.Rows)
            {
                T item = Activator.CreateInstance<T>();
                foreach (KeyValuePair<PropertyInfo, int> pair in map)
                {
                    pair.Key.SetValue(item, ConvertTo(row[pair.Value], pair.Key.PropertyType, table.Columns[pair.Value].ColumnName));
                }
                result.Add(item);
            }
            return result;
        }

        public T QuerySingle<T>(string sql)
        {
            IList<T> rows = Query<T>(sql);
            return rows.Count > 0 ? rows[0] : default(T);
        }

        // ---------------------------------------------------------------- writes

        public int Execute(string sql)
        {
            return Execute(sql, null);
        }

        /// <summary>Runs a statement; <paramref name="args"/>, if any, fill the placeholders $1, $2, … in order.</summary>
        public int Execute(string sql, object[] args)
        {
            using (NpgsqlCommand command = NewCommand(OracleSqlAdapter.Adapt(sql)))
            {
                if (args != null)
                {
                    foreach (object arg in args)
                    {
                        command.Parameters.Add(Parameter(null, arg));
                    }
                }
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Inserts one entity, or each item when given a collection (a List&lt;X&gt; binds T to the list type).</summary>
        public int Insert<T>(T entity)
        {
            if (entity == null)
            {
                return 0;
            }
            if (entity is IEnumerable items && !(entity is string))
            {
                int count = 0;
                foreach (object item in items)
                {
                    count += InsertOne(item);
                }
                return count;
            }
            return InsertOne(entity);
        }

        public int Insert<T>(IList<T> entities)
        {
            int count = 0;
            if (entities != null)
            {
                foreach (T entity in entities)
                {
                    count += InsertOne(entity);
                }
            }
            return count;
        }

        private int InsertOne(object entity)
        {
            if (entity == null)
            {
                return 0;
            }
            Type type = entity.GetType();
            string table = type.GetCustomAttribute<TableAttribute>(true)?.TableName ?? type.Name;
            List<KeyValuePair<string, PropertyInfo>> columns = PersistentColumns(type);
            if (columns.Count == 0)
            {
                throw new InvalidOperationException("PostgresDbContext.Insert: " + type.FullName + " has no [Persistent] property");
            }
            var sql = new StringBuilder("INSERT INTO ").Append(table).Append(" (");
            sql.Append(string.Join(", ", columns.Select(c => c.Key)));
            sql.Append(") VALUES (");
            sql.Append(string.Join(", ", columns.Select((c, i) => "@p" + i)));
            sql.Append(')');
            using (NpgsqlCommand command = NewCommand(sql.ToString()))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    command.Parameters.Add(Parameter("p" + i, columns[i].Value.GetValue(entity)));
                }
                return command.ExecuteNonQuery();
            }
        }

        // ---------------------------------------------------------------- transactions

        public void BeginTransaction()
        {
            if (transaction != null)
            {
                throw new InvalidOperationException("PostgresDbContext: a transaction is already open");
            }
            transaction = Connection.BeginTransaction();
        }

        public void Commit()
        {
            if (transaction == null)
            {
                throw new InvalidOperationException("PostgresDbContext: no transaction to commit");
            }
            try
            {
                transaction.Commit();
            }
            finally
            {
                transaction.Dispose();
                transaction = null;
            }
        }

        /// <summary>Rolls back the open transaction; does nothing when none is open (callers call it in catch blocks).</summary>
        public void Rollback()
        {
            if (transaction == null)
            {
                return;
            }
            try
            {
                transaction.Rollback();
            }
            catch (Exception)
            {
                // The connection may be broken; the server drops the transaction with it.
            }
            finally
            {
                transaction.Dispose();
                transaction = null;
            }
        }

        public void Dispose()
        {
            Rollback();
            connection?.Dispose();
            connection = null;
        }

        // ---------------------------------------------------------------- helpers

        private NpgsqlCommand NewCommand(string sql)
        {
            return new NpgsqlCommand(sql, Connection, transaction);
        }

        /// <summary>
        /// A parameter sent as text of unknown type, so that PostgreSQL casts it to the column's
        /// type ("12.5" into a numeric column works). C# "" and null are NULL, as in Oracle.
        /// </summary>
        private static NpgsqlParameter Parameter(string name, object value)
        {
            var parameter = new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown };
            if (name != null)
            {
                parameter.ParameterName = name;
            }
            string text = ToText(value);
            parameter.Value = string.IsNullOrEmpty(text) ? (object)DBNull.Value : text;
            return parameter;
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return null;
                case string s:
                    return s;
                case DateTime d:
                    // Fractions only when present: 2024-01-05 13:05:09 (parses in any culture).
                    return d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                case bool b:
                    return b ? "1" : "0";
                case decimal m:
                    return Normalize(m).ToString(CultureInfo.InvariantCulture);
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>The [Persistent] properties of a type (column name, property); all readable properties when none is marked.</summary>
        private static List<KeyValuePair<string, PropertyInfo>> PersistentColumns(Type type)
        {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            var marked = properties
                .Select(p => new { Property = p, Attribute = p.GetCustomAttribute<PersistentAttribute>(true) })
                .Where(x => x.Attribute != null)
                .Select(x => new KeyValuePair<string, PropertyInfo>(x.Attribute.Column, x.Property))
                .ToList();
            if (marked.Count > 0)
            {
                return marked;
            }
            return properties.Select(p => new KeyValuePair<string, PropertyInfo>(p.Name, p)).ToList();
        }

        /// <summary>Which column fills each writable property: the [Persistent] name, else the property's own name, ignoring case.</summary>
        private static List<KeyValuePair<PropertyInfo, int>> ColumnMap(Type type, DataTable table)
        {
            var map = new List<KeyValuePair<PropertyInfo, int>>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                string column = property.GetCustomAttribute<PersistentAttribute>(true)?.Column ?? property.Name;
                int index = table.Columns.IndexOf(column.ToUpperInvariant());
                if (index < 0)
                {
                    index = table.Columns.IndexOf(column);
                }
                if (index >= 0)
                {
                    map.Add(new KeyValuePair<PropertyInfo, int>(property, index));
                }
            }
            return map;
        }

        private static bool IsScalar(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Guid) || t == typeof(TimeSpan) || t == typeof(object);
        }

        private static Type ColumnType(Type type)
        {
            return type == null || type.IsArray && type != typeof(byte[]) ? typeof(object) : type;
        }

        private static object ReadValue(NpgsqlDataReader reader, int i)
        {
            if (reader.IsDBNull(i))
            {
                return DBNull.Value;
            }
            object value = reader.GetValue(i);
            if (value is string text && text.Length == 0)
            {
                return DBNull.Value;
            }
            return value is decimal number ? Normalize(number) : value;
        }

        /// <summary>Drops trailing zeros (12.500 → 12.5), as Oracle's NUMBER gives them.</summary>
        private static decimal Normalize(decimal value)
        {
            return value / 1.0000000000000000000000000000m;
        }

        /// <summary>Converts a column value to a property's type.</summary>
        private static object ConvertTo(object value, Type type, string column)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            bool nullable = !type.IsValueType || target != type;
            if (value == null || value is DBNull || value is string empty && empty.Trim().Length == 0 && target != typeof(string))
            {
                return nullable ? null : Activator.CreateInstance(type);
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            try
            {
                if (target == typeof(string))
                {
                    return ToText(value);
                }
                if (target == typeof(DateTime))
                {
                    string s = value.ToString().Trim();
                    DateTime parsed;
                    return DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
                        ? parsed
                        : DateTime.Parse(s, CultureInfo.InvariantCulture);
                }
                if (target == typeof(bool) && value is string flag)
                {
                    flag = flag.Trim();
                    return flag == "1" || flag.Equals("true", StringComparison.OrdinalIgnoreCase) || flag.Equals("Y", StringComparison.OrdinalIgnoreCase);
                }
                if (target.IsEnum)
                {
                    return value is string name ? Enum.Parse(target, name.Trim(), true) : Enum.ToObject(target, value);
                }
                if (value is string text && (target.IsPrimitive || target == typeof(decimal)))
                {
                    // Numbers kept in varchar columns.
                    value = decimal.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                throw new InvalidCastException("PostgresDbContext: column " + column + " value '" + value + "' cannot be read as " + type.Name, e);
            }
        }
    }

    /// <summary>
    /// The rewrites that make the program's Oracle SQL acceptable to PostgreSQL 15 + orafce
    /// (bare sysdate, sysdate ± a quoted number, aliases for subqueries, SET col = ''). String
    /// literals and comments are masked first, so no rule looks inside them; every rule edits only
    /// the spans it matched.
    /// </summary>
    public static class OracleSqlAdapter
    {
        private const char Filler = '\u0001';

        // Bare SYSDATE → sysdate() (orafce's function).
        private static readonly Regex BareSysdate = new Regex(@"(?i)\bsysdate\b(?!\s*\()");
        // sysdate() ± '<n>' → sysdate() ± (<n>): a quoted number would be read as an interval in seconds, not days.
        private static readonly Regex SysdateQuotedNumber = new Regex(@"(?i)(\bsysdate\s*\(\s*\)\s*[-+]\s*)'([^']*)'");
        private static readonly Regex Number = new Regex(@"^\s*(-?\d+(?:\.\d+)?)\s*$");
        // A subquery in FROM / JOIN; the alias is checked after its closing parenthesis.
        private static readonly Regex SubqueryStart = new Regex(@"(?i)\b(?:FROM|JOIN)\s*\(\s*SELECT\b");
        private static readonly Regex NextWord = new Regex(@"\G\s*([A-Za-z_][A-Za-z0-9_$#]*)");
        private static readonly HashSet<string> NotAnAlias = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "WHERE", "ON", "GROUP", "ORDER", "UNION", "JOIN", "LEFT", "RIGHT", "INNER", "FULL", "CROSS", "HAVING",
            "LIMIT", "OFFSET", "FETCH", "INTERSECT", "EXCEPT", "MINUS", "NATURAL", "OUTER", "USING", "CONNECT",
            "START", "FOR", "WINDOW", "AND", "OR", "THEN", "WHEN", "ELSE", "END",
        };
        // In an UPDATE, = '' → = NULL (Oracle's '' is NULL).
        private static readonly Regex EmptyAssignment = new Regex(@"(=\s*)''(?!')");
        private static readonly Regex StartsWithUpdate = new Regex(@"(?i)^\s*UPDATE\b");

        public static string Adapt(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            sql = Replace(sql, BareSysdate, (m, original) => "sysdate()");
            sql = Replace(sql, SysdateQuotedNumber, (m, original) =>
            {
                Match number = Number.Match(original.Substring(m.Groups[2].Index, m.Groups[2].Length));
                return number.Success
                    ? original.Substring(m.Groups[1].Index, m.Groups[1].Length) + "(" + number.Groups[1].Value + ")"
                    : original.Substring(m.Index, m.Length);
            });
            sql = AliasSubqueries(sql);
            if (StartsWithUpdate.IsMatch(Mask(sql)))
            {
                sql = Replace(sql, EmptyAssignment, (m, original) => original.Substring(m.Groups[1].Index, m.Groups[1].Length) + "NULL");
            }
            return sql;
        }

        /// <summary>
        /// The text with the contents of string literals and quoted identifiers replaced by a filler
        /// character (the quotes stay) and comments by spaces: same length, same positions.
        /// </summary>
        public static string Mask(string sql)
        {
            var masked = new StringBuilder(sql);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c)
                            {
                                masked[j] = Filler;
                                masked[j + 1] = Filler;
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        masked[j] = Filler;
                        j++;
                    }
                    i = j + 1;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n')
                    {
                        masked[i++] = ' ';
                    }
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? sql.Length : end + 2;
                    for (; i < end; i++)
                    {
                        if (sql[i] != '\n')
                        {
                            masked[i] = ' ';
                        }
                    }
                }
                else
                {
                    i++;
                }
            }
            return masked.ToString();
        }

        /// <summary>Applies a rule found on the masked text to the original text.</summary>
        private static string Replace(string sql, Regex rule, Func<Match, string, string> replacement)
        {
            string masked = Mask(sql);
            var result = new StringBuilder(sql.Length + 16);
            int last = 0;
            foreach (Match m in rule.Matches(masked))
            {
                result.Append(sql, last, m.Index - last).Append(replacement(m, sql));
                last = m.Index + m.Length;
            }
            return result.Append(sql, last, sql.Length - last).ToString();
        }

        /// <summary>Gives "AS sqN" to each subquery in FROM / JOIN that has no alias (PostgreSQL before 16 needs one).</summary>
        private static string AliasSubqueries(string sql)
        {
            string masked = Mask(sql);
            var inserts = new List<int>();
            foreach (Match m in SubqueryStart.Matches(masked))
            {
                int open = masked.IndexOf('(', m.Index);
                int close = MatchingParenthesis(masked, open);
                if (close < 0)
                {
                    continue;
                }
                Match word = NextWord.Match(masked, close + 1);
                if (word.Success && (word.Groups[1].Value.Equals("AS", StringComparison.OrdinalIgnoreCase) || !NotAnAlias.Contains(word.Groups[1].Value)))
                {
                    continue;
                }
                inserts.Add(close + 1);
            }
            var result = new StringBuilder(sql);
            int n = inserts.Count;
            foreach (int position in inserts.OrderByDescending(p => p))
            {
                result.Insert(position, " AS sq" + n--);
            }
            return result.ToString();
        }

        private static int MatchingParenthesis(string masked, int open)
        {
            int depth = 0;
            for (int i = open; i < masked.Length; i++)
            {
                if (masked[i] == '(')
                {
                    depth++;
                }
                else if (masked[i] == ')' && --depth == 0)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
