/*
 * Declares a bool-returning callback that receives a table name, a DiffType operation and log
 * text.
 */
using SqlSugar;
using Ping.EntityFramework.Common;
using Ping.EntityFramework.Utils;

namespace Ping.EntityFramework.SugarData
{
	public delegate bool OperationLogEventHandler(string tableName, DiffType operationType, string logContent);
}
