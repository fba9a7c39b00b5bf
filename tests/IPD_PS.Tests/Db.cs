using dorrodor.IPD.Controller.IPD_PS;
using System.Linq;
using Npgsql;
using SOA.Objects;
using SOA.Persistent;
using Xunit;

namespace IPD_PS.Tests
{
    /// <summary>The database tests share tables, so they run one after another.</summary>
    [CollectionDefinition("db")]
    public class DbCollection
    {
    }

    /// <summary>Rows the tests insert and remove, through the program's own database context.</summary>
    internal static class Db
    {
        public static IDbContext Open()
        {
            return ObjectContainer.GetObject<IDbContext>("db");
        }

        public static int Execute(string sql, params object[] args)
        {
            using (IDbContext db = Open())
            {
                return db.Execute(sql, args);
            }
        }

        public static void Insert<T>(params T[] rows)
        {
            using (IDbContext db = Open())
            {
                db.Insert<T>(rows);
            }
        }

        /// <summary>Inserts one row of the given columns, the values as parameters.</summary>
        public static void Row(string table, params (string Column, object Value)[] values)
        {
            string columns = string.Join(", ", values.Select(v => v.Column));
            string marks = string.Join(", ", values.Select((v, i) => "$" + (i + 1)));
            Execute("INSERT INTO " + table + " (" + columns + ") VALUES (" + marks + ")", values.Select(v => v.Value).ToArray());
        }

        /// <summary>Runs a count with parameters $1, $2, … on the program's "db" connection.</summary>
        public static long Count(string sql, params object[] args)
        {
            return (long)Scalar(sql, args);
        }

        /// <summary>Runs a query for one value with parameters $1, $2, … on the program's "db" connection.</summary>
        public static object Scalar(string sql, params object[] args)
        {
            using (var db = (PostgresDbContext)Open())
            using (var connection = new NpgsqlConnection(db.ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                foreach (object arg in args)
                {
                    command.Parameters.Add(new NpgsqlParameter { Value = arg });
                }
                return command.ExecuteScalar();
            }
        }

        /// <summary>The controller as the host creates it from App.config.</summary>
        public static SurMatSubController Controller()
        {
            return (SurMatSubController)ObjectContainer.GetObject("SurMatSubController");
        }
    }
}
