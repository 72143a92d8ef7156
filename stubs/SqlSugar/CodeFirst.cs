// Stand-in for the SqlSugar package, written for this project (the package registry does not serve SqlSugar).
// CodeFirst: tables from the mapping attributes.
using System;

namespace SqlSugar
{
    public class CodeFirstProvider
    {
        private readonly SqlSugarProvider context;

        internal CodeFirstProvider(SqlSugarProvider context)
        {
            this.context = context;
        }

        public CodeFirstProvider BackupTable(int maxBackupDataRows = int.MaxValue) => throw new NotSupportedException();
        public void InitTables(params Type[] entityTypes) => throw new NotSupportedException();
    }
}
