// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// Schema tools on MariaDB (information_schema).
using System;
using System.Collections.Generic;

namespace SqlSugar
{
    public class DbMaintenanceProvider
    {
        private readonly SqlSugarProvider context;

        internal DbMaintenanceProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        public bool AddColumn(string tableName, DbColumnInfo column) => throw new NotSupportedException();
        public bool AddPrimaryKey(string tableName, string columnName) => throw new NotSupportedException();
        public bool BackupDataBase(string databaseName, string fullFileName) => throw new NotSupportedException();
        public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue) => throw new NotSupportedException();
        public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true) => throw new NotSupportedException();
        public bool DropColumn(string tableName, string columnName) => throw new NotSupportedException();
        public bool DropConstraint(string tableName, string constraintName) => throw new NotSupportedException();
        public bool DropTable(string tableName) => throw new NotSupportedException();
        public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true) => throw new NotSupportedException();
        public List<string> GetIsIdentities(string tableName) => throw new NotSupportedException();
        public List<string> GetPrimaries(string tableName) => throw new NotSupportedException();
        public List<DbTableInfo> GetTableInfoList(bool isCache = true) => throw new NotSupportedException();
        public List<DbTableInfo> GetViewInfoList(bool isCache = true) => throw new NotSupportedException();
        public bool IsAnyColumn(string tableName, string column) => throw new NotSupportedException();
        public bool IsAnyConstraint(string constraintName) => throw new NotSupportedException();
        public bool IsAnySystemTablePermissions() => throw new NotSupportedException();
        public bool IsAnyTable(string tableName, bool isCache = true) => throw new NotSupportedException();
        public bool IsIdentity(string tableName, string column) => throw new NotSupportedException();
        public bool IsPrimaryKey(string tableName, string column) => throw new NotSupportedException();
        public bool RenameColumn(string tableName, string oldColumnName, string newColumnName) => throw new NotSupportedException();
        public bool TruncateTable(string tableName) => throw new NotSupportedException();
        public bool UpdateColumn(string tableName, DbColumnInfo column) => throw new NotSupportedException();
    }
}
