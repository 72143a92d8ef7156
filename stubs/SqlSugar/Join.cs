// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Join queries of 2 to 9 tables: each table read, joined in memory by the conditions of JoinQueryInfos, then projected.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    public abstract class JoinQueryableBase
    {
        private readonly SqlSugarProvider context;
        private readonly LambdaExpression joinExpression;
        private readonly Dictionary<Type, string> tableNames = new Dictionary<Type, string>();

        internal JoinQueryableBase(SqlSugarProvider context, LambdaExpression joinExpression)
        {
            this.context = context;
            this.joinExpression = joinExpression;
        }

        protected void SetTableName(Type type, string tableName) => tableNames[type] = tableName;

        /// <summary>The projection of every joined row, run when the result is read.</summary>
        protected ISugarQueryable<TResult> SelectRows<TResult>(LambdaExpression selectExpression) =>
            new QueryableProvider<TResult>(() =>
            {
                var select = Compile<TResult>(selectExpression);
                return Join().Select(select).ToList();
            });

        private List<object[]> Join()
        {
            var parameters = joinExpression.Parameters;
            var joins = joinExpression.Body as NewExpression
                ?? throw new NotSupportedException("The join lambda must return new JoinQueryInfos(...)");
            var rows = new List<object[]>();
            foreach (var first in Read(parameters[0].Type))
            {
                var row = new object[parameters.Count];
                row[0] = first;
                rows.Add(row);
            }
            for (int k = 1; k < parameters.Count; k++)
            {
                var joinType = (JoinType)Expression.Lambda(joins.Arguments[2 * (k - 1)]).Compile().DynamicInvoke();
                var condition = Compile<bool>(Expression.Lambda(joins.Arguments[2 * (k - 1) + 1], parameters));
                var table = Read(parameters[k].Type);
                var joined = new List<object[]>();
                foreach (var row in rows)
                {
                    bool matched = false;
                    foreach (var item in table)
                    {
                        row[k] = item;
                        if (condition(row))
                        {
                            joined.Add((object[])row.Clone());
                            matched = true;
                        }
                    }
                    // Only JoinType.Left keeps a row that found no match. Any other join type,
                    // Right included, drops that row as an inner join would. Real SqlSugar instead
                    // sends the matching SQL join, such as RIGHT JOIN, to the database.
                    if (!matched && joinType == JoinType.Left)
                    {
                        // An unmatched Left row gets a freshly constructed instance of the joined
                        // type. Values set by its constructor and property initializers therefore
                        // reach the projection, where an SQL LEFT JOIN gives NULL columns. The
                        // type also needs a parameterless constructor, or Activator.CreateInstance
                        // throws.
                        row[k] = Activator.CreateInstance(parameters[k].Type);
                        joined.Add(row);
                    }
                }
                rows = joined;
            }
            return rows;
        }

        private IEnumerable<object> Read(Type type)
        {
            tableNames.TryGetValue(type, out var tableName);
            var read = typeof(QueryableProvider<>).MakeGenericType(type).GetMethod("ReadTable", BindingFlags.NonPublic | BindingFlags.Static);
            return ((System.Collections.IEnumerable)read.Invoke(null, new object[] { context, tableName })).Cast<object>();
        }

        /// <summary>A lambda over the joined tables as a function of one joined row (object[]).</summary>
        private static Func<object[], TResult> Compile<TResult>(LambdaExpression lambda)
        {
            var row = Expression.Parameter(typeof(object[]), "row");
            Expression body = lambda.Body;
            for (int i = 0; i < lambda.Parameters.Count; i++)
                body = new Aggregates.Replace(lambda.Parameters[i], Expression.Convert(Expression.ArrayIndex(row, Expression.Constant(i)), lambda.Parameters[i].Type)).Visit(body);
            return Expression.Lambda<Func<object[], TResult>>(Expression.Convert(body, typeof(TResult)), row).Compile();
        }
    }

    public class JoinQueryable<T, T2> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4, T5> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4, T5> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, T5, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4, T5, T6> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4, T5, T6> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, T5, T6, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4, T5, T6, T7> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> expression) => SelectRows<TResult>(expression);
    }

    public class JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8, T9> : JoinQueryableBase
    {
        internal JoinQueryable(SqlSugarProvider context, LambdaExpression joinExpression) : base(context, joinExpression) { }

        /// <summary>Reads the table of TTable from another name.</summary>
        public JoinQueryable<T, T2, T3, T4, T5, T6, T7, T8, T9> AS<TTable>(string tableName)
        {
            SetTableName(typeof(TTable), tableName);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> expression) => SelectRows<TResult>(expression);
    }
}
