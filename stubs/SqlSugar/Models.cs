// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Settings, mapping attributes, parameters, exceptions, schema and diff-log models.
using System;
using System.Collections.Generic;

namespace SqlSugar
{
    /// <summary>
    /// The library's DbType has many more members, such as Sqlite and PostgreSQL; this stub keeps
    /// only these three.
    /// </summary>
    public enum DbType { MySql, SqlServer, Oracle }

    public enum InitKeyType { Attribute, SystemTable }

    public enum OrderByType { Asc, Desc }

    public enum JoinType { Inner, Left }

    public enum DiffType { insert, update, delete }

    public class ConnectionConfig
    {
        public object ConfigId { get; set; }
        public DbType DbType { get; set; }
        public string ConnectionString { get; set; }
        public bool IsAutoCloseConnection { get; set; }
        public InitKeyType InitKeyType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName) { TableName = tableName; }
        public SugarTable(string tableName, string tableDescription) : this(tableName) { TableDescription = tableDescription; }
        public string TableName { get; set; }
        public string TableDescription { get; set; }
    }

    /// <summary>
    /// The library's SugarColumn has more settings than these seven, such as ColumnDataType and
    /// IsOnlyIgnoreInsert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public string ColumnName { get; set; }
        public bool IsIgnore { get; set; }
        public int Length { get; set; }
        public bool IsNullable { get; set; }
        public string ColumnDescription { get; set; }
    }

    public class SugarParameter
    {
        public SugarParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class SqlSugarException : Exception
    {
        public SqlSugarException(string message, string sql = null, object parametres = null, Exception inner = null) : base(message, inner)
        {
            Sql = sql;
            Parametres = parametres;
        }
        public string Sql { get; set; }
        public object Parametres { get; set; }
    }

    /// <summary>The join of one table in a Queryable join lambda: pairs of JoinType and condition, one pair a joined table.</summary>
    public class JoinQueryInfos
    {
        public JoinQueryInfos(JoinType joinType, bool condition) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4, JoinType t5, bool c5) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4, JoinType t5, bool c5, JoinType t6, bool c6) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4, JoinType t5, bool c5, JoinType t6, bool c6, JoinType t7, bool c7) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4, JoinType t5, bool c5, JoinType t6, bool c6, JoinType t7, bool c7, JoinType t8, bool c8) { }
        public JoinQueryInfos(JoinType t2, bool c2, JoinType t3, bool c3, JoinType t4, bool c4, JoinType t5, bool c5, JoinType t6, bool c6, JoinType t7, bool c7, JoinType t8, bool c8, JoinType t9, bool c9) { }
    }

    /// <summary>Aggregates for a GroupBy projection; the query engine evaluates them over each group.</summary>
    public static class SqlFunc
    {
        public static int AggregateCount<T>(T value) { throw OutsideGroupBy(); }
        public static T AggregateSum<T>(T value) { throw OutsideGroupBy(); }
        public static T AggregateMax<T>(T value) { throw OutsideGroupBy(); }
        public static T AggregateMin<T>(T value) { throw OutsideGroupBy(); }
        public static T AggregateAvg<T>(T value) { throw OutsideGroupBy(); }
        private static Exception OutsideGroupBy() => new NotSupportedException("SqlFunc aggregates are only evaluated inside GroupBy(...).Select(...)");
    }

    public class DbColumnInfo
    {
        public string TableName { get; set; }
        public string DbColumnName { get; set; }
        public string DataType { get; set; }
        public int Length { get; set; }
        public int DecimalDigits { get; set; }
        public bool IsNullable { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsPrimarykey { get; set; }
        public string DefaultValue { get; set; }
        public string ColumnDescription { get; set; }
    }

    public class DbTableInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class DiffLogModel
    {
        public List<DiffLogTableInfo> BeforeData { get; set; }
        public List<DiffLogTableInfo> AfterData { get; set; }
        public string Sql { get; set; }
        public SugarParameter[] Parameters { get; set; }
        public TimeSpan? Time { get; set; }
        public object BusinessData { get; set; }
        public DiffType DiffType { get; set; }
    }

    public class DiffLogTableInfo
    {
        public string TableName { get; set; }
        public string TableDescription { get; set; }
        public List<DiffLogColumnInfo> Columns { get; set; }
    }

    public class DiffLogColumnInfo
    {
        public string ColumnName { get; set; }
        public string ColumnDescription { get; set; }
        public object Value { get; set; }
        public bool IsPrimaryKey { get; set; }
    }

    /// <summary>
    /// This stub has only three hooks. The library's AopProvider has more, such as OnLogExecuting,
    /// which runs before each command.
    /// </summary>
    public class AopProvider
    {
        public Action<string, SugarParameter[]> OnLogExecuted { get; set; }
        public Action<SqlSugarException> OnError { get; set; }
        public Action<DiffLogModel> OnDiffLogEvent { get; set; }
    }
}
