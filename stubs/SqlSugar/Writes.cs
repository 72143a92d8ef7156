// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Writes: parameterized INSERT/UPDATE/DELETE built from the mapping, insert-or-update, and the diff log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    /// <summary>SQL pieces shared by the writes: conditions on column values and the diff-log snapshots.</summary>
    internal static class WriteHelper
    {
        public static string Condition(IEnumerable<KeyValuePair<string, object>> values, string prefix, List<SugarParameter> parameters)
        {
            var parts = new List<string>();
            foreach (var kv in values)
            {
                if (kv.Value == null)
                {
                    parts.Add(Mapping.Quote(kv.Key) + " IS NULL");
                    continue;
                }
                var name = prefix + parameters.Count;
                parameters.Add(new SugarParameter(name, kv.Value));
                parts.Add(Mapping.Quote(kv.Key) + "=@" + name);
            }
            return string.Join(" AND ", parts);
        }

        public static List<KeyValuePair<string, object>> Pick(List<KeyValuePair<string, object>> values, ICollection<string> names) =>
            names.Select(n => values.FirstOrDefault(v => string.Equals(v.Key, n, StringComparison.OrdinalIgnoreCase)))
                .Where(v => v.Key != null).ToList();

        public static List<DiffLogTableInfo> Snapshots(string tableName, IEnumerable<IDictionary<string, object>> rows, ICollection<string> keys) =>
            rows.Select(row => new DiffLogTableInfo
            {
                TableName = tableName,
                Columns = row.Select(kv => new DiffLogColumnInfo
                {
                    ColumnName = kv.Key,
                    Value = kv.Value,
                    IsPrimaryKey = keys.Contains(kv.Key, StringComparer.OrdinalIgnoreCase)
                }).ToList()
            }).ToList();

        public static List<IDictionary<string, object>> Read(SqlSugarProvider context, string tableName, string where, SugarParameter[] parameters) =>
            context.AdoState.Query("SELECT * FROM " + Mapping.Quote(tableName) + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), parameters)
                .Cast<IDictionary<string, object>>().ToList();

        public static void RaiseDiff(SqlSugarProvider context, DiffType type, object businessData, string sql, SugarParameter[] parameters,
            List<DiffLogTableInfo> before, List<DiffLogTableInfo> after)
        {
            context.AopState.OnDiffLogEvent?.Invoke(new DiffLogModel
            {
                DiffType = type,
                BusinessData = businessData,
                Sql = sql,
                Parameters = parameters,
                Time = context.AdoState.SqlExecutionTime,
                BeforeData = before,
                AfterData = after
            });
        }

        public static List<string> KeyNames<T>(string[] whereColumns) => whereColumns != null && whereColumns.Length > 0
            ? whereColumns.Select(w => Mapping.IsDictionary(typeof(T)) ? w : EntityInfo.Get(typeof(T)).Find(w)?.DbColumnName ?? w).ToList()
            : Mapping.IsDictionary(typeof(T)) ? new List<string>() : EntityInfo.Get(typeof(T)).Keys.Select(k => k.DbColumnName).ToList();
    }

    public interface IInsertable<T>
    {
        IInsertable<T> AS(string tableName);
        IInsertable<T> IgnoreColumns(Expression<Func<T, object>> columns);
        IInsertable<T> EnableDiffLogEvent(object businessData = null);
        int ExecuteCommand();
        T ExecuteReturnEntity();
        int ExecuteReturnIdentity();
        BulkCopyProvider<T> UseMySql();
        BulkCopyProvider<T> UseSqlServer();
        BulkCopyProvider<T> UseOracle();
    }

    internal class InsertableProvider<T> : IInsertable<T>
    {
        private readonly SqlSugarProvider context;
        private readonly List<T> rows;
        private string tableName;
        private HashSet<string> ignore = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool diffLog;
        private object businessData;

        public InsertableProvider(SqlSugarProvider context, List<T> rows)
        {
            this.context = context;
            this.rows = rows ?? new List<T>();
            tableName = Mapping.IsDictionary(typeof(T)) ? null : EntityInfo.Get(typeof(T)).TableName;
        }

        public IInsertable<T> AS(string tableName)
        {
            if (!string.IsNullOrWhiteSpace(tableName))
                this.tableName = tableName;
            return this;
        }

        public IInsertable<T> IgnoreColumns(Expression<Func<T, object>> columns)
        {
            ignore = Mapping.ColumnNames(typeof(T), Mapping.MemberNames(columns));
            return this;
        }

        public IInsertable<T> EnableDiffLogEvent(object businessData = null)
        {
            diffLog = true;
            this.businessData = businessData;
            return this;
        }

        public BulkCopyProvider<T> UseMySql() => new BulkCopyProvider<T>(this, DbType.MySql);
        public BulkCopyProvider<T> UseSqlServer() => new BulkCopyProvider<T>(this, DbType.SqlServer);
        public BulkCopyProvider<T> UseOracle() => new BulkCopyProvider<T>(this, DbType.Oracle);

        public int ExecuteCommand()
        {
            if (rows.Count == 0)
                return 0;
            var (sql, parameters) = Build(rows);
            int count = context.AdoState.ExecuteCommand(sql, parameters);
            Diff(sql, parameters);
            return count;
        }

        public int ExecuteReturnIdentity()
        {
            var (sql, parameters) = Build(rows.Take(1).ToList());
            // The identity is always read with MySQL's LAST_INSERT_ID(), whatever DbType the
            // connection has. The library reads the new identity in each database's own way.
            sql += ";SELECT LAST_INSERT_ID();";
            int identity = Convert.ToInt32(context.AdoState.GetScalar(sql, parameters));
            var identityColumn = Mapping.IsDictionary(typeof(T)) ? null : EntityInfo.Get(typeof(T)).Columns.FirstOrDefault(c => c.IsIdentity);
            identityColumn?.SetValue(rows[0], identity);
            Diff(sql, parameters);
            return identity;
        }

        public T ExecuteReturnEntity()
        {
            if (!Mapping.IsDictionary(typeof(T)) && EntityInfo.Get(typeof(T)).Columns.Any(c => c.IsIdentity))
                ExecuteReturnIdentity();
            else
                ExecuteCommand();
            return rows[0];
        }

        private (string, SugarParameter[]) Build(List<T> items)
        {
            var columns = Mapping.Values(items[0], false).Select(v => v.Key).Where(k => !ignore.Contains(k)).ToList();
            var parameters = new List<SugarParameter>();
            var values = new List<string>();
            foreach (var item in items)
            {
                var row = Mapping.Values(item, false);
                var names = new List<string>();
                foreach (var column in columns)
                {
                    var name = "i" + parameters.Count;
                    parameters.Add(new SugarParameter(name, row.FirstOrDefault(v => v.Key == column).Value));
                    names.Add("@" + name);
                }
                values.Add("(" + string.Join(",", names) + ")");
            }
            var sql = "INSERT INTO " + Mapping.Quote(tableName) + " (" + string.Join(",", columns.Select(Mapping.Quote)) + ") VALUES " + string.Join(",", values);
            return (sql, parameters.ToArray());
        }

        private void Diff(string sql, SugarParameter[] parameters)
        {
            if (!diffLog)
                return;
            var keys = WriteHelper.KeyNames<T>(null);
            var after = rows.Select(r => (IDictionary<string, object>)Mapping.Values(r, true).ToDictionary(v => v.Key, v => v.Value));
            WriteHelper.RaiseDiff(context, DiffType.insert, businessData, sql, parameters, null, WriteHelper.Snapshots(tableName, after, keys));
        }
    }

    /// <summary>Bulk copy: on MySql one multi-row insert; SQL Server and Oracle need their own servers.</summary>
    public class BulkCopyProvider<T>
    {
        private readonly IInsertable<T> insertable;
        private readonly DbType dbType;

        internal BulkCopyProvider(IInsertable<T> insertable, DbType dbType)
        {
            this.insertable = insertable;
            this.dbType = dbType;
        }

        public int ExecuteBulkCopy()
        {
            if (dbType != DbType.MySql)
                throw new NotSupportedException("Bulk copy to " + dbType + " needs that server; this stand-in runs MySql only");
            return insertable.ExecuteCommand();
        }
    }

    public class UpdateableProvider<T> where T : class, new()
    {
        private readonly SqlSugarProvider context;
        private readonly List<T> rows;
        private string tableName;
        private HashSet<string> onlyColumns;
        private HashSet<string> ignoreColumns;
        private string[] whereColumns;
        private Expression<Func<T, T>> setColumns;
        private Func<T, bool> where;
        private bool diffLog;
        private object businessData;

        internal UpdateableProvider(SqlSugarProvider context, List<T> rows)
        {
            this.context = context;
            this.rows = rows;
            tableName = Mapping.IsDictionary(typeof(T)) ? null : EntityInfo.Get(typeof(T)).TableName;
        }

        public UpdateableProvider<T> AS(string tableName)
        {
            if (!string.IsNullOrWhiteSpace(tableName))
                this.tableName = tableName;
            return this;
        }

        public UpdateableProvider<T> UpdateColumns(Expression<Func<T, object>> columns) => UpdateColumns(Mapping.MemberNames(columns).ToArray());

        public UpdateableProvider<T> UpdateColumns(params string[] columns)
        {
            onlyColumns = Mapping.ColumnNames(typeof(T), columns);
            return this;
        }

        public UpdateableProvider<T> IgnoreColumns(Expression<Func<T, object>> columns) => IgnoreColumns(Mapping.MemberNames(columns).ToArray());

        public UpdateableProvider<T> IgnoreColumns(params string[] columns)
        {
            ignoreColumns = Mapping.ColumnNames(typeof(T), columns);
            return this;
        }

        public UpdateableProvider<T> SetColumns(Expression<Func<T, T>> columns)
        {
            setColumns = columns;
            return this;
        }

        public UpdateableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            where = expression.Compile();
            return this;
        }

        public UpdateableProvider<T> WhereColumns(params string[] columns)
        {
            whereColumns = columns;
            return this;
        }

        /// <summary>A SQL Server table hint such as "(UPDLOCK)"; MariaDB has none, so it changes nothing here.</summary>
        public UpdateableProvider<T> With(string lockString) => this;

        public UpdateableProvider<T> EnableDiffLogEvent(object businessData = null)
        {
            diffLog = true;
            this.businessData = businessData;
            return this;
        }

        public int ExecuteCommand()
        {
            var statements = rows == null ? SetStatements() : RowStatements();
            if (statements.Count == 0)
                return 0;
            var parameters = new List<SugarParameter>();
            var sqls = new List<string>();
            var conditions = new List<(string sql, SugarParameter[] parameters)>();
            foreach (var (set, key) in statements)
            {
                if (key.Count == 0)
                    throw new SqlSugarException("Update of " + tableName + " needs a primary key or where columns");
                if (set.Count == 0)
                    continue;
                var keyParameters = new List<SugarParameter>();
                var condition = WriteHelper.Condition(key, "w" + sqls.Count + "_", keyParameters);
                conditions.Add((condition, keyParameters.ToArray()));
                var assignments = new List<string>();
                foreach (var kv in set)
                {
                    var name = "s" + sqls.Count + "_" + assignments.Count;
                    parameters.Add(new SugarParameter(name, kv.Value));
                    assignments.Add(Mapping.Quote(kv.Key) + "=@" + name);
                }
                parameters.AddRange(keyParameters);
                sqls.Add("UPDATE " + Mapping.Quote(tableName) + " SET " + string.Join(",", assignments) + " WHERE " + condition);
            }
            if (sqls.Count == 0)
                return 0;
            var keys = statements[0].key.Select(k => k.Key).ToList();
            var before = diffLog ? conditions.SelectMany(c => WriteHelper.Read(context, tableName, c.sql, c.parameters)).ToList() : null;
            var sql = string.Join(";\r\n", sqls);
            int count = context.AdoState.ExecuteCommand(sql, parameters.ToArray());
            if (diffLog)
            {
                var after = conditions.SelectMany(c => WriteHelper.Read(context, tableName, c.sql, c.parameters)).ToList();
                WriteHelper.RaiseDiff(context, DiffType.update, businessData, sql, parameters.ToArray(),
                    WriteHelper.Snapshots(tableName, before, keys), WriteHelper.Snapshots(tableName, after, keys));
            }
            return count;
        }

        /// <summary>One statement a row: its key (or where columns) in the WHERE, the other columns set.</summary>
        private List<(List<KeyValuePair<string, object>> set, List<KeyValuePair<string, object>> key)> RowStatements()
        {
            var keyNames = WriteHelper.KeyNames<T>(whereColumns);
            var identities = Mapping.IsDictionary(typeof(T)) ? new List<string>()
                : EntityInfo.Get(typeof(T)).Columns.Where(c => c.IsIdentity).Select(c => c.DbColumnName).ToList();
            var list = new List<(List<KeyValuePair<string, object>>, List<KeyValuePair<string, object>>)>();
            foreach (var row in rows)
            {
                var values = Mapping.Values(row, true);
                var set = values.Where(v => !keyNames.Contains(v.Key, StringComparer.OrdinalIgnoreCase) && !identities.Contains(v.Key)
                    && (onlyColumns == null || onlyColumns.Contains(v.Key)) && (ignoreColumns == null || !ignoreColumns.Contains(v.Key))).ToList();
                list.Add((set, WriteHelper.Pick(values, keyNames)));
            }
            return list;
        }

        /// <summary>SetColumns(it => new T { … }) on the rows that Where picks, each written by its key.</summary>
        private List<(List<KeyValuePair<string, object>> set, List<KeyValuePair<string, object>> key)> SetStatements()
        {
            // Only the object-initializer form is accepted here. The library's SetColumns also
            // takes a comparison form such as it => it.Num == it.Num + 1, which this stub rejects
            // with SqlSugarException.
            var init = setColumns?.Body as MemberInitExpression
                ?? throw new SqlSugarException("Updateable<T>() needs SetColumns(it => new T { … })");
            var info = EntityInfo.Get(typeof(T));
            var assignments = init.Bindings.OfType<MemberAssignment>().Select(b => (
                column: info.Find(b.Member.Name).DbColumnName,
                value: Expression.Lambda<Func<T, object>>(Expression.Convert(b.Expression, typeof(object)), setColumns.Parameters).Compile())).ToList();
            var keyNames = info.Keys.Select(k => k.DbColumnName).ToList();
            // The rows to change are found by reading the whole table and running Where in memory.
            // Each one is then updated by its primary key, so ExecuteCommand throws for a table
            // without a key once any row matches. The library sends one UPDATE with the translated
            // WHERE and needs no key.
            var targets = QueryableProvider<T>.ReadTable(context, tableName).Where(where ?? (r => true));
            return targets.Select(t => (
                assignments.Select(a => new KeyValuePair<string, object>(a.column, a.value(t))).ToList(),
                WriteHelper.Pick(Mapping.Values(t, true), keyNames))).ToList();
        }
    }

    public class DeleteableProvider<T> where T : class, new()
    {
        private readonly SqlSugarProvider context;
        private readonly List<T> rows;
        private string tableName;
        private Func<T, bool> where;
        private string whereSql;
        private bool diffLog;
        private object businessData;

        internal DeleteableProvider(SqlSugarProvider context, List<T> rows)
        {
            this.context = context;
            this.rows = rows;
            tableName = EntityInfo.Get(typeof(T)).TableName;
        }

        public DeleteableProvider<T> AS(string tableName)
        {
            if (!string.IsNullOrWhiteSpace(tableName))
                this.tableName = tableName;
            return this;
        }

        public DeleteableProvider<T> Where(Expression<Func<T, bool>> expression)
        {
            where = expression.Compile();
            return this;
        }

        /// <summary>A WHERE clause sent as written.</summary>
        public DeleteableProvider<T> Where(string whereString)
        {
            whereSql = whereString;
            return this;
        }

        public DeleteableProvider<T> EnableDiffLogEvent(object businessData = null)
        {
            diffLog = true;
            this.businessData = businessData;
            return this;
        }

        public int ExecuteCommand()
        {
            var keyNames = WriteHelper.KeyNames<T>(null);
            var parameters = new List<SugarParameter>();
            string condition = whereSql;
            if (rows != null || where != null)
            {
                // The lambda runs in memory over the whole table, and the matched rows are deleted
                // by key, so a table without a key throws. The library turns the lambda into the
                // WHERE of the DELETE.
                var targets = rows ?? QueryableProvider<T>.ReadTable(context, tableName).Where(where).ToList();
                if (targets.Count == 0)
                    return 0;
                if (keyNames.Count == 0)
                    throw new SqlSugarException("Delete from " + tableName + " needs a primary key");
                condition = string.Join(" OR ", targets.Select(t => "(" + WriteHelper.Condition(WriteHelper.Pick(Mapping.Values(t, true), keyNames), "k", parameters) + ")"));
            }
            var before = diffLog ? WriteHelper.Read(context, tableName, condition, parameters.ToArray()) : null;
            var sql = "DELETE FROM " + Mapping.Quote(tableName) + (string.IsNullOrWhiteSpace(condition) ? "" : " WHERE " + condition);
            int count = context.AdoState.ExecuteCommand(sql, parameters.ToArray());
            if (diffLog)
                WriteHelper.RaiseDiff(context, DiffType.delete, businessData, sql, parameters.ToArray(), WriteHelper.Snapshots(tableName, before, keyNames), null);
            return count;
        }
    }

    /// <summary>The row being stored and the rows of the table that match it.</summary>
    public class StorageableInfo<T>
    {
        public T Item { get; set; }
        public List<T> Database { get; set; }
        public bool Any() => Database.Count > 0;
    }

    /// <summary>
    /// The library's result also carries lists such as InsertList and UpdateList, and more sides
    /// such as AsDeleteable. This stub has only these two.
    /// </summary>
    public class StorageableResult<T> where T : class, new()
    {
        public IInsertable<T> AsInsertable { get; internal set; }
        public UpdateableProvider<T> AsUpdateable { get; internal set; }
    }

    /// <summary>Insert-or-update: rows found by key (or by the where columns) go to the update side.</summary>
    public class StorageableProvider<T> where T : class, new()
    {
        private readonly SqlSugarProvider context;
        private readonly List<T> rows;
        private string tableName;
        private string[] whereColumns;
        private Func<StorageableInfo<T>, bool> update = it => false;
        private Func<StorageableInfo<T>, bool> insert = it => false;

        internal StorageableProvider(SqlSugarProvider context, List<T> rows)
        {
            this.context = context;
            this.rows = rows;
        }

        public StorageableProvider<T> SplitUpdate(Func<StorageableInfo<T>, bool> condition)
        {
            update = condition;
            return this;
        }

        public StorageableProvider<T> SplitInsert(Func<StorageableInfo<T>, bool> condition)
        {
            insert = condition;
            return this;
        }

        public StorageableProvider<T> As(string tableName)
        {
            this.tableName = tableName;
            return this;
        }

        public StorageableProvider<T> WhereColumns(Expression<Func<T, object>> columns)
        {
            whereColumns = Mapping.MemberNames(columns).ToArray();
            return this;
        }

        public StorageableResult<T> ToStorage()
        {
            var keyNames = WriteHelper.KeyNames<T>(whereColumns);
            var existing = QueryableProvider<T>.ReadTable(context, string.IsNullOrWhiteSpace(tableName) ? null : tableName)
                .Select(r => (row: r, key: WriteHelper.Pick(Mapping.Values(r, true), keyNames).Select(v => v.Value).ToList())).ToList();
            var toInsert = new List<T>();
            var toUpdate = new List<T>();
            foreach (var row in rows)
            {
                var key = WriteHelper.Pick(Mapping.Values(row, true), keyNames).Select(v => v.Value).ToList();
                var info = new StorageableInfo<T>
                {
                    Item = row,
                    Database = keyNames.Count == 0 ? new List<T>() : existing.Where(e => StructuralComparer.Instance.Equals(e.key, key)).Select(e => e.row).ToList()
                };
                if (update(info))
                    toUpdate.Add(row);
                else if (insert(info))
                    toInsert.Add(row);
            }
            var updateable = new UpdateableProvider<T>(context, toUpdate).AS(tableName);
            if (whereColumns != null)
                updateable = updateable.WhereColumns(whereColumns);
            return new StorageableResult<T>
            {
                AsInsertable = new InsertableProvider<T>(context, toInsert).AS(tableName),
                AsUpdateable = updateable
            };
        }
    }
}
