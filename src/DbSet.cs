/*
 * Wraps a SqlSugar client for one entity type as a data-access class, inheriting
 * SimpleClient<TEntity> and sending every operation through the inherited Context. Schema helpers
 * forward to Context.DbMaintenance. Insert, update, delete and upsert methods build an Insertable,
 * Updateable, Deleteable or Storageable chain, optionally point it at another table with
 * AS(tableName), optionally turn on the diff-log event, and then execute it. Query methods build a
 * Queryable with the same optional table override and use WhereIF/OrderByIF, so a null filter or a
 * blank sort string is skipped rather than failing. Raw SQL and stored-procedure helpers go
 * through Context.Ado. The one piece of shared state is the Context itself: ChangeDataBase
 * switches its tenant database, and every later call on the same instance runs against that
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Data.SqlClient;
using SqlSugar;
using DbType = SqlSugar.DbType;

namespace Ping.EntityFramework.SugarData
{

    /// <summary>
    /// new()数据访问层
    /// </summary>
    public class DbSet<TEntity> : SimpleClient<TEntity> where TEntity : class, new()
    {
        #region Property
        /// <summary>
        /// Switches the shared Context to the tenant connection whose configuration id equals id.
        /// Every other method here uses that same Context, so all calls made after this one on this
        /// instance go to the new database until it is switched again.
        /// </summary>
        public void ChangeDataBase(object id)
        {
            Context.AsTenant().ChangeDatabase(id);
        }
        #region 20190131 新增 Alter 方法
        /// <summary>
        /// 表增加新列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool AddColumn(string tableName, DbColumnInfo column)
        {
            // Adds the column described by the DbColumnInfo (its name, type, length, nullability
            // and so on) to an existing table. The bool is what the library reports, so the caller
            // should handle both a false result and an exception.
            return Context.DbMaintenance.AddColumn(tableName, column);
        }

        /// <summary>
        /// 表增加主键
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool AddPrimaryKey(string tableName, string columnName)
        {
            // Takes a single column name, so it can only make a one-column key. The constraint is
            // added to the table as it stands.
            return Context.DbMaintenance.AddPrimaryKey(tableName, columnName);
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="fullFileName"></param>
        /// <returns></returns>
        public bool BackupDataBase(string databaseName, string fullFileName)
        {
            // Passes the database name and the target file name straight to the library's backup
            // routine. No check is made here that the database exists or that the path is
            // writable.
            return Context.DbMaintenance.BackupDataBase(databaseName, fullFileName);
        }

        /// <summary>
        /// 备份数据表
        /// </summary>
        /// <param name="oldTableName"></param>
        /// <param name="newTableName"></param>
        /// <param name="maxBackupDataRows"></param>
        /// <returns></returns>
        public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue)
        {
            // Copies oldTableName into a new table named newTableName, keeping at most
            // maxBackupDataRows rows. The default int.MaxValue means no practical cap; a value of
            // 1000 copies at most 1000 rows.
            return Context.DbMaintenance.BackupTable(oldTableName, newTableName, maxBackupDataRows);
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <param name="isCreatePrimaryKey"></param>
        /// <returns></returns>
        public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true)
        {
            // Creates tableName from the column descriptions. isCreatePrimaryKey decides whether
            // the key columns flagged in those descriptions become a primary key; it defaults to
            // true.
            return Context.DbMaintenance.CreateTable(tableName, columns, isCreatePrimaryKey);
        }

        /// <summary>
        /// 表删除指定列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool DropColumn(string tableName, string columnName)
        {
            // Removes one column and its data from the table by name. Nothing in this class can
            // undo the change.
            return Context.DbMaintenance.DropColumn(tableName, columnName);
        }

        /// <summary>
        /// 删除表约束
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="constraintName"></param>
        /// <returns></returns>
        public bool DropConstraint(string tableName, string constraintName)
        {
            // Drops a named constraint from tableName. IsAnyConstraint can be called first to
            // confirm that the name exists.
            return Context.DbMaintenance.DropConstraint(tableName, constraintName);
        }

        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool DropTable(string tableName)
        {
            // Removes the table together with its rows. Compare TruncateTable, which keeps the
            // table and empties it.
            return Context.DbMaintenance.DropTable(tableName);
        }

        /// <summary>
        /// 获得表所有列信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="isCache"></param>
        /// <returns></returns>
        public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true)
        {
            // Reads the column metadata of tableName. With isCache true the library may answer
            // from its metadata cache, so after changing columns through this class, pass false to
            // see the change.
            return Context.DbMaintenance.GetColumnInfosByTableName(tableName, isCache);
        }

        /// <summary>
        /// 获得表有标识列的列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> GetIsIdentities(string tableName)
        {
            // Returns the names of the identity (auto-increment) columns that the library reports
            // for tableName.
            return Context.DbMaintenance.GetIsIdentities(tableName);
        }

        /// <summary>
        /// 获得表主键列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> GetPrimaries(string tableName)
        {
            // Returns the names of the primary-key columns of tableName. More than one name means
            // a composite key.
            return Context.DbMaintenance.GetPrimaries(tableName);
        }

        /// <summary>
        /// 获得数据表信息
        /// </summary>
        /// <param name="isCache"></param>
        /// <returns></returns>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true)
        {
            // Lists the tables of the database the Context is currently on, which ChangeDataBase
            // can switch. isCache works as in GetColumnInfosByTableName.
            return Context.DbMaintenance.GetTableInfoList(isCache);
        }

        /// <summary>
        /// 获得视图信息
        /// </summary>
        /// <param name="isCache"></param>
        /// <returns></returns>
        public List<DbTableInfo> GetViewInfoList(bool isCache = true)
        {
            // Works like GetTableInfoList but for views, and returns them in the same DbTableInfo
            // shape.
            return Context.DbMaintenance.GetViewInfoList(isCache);
        }

        /// <summary>
        /// 判断表是否有此列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool IsAnyColumn(string tableName, string column)
        {
            // Returns true when tableName has a column with this name. Call it before AddColumn or
            // DropColumn so those calls do not fail on a column that already exists or is missing.
            return Context.DbMaintenance.IsAnyColumn(tableName, column);
        }

        /// <summary>
        /// 判断数据库是否有此约束
        /// </summary>
        /// <param name="constraintName"></param>
        /// <returns></returns>
        public bool IsAnyConstraint(string constraintName)
        {
            // Takes no table name, so the lookup is for a constraint of this name anywhere in the
            // current database.
            return Context.DbMaintenance.IsAnyConstraint(constraintName);
        }

        /// <summary>
        /// 判断有读取系统表的权限
        /// </summary>
        /// <returns></returns>
        public bool IsAnySystemTablePermissions()
        {
            // Asks the library whether the current login may read the database's system tables.
            // Checking this first helps tell a permission problem apart from an empty metadata
            // result.
            return Context.DbMaintenance.IsAnySystemTablePermissions();
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="isCache"></param>
        /// <returns></returns>
        public bool IsAnyTable(string tableName, bool isCache = true)
        {
            // Returns true when tableName exists. With isCache true the answer may come from the
            // cache, so for a table created or dropped moments ago through CreateTable or
            // DropTable, pass false.
            return Context.DbMaintenance.IsAnyTable(tableName, isCache);
        }

        /// <summary>
        /// 判断是否是IDENTITY列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool IsIdentity(string tableName, string column)
        {
            // Returns true when the column's values are generated by the database as an identity
            // column.
            return Context.DbMaintenance.IsIdentity(tableName, column);
        }

        /// <summary>
        /// 判断是否是主键
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool IsPrimaryKey(string tableName, string column)
        {
            // Returns true when the column is one of the primary-key columns of tableName.
            return Context.DbMaintenance.IsPrimaryKey(tableName, column);
        }

        /// <summary>
        /// 重命名列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="oldColumnName"></param>
        /// <param name="newColumnName"></param>
        /// <returns></returns>
        public bool RenameColumn(string tableName, string oldColumnName, string newColumnName)
        {
            // Renames the column in place. Entity mappings that still use the old name will no
            // longer match it.
            return Context.DbMaintenance.RenameColumn(tableName, oldColumnName, newColumnName);
        }

        /// <summary>
        /// 清空表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool TruncateTable(string tableName)
        {
            // Removes the rows of tableName but keeps its structure, columns and keys, unlike
            // DropTable.
            return Context.DbMaintenance.TruncateTable(tableName);
        }

        /// <summary>
        /// 修改列属性(如果有其他关联可能会失败)
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool UpdateColumn(string tableName, DbColumnInfo column)
        {
            // Alters an existing column to match the description passed in. The outcome is the
            // library's bool, or an exception.
            return Context.DbMaintenance.UpdateColumn(tableName, column);
        }

        #endregion
        /// <summary>
        /// 获取数据库时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetDataBaseTime()
        {
            // Reads the current time from the database server instead of the local clock, so
            // timestamps agree across application servers that share one database.
            return Context.GetDate();
        }
        #endregion

        #region Insert
        /// <summary>
        /// 插入单个实体，返回受影响行数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public int AddEntity(TEntity entity, bool log = false, string tableName = null)
        {
            // Errors from building or running the insert are caught below and rethrown as a plain
            // Exception that carries only the message. Callers cannot catch the provider's own
            // exception type, and the original stack trace and inner exception are not carried
            // along.
            try
            {
                // Starts an insert of the single entity, with columns taken from TEntity's
                // mapping.
                IInsertable<TEntity> insertAble = Context.Insertable<TEntity>(entity);
                // A null, empty or whitespace tableName keeps the mapped table. Any other value
                // sends the insert there instead; for example, "Order_Archive" writes the entity
                // into that table.
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    insertAble = insertAble.AS(tableName);
                }
                // With log true the library raises its diff-log event for this insert, which is
                // the hook where before and after data can be recorded. With false, no such event
                // fires.
                if (log)//记录日志
                {
                    // Returns the affected row count, which is normally 1 for one entity.
                    return insertAble.EnableDiffLogEvent().ExecuteCommand();
                }
                else
                {
                    return insertAble.ExecuteCommand();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 插入实体，每5000条分批插入
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int AddEntity(List<TEntity> entities, string tableName = null)
        {
            // Running total across pages. The lambda below captures it and adds to it.
            int insertCounter = 0;
            try
            {
                // PageEach cuts the list into pages of 5000 and runs the lambda once per page. For
                // example, 12,000 entities become three inserts of 5000, 5000 and 2000 rows, and
                // their counts are summed.
                Context.Utilities.PageEach(entities, 5000, pageList =>
                {
                    // Each page is its own insert command, and tableName is handed to AS exactly
                    // as given.
                    insertCounter += Context.Insertable<TEntity>(pageList).AS(tableName).ExecuteCommand();
                });
                // Returned only when every page succeeded. A failure on a later page ends in the
                // catch, and pages already written stay in the table because no transaction is
                // opened here.
                return insertCounter;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="keyValues"></param>
        /// <returns></returns>
        public int AddEntity(Dictionary<string, object> keyValues, string tableName)
        {
            try
            {
                // Inserts one row from a dictionary of column name to value. With no entity
                // mapping to name the table, tableName is required and the keys must match its
                // column names; for example, {"Name": "A", "Qty": 3} inserts Name and Qty.
                return Context.Insertable(keyValues).AS(tableName).ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Insert And Get Entity
        /// <summary>
        /// 添加单个实体对象，如果表是Entity主键是自增列，插入成功后会返回带主键的实体数据
        /// This insertion succeeds, Returns inserted entity,If self-increment return entity include self increment value.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // Same builder as AddEntity: table override first, then the logging choice. Only
                // the final execute call differs.
                IInsertable<TEntity> insertAble = Context.Insertable<TEntity>(entity);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    insertAble = insertAble.AS(tableName);
                }
                if (log)//记录日志
                {
                    // ExecuteReturnEntity returns the inserted entity with the self-increment key
                    // filled in, so the caller can use the result's key right away without a
                    // second query.
                    return insertAble.EnableDiffLogEvent().ExecuteReturnEntity();
                }
                else
                {
                    return insertAble.ExecuteReturnEntity();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Insert And Get Identity
        /// <summary>
        /// 返回插入实体的自增值，插入失败返回0.Success Return identity or fail 0.
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log"></param>
        /// <returns></returns>
        public int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // The type argument is inferred from entity here. The table override and logging
                // options work exactly as in AddEntity.
                IInsertable<TEntity> insertAble = Context.Insertable(entity);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    insertAble = insertAble.AS(tableName);
                }
                if (log)//记录日志
                {
                    // ExecuteReturnIdentity returns the database-generated key as an int, so the
                    // target table needs an identity column for the value to mean anything.
                    return insertAble.EnableDiffLogEvent().ExecuteReturnIdentity();
                }
                else
                {
                    return insertAble.ExecuteReturnIdentity();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// 将实体更新指定列到数据库(可用于带主键的实体，更新指定列)
        /// Update entity in database,allow save null value.
        /// 3种:
        /// Update(entity, it => new { it.Quantity } );  //只更新Quantity列
        /// Update(entity,  null, true );  //更新所有列
        /// Update(entity, it => new { it.Quantity },  false );  //忽略Quantity列, 更新其他列
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="columns">指定更新列columns  ( t=>t.Name 单选 或者 t=>new{t.Name,t.Age}多选)</param>
        /// <param name="columnsForUpdate">更新或者忽略指定的columns(y or n)</param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Update(TEntity entity, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, bool log = false, string tableName = null)
        {
            try
            {
                // Starts an update of one entity. Rows are matched by TEntity's primary key, so
                // the entity must carry its key value.
                var updateAble = Context.Updateable(entity);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    updateAble = updateAble.AS(tableName);
                }
                // With columns null, every mapped column is written. Otherwise columnsForUpdate
                // decides whether the selection is a whitelist or a blacklist.
                if (null != columns)
                {
                    if (columnsForUpdate)
                    {
                        // Only the listed columns are set. For example, it => new { it.Quantity }
                        // writes Quantity and leaves the other columns as they are in the
                        // database.
                        updateAble = updateAble.UpdateColumns(columns);
                    }
                    else
                    {
                        // The listed columns are left out and the remaining columns are written,
                        // including null values held by the entity.
                        updateAble = updateAble.IgnoreColumns(columns);
                    }
                }
                if (log)
                {
                    // Turns on the diff-log event for this update, on top of the table and column
                    // choices already made.
                    updateAble = updateAble.EnableDiffLogEvent();
                }
                // Returns the rows affected. A result of 0 means no row had the entity's key.
                return updateAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same as the expression overload, but the columns are given as name strings in a params
        /// array, e.g. Update(e, true, false, null, "Name", "Age"). Because columnsForUpdate, log
        /// and tableName come before the array, a caller who passes names must also pass those
        /// three. A null or empty array writes every column.
        /// </summary>
        public int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns)
        {
            try
            {
                var updateAble = Context.Updateable(entity);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    updateAble = updateAble.AS(tableName);
                }
                //指定列更新
                if (columns != null && columns.Length > 0)
                {
                    //指定不可更新列(忽略指定列)
                    if (columnsForUpdate == false)
                    {
                        // The names are passed on as given, so a misspelt column name is not
                        // caught at compile time as it would be with the expression overload.
                        updateAble = updateAble.IgnoreColumns(columns);
                    }
                    else//指定可更新列 
                    {
                        // Only the named columns are written, e.g. "Name" alone leaves Age and
                        // every other column untouched.
                        updateAble = updateAble.UpdateColumns(columns);
                    }
                }
                if (log)
                {
                    updateAble = updateAble.EnableDiffLogEvent();
                }
                // Returns the rows affected, counted the same way as in the expression overload.
                return updateAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="entitys"></param>
        /// <param name="columns"></param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null)
        {
            try
            {
                // Updates each entity in the list by its primary key in one operation. Unlike the
                // single-entity overloads, this one has no logging option.
                var updateAble = Context.Updateable(entitys);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    updateAble = updateAble.AS(tableName);
                }
                // The column choice applies to every entity in the list alike; it cannot differ
                // per entity.
                if (null != columns)
                {
                    if (columnsForUpdate)
                    {
                        updateAble = updateAble.UpdateColumns(columns);
                    }
                    else
                    {
                        updateAble = updateAble.IgnoreColumns(columns);
                    }
                }
                // Returns the total rows affected across the list. For example, three entities
                // whose keys all exist give 3.
                return updateAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据条件更新实体(update[语法: Updateable(实体).SetColumn(Lambda).Where(Lambda).ExecuteCommand])
        /// </summary>
        /// <param name="update">更新条件（数据库的列名不一定要和实体的一致，b=>b.Name="XX"） b=>b.Name="XX"</param>
        /// <param name="where">更新条件表达式树（实体的属性名）	b=>b.ID>10</param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            try
            {
                // Starts a set-based update with no entity: the values come from update and the
                // rows from where, so no primary key is needed.
                var updateAble = Context.Updateable<TEntity>();
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    updateAble = updateAble.AS(tableName);
                }
                // SetColumns turns an expression such as b => new TEntity { Name = "XX" } into a
                // SET of Name to "XX" on each matching row.
                updateAble = updateAble.SetColumns(update);
                //根据条件更新实体
                if (where == null)
                {
                    // A null where is refused so the update cannot run without a condition and
                    // change every row. The exception is caught just below and rethrown with the
                    // same message.
                    throw new Exception("Update 过程中必须设置 lambda 表达式条件（where）！");
                }
                // Rows are chosen only by this condition. For example, b => b.ID > 10 updates
                // every row with an ID above 10.
                updateAble = updateAble.Where(where);
                if (log)
                {
                    updateAble = updateAble.EnableDiffLogEvent();
                }
                // Returns the number of rows that matched and were updated, which can be zero or
                // many.
                return updateAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据字段条件更新
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="tableName">使用常量而不是反射</param>
        /// <param name="whereColumns"></param>
        /// <param name="isLock"></param>
        /// <returns></returns>
        public int Update(Dictionary<string, object> keyValues, string tableName, string[] whereColumns, bool isLock = false)
        {
            try
            {
                // The dictionary keys are column names and the values are the new values.
                // tableName is required because there is no entity mapping to supply it.
                var updateAble = Context.Updateable(keyValues).AS(tableName);
                if (whereColumns == null || whereColumns.Length == 0)
                {
                    // Without where columns the update would have no condition, so it is refused.
                    // The message goes through the same catch and rethrow as other errors.
                    throw new Exception("必须指定主键");
                }
                // Each named column's value is read from keyValues itself and used as a match
                // condition, so the dictionary must hold those key columns too. For example,
                // {"Id": 7, "Name": "B"} with whereColumns ["Id"] sets Name on the row whose Id is
                // 7.
                updateAble = updateAble.WhereColumns(whereColumns);
                if (isLock)
                {
                    // Adds UPDLOCK, a SQL Server table hint that takes update locks on the rows
                    // the statement reads. It is written in SQL Server syntax.
                    updateAble = updateAble.With("(UPDLOCK)");
                }
                return updateAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Insert Or Update
        /// <summary>
        /// 存储并返回插入/更新笔数
        /// Handling inserted and updated records;
        /// Returns number of inserted and update records.
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="insertCount"></param>
        /// <param name="updateCount"></param>
        /// <param name="insertIgnoreColumns"></param>
        /// <param name="updateColumns"></param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="whereColumns"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, object>> insertIgnoreColumns = null, Expression<Func<TEntity, object>> updateColumns = null, bool columnsForUpdate = true, Expression<Func<TEntity, object>> whereColumns = null, string tableName = null)
        {
            // Out parameters must be assigned on every path that returns. Zeroing them first gives
            // both a defined starting value.
            insertCount = updateCount = 0;
            // Storageable looks each entity up in the database. SplitUpdate claims entities that
            // match an existing row, then SplitInsert(it => true) takes the entities still
            // unclaimed, so no entity is left in neither group.
            var storageable = Context.Storageable(entities).SplitUpdate(it => it.Any()).SplitInsert(it => true);
            // The table override is applied before ToStorage, so the existence lookup, the insert
            // and the update all use the same table.
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                storageable = storageable.As(tableName);
            }
            // whereColumns names the columns used to decide whether a row already exists. With
            // null, the library's default, the primary key, is used.
            if (null != whereColumns)
            {
                storageable = storageable.WhereColumns(whereColumns);
            }
            // ToStorage runs the lookup query and splits the list. The insert and update chains
            // below work on those two groups.
            var storageResult = storageable.ToStorage();
            var insertAble = storageResult.AsInsertable;
            // Column exclusions apply only to the insert half, so a column can be skipped on
            // insert yet still be written on update.
            if (null != insertIgnoreColumns)
            {
                insertAble = insertAble.IgnoreColumns(insertIgnoreColumns);
            }
            // Inserts run before updates, as separate commands. Nothing here wraps them in a
            // transaction, so an update failure leaves the inserts in place. This method has no
            // catch, so the exception reaches the caller unwrapped.
            insertCount = insertAble.ExecuteCommand();// 不存在插入 执行安全插入
            var updateAble = storageResult.AsUpdateable;
            // Same updateColumns/columnsForUpdate rule as the Update overloads, applied only to
            // the rows that already existed.
            if (null != updateColumns)
            {
                if (columnsForUpdate)
                {
                    updateAble = updateAble.UpdateColumns(updateColumns);
                }
                else
                {
                    updateAble = updateAble.IgnoreColumns(updateColumns);
                }
            }
            updateCount = updateAble.ExecuteCommand();// 存在更新 执行安全更新
            // Sum of both counts. For example, 10 entities of which 3 already exist give
            // insertCount 7, updateCount 3 and a return of 10 when each command affects one row
            // per entity.
            return insertCount + updateCount;
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除实体数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public int Delete(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // Deletes the row whose primary key matches the entity's key. Other property
                // values on the entity play no part.
                var deleteAble = Context.Deleteable(entity);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    deleteAble = deleteAble.AS(tableName);
                }
                // Turns on the diff-log event for this delete, as with the insert and update
                // methods.
                if (log)
                {
                    deleteAble = deleteAble.EnableDiffLogEvent();
                }
                // Returns the rows affected. A result of 0 means no row had that key.
                return deleteAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据实体删除
        /// </summary>
        /// <param name="entites"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(List<TEntity> entites, bool log = false, string tableName = null)
        {
            try
            {
                // Deletes the rows whose primary keys match those of the entities in the list.
                var deleteAble = Context.Deleteable(entites);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    deleteAble = deleteAble.AS(tableName);
                }
                if (log)
                {
                    deleteAble = deleteAble.EnableDiffLogEvent();
                }
                // Returns the total number of rows removed for the whole list.
                return deleteAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 删除实体数据
        /// </summary>
        /// <param name="where">条件表达式</param>
        /// <param name="log"></param>
        /// <returns></returns>
        public int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            try
            {
                // Set-based delete with no entity. Rows are chosen only by the where expression.
                var deleteAble = Context.Deleteable<TEntity>();
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    deleteAble = deleteAble.AS(tableName);
                }
                // A null where adds no condition here, unlike Update(update, where), which refuses
                // a null where. Callers that rely on a filter must pass one.
                if (null != where)
                {
                    deleteAble = deleteAble.Where(where);
                }
                if (log)
                {
                    deleteAble = deleteAble.EnableDiffLogEvent();
                }
                // Returns the number of rows the condition matched and removed.
                return deleteAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据SQL字段条件删除实体
        /// </summary>
        /// <param name="where">条件字段 "id=@id"</param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(string where, bool log = false, string tableName = null)
        {
            try
            {
                // Same table override as the expression overload; only the kind of condition
                // differs.
                var deleteAble = Context.Deleteable<TEntity>();
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    deleteAble = deleteAble.AS(tableName);
                }
                // The string goes into the WHERE clause as SQL text, e.g. "Id > 10". It is applied
                // without a null or blank check.
                deleteAble = deleteAble.Where(where);
                if (log)
                {
                    deleteAble = deleteAble.EnableDiffLogEvent();
                }
                return deleteAble.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 通用查询，涉及到联表查询
        #region 基础联表查询
        #region QueryMuch
        /// <summary>
        /// 两个实体关联查询-无分页  
        /// </summary> 
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, TResult>(
            Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            string orderByFileds,
            string tableNameForT = null,
            string tableNameForT2 = null)
            where T : class, new()
            where T2 : class, new()
        {
            // Builds the joined query from joinExpression, e.g. (a, b) => new
            // JoinQueryInfos(JoinType.Left, a.Id == b.AId). T is the first table and T2 is the
            // joined one.
            var queryAble = Context.Queryable(joinExpression);
            // Each non-blank tableNameForTn redirects only that type's table. One joined table can
            // point at an archive copy while the others keep their mapping.
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }

            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }

            // Select projects the joined rows into TResult, and MergeTable wraps that projection
            // as a subquery. This is why whereLambda and the sort are written against TResult's
            // members rather than the source tables; for example, r => r.Total > 0 filters on the
            // projected Total. A blank orderByFileds skips sorting.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 两个实体关联查询-无分页  
        /// </summary> 
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, TResult>(
            Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress,
            bool asc,
            string tableNameForT = null,
            string tableNameForT2 = null)
            where T : class, new()
            where T2 : class, new()
        {
            // Same join, table overrides and projection as the overload above; only the way the
            // sort is given differs.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }

            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }

            // asc counts only when orderByExpress is set: true sorts ascending, false descending.
            // With a null orderByExpress no ORDER BY is added, whatever asc is.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 三个实体关联查询-无分页   
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(
          Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
        {
            // Three-table version. joinExpression lists the join type and condition for T2 and
            // then for T3, each joined onto the tables before it.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            // The T3 override works like the others. Overrides for types not given leave those
            // tables on their mapped names.
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            // Projection, subquery wrap, filter and string sort, in that order. Filter and sort
            // must follow MergeTable because they are typed on TResult.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 三个实体关联查询-无分页   
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(
          Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
        {
            // Three-table version with a typed sort. The join and table overrides match the
            // string-sorted overload above.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            // The sort key is a TResult member, e.g. r => r.CreateTime with asc false puts the
            // newest projected rows first.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 四个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(
          Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
        {
            // Four-table version. Each extra type adds one join entry in joinExpression and one
            // optional table override.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            // Override for the fourth table. Left blank, T4 keeps its mapped table.
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            // As in the smaller overloads, the WHERE and ORDER BY apply to the merged projection,
            // not to the raw joined columns.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 四个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(
          Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
        {
            // Four-table version with an expression sort. It differs from the overload above only
            // in the ORDER BY.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            // A null orderByExpress leaves the merged result unsorted, and asc is then unused.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 五个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(
          Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
        {
            // Five-table version. It follows the same build order as the smaller overloads: join,
            // overrides, projection, merge, filter, sort.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            // Fifth-table override. The overrides are independent, so any subset of tables can be
            // redirected.
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            // orderByFileds uses the merged TResult's column names, e.g. "Total desc,Name asc".
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 五个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(
          Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
        {
            // Five-table version with an expression sort. Table handling matches its string-sorted
            // twin.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            // The filter and sort again see only TResult's members after MergeTable.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 六个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
        {
            // Six-table version. joinExpression must describe five joins, one for each of T2 to
            // T6.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            // Sixth-table override. Left null or blank, T6 uses its mapping.
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            // Returns the merged, filtered and optionally sorted projection as a list, loaded in
            // one round trip.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 六个实体关联查询-无分页  
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
        {
            // Six-table version with an expression sort over TResult.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            // The direction comes from asc only when orderByExpress is not null.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 七个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
        {
            // Seven-table version. Same pipeline; only the number of joined types grows.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            // Seventh-table override.
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            // Filtering after MergeTable means whereLambda can test values computed in the
            // projection, not just raw columns.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 七个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
        {
            // Seven-table version with an expression sort.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            // The typed sort is checked at compile time against TResult, unlike the string form.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 八个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="T8"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <param name="tableNameForT8"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null,
          string tableNameForT8 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
        {
            // Eight-table version. joinExpression carries seven join entries, for T2 to T8.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            // Eighth-table override.
            if (!string.IsNullOrWhiteSpace(tableNameForT8))
            {
                queryAble = queryAble.AS<T8>(tableNameForT8);
            }
            // Blank orderByFileds leaves the order to the database.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 八个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="T8"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <param name="tableNameForT8"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null,
          string tableNameForT8 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
        {
            // Eight-table version with an expression sort.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT8))
            {
                queryAble = queryAble.AS<T8>(tableNameForT8);
            }
            // Merged projection, optional filter, optional typed sort, returned as a list.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }

        /// <summary>
        /// 九个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="T8"></typeparam>
        /// <typeparam name="T9"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds">e.g. "id desc,name asc"</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <param name="tableNameForT8"></param>
        /// <param name="tableNameForT9"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          string orderByFileds,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null,
          string tableNameForT8 = null,
          string tableNameForT9 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
            where T9 : class, new()
        {
            // Nine-table version, the largest here. joinExpression carries eight join entries.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT8))
            {
                queryAble = queryAble.AS<T8>(tableNameForT8);
            }
            // Ninth-table override. Overrides apply per type, so two joined types with the same
            // entity class cannot be told apart by AS<T> alone.
            if (!string.IsNullOrWhiteSpace(tableNameForT9))
            {
                queryAble = queryAble.AS<T9>(tableNameForT9);
            }
            // Same tail as the smaller overloads: the filter and the string sort apply to the
            // merged TResult rows.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }

        /// <summary>
        /// 九个实体关联查询-无分页    
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="T5"></typeparam>
        /// <typeparam name="T6"></typeparam>
        /// <typeparam name="T7"></typeparam>
        /// <typeparam name="T8"></typeparam>
        /// <typeparam name="T9"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress">排序表达式</param>
        /// <param name="asc">是否升序</param>
        /// <param name="tableNameForT"></param>
        /// <param name="tableNameForT2"></param>
        /// <param name="tableNameForT3"></param>
        /// <param name="tableNameForT4"></param>
        /// <param name="tableNameForT5"></param>
        /// <param name="tableNameForT6"></param>
        /// <param name="tableNameForT7"></param>
        /// <param name="tableNameForT8"></param>
        /// <param name="tableNameForT9"></param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression,
          Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression,
          Expression<Func<TResult, bool>> whereLambda,
          Expression<Func<TResult, object>> orderByExpress,
          bool asc,
          string tableNameForT = null,
          string tableNameForT2 = null,
          string tableNameForT3 = null,
          string tableNameForT4 = null,
          string tableNameForT5 = null,
          string tableNameForT6 = null,
          string tableNameForT7 = null,
          string tableNameForT8 = null,
          string tableNameForT9 = null)
          where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
            where T9 : class, new()
        {
            // Nine-table version with an expression sort.
            var queryAble = Context.Queryable(joinExpression);
            if (!string.IsNullOrWhiteSpace(tableNameForT))
            {
                queryAble = queryAble.AS<T>(tableNameForT);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT2))
            {
                queryAble = queryAble.AS<T2>(tableNameForT2);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT3))
            {
                queryAble = queryAble.AS<T3>(tableNameForT3);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT4))
            {
                queryAble = queryAble.AS<T4>(tableNameForT4);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT5))
            {
                queryAble = queryAble.AS<T5>(tableNameForT5);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT6))
            {
                queryAble = queryAble.AS<T6>(tableNameForT6);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT7))
            {
                queryAble = queryAble.AS<T7>(tableNameForT7);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT8))
            {
                queryAble = queryAble.AS<T8>(tableNameForT8);
            }
            if (!string.IsNullOrWhiteSpace(tableNameForT9))
            {
                queryAble = queryAble.AS<T9>(tableNameForT9);
            }
            // asc false with r => r.Id, for example, returns the merged rows by descending Id.
            return queryAble
                .Select(selectExpression)
                .MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        #endregion
        #endregion

        #region 通用查询,单表自定义排序

        /// <summary>
        /// 自定义获得数据 
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression">lamba表达式</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            // Single-table query with a projection. The table override is applied before the
            // filter and sort.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // The filter and sort work on TEntity columns before Select projects to TResult, and
            // First then takes the top row. Without orderByFields, which row comes first is up to
            // the database.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFields), orderByFields).Select(expression).First();
        }

        /// <summary>
        /// 自定义获得数据 
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression">lamba表达式</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Same as the string-sorted version, but the sort is an expression. Asc is ignored
            // when orderByExpressoin is null.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).Select(expression).First();
        }

        /// <summary>
        /// 自定义获得数据 
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression">lamba表达式</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns every matching row projected to TResult, e.g. it => new { it.Id, it.Name }
            // to read only two columns.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFields), orderByFields).Select(expression).ToList();
        }

        /// <summary>
        /// 自定义获得数据 
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression">lamba表达式</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // List form of the typed-sort projection. Asc applies only when a sort expression is
            // given.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).Select(expression).ToList();
        }
        #endregion

        #region 通用查询，参数是Lambda表达式

        /// <summary>
        /// 查询列表 
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序条件</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null)
        {
            // All three parameters are optional. With none given, this returns every row of the
            // mapped table in database order.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFields), orderByFields).ToList();
        }

        /// <summary>
        /// 获得Top(数量)数据
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields"></param>
        /// <param name="topCount">获得top的数据量</param>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Take(topCount) limits rows after the filter and sort, e.g. topCount 5 with
            // "CreateTime desc" returns the five newest rows.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFields), orderByFields).Take(topCount).ToList();
        }

        /// <summary>
        /// 查询列表 
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc = true, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Whole matching list, sorted by the expression when one is given.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToList();
        }

        /// <summary>
        /// 查询Top(数量)列表，参数是Lambda表达式
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="topCount">获得top的数据量</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int topCount, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Typed-sort top-N. For example, orderByExpressoin it => it.Score, Asc false and
            // topCount 3 give the three highest scores.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).Take(topCount).ToList();
        }
        #endregion

        #region 通用分页查询，参数是Lambda表达式

        /// <summary>
        /// 分页查询列表
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // ToPageList takes a 1-based pageIndex: pageIndex 3 with pageSize 20 returns rows 41
            // to 60 of the sorted result. Without a sort, which rows land on a page is not fixed.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToPageList(pageIndex, pageSize);
        }

        /// <summary>
        /// 分页查询列表(生成分页信息)
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="strOrderByFileds"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <param name="totalPages"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // These must be assigned before being passed by ref below; ToPageList then overwrites
            // them.
            totalCount = totalPages = 0;
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Also fills totalCount, the number of matching rows regardless of paging, and
            // totalPages; for example, 45 rows at 20 a page give 3 pages.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToPageList(pageIndex, pageSize, ref totalCount, ref totalPages);
        }

        /// <summary>
        /// 分页查询列表 带排序方式
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">排序方式</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Paged list with a typed sort. The page numbering is the same 1-based scheme.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToPageList(pageIndex, pageSize);
        }

        /// <summary>
        /// 分页查询列表 带排序方式(生成分页信息)
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">排序方式</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="totalCount">总数量</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // These must be assigned before being passed by ref to ToPageList below.
            totalCount = totalPages = 0;
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns one page and reports the totals through the out parameters, as in the
            // string-sorted paged overload.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToPageList(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        #endregion

        #region 返回DataTable，参数是lambda表达式

        /// <summary>
        /// 获取DataTable形式的数据
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null)
        {
            // Same filter, sort and table rules as QueryList, but the rows come back as a
            // DataTable instead of entities.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns a DataTable whose columns come from the query result rather than TEntity
            // objects, which is handy for grids or export.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToDataTable();
        }

        /// <summary>
        /// 获取DataTable形式的数据
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // DataTable form with a typed sort. Asc matters only when orderByExpressoin is given.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToDataTable();
        }

        /// <summary>
        /// 获取DataTable形式的数据，分页
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">显示数量</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // ToDataTablePage uses the same 1-based paging as ToPageList: pageIndex 2 with
            // pageSize 50 gives rows 51 to 100.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToDataTablePage(pageIndex, pageSize);
        }

        /// <summary>
        /// 获取DataTable形式的数据，带分页信息
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">显示数量</param>
        /// <param name="totalCount">总数量</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Initialized so the variables can be passed by ref to ToDataTablePage.
            totalCount = totalPages = 0;
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Also returns the total matching rows and the page count through the out parameters.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToDataTablePage(pageIndex, pageSize, ref totalCount, ref totalPages);
        }

        /// <summary>
        /// 获取DataTable形式的数据，分页
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="pageIndex">当前页数 </param>
        /// <param name="pageSize">显示数量</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Paged DataTable with a typed sort.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToDataTablePage(pageIndex, pageSize);
        }

        /// <summary>
        /// 获取DataTable形式的数据，带分页信息
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="orderByExpressoin">排序对象</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">显示数量</param>
        /// <param name="totalCount">总数量</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Definite assignment is needed before the ref call below.
            totalCount = totalPages = 0;
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // One page as a DataTable plus the totals, sorted by the expression when one is given.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToDataTablePage(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        #endregion

        #region 简单查询
        /// <summary>
        /// 简单单表拉姆达查询带挂钩函数
        /// for example (it=>{xx;},x=>x.ID>0)
        /// </summary>
        /// <param name="mapperAction"></param>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Mapper runs mapperAction on each entity after it is loaded, e.g. to fill a property
            // that is not mapped to a column. It runs in memory on the results, not in SQL.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Mapper(mapperAction).ToList();
        }

        /// <summary>
        /// 简单单表拉姆达查询带挂钩函数
        /// for example (it=>{xx;},x=>x.ID>0)
        /// </summary>
        /// <param name="mapperAction">挂钩代理</param>
        /// <param name="whereLambda">条件</param>
        /// <param name="orderbyExpression">排序lambda</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Filter and sort are applied in SQL before loading; the mapper then runs on each
            // loaded entity in that order.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderbyExpression != null, orderbyExpression, ASC == true ? OrderByType.Asc : OrderByType.Desc).Mapper(mapperAction).ToList();
        }
        #endregion
        #region 查询储存过程，参数化,一般无参数

        /// <summary>
        /// 执行查询返回DataSet
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters)
        {
            // UseStoredProcedure makes this command a stored-procedure call, so procedureName is
            // only the name. GetDataSetAll returns each result set the procedure produces as its
            // own DataTable.
            return Context.Ado.UseStoredProcedure().GetDataSetAll(procedureName, parameters);
        }

        /// <summary>
        /// 执行查询返回DataSet
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public DataSet QueryProcedureDataSet(string procedureName, object parameters)
        {
            // Here parameters can be an anonymous object whose property names become the parameter
            // names, e.g. new { id = 5 } binds @id.
            return Context.Ado.UseStoredProcedure().GetDataSetAll(procedureName, parameters);
        }
        #endregion

        #region 按储存过程查询数据库，返回DataTable
        /// <summary>
        /// 执行查询返回 DataTable
        /// </summary> 
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters)
        {
            // Returns the procedure's result as a single DataTable instead of a DataSet.
            return Context.Ado.UseStoredProcedure().GetDataTable(procedureName, parameters);
        }

        /// <summary>
        /// 执行查询返回 DataTable
        /// </summary> 
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, object parameters)
        {
            // Anonymous-object parameter form of the DataTable call.
            return Context.Ado.UseStoredProcedure().GetDataTable(procedureName, parameters);
        }
        #endregion

        #region 执行储存过程返回IList
        /// <summary>
        /// 执行query 存储过程 返回  IList
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters)
        {
            // Maps the procedure's rows onto TEntity by column name. Columns with no matching
            // property are not mapped.
            return Context.Ado.UseStoredProcedure().SqlQuery<TEntity>(procedureName, parameters);
        }

        /// <summary>
        /// 执行query 存储过程 返回  IList
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, object parameters)
        {
            // Same mapping, with parameters given as an object whose property names are the
            // parameter names.
            return Context.Ado.UseStoredProcedure().SqlQuery<TEntity>(procedureName, parameters);
        }
        #endregion

        #region 执行储存过程返回第一个值
        /// <summary>
        /// 执行查询返回第一个值
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters)
        {
            // Returns the first column of the first row as object, so the caller casts it, e.g. to
            // int for a count.
            return Context.Ado.UseStoredProcedure().GetScalar(procedureName, parameters);
        }


        /// <summary>
        /// 执行储存过程返回第一个值
        /// </summary>
        /// <param name="procedureName">储存过程的名称 不带参数</param>
        /// <param name="parameters">储存过程的参数</param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, object parameters)
        {
            // Scalar call with object-style parameters.
            return Context.Ado.UseStoredProcedure().GetScalar(procedureName, parameters);
        }
        #endregion

        #region PartitionBy
        /// <summary>
        /// 分组排序
        /// </summary>
        /// <param name="groupByLambda">IEnumerable<A>.GroupBy(R)</param>
        /// <param name="whereLambda">WHERE R</param>
        /// <param name="orderByExpression">OOrderBy(O)</param>
        /// <param name="ASC">DESC OR ASC</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // The table override is applied first, so the partitioned query runs on the redirected
            // table.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // The check sits outside any try, so the exception reaches the caller as is.
            // ArgumentNullException's single-string constructor stores the text as the parameter
            // name.
            if (groupByLambda == null)
            {
                throw new ArgumentNullException("groupByLambda is null");
            }
            // The filter and sort are set before PartitionBy, so the sort chosen here is the order
            // in effect when the rows are partitioned by groupByLambda.
            queryAble = queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc);
            // Partitions by the grouping key, e.g. it => it.CustomerId, and returns the resulting
            // entity list.
            return queryAble.PartitionBy(groupByLambda).ToList();
        }

        /// <summary>
        /// 分组排序
        /// </summary>
        /// <param name="groupByLambda">IEnumerable<A>.GroupBy(R)</param>
        /// <param name="whereLambda">WHERE R</param>
        /// <param name="orderByFileds">OOrderBy(O)</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null)
        {
            // String-sorted version of PartitionBy. It needs the same non-null groupByLambda.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            if (groupByLambda == null)
            {
                throw new ArgumentNullException("groupByLambda is null");
            }
            // orderByFileds may be null or blank, in which case no sort is set before
            // partitioning.
            queryAble = queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFileds), orderByFileds);
            return queryAble.PartitionBy(groupByLambda).ToList();
        }
        #endregion

        #region GroupBy

        /// <summary>
        /// 分组排序
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="groupByLambda">IEnumerable<A>.GroupBy(R)</param>
        /// <param name="whereLambda">WHERE R</param>
        /// <param name="orderByExpression">OOrderBy(O)</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">表名，可不填</param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // The projection and the grouping key are both required. The sort, filter and table
            // name are optional.
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            if (groupByLambda == null)
            {
                throw new ArgumentNullException("groupByLambda is null");
            }
            // The projection is checked separately because the Select after GroupBy cannot run
            // without it.
            if (expression == null)
            {
                throw new ArgumentNullException("expression is null");
            }
            // whereLambda filters individual rows before grouping, acting as a WHERE rather than a
            // HAVING.
            queryAble = queryAble.WhereIF(whereLambda != null, whereLambda);
            // The order is: group, project into TResult, then sort on TResult's members. For
            // example, group by CategoryId, select new { CategoryId, Total =
            // SqlFunc.AggregateSum(it.Price) }, then order by Total.
            return queryAble.GroupBy(groupByLambda).Select(expression).OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc).ToList();
        }

        /// <summary>
        /// 分组排序
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="groupByLambda">IEnumerable<A>.GroupBy(R)</param>
        /// <param name="whereLambda">WHERE R</param>
        /// <param name="orderByString">OOrderBy(O)</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByString = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            if (groupByLambda == null)
            {
                throw new ArgumentNullException("groupByLambda is null");
            }
            if (expression == null)
            {
                throw new ArgumentNullException("expression is null");
            }
            queryAble = queryAble.WhereIF(whereLambda != null, whereLambda);
            // Same pipeline with a string sort over the projected columns, e.g. "Total desc".
            return queryAble.GroupBy(groupByLambda).Select(expression).OrderByIF(!string.IsNullOrWhiteSpace(orderByString), orderByString).ToList();
        }
        #endregion

        #region Json
        /// <summary>
        /// Runs the filtered and sorted query and returns the rows serialized as a JSON string
        /// instead of as entities.
        /// </summary>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc).ToJson();
        }

        /// <summary>
        /// 查询并返回Json
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields">"id desc,name asc"</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // String-sorted JSON form. Both the filter and the sort are optional.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(!string.IsNullOrWhiteSpace(orderByFields), orderByFields).ToJson();
        }
        #endregion

        #region Top
        /// <summary>
        /// Returns at most num rows that match whereLambda. No sort is applied, so which rows come
        /// back is up to the database.
        /// </summary>
        public List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            return queryAble.WhereIF(whereLambda != null, whereLambda).Take(num).ToList();
        }
        #endregion

        #region Single
        /// <summary>
        /// 单条记录
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Single expects at most one matching row, so the filter should pin down a unique row,
            // such as one by primary key.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Single();
        }
        #endregion

        #region First
        /// <summary>
        /// 根据 lambda 条件查询第一条记录
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByLambda"></param>
        /// <param name="type"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // type sets the direction and is used only with orderByLambda. Without it, First
            // returns whichever matching row the database yields first.
            return queryAble.WhereIF(whereLambda != null, whereLambda).OrderByIF(orderByLambda != null, orderByLambda, type).First();
        }
        #endregion

        #region Any
        /// <summary>
        /// 根据lambda条件查询数据库是否含有数据
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // whereLambda goes straight to Any, with no WhereIF null guard as in the other query
            // methods.
            return queryAble.Any(whereLambda);
        }
        #endregion

        #region 聚合函数

        #region Sum
        /// <summary>
        /// 求和
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // A null whereLambda aggregates over the whole table. TResult is the type of the
            // summed expression, e.g. it => it.Price with a decimal Price returns a decimal.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Sum(expression);
        }
        #endregion

        #region Max
        /// <summary>
        /// 求最大值
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns the largest value of the expression over the matching rows, typed as the
            // expression.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Max(expression);
        }
        #endregion

        #region Min
        /// <summary>
        /// 求最小值
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns the smallest value of the expression over the matching rows.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Min(expression);
        }
        #endregion

        #region Avg
        /// <summary>
        /// 求平均值
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Returns the average, typed as the expression, so the result type follows the
            // property being averaged.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Avg(expression);
        }
        #endregion

        #region Count
        /// <summary>
        /// 求数量
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryAble = Context.Queryable<TEntity>();
            if (!string.IsNullOrWhiteSpace(tableName))
            {
                queryAble = queryAble.AS(tableName);
            }
            // Counts the matching rows in the database without loading them. A null filter counts
            // the whole table.
            return queryAble.WhereIF(whereLambda != null, whereLambda).Count();
        }
        #endregion

        #endregion

        #region Union
        /// <summary>
        /// 数据表联结-等同Union
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables)
        {
            // An empty argument list returns null, not an empty list, so callers must test for
            // null.
            if (queryables.Length == 0)
            {
                return null;
            }
            // Union removes duplicate rows across the queries. For example, two queries that both
            // yield the row with Id 1 return it once.
            return Context.Union<TEntity>(queryables).ToList();
        }

        /// <summary>
        /// 不同数据表类型联结-等同Union
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> Union(params ISugarQueryable<object>[] queryables)
        {
            if (queryables.Length == 0)
            {
                return null;
            }
            // Queries over different types are unioned as object rows and then mapped onto TEntity
            // by Select<TEntity>(), so their projected columns must line up with TEntity's column
            // names.
            return Context.Union<object>(queryables).Select<TEntity>().ToList();
        }

        /// <summary>
        /// 数据表联结-等同UnionAll
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables)
        {
            if (queryables.Length == 0)
            {
                return null;
            }
            // UnionAll keeps duplicates, so the same two queries return the row with Id 1 twice.
            return Context.UnionAll<TEntity>(queryables).ToList();
        }

        /// <summary>
        /// 不同数据表类型联结-等同UnionAll
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables)
        {
            if (queryables.Length == 0)
            {
                return null;
            }
            // Mixed-type UnionAll, mapped onto TEntity the same way as in the mixed Union.
            return Context.UnionAll<object>(queryables).Select<TEntity>().ToList();
        }
        #endregion

        #endregion

        #region 直接查询SQL
        #region Sql查询
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters)
        {
            // Runs the SQL text and maps each row onto T by column name. T need not be TEntity;
            // for example, a small DTO for a report works.
            return Context.Ado.SqlQuery<T>(sql, parameters);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<T> SqlQueryList<T>(string sql, object parameters = null)
        {
            // parameters can be an anonymous object whose property names are the parameter names,
            // e.g. new { id = 5 } for @id. Null means the SQL takes no parameters.
            return Context.Ado.SqlQuery<T>(sql, parameters);
        }
        #endregion

        #region Sql返回DataTable
        /// <summary>
        /// 返回表对象
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, params SugarParameter[] parameters)
        {
            // Returns the raw result as a DataTable, with columns as the SQL names them.
            return Context.Ado.GetDataTable(sql, parameters);
        }

        /// <summary>
        /// 返回表对象
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, object parameters = null)
        {
            // Object-parameter form of SqlDataTable.
            return Context.Ado.GetDataTable(sql, parameters);
        }
        #endregion

        #region Sql查询第一行第一列
        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object SqlScalar(string sql, params SugarParameter[] parameters)
        {
            // Returns the first column of the first row of the result as object, for the caller to
            // cast.
            return Context.Ado.GetScalar(sql, parameters);
        }

        /// <summary>
        /// 查询第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object SqlScalar(string sql, object parameters = null)
        {
            // Object-parameter form of SqlScalar.
            return Context.Ado.GetScalar(sql, parameters);
        }
        #endregion

        #region Sql执行
        /// <summary>
        /// 执行SQL对数据库进行增删改操作
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SqlExcute(string sql, params SugarParameter[] parameters)
        {
            // Returns the affected row count that the database reports for the statement.
            return Context.Ado.ExecuteCommand(sql, parameters);
        }

        /// <summary>
        /// 执行SQL对数据库进行增删改操作
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SqlExcute(string sql, object parameters = null)
        {
            // Object-parameter form of SqlExcute, returning the same affected row count.
            return Context.Ado.ExecuteCommand(sql, parameters);
        }
        #endregion
        #endregion

        #region 批量插入

        /// <summary>
        /// 批量插入DataTable
        /// </summary>
        /// <param name="retMsg"></param>
        /// <param name="tables"></param>
        /// <returns></returns>
        public bool BatchInsert(out string retMsg, params DataTable[] tables)
        {
            // A blank connection string is reported by throwing rather than through retMsg. This
            // check sits outside the try, so it reaches the caller as an exception.
            if (string.IsNullOrWhiteSpace(Context.CurrentConnectionConfig.ConnectionString))
            {
                throw new ArgumentNullException("数据库链接字符串未成功获取");
            }

            // A null array returns false with a message instead of throwing. An empty array skips
            // the loops and reports success.
            if (null == tables)
            {
                retMsg = "实体不能为空";
                return false;
            }
            // Set when this method opens the connection itself, so that it closes it again.
            bool blnOpened = false;
            try
            {
                if (Context.CurrentConnectionConfig.DbType == DbType.SqlServer)
                {
                    // SqlBulkCopy needs the concrete SqlClient types, which is why this branch
                    // runs only when the configured DbType is SqlServer. It needs an open
                    // connection, so a closed one is opened here.
                    blnOpened = Context.Ado.Connection.State != ConnectionState.Open;
                    Context.Open();
                    // The DbType check above makes these casts apply to SqlServer connections.
                    // Transaction is null when none is active on the context, and SqlBulkCopy then
                    // runs outside a transaction.
                    SqlConnection conn = Context.Ado.Connection as SqlConnection;
                    SqlTransaction transaction = Context.Ado.Transaction as SqlTransaction;
                    foreach (DataTable dt in tables)
                    {
                        // CheckConstraints makes the server check table constraints during the
                        // copy. Each DataTable gets its own SqlBulkCopy, which is disposed when
                        // the using block ends.
                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, transaction))
                        {
                            // Rows are sent in batches of 5000. BulkCopyTimeout is in seconds, so
                            // a table copy that takes longer than 10 seconds fails into the catch.
                            bulkCopy.BatchSize = 5000;
                            bulkCopy.BulkCopyTimeout = 10;
                            // The destination is the DataTable's own TableName, so each table
                            // passed in must be named after its target table.
                            bulkCopy.DestinationTableName = dt.TableName;
                            // Maps each source column to the destination column with the same
                            // name, so the column order need not match the target, but each source
                            // column name must exist there.
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                            }
                            bulkCopy.WriteToServer(dt);
                        }
                    }
                }
                else
                {
                    // Other providers get a plain insert per table. Each row becomes a dictionary
                    // of column name to value, inserted under dt.TableName.
                    foreach (DataTable dt in tables)
                    {
                        List<Dictionary<string, object>> source = new List<Dictionary<string, object>>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            Dictionary<string, object> rs = new Dictionary<string, object>();
                            foreach (DataColumn dc in dt.Columns)
                            {
                                // DBNull.Value becomes null so the insert writes SQL NULL instead
                                // of passing the DBNull object on.
                                rs[dc.ColumnName] = dr[dc] == DBNull.Value ? null : dr[dc];
                            }
                            source.Add(rs);
                        }
                        // Empty tables are skipped rather than sending an insert with no rows.
                        if (source.Count > 0)
                        {
                            Context.Insertable(source).AS(dt.TableName).ExecuteCommand();
                        }
                    }
                }
                // Success is reported once every table is written. Tables copied before a failing
                // one are not undone here, so a false result can follow a partial write.
                retMsg = "插入成功";
                return true;
            }
            catch (Exception exc)
            {
                // Any failure, including a bulk-copy timeout, becomes false plus the message, and
                // the exception is not rethrown.
                retMsg = exc.Message;
                return false;
            }
            finally
            {
                // Closes only a connection this method opened itself, leaving a connection the
                // caller already had open, for example inside a transaction, as it was.
                if (blnOpened)
                    Context.Close();
            }
        }

        /// <summary>
        /// 批量插入List
        /// </summary>
        /// <param name="retMsg"></param>
        /// <param name="entities"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool BatchInsert(out string retMsg, List<TEntity> entities, string tableName = null)
        {
            // As in the DataTable overload, a blank connection string throws instead of setting
            // retMsg.
            if (string.IsNullOrWhiteSpace(Context.CurrentConnectionConfig.ConnectionString))
            {
                throw new ArgumentNullException("数据库链接字符串未成功获取");
            }

            // A null list returns false with a message. An empty list goes on to the insert call.
            if (null == entities)
            {
                retMsg = "实体不能为空";
                return false;
            }
            try
            {
                // One Insertable covers the whole list, and the optional table override redirects
                // all of it.
                var insertAble = Context.Insertable(entities);
                if (!string.IsNullOrWhiteSpace(tableName))
                {
                    insertAble = insertAble.AS(tableName);
                }
                // SqlServer, MySql and Oracle each use their provider's bulk-copy path. Any other
                // DbType falls back to an ordinary insert of the whole list.
                if (Context.CurrentConnectionConfig.DbType == DbType.SqlServer)
                {
                    insertAble.UseSqlServer().ExecuteBulkCopy();
                }
                else if (Context.CurrentConnectionConfig.DbType == DbType.MySql)
                {
                    insertAble.UseMySql().ExecuteBulkCopy();
                }
                else if (Context.CurrentConnectionConfig.DbType == DbType.Oracle)
                {
                    insertAble.UseOracle().ExecuteBulkCopy();
                }
                else
                {
                    // The fallback insert runs as a normal command for databases without a bulk
                    // path here.
                    insertAble.ExecuteCommand();
                }
                // Reports success without returning a row count, so the caller learns only that no
                // exception occurred.
                retMsg = "插入成功";
                return true;
            }
            catch (Exception exc)
            {
                // Failures become false plus the exception message. Nothing is rethrown, and
                // nothing is rolled back here.
                retMsg = exc.Message;
                return false;
            }
        }
        #endregion
    }
}
