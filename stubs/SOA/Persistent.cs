// Stand-in for the SOA framework: the persistence attributes and the database context interface.
using System;
using System.Collections.Generic;
using System.Data;

namespace SOA.Persistent
{
    /// <summary>Maps an entity class to a table.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName) { TableName = tableName; }
        public string TableName { get; }
    }

    /// <summary>Maps a property to a column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute(string column) { Column = column; }
        public PersistentAttribute(string column, bool flag) : this(column) { Flag = flag; }
        public string Column { get; }
        public bool Flag { get; }
    }

    /// <summary>A database session: queries, writes and one transaction at a time.</summary>
    public interface IDbContext : IDisposable
    {
        IList<T> Query<T>(string sql);
        DataTable Query(string sql);
        T QuerySingle<T>(string sql);
        int Execute(string sql);
        int Execute(string sql, object[] args);
        int Insert<T>(T entity);
        int Insert<T>(IList<T> entities);
        void BeginTransaction();
        void Commit();
        void Rollback();
    }
}
