// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Schema tools on MariaDB (information_schema).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlSugar
{
    /// <summary>Schema tools for the current database (DATABASE()); look-ups read information_schema afresh on every call.</summary>
    public class DbMaintenanceProvider
    {
        private readonly SqlSugarProvider context;

        internal DbMaintenanceProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        public bool AddColumn(string tableName, DbColumnInfo column) => AlterColumn(tableName, "ADD COLUMN", column);
        public bool UpdateColumn(string tableName, DbColumnInfo column) => AlterColumn(tableName, "MODIFY COLUMN", column);
        public bool AddPrimaryKey(string tableName, string columnName) => Run("ALTER TABLE " + Q(tableName) + " ADD PRIMARY KEY (" + Q(columnName) + ")");
        public bool DropColumn(string tableName, string columnName) => Run("ALTER TABLE " + Q(tableName) + " DROP COLUMN " + Q(columnName));
        /// <summary>Drops a constraint by name; a primary key is named PRIMARY on MariaDB.</summary>
        public bool DropConstraint(string tableName, string constraintName) => Run("ALTER TABLE " + Q(tableName) + " DROP CONSTRAINT " + Q(constraintName));
        public bool DropTable(string tableName) => Run("DROP TABLE " + Q(tableName));
        public bool RenameColumn(string tableName, string oldColumnName, string newColumnName) => Run("ALTER TABLE " + Q(tableName) + " RENAME COLUMN " + Q(oldColumnName) + " TO " + Q(newColumnName));
        public bool TruncateTable(string tableName) => Run("TRUNCATE TABLE " + Q(tableName));

        /// <summary>A table of the same structure holding at most maxBackupDataRows of the old table's rows.</summary>
        public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue)
        {
            Run("CREATE TABLE " + Q(newTableName) + " LIKE " + Q(oldTableName));
            return Run("INSERT INTO " + Q(newTableName) + " SELECT * FROM " + Q(oldTableName) + " LIMIT @maxRows", new SugarParameter("@maxRows", maxBackupDataRows));
        }

        /// <summary>Keys are the columns marked IsPrimarykey; with none marked and isCreatePrimaryKey, the first column.</summary>
        public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true)
        {
            var parameters = new List<SugarParameter>();
            var parts = columns.Select(c => ColumnSql(c, parameters)).ToList();
            var keys = columns.Where(c => c.IsPrimarykey).ToList();
            if (keys.Count == 0 && isCreatePrimaryKey && columns.Count > 0)
                keys.Add(columns[0]);
            if (keys.Count > 0)
                parts.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(k => Q(k.DbColumnName))) + ")");
            return Run("CREATE TABLE " + Q(tableName) + " (" + string.Join(", ", parts) + ")", parameters.ToArray());
        }

        /// <summary>A script that recreates the named database's tables with their rows in the database it is run on.</summary>
        public bool BackupDataBase(string databaseName, string fullFileName)
        {
            var script = new StringBuilder("SET FOREIGN_KEY_CHECKS = 0;\n");
            var tables = context.AdoState.Query("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @db AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME",
                new SugarParameter("@db", databaseName));
            foreach (var name in tables.Select(r => Convert.ToString(r["TABLE_NAME"])))
            {
                var source = Q(databaseName) + "." + Q(name);
                script.Append("DROP TABLE IF EXISTS " + Q(name) + ";\n");
                script.Append(context.AdoState.Query("SHOW CREATE TABLE " + source)[0]["Create Table"] + ";\n");
                foreach (var row in context.AdoState.Query("SELECT * FROM " + source))
                    script.Append("INSERT INTO " + Q(name) + " VALUES (" + string.Join(", ", row.Values.Select(Literal)) + ");\n");
            }
            File.WriteAllText(fullFileName, script.Append("SET FOREIGN_KEY_CHECKS = 1;\n").ToString());
            return true;
        }

        /// <summary>
        /// isCache is accepted and ignored, so every call queries information_schema. Real SqlSugar
        /// serves this column list from its cache when isCache is true, so a schema change made
        /// since an earlier call can be missed there but shows up here.
        /// </summary>
        public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true) =>
            context.AdoState.Query("SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE, EXTRA, COLUMN_KEY, COLUMN_DEFAULT, COLUMN_COMMENT"
                + " FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @tableName ORDER BY ORDINAL_POSITION", new SugarParameter("@tableName", tableName))
                .Select(r => new DbColumnInfo
                {
                    TableName = Convert.ToString(r["TABLE_NAME"]),
                    DbColumnName = Convert.ToString(r["COLUMN_NAME"]),
                    DataType = Convert.ToString(r["DATA_TYPE"]),
                    Length = (int)Math.Min(int.MaxValue, Convert.ToInt64(r["CHARACTER_MAXIMUM_LENGTH"] ?? r["NUMERIC_PRECISION"] ?? 0)),
                    DecimalDigits = Convert.ToInt32(r["NUMERIC_SCALE"] ?? 0),
                    IsNullable = Convert.ToString(r["IS_NULLABLE"]) == "YES",
                    IsIdentity = Convert.ToString(r["EXTRA"]).Contains("auto_increment"),
                    IsPrimarykey = Convert.ToString(r["COLUMN_KEY"]) == "PRI",
                    DefaultValue = DefaultText(r["COLUMN_DEFAULT"] as string),
                    ColumnDescription = Convert.ToString(r["COLUMN_COMMENT"])
                }).ToList();

        public List<string> GetIsIdentities(string tableName) => GetColumnInfosByTableName(tableName).Where(c => c.IsIdentity).Select(c => c.DbColumnName).ToList();
        public List<string> GetPrimaries(string tableName) => GetColumnInfosByTableName(tableName).Where(c => c.IsPrimarykey).Select(c => c.DbColumnName).ToList();
        public bool IsAnyColumn(string tableName, string column) => GetColumnInfosByTableName(tableName).Any(c => Same(c.DbColumnName, column));
        public bool IsIdentity(string tableName, string column) => GetIsIdentities(tableName).Any(c => Same(c, column));
        public bool IsPrimaryKey(string tableName, string column) => GetPrimaries(tableName).Any(c => Same(c, column));
        /// <summary>
        /// isCache is ignored here, in GetViewInfoList and in IsAnyTable. Real SqlSugar keeps the
        /// table list cached when isCache is true; this stub always reads the list afresh.
        /// </summary>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true) => Tables("BASE TABLE");
        public List<DbTableInfo> GetViewInfoList(bool isCache = true) => Tables("VIEW");
        public bool IsAnyTable(string tableName, bool isCache = true) => GetTableInfoList().Any(t => Same(t.Name, tableName));

        public bool IsAnyConstraint(string constraintName) => Convert.ToInt64(context.AdoState.GetScalar(
            "SELECT COUNT(*) FROM information_schema.TABLE_CONSTRAINTS WHERE CONSTRAINT_SCHEMA = DATABASE() AND CONSTRAINT_NAME = @name", new SugarParameter("@name", constraintName))) > 0;

        /// <summary>Whether the current user may create tables in the current database (a global or a schema CREATE grant).</summary>
        public bool IsAnySystemTablePermissions() => Convert.ToInt64(context.AdoState.GetScalar(
            "SELECT (SELECT COUNT(*) FROM information_schema.USER_PRIVILEGES WHERE GRANTEE = @grantee AND PRIVILEGE_TYPE = 'CREATE')"
            + " + (SELECT COUNT(*) FROM information_schema.SCHEMA_PRIVILEGES WHERE GRANTEE = @grantee AND PRIVILEGE_TYPE = 'CREATE' AND DATABASE() LIKE TABLE_SCHEMA)",
            new SugarParameter("@grantee", Grantee()))) > 0;

        private string Grantee()
        {
            var user = Convert.ToString(context.AdoState.GetScalar("SELECT CURRENT_USER()"));
            int at = user.LastIndexOf('@');
            return "'" + user.Substring(0, at) + "'@'" + user.Substring(at + 1) + "'";
        }

        private List<DbTableInfo> Tables(string tableType) =>
            context.AdoState.Query("SELECT TABLE_NAME, TABLE_COMMENT FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = @type ORDER BY TABLE_NAME",
                new SugarParameter("@type", tableType))
                .Select(r => new DbTableInfo { Name = Convert.ToString(r["TABLE_NAME"]), Description = Convert.ToString(r["TABLE_COMMENT"]) }).ToList();

        private bool AlterColumn(string tableName, string action, DbColumnInfo column)
        {
            var parameters = new List<SugarParameter>();
            return Run("ALTER TABLE " + Q(tableName) + " " + action + " " + ColumnSql(column, parameters), parameters.ToArray());
        }

        /// <summary>A column definition; char/binary types get their length (255 when none), decimal its length and digits.</summary>
        private static string ColumnSql(DbColumnInfo c, List<SugarParameter> parameters)
        {
            var type = c.DataType ?? throw new ArgumentException("DbColumnInfo.DataType is required: " + c.DbColumnName);
            var plain = type.ToLowerInvariant();
            if (!type.Contains("(") && (plain.EndsWith("char") || plain.EndsWith("binary")))
                type += "(" + (c.Length > 0 ? c.Length : 255) + ")";
            else if (!type.Contains("(") && c.Length > 0 && (plain == "decimal" || plain == "numeric"))
                type += "(" + c.Length + "," + c.DecimalDigits + ")";
            var sql = Q(c.DbColumnName) + " " + type + (c.IsNullable ? " NULL" : " NOT NULL") + (c.IsIdentity ? " AUTO_INCREMENT" : "");
            if (c.DefaultValue != null)
            {
                sql += " DEFAULT @default" + parameters.Count;
                parameters.Add(new SugarParameter("@default" + parameters.Count, c.DefaultValue));
            }
            if (!string.IsNullOrEmpty(c.ColumnDescription))
            {
                sql += " COMMENT @comment" + parameters.Count;
                parameters.Add(new SugarParameter("@comment" + parameters.Count, c.ColumnDescription));
            }
            return sql;
        }

        /// <summary>A column default as plain text: 'it''s' gives it's, NULL gives null; expressions such as current_timestamp() stay as written.</summary>
        private static string DefaultText(string value)
        {
            if (value == null || value == "NULL")
                return null;
            if (value.Length < 2 || value[0] != '\'' || value[value.Length - 1] != '\'')
                return value;
            return Regex.Replace(value.Substring(1, value.Length - 2), @"''|\\(.)", m => m.Value == "''" ? "'"
                : m.Groups[1].Value switch { "n" => "\n", "r" => "\r", "t" => "\t", "0" => "\0", var ch => ch }, RegexOptions.Singleline);
        }

        /// <summary>A value read from MariaDB written as an SQL literal.</summary>
        private static string Literal(object value) => value switch
        {
            null => "NULL",
            bool b => b ? "1" : "0",
            byte[] bytes => bytes.Length == 0 ? "''" : "0x" + Convert.ToHexString(bytes),
            DateTime d => "'" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'",
            sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal => Convert.ToString(value, CultureInfo.InvariantCulture),
            _ => "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("'", "''") + "'"
        };

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static string Q(string name) => Mapping.Quote(name);

        private bool Run(string sql, params SugarParameter[] parameters)
        {
            context.AdoState.ExecuteCommand(sql, parameters);
            return true;
        }
    }
}
