// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Typed queries: the table is read with a plain SELECT *, then the caller's lambdas filter, order, page,
// project, group, partition and union the rows in memory (LINQ to Objects).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;

namespace SqlSugar
{
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> AS(string tableName);
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);
        ISugarQueryable<T> WhereIF(bool isWhere, Expression<Func<T, bool>> expression);
        ISugarQueryable<T> OrderByIF(bool isOrderBy, string orderFields);
        ISugarQueryable<T> OrderByIF(bool isOrderBy, Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc);
        ISugarQueryable<T> Take(int num);
        ISugarQueryable<T> Mapper(Action<T> mapperAction);
        ISugarQueryable<T> MergeTable();
        ISugarQueryable<T> GroupBy(Expression<Func<T, object>> expression);
        ISugarQueryable<T> PartitionBy(Expression<Func<T, object>> expression);
        ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression);
        ISugarQueryable<TResult> Select<TResult>();
        T First();
        T Single();
        bool Any();
        bool Any(Expression<Func<T, bool>> expression);
        int Count();
        TResult Sum<TResult>(Expression<Func<T, TResult>> expression);
        TResult Max<TResult>(Expression<Func<T, TResult>> expression);
        TResult Min<TResult>(Expression<Func<T, TResult>> expression);
        TResult Avg<TResult>(Expression<Func<T, TResult>> expression);
        List<T> ToList();
        List<T> ToPageList(int pageIndex, int pageSize);
        List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage);
        List<T> ToOffsetPage(int pageIndex, int pageSize);
        List<T> ToOffsetPage(int pageIndex, int pageSize, ref int totalNumber);
        DataTable ToDataTable();
        DataTable ToDataTablePage(int pageIndex, int pageSize);
        DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage);
        string ToJson();
    }

    internal class QueryableProvider<T> : ISugarQueryable<T>
    {
        private readonly SqlSugarProvider context;
        private readonly Func<List<T>> source;
        private string tableName;
        private readonly List<Func<T, bool>> wheres = new List<Func<T, bool>>();
        private readonly List<(Func<T, object> key, bool desc)> orders = new List<(Func<T, object>, bool)>();
        private int? take;
        private Func<T, object> groupKey;
        private Func<T, object> partitionKey;
        private Action<T> mapper;

        /// <summary>Rows made in memory (a projection, a union, a join).</summary>
        internal QueryableProvider(Func<List<T>> source)
        {
            this.source = source;
        }

        private QueryableProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        /// <summary>Rows read from the table mapped to T, or from the AS name.</summary>
        internal static QueryableProvider<T> FromTable(SqlSugarProvider context) => new QueryableProvider<T>(context);

        /// <summary>
        /// Every query here reads the whole table with SELECT * and then filters, orders and pages
        /// in memory. The library instead turns the lambdas into SQL that the server runs. So here
        /// each call of ToList, Count, Any or First reads all rows again.
        /// </summary>
        internal static List<T> ReadTable(SqlSugarProvider context, string tableName) =>
            context.AdoState.Query("SELECT * FROM " + Mapping.Quote(tableName ?? EntityInfo.Get(typeof(T)).TableName)).Select(Mapping.Map<T>).ToList();

        public ISugarQueryable<T> AS(string tableName)
        {
            if (!string.IsNullOrWhiteSpace(tableName))
                this.tableName = tableName;
            return this;
        }

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            var where = expression.Compile();
            // As in SQL, a condition on a NULL column (it.Name.StartsWith("a") with Name NULL) matches no row.
            wheres.Add(row =>
            {
                try { return where(row); }
                catch (NullReferenceException) { return false; }
            });
            return this;
        }

        public ISugarQueryable<T> WhereIF(bool isWhere, Expression<Func<T, bool>> expression) => isWhere ? Where(expression) : this;

        /// <summary>
        /// The library puts this string into ORDER BY as written. This stub accepts only member or
        /// column names of T, each with an optional asc or desc. Anything else, such as a function
        /// call, throws SqlSugarException.
        /// </summary>
        public ISugarQueryable<T> OrderByIF(bool isOrderBy, string orderFields)
        {
            if (!isOrderBy || string.IsNullOrWhiteSpace(orderFields))
                return this;
            foreach (var part in orderFields.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                var words = part.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                var name = words[0].Split('.').Last().Trim('`', '[', ']', '"');
                var property = FindProperty(name) ?? throw new SqlSugarException("Order field " + words[0] + " is not a member of " + typeof(T).Name);
                bool desc = words.Length > 1 && words[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                orders.Add((row => property.GetValue(row), desc));
            }
            return this;
        }

        public ISugarQueryable<T> OrderByIF(bool isOrderBy, Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc)
        {
            if (isOrderBy && expression != null)
                orders.Add((expression.Compile(), type == OrderByType.Desc));
            return this;
        }

        public ISugarQueryable<T> Take(int num)
        {
            take = num;
            return this;
        }

        public ISugarQueryable<T> Mapper(Action<T> mapperAction)
        {
            mapper = mapperAction;
            return this;
        }

        public ISugarQueryable<T> MergeTable() => new QueryableProvider<T>(ToList);

        public ISugarQueryable<T> GroupBy(Expression<Func<T, object>> expression)
        {
            groupKey = expression.Compile();
            return this;
        }

        public ISugarQueryable<T> PartitionBy(Expression<Func<T, object>> expression)
        {
            partitionKey = expression.Compile();
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression)
        {
            if (groupKey == null)
            {
                var select = expression.Compile();
                return new QueryableProvider<TResult>(() => ToList().Select(select).ToList());
            }
            var key = groupKey;
            var groupSelect = Aggregates.Rewrite(expression);
            groupKey = null;
            return new QueryableProvider<TResult>(() => ToList().GroupBy(key, StructuralComparer.Instance)
                .Select(g => groupSelect(g.First(), g)).ToList());
        }

        public ISugarQueryable<TResult> Select<TResult>() =>
            new QueryableProvider<TResult>(() => ToList().Select(CopyTo<TResult>).ToList());

        public T First() => ToList().FirstOrDefault();

        public T Single()
        {
            var rows = ToList();
            if (rows.Count > 1)
                throw new SqlSugarException("Single: the result has " + rows.Count + " rows");
            return rows.FirstOrDefault();
        }

        public bool Any() => ToList().Any();
        public bool Any(Expression<Func<T, bool>> expression) => Where(expression).Any();
        public int Count() => ToList().Count;

        public TResult Sum<TResult>(Expression<Func<T, TResult>> expression) => Aggregates.Sum(ToList(), expression.Compile());
        public TResult Max<TResult>(Expression<Func<T, TResult>> expression) => Aggregates.Max(ToList(), expression.Compile());
        public TResult Min<TResult>(Expression<Func<T, TResult>> expression) => Aggregates.Min(ToList(), expression.Compile());
        public TResult Avg<TResult>(Expression<Func<T, TResult>> expression) => Aggregates.Avg(ToList(), expression.Compile());

        public List<T> ToList()
        {
            IEnumerable<T> rows = source != null ? source() : ReadTable(context, tableName);
            foreach (var where in wheres)
                rows = rows.Where(where);
            if (orders.Count > 0)
            {
                var comparer = Comparer<object>.Default;
                var ordered = orders[0].desc ? rows.OrderByDescending(orders[0].key, comparer) : rows.OrderBy(orders[0].key, comparer);
                foreach (var (key, desc) in orders.Skip(1))
                    ordered = desc ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer);
                rows = ordered;
            }
            // Here the partition only regroups the rows, and Take afterwards limits the whole
            // result. In the library, PartitionBy with Take keeps that many rows of each
            // partition. So PartitionBy(it => it.Name).Take(1) gives one row per name there, but
            // one row in all here.
            if (partitionKey != null)
                rows = rows.GroupBy(partitionKey, StructuralComparer.Instance).SelectMany(g => g);
            if (take.HasValue)
                rows = rows.Take(take.Value);
            var list = rows.ToList();
            if (mapper != null)
                list.ForEach(mapper);
            return list;
        }

        public List<T> ToPageList(int pageIndex, int pageSize) => ToList().Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

        public List<T> ToPageList(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage)
        {
            var rows = ToList();
            totalNumber = rows.Count;
            totalPage = (totalNumber + pageSize - 1) / pageSize;
            return rows.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public List<T> ToOffsetPage(int pageIndex, int pageSize) => ToPageList(pageIndex, pageSize);

        public List<T> ToOffsetPage(int pageIndex, int pageSize, ref int totalNumber)
        {
            int totalPage = 0;
            return ToPageList(pageIndex, pageSize, ref totalNumber, ref totalPage);
        }

        public DataTable ToDataTable() => ToTable(ToList());
        public DataTable ToDataTablePage(int pageIndex, int pageSize) => ToTable(ToPageList(pageIndex, pageSize));
        public DataTable ToDataTablePage(int pageIndex, int pageSize, ref int totalNumber, ref int totalPage) => ToTable(ToPageList(pageIndex, pageSize, ref totalNumber, ref totalPage));

        public string ToJson() => JsonSerializer.Serialize(ToList());

        private static PropertyInfo FindProperty(string name)
        {
            var column = Mapping.IsScalar(typeof(T)) ? null : EntityInfo.Get(typeof(T)).Find(name);
            return column?.Property ?? typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static DataTable ToTable(List<T> rows)
        {
            var table = new DataTable(typeof(T).Name);
            var columns = EntityInfo.Get(typeof(T)).Columns;
            foreach (var c in columns)
                table.Columns.Add(c.DbColumnName, Nullable.GetUnderlyingType(c.Property.PropertyType) ?? c.Property.PropertyType);
            foreach (var row in rows)
                table.Rows.Add(columns.Select(c => c.GetValue(row) ?? DBNull.Value).ToArray());
            return table;
        }

        /// <summary>A row as TResult: kept when it is one already, a column/value row mapped, else its properties copied by name.</summary>
        private static TResult CopyTo<TResult>(T row)
        {
            if (row is TResult same)
                return same;
            if (row is IDictionary<string, object> columns)
                return (TResult)Mapping.Map(typeof(TResult), columns);
            var result = Activator.CreateInstance<TResult>();
            foreach (var p in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var target = typeof(TResult).GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (target != null && target.CanWrite && p.CanRead && p.GetIndexParameters().Length == 0)
                    target.SetValue(result, Mapping.ChangeType(p.GetValue(row), target.PropertyType));
            }
            return result;
        }
    }

    /// <summary>Sum, Max, Min, Avg and Count over rows, and the rewrite of SqlFunc aggregates in a GroupBy projection.</summary>
    internal static class Aggregates
    {
        public static TResult Sum<T, TResult>(IEnumerable<T> rows, Func<T, TResult> f) =>
            (TResult)Mapping.ChangeType(rows.Select(f).Where(v => v != null).Sum(v => Convert.ToDecimal(v)), typeof(TResult));

        public static TResult Avg<T, TResult>(IEnumerable<T> rows, Func<T, TResult> f)
        {
            var values = rows.Select(f).Where(v => v != null).Select(v => Convert.ToDecimal(v)).ToList();
            return values.Count == 0 ? default : (TResult)Mapping.ChangeType(values.Average(), typeof(TResult));
        }

        public static TResult Max<T, TResult>(IEnumerable<T> rows, Func<T, TResult> f) =>
            rows.Select(f).Where(v => v != null).OrderByDescending(v => v, Comparer<TResult>.Default).FirstOrDefault();

        public static TResult Min<T, TResult>(IEnumerable<T> rows, Func<T, TResult> f) =>
            rows.Select(f).Where(v => v != null).OrderBy(v => v, Comparer<TResult>.Default).FirstOrDefault();

        public static int Count<T, TResult>(IEnumerable<T> rows, Func<T, TResult> f) => rows.Select(f).Count(v => v != null);

        /// <summary>
        /// Turns it => new { it.Name, Total = SqlFunc.AggregateSum(it.Qty) } into (first, group) => …:
        /// each SqlFunc aggregate runs over the group, every other member is read from the group's first row.
        /// </summary>
        public static Func<T, IEnumerable<T>, TResult> Rewrite<T, TResult>(Expression<Func<T, TResult>> expression)
        {
            var group = Expression.Parameter(typeof(IEnumerable<T>), "group");
            var body = new AggregateVisitor(expression.Parameters[0], group).Visit(expression.Body);
            return Expression.Lambda<Func<T, IEnumerable<T>, TResult>>(body, expression.Parameters[0], group).Compile();
        }

        private class AggregateVisitor : ExpressionVisitor
        {
            private readonly ParameterExpression row;
            private readonly ParameterExpression group;

            public AggregateVisitor(ParameterExpression row, ParameterExpression group)
            {
                this.row = row;
                this.group = group;
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                if (node.Method.DeclaringType != typeof(SqlFunc) || !node.Method.Name.StartsWith("Aggregate"))
                    return base.VisitMethodCall(node);
                var argument = node.Arguments[0];
                var item = Expression.Parameter(row.Type, "item");
                var selector = Expression.Lambda(new Replace(row, item).Visit(argument), item);
                var method = typeof(Aggregates).GetMethod(node.Method.Name.Substring("Aggregate".Length)).MakeGenericMethod(row.Type, argument.Type);
                return Expression.Call(method, group, selector);
            }
        }

        internal class Replace : ExpressionVisitor
        {
            private readonly Expression from;
            private readonly Expression to;

            public Replace(Expression from, Expression to)
            {
                this.from = from;
                this.to = to;
            }

            public override Expression Visit(Expression node) => node == from ? to : base.Visit(node);
        }
    }
}
