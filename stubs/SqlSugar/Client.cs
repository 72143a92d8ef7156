// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// The clients: one provider per ConnectionConfig, SqlSugarClient/SqlSugarScope over several, SimpleClient and the unit of work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    public interface ITenant
    {
        void BeginTran();
        void CommitTran();
        void RollbackTran();
        void ChangeDatabase(object configId);
        SqlSugarProvider GetConnection(object configId);
    }

    public interface ISqlSugarClient
    {
        ConnectionConfig CurrentConnectionConfig { get; }
        AopProvider Aop { get; }
        AdoProvider Ado { get; }
        DbMaintenanceProvider DbMaintenance { get; }
        CodeFirstProvider CodeFirst { get; }
        DbFirstProvider DbFirst { get; }
        ContextMethods Utilities { get; }
        DateTime GetDate();
        void Open();
        void Close();
        void BeginTran();
        void CommitTran();
        void RollbackTran();
        ITenant AsTenant();
        T CreateContext<T>(bool isTran = true) where T : SugarUnitOfWork, new();
        IInsertable<T> Insertable<T>(T entity) where T : class, new();
        IInsertable<T> Insertable<T>(List<T> entities) where T : class, new();
        UpdateableProvider<T> Updateable<T>(T entity) where T : class, new();
        UpdateableProvider<T> Updateable<T>(List<T> entities) where T : class, new();
        UpdateableProvider<T> Updateable<T>() where T : class, new();
        DeleteableProvider<T> Deleteable<T>(T entity) where T : class, new();
        DeleteableProvider<T> Deleteable<T>(List<T> entities) where T : class, new();
        DeleteableProvider<T> Deleteable<T>() where T : class, new();
        StorageableProvider<T> Storageable<T>(List<T> entities) where T : class, new();
        ISugarQueryable<T> Queryable<T>();
        ISugarQueryable<T> Union<T>(params ISugarQueryable<T>[] queryables);
        ISugarQueryable<T> UnionAll<T>(params ISugarQueryable<T>[] queryables);
        JoinQueryable<T, T2> Queryable<T, T2>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3> Queryable<T, T2, T3>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4> Queryable<T, T2, T3, T4>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4, T5> Queryable<T, T2, T3, T4, T5>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4, T5, T6> Queryable<T, T2, T3, T4, T5, T6>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4, T5, T6, T7> Queryable<T, T2, T3, T4, T5, T6, T7>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8> Queryable<T, T2, T3, T4, T5, T6, T7, T8>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression);
        JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8, T9> Queryable<T, T2, T3, T4, T5, T6, T7, T8, T9>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression);
    }

    /// <summary>Every member of a client, run on the provider of the current database.</summary>
    public abstract class SugarClientBase : ISqlSugarClient
    {
        internal abstract SqlSugarProvider Current { get; }

        public ConnectionConfig CurrentConnectionConfig => Current.Config;
        public AopProvider Aop => Current.AopState;
        public AdoProvider Ado => Current.AdoState;
        public DbMaintenanceProvider DbMaintenance => new DbMaintenanceProvider(Current);
        public CodeFirstProvider CodeFirst => new CodeFirstProvider(Current);
        public DbFirstProvider DbFirst => new DbFirstProvider(Current);
        public ContextMethods Utilities => new ContextMethods();
        public DateTime GetDate() => Convert.ToDateTime(Ado.GetScalar("SELECT NOW()"));
        public void Open() => Ado.Open();
        public void Close() => Ado.Close();
        public virtual void BeginTran() => Ado.BeginTran();
        public virtual void CommitTran() => Ado.CommitTran();
        public virtual void RollbackTran() => Ado.RollbackTran();
        public abstract ITenant AsTenant();

        public T CreateContext<T>(bool isTran = true) where T : SugarUnitOfWork, new()
        {
            var unitOfWork = new T { Db = this, IsTran = isTran };
            if (isTran)
                BeginTran();
            return unitOfWork;
        }

        public IInsertable<T> Insertable<T>(T entity) where T : class, new() => new InsertableProvider<T>(Current, new List<T> { entity });
        public IInsertable<T> Insertable<T>(List<T> entities) where T : class, new() => new InsertableProvider<T>(Current, entities);
        public UpdateableProvider<T> Updateable<T>(T entity) where T : class, new() => new UpdateableProvider<T>(Current, new List<T> { entity });
        public UpdateableProvider<T> Updateable<T>(List<T> entities) where T : class, new() => new UpdateableProvider<T>(Current, entities);
        public UpdateableProvider<T> Updateable<T>() where T : class, new() => new UpdateableProvider<T>(Current, null);
        public DeleteableProvider<T> Deleteable<T>(T entity) where T : class, new() => new DeleteableProvider<T>(Current, new List<T> { entity });
        public DeleteableProvider<T> Deleteable<T>(List<T> entities) where T : class, new() => new DeleteableProvider<T>(Current, entities);
        public DeleteableProvider<T> Deleteable<T>() where T : class, new() => new DeleteableProvider<T>(Current, null);
        public StorageableProvider<T> Storageable<T>(List<T> entities) where T : class, new() => new StorageableProvider<T>(Current, entities);
        public ISugarQueryable<T> Queryable<T>() => QueryableProvider<T>.FromTable(Current);
        public ISugarQueryable<T> Union<T>(params ISugarQueryable<T>[] queryables) => new QueryableProvider<T>(() => queryables.SelectMany(q => q.ToList()).Cast<object>().Distinct(RowComparer.Instance).Cast<T>().ToList());
        public ISugarQueryable<T> UnionAll<T>(params ISugarQueryable<T>[] queryables) => new QueryableProvider<T>(() => queryables.SelectMany(q => q.ToList()).ToList());
        public JoinQueryable<T, T2> Queryable<T, T2>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2>(Current, joinExpression);
        public JoinQueryable<T, T2, T3> Queryable<T, T2, T3>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4> Queryable<T, T2, T3, T4>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4, T5> Queryable<T, T2, T3, T4, T5>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4, T5>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4, T5, T6> Queryable<T, T2, T3, T4, T5, T6>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4, T5, T6>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7> Queryable<T, T2, T3, T4, T5, T6, T7>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4, T5, T6, T7>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8> Queryable<T, T2, T3, T4, T5, T6, T7, T8>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8>(Current, joinExpression);
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8, T9> Queryable<T, T2, T3, T4, T5, T6, T7, T8, T9>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression) => new JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8, T9>(Current, joinExpression);
    }

    /// <summary>The client of one database, with its own Aop and Ado.</summary>
    public class SqlSugarProvider : SugarClientBase
    {
        internal SqlSugarProvider(ConnectionConfig config)
        {
            Config = config;
            AopState = new AopProvider();
            AdoState = new AdoProvider(this);
        }

        internal ConnectionConfig Config { get; }
        internal AopProvider AopState { get; }
        internal AdoProvider AdoState { get; }
        internal override SqlSugarProvider Current => this;
        public override ITenant AsTenant() => null;
    }

    /// <summary>A client over one or several databases; ChangeDatabase switches the current one.</summary>
    public class SqlSugarClient : SugarClientBase, ITenant
    {
        private readonly List<SqlSugarProvider> providers;
        private SqlSugarProvider current;

        public SqlSugarClient(ConnectionConfig config) : this(new List<ConnectionConfig> { config }) { }

        public SqlSugarClient(List<ConnectionConfig> configs, Action<SqlSugarClient> configAction = null)
        {
            providers = configs.Select(c => new SqlSugarProvider(c)).ToList();
            current = providers[0];
            configAction?.Invoke(this);
        }

        internal override SqlSugarProvider Current => current;
        public override ITenant AsTenant() => this;

        public SqlSugarProvider GetConnection(object configId) =>
            providers.FirstOrDefault(p => object.Equals(p.Config.ConfigId, configId) || string.Equals(Convert.ToString(p.Config.ConfigId), Convert.ToString(configId)))
            ?? throw new SqlSugarException("ConfigId " + configId + " is not configured");

        public void ChangeDatabase(object configId) => current = GetConnection(configId);
    }

    /// <summary>The shared client of a program.</summary>
    public class SqlSugarScope : SqlSugarClient
    {
        public SqlSugarScope(ConnectionConfig config) : base(config) { }
        public SqlSugarScope(List<ConnectionConfig> configs, Action<SqlSugarClient> configAction = null) : base(configs, configAction) { }
    }

    public class SimpleClient<T> where T : class, new()
    {
        public SimpleClient() { }
        public SimpleClient(ISqlSugarClient context) { Context = context; }
        public ISqlSugarClient Context { get; set; }
    }

    /// <summary>A unit of work: CreateContext begins the transaction, Commit commits it, Dispose without Commit rolls it back.</summary>
    public class SugarUnitOfWork : IDisposable
    {
        public ISqlSugarClient Db { get; internal set; }
        internal bool IsTran { get; set; }
        private bool committed;

        public bool Commit()
        {
            if (IsTran && !committed)
                Db.CommitTran();
            committed = true;
            return true;
        }

        public void Dispose()
        {
            if (IsTran && !committed)
                Db.RollbackTran();
            committed = true;
        }
    }

    public class ContextMethods
    {
        /// <summary>Runs the action on each page of the list.</summary>
        public void PageEach<T>(IEnumerable<T> list, int pageSize, Action<List<T>> action)
        {
            var all = list.ToList();
            for (int i = 0; i < all.Count; i += pageSize)
                action(all.Skip(i).Take(pageSize).ToList());
        }
    }
}
