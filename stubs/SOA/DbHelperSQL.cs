// Stand-in for the SOA framework: plain SQL queries on the source database ("db_sur").
using System.Data;
using SOA.Objects;
using SOA.Persistent;

namespace SOA.Common
{
    public static class DbHelperSQL
    {
        /// <summary>Runs a query on "db_sur" and returns its rows as the one table of a DataSet.</summary>
        public static DataSet Query(string sql)
        {
            DataSet ds = new DataSet();
            using (IDbContext db = ObjectContainer.GetObject<IDbContext>("db_sur"))
            {
                ds.Tables.Add(db.Query(sql));
            }
            return ds;
        }
    }
}
