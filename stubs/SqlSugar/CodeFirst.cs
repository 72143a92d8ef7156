// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// CodeFirst: tables from the mapping attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlSugar
{
    public class CodeFirstProvider
    {
        private static readonly Dictionary<Type, string> DataTypes = new Dictionary<Type, string>
        {
            { typeof(int), "int" }, { typeof(long), "bigint" }, { typeof(short), "smallint" }, { typeof(byte), "tinyint unsigned" },
            { typeof(bool), "bit" }, { typeof(decimal), "decimal" }, { typeof(double), "double" }, { typeof(float), "float" },
            { typeof(DateTime), "datetime" }, { typeof(TimeSpan), "time" }, { typeof(Guid), "char(36)" }, { typeof(byte[]), "longblob" },
            { typeof(string), "varchar" }
        };

        private readonly SqlSugarProvider context;
        private int? maxBackupDataRows;

        internal CodeFirstProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        /// <summary>Before InitTables changes an existing table, it copies it with at most maxBackupDataRows rows to table_yyyyMMddHHmmss.</summary>
        public CodeFirstProvider BackupTable(int maxBackupDataRows = int.MaxValue)
        {
            this.maxBackupDataRows = maxBackupDataRows;
            return this;
        }

        /// <summary>Creates each missing table from its mapping and adds the mapped columns an existing table lacks.</summary>
        public void InitTables(params Type[] entityTypes)
        {
            var db = context.DbMaintenance;
            foreach (var info in entityTypes.Select(EntityInfo.Get))
            {
                var columns = info.Columns.Select(ToColumn).ToList();
                if (!db.IsAnyTable(info.TableName, false))
                {
                    db.CreateTable(info.TableName, columns, false);
                    if (!string.IsNullOrEmpty(info.TableDescription))
                        context.AdoState.ExecuteCommand("ALTER TABLE " + Mapping.Quote(info.TableName) + " COMMENT = @description", new SugarParameter("@description", info.TableDescription));
                    continue;
                }
                var existing = db.GetColumnInfosByTableName(info.TableName, false);
                var missing = columns.Where(c => !existing.Any(e => string.Equals(e.DbColumnName, c.DbColumnName, StringComparison.OrdinalIgnoreCase))).ToList();
                if (missing.Count > 0 && maxBackupDataRows != null)
                    db.BackupTable(info.TableName, info.TableName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"), maxBackupDataRows.Value);
                foreach (var column in missing)
                    db.AddColumn(info.TableName, column);
            }
        }

        /// <summary>The column of a mapped property: a Nullable type or IsNullable makes it nullable; strings are varchar(Length, 255 by default), decimals decimal(Length or 18, 4).</summary>
        private static DbColumnInfo ToColumn(EntityColumn c)
        {
            var type = Nullable.GetUnderlyingType(c.Property.PropertyType) ?? c.Property.PropertyType;
            if (!DataTypes.TryGetValue(type.IsEnum ? typeof(int) : type, out var dataType))
                throw new NotSupportedException("No MariaDB column type for " + c.Property.DeclaringType.Name + "." + c.PropertyName + " of type " + type.Name);
            return new DbColumnInfo
            {
                DbColumnName = c.DbColumnName,
                DataType = dataType,
                Length = c.Length > 0 ? c.Length : type == typeof(decimal) ? 18 : 0,
                DecimalDigits = type == typeof(decimal) ? 4 : 0,
                IsNullable = c.IsNullable || Nullable.GetUnderlyingType(c.Property.PropertyType) != null,
                IsIdentity = c.IsIdentity,
                IsPrimarykey = c.IsPrimaryKey,
                ColumnDescription = c.ColumnDescription
            };
        }
    }
}
