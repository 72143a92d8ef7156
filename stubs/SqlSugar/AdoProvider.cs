// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Raw SQL on MariaDB through MySqlConnector, with the Aop log and error events and the transaction.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace SqlSugar
{
    public class AdoProvider
    {
        private readonly SqlSugarProvider context;
        private bool useStoredProcedure;
        private DbConnection heldConnection;

        internal AdoProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        public int CommandTimeOut { get; set; } = 30;
        public TimeSpan SqlExecutionTime { get; private set; }
        public IDbConnection Connection => heldConnection ??= CreateConnection();
        public IDbTransaction Transaction { get; private set; }

        /// <summary>The next command runs its text as the name of a stored procedure.</summary>
        public AdoProvider UseStoredProcedure()
        {
            useStoredProcedure = true;
            return this;
        }

        public int ExecuteCommand(string sql, params SugarParameter[] parameters) => Run(sql, parameters, c => c.ExecuteNonQuery());
        public int ExecuteCommand(string sql, object parameters) => ExecuteCommand(sql, ToParameters(parameters));
        public object GetScalar(string sql, params SugarParameter[] parameters) => Run(sql, parameters, c => c.ExecuteScalar());
        public object GetScalar(string sql, object parameters) => GetScalar(sql, ToParameters(parameters));
        public DataTable GetDataTable(string sql, params SugarParameter[] parameters) => GetDataSetAll(sql, parameters).Tables.Cast<DataTable>().FirstOrDefault() ?? new DataTable();
        public DataTable GetDataTable(string sql, object parameters) => GetDataTable(sql, ToParameters(parameters));
        public List<T> SqlQuery<T>(string sql, params SugarParameter[] parameters) => Query(sql, parameters).Select(Mapping.Map<T>).ToList();
        public List<T> SqlQuery<T>(string sql, object parameters) => SqlQuery<T>(sql, ToParameters(parameters));
        public DataSet GetDataSetAll(string sql, object parameters) => GetDataSetAll(sql, ToParameters(parameters));

        public DataSet GetDataSetAll(string sql, params SugarParameter[] parameters) => Run(sql, parameters, c =>
        {
            var ds = new DataSet();
            using (var reader = c.ExecuteReader())
            {
                while (!reader.IsClosed)
                {
                    var dt = new DataTable();
                    dt.Load(reader);
                    ds.Tables.Add(dt);
                }
            }
            return ds;
        });

        /// <summary>The rows of a query as column/value dictionaries, case ignored, DBNull as null.</summary>
        internal List<Dictionary<string, object>> Query(string sql, params SugarParameter[] parameters) => Run(sql, parameters, c =>
        {
            var rows = new List<Dictionary<string, object>>();
            using (var reader = c.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        });

        internal void Open()
        {
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
        }

        /// <summary>Closes a connection held open outside a transaction.</summary>
        internal void Close()
        {
            if (Transaction == null && heldConnection != null)
            {
                heldConnection.Dispose();
                heldConnection = null;
            }
        }

        internal void BeginTran()
        {
            Open();
            Transaction = heldConnection.BeginTransaction();
        }

        internal void CommitTran() => EndTran(t => t.Commit());

        internal void RollbackTran() => EndTran(t => t.Rollback());

        private void EndTran(Action<IDbTransaction> end)
        {
            if (Transaction == null)
                return;
            try
            {
                end(Transaction);
            }
            finally
            {
                Transaction.Dispose();
                Transaction = null;
                Close();
            }
        }

        private DbConnection CreateConnection()
        {
            var config = context.CurrentConnectionConfig;
            if (config.DbType != DbType.MySql)
                throw new NotSupportedException("This SqlSugar stand-in runs MariaDB/MySQL only, not " + config.DbType);
            return new MySqlConnection(config.ConnectionString);
        }

        private T Run<T>(string sql, SugarParameter[] parameters, Func<DbCommand, T> body)
        {
            parameters ??= new SugarParameter[0];
            bool storedProcedure = useStoredProcedure;
            useStoredProcedure = false;
            bool held = heldConnection != null && heldConnection.State == ConnectionState.Open;
            var watch = Stopwatch.StartNew();
            DbConnection connection = null;
            try
            {
                connection = held ? heldConnection : CreateConnection();
                if (!held)
                    connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.CommandType = storedProcedure ? CommandType.StoredProcedure : CommandType.Text;
                    command.CommandTimeout = CommandTimeOut;
                    command.Transaction = held ? (DbTransaction)Transaction : null;
                    foreach (var p in parameters)
                    {
                        var dp = command.CreateParameter();
                        dp.ParameterName = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                        dp.Value = Mapping.DbValue(p.Value);
                        command.Parameters.Add(dp);
                    }
                    var result = body(command);
                    SqlExecutionTime = watch.Elapsed;
                    context.Aop.OnLogExecuted?.Invoke(sql, parameters);
                    return result;
                }
            }
            catch (Exception ex)
            {
                SqlExecutionTime = watch.Elapsed;
                var error = ex as SqlSugarException ?? new SqlSugarException(ex.Message, sql, parameters, ex);
                context.Aop.OnError?.Invoke(error);
                throw error;
            }
            finally
            {
                if (!held)
                    connection?.Dispose();
            }
        }

        /// <summary>Parameters from a SugarParameter list, a dictionary, or the public properties of an object (Name, sent as @Name).</summary>
        internal static SugarParameter[] ToParameters(object parameters)
        {
            switch (parameters)
            {
                case null:
                    return new SugarParameter[0];
                case SugarParameter[] array:
                    return array;
                case IEnumerable<SugarParameter> list:
                    return list.ToArray();
                case IDictionary<string, object> dic:
                    return dic.Select(kv => new SugarParameter(kv.Key, kv.Value)).ToArray();
                default:
                    return parameters.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Select(p => new SugarParameter(p.Name, p.GetValue(parameters))).ToArray();
            }
        }
    }
}
