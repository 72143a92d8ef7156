// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Entity mapping from SugarTable/SugarColumn, value conversion and row helpers.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SqlSugar
{
    internal class EntityColumn
    {
        public PropertyInfo Property { get; set; }
        public string PropertyName => Property.Name;
        public string DbColumnName { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsNullable { get; set; }
        public int Length { get; set; }
        public string ColumnDescription { get; set; }
        public object GetValue(object row) => Property.GetValue(row);
        public void SetValue(object row, object value) => Property.SetValue(row, Mapping.ChangeType(value, Property.PropertyType));
    }

    internal class EntityInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityInfo> cache = new ConcurrentDictionary<Type, EntityInfo>();

        public Type Type { get; private set; }
        public string TableName { get; private set; }
        public string TableDescription { get; private set; }
        /// <summary>Mapped columns, ignored properties left out.</summary>
        public List<EntityColumn> Columns { get; private set; }
        public List<EntityColumn> Keys => Columns.Where(c => c.IsPrimaryKey).ToList();

        public static EntityInfo Get(Type type) => cache.GetOrAdd(type, t =>
        {
            var table = t.GetCustomAttribute<SugarTable>();
            var columns = new List<EntityColumn>();
            foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                var c = p.GetCustomAttribute<SugarColumn>();
                if (c != null && c.IsIgnore)
                    continue;
                columns.Add(new EntityColumn
                {
                    Property = p,
                    DbColumnName = string.IsNullOrEmpty(c?.ColumnName) ? p.Name : c.ColumnName,
                    IsPrimaryKey = c?.IsPrimaryKey ?? false,
                    IsIdentity = c?.IsIdentity ?? false,
                    IsNullable = c?.IsNullable ?? false,
                    Length = c?.Length ?? 0,
                    ColumnDescription = c?.ColumnDescription
                });
            }
            return new EntityInfo
            {
                Type = t,
                TableName = string.IsNullOrEmpty(table?.TableName) ? t.Name : table.TableName,
                TableDescription = table?.TableDescription,
                Columns = columns
            };
        });

        /// <summary>The column of a property or column name, case ignored.</summary>
        public EntityColumn Find(string name) =>
            Columns.FirstOrDefault(c => string.Equals(c.PropertyName, name, StringComparison.OrdinalIgnoreCase))
            ?? Columns.FirstOrDefault(c => string.Equals(c.DbColumnName, name, StringComparison.OrdinalIgnoreCase));
    }

    internal static class Mapping
    {
        public static bool IsDictionary(Type t) => typeof(IDictionary<string, object>).IsAssignableFrom(t);

        public static bool IsScalar(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Guid) || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(byte[]);
        }

        public static string Quote(string name) =>
            name.StartsWith("`") ? name : string.Join(".", name.Split('.').Select(n => "`" + n.Replace("`", "``") + "`"));

        public static object ChangeType(object value, Type target)
        {
            if (value == null || value is DBNull)
                return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
            var t = Nullable.GetUnderlyingType(target) ?? target;
            if (t.IsInstanceOfType(value))
                return value;
            if (t.IsEnum)
                return value is string s ? Enum.Parse(t, s, true) : Enum.ToObject(t, Convert.ChangeType(value, Enum.GetUnderlyingType(t), CultureInfo.InvariantCulture));
            if (t == typeof(Guid))
                return value is byte[] b ? new Guid(b) : Guid.Parse(value.ToString());
            if (t == typeof(bool) && value is string str)
                return str == "1" || bool.Parse(str);
            if (t == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (t == typeof(TimeSpan) && value is DateTime dt)
                return dt.TimeOfDay;
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>Builds T from a row read from the database: columns matched by name, case ignored.</summary>
        public static T Map<T>(IDictionary<string, object> row) => (T)Map(typeof(T), row);

        public static object Map(Type type, IDictionary<string, object> row)
        {
            if (IsDictionary(type) || type == typeof(object))
                return new Dictionary<string, object>(row, StringComparer.OrdinalIgnoreCase);
            if (IsScalar(type))
                return ChangeType(row.Values.FirstOrDefault(), type);
            var item = Activator.CreateInstance(type);
            foreach (var c in EntityInfo.Get(type).Columns)
            {
                if (row.TryGetValue(c.DbColumnName, out var v) || row.TryGetValue(c.PropertyName, out v))
                    c.SetValue(item, v);
            }
            return item;
        }

        /// <summary>The column/value pairs of an entity or a dictionary row.</summary>
        public static List<KeyValuePair<string, object>> Values(object row, bool withIdentity)
        {
            if (row is IDictionary<string, object> dic)
                return dic.ToList();
            return EntityInfo.Get(row.GetType()).Columns.Where(c => withIdentity || !c.IsIdentity)
                .Select(c => new KeyValuePair<string, object>(c.DbColumnName, c.GetValue(row))).ToList();
        }

        /// <summary>A value as it is sent to the database.</summary>
        public static object DbValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>The member names of a column lambda: it => it.Name, it => new { it.Name, it.Qty }, it => new[] { it.Name }.</summary>
        public static List<string> MemberNames(LambdaExpression lambda)
        {
            var names = new List<string>();
            void Add(Expression e)
            {
                while (e is UnaryExpression u)
                    e = u.Operand;
                switch (e)
                {
                    case MemberExpression m:
                        names.Add(m.Member.Name);
                        break;
                    case NewExpression n:
                        foreach (var a in n.Arguments) Add(a);
                        break;
                    case NewArrayExpression na:
                        foreach (var a in na.Expressions) Add(a);
                        break;
                    case MemberInitExpression mi:
                        foreach (var b in mi.Bindings) names.Add(b.Member.Name);
                        break;
                    case ConstantExpression c when c.Value is string s:
                        names.Add(s);
                        break;
                    default:
                        throw new NotSupportedException("Unsupported column expression: " + e);
                }
            }
            Add(lambda.Body);
            return names;
        }

        /// <summary>Column names of T for property or column names, case ignored.</summary>
        public static HashSet<string> ColumnNames(Type type, IEnumerable<string> names)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var n in names)
            {
                set.Add(n);
                if (!IsDictionary(type))
                {
                    var c = EntityInfo.Get(type).Find(n);
                    if (c != null) set.Add(c.DbColumnName);
                }
            }
            return set;
        }
    }

    /// <summary>Compares keys such as new { it.Name } or new[] { it.Name } by their values.</summary>
    internal class StructuralComparer : IEqualityComparer<object>
    {
        public static readonly StructuralComparer Instance = new StructuralComparer();

        public new bool Equals(object x, object y)
        {
            if (x is IEnumerable xs && !(x is string) && y is IEnumerable ys && !(y is string))
                return xs.Cast<object>().SequenceEqual(ys.Cast<object>(), this);
            return object.Equals(x, y);
        }

        public int GetHashCode(object obj)
        {
            if (obj is IEnumerable e && !(obj is string))
                return e.Cast<object>().Aggregate(17, (h, o) => h * 31 + GetHashCode(o));
            return obj?.GetHashCode() ?? 0;
        }
    }

    /// <summary>
    /// Compares rows as Union's distinct rows: an entity or dictionary row by its column values (so rows of
    /// two entity classes with the same columns compare equal), any other object by its public properties.
    /// </summary>
    internal class RowComparer : IEqualityComparer<object>
    {
        public static readonly RowComparer Instance = new RowComparer();

        private static List<object> Key(object row)
        {
            if (row == null || Mapping.IsScalar(row.GetType()))
                return new List<object> { row };
            var pairs = row is IDictionary<string, object> || EntityInfo.Get(row.GetType()).Columns.Count > 0
                ? Mapping.Values(row, true)
                : row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(row))).ToList();
            return pairs.OrderBy(kv => kv.Key, StringComparer.OrdinalIgnoreCase).SelectMany(kv => new[] { kv.Key.ToLowerInvariant(), kv.Value }).ToList();
        }

        public new bool Equals(object x, object y) => StructuralComparer.Instance.Equals(Key(x), Key(y));

        public int GetHashCode(object obj) => StructuralComparer.Instance.GetHashCode(Key(obj));
    }
}
