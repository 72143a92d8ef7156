/*
 * Wraps one SqlSugar scope in a generic repository for the entity type TEntity, so callers can
 * insert, update, upsert, delete and query rows, and run schema maintenance, raw SQL and stored
 * procedures, without touching SqlSugar directly. The constructor takes the scope once from
 * DbContext.Db, and every method builds its own Insertable, Updateable, Deleteable, Queryable,
 * Storageable or Ado call on that one object. A database switch or transaction started through the
 * scope therefore affects the calls that follow. Most data methods take an optional table name
 * that replaces the mapped table through AS when it is not blank, and optional where and order
 * inputs that are applied only when supplied. Most write methods rethrow failures as a plain
 * Exception carrying the original message, while the two BatchInsert methods turn failures into a
 * false result plus a message.
 */
using Ping.EntityFramework.Common;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// SqlSugar's generic Queryable, Insertable, Updateable and Deleteable builders need a
    /// reference type with a parameterless constructor, so TEntity carries the class, new()
    /// constraint. The same constraint is repeated on each extra join type in the QueryMuch
    /// overloads. Apart from the scope field the class keeps no state between calls, so one
    /// instance can serve many calls in turn. GetColumnNameAlias is its only virtual member.
    /// </summary>
    public class BaseDAL<TEntity> : IBaseDAL<TEntity> where TEntity : class, new()
    {
        /// <summary>
        /// Holds the SqlSugar scope that every operation goes through. It is set once in the
        /// constructor and read by every method, so a database change or an open transaction made
        /// on it carries over to whatever this instance does next.
        /// </summary>
        private SqlSugarScope _dbBase;
        /// <summary>
        /// Exposes the same scope object as _dbBase, so callers can reach SqlSugar features this
        /// class does not wrap. Anything they do through it, such as switching the database, also
        /// affects this instance's later calls. The setter is private, so outside code cannot
        /// replace the scope.
        /// </summary>
        public SqlSugarScope Db {
            get => _dbBase;
            private set => _dbBase = value;
        }
        /// <summary>
        /// Reads DbContext.Db once and stores the reference. If DbContext.Db later returns a
        /// different object, this instance keeps using the one it received here.
        /// </summary>
        public BaseDAL()
        {
            _dbBase = DbContext.Db;
        }
        /// <summary>
        /// 开始事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void BeginTran()
        {
            // Starts a transaction on the shared scope rather than on a local object. It stays
            // open until CommitTran or RollbackTran is called on the same scope, so every call to
            // this method must be paired with one of those two.
            _dbBase.BeginTran();
        }
        /// <summary>
        /// 提交事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void CommitTran()
        {
            // Commits the work begun by BeginTran. This method does not check that a transaction
            // is open; what happens without one is decided by SqlSugar.
            _dbBase.CommitTran();
        }
        /// <summary>
        /// 回滚事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void RollbackTran()
        {
            // Undoes the work done since BeginTran. A caller that wraps BeginTran in try/catch
            // should call this in the catch path, so the scope is not left holding an open
            // transaction.
            _dbBase.RollbackTran();
        }
        /// <summary>
        /// 切换数据库
        /// </summary>
        /// <param name="id">连接配置Id或者双库时对应的数据库名称</param>
        public void ChangeDataBase(object id)
        {
            // The argument is cast to dynamic so that the ChangeDatabase overload is chosen at run
            // time from the value's actual type. That lets one object parameter carry either a
            // configuration id or a database name. The switch happens on the shared scope, so
            // every later query through it goes to the newly selected database, whether it comes
            // from this instance or from any other code holding the same scope.
            _dbBase.ChangeDatabase((dynamic)id);
        }
        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public bool AddColumn(string tableName, DbColumnInfo column)
        {
            // The schema methods from here down pass their arguments straight to DbMaintenance on
            // the current database and return its result unchanged. None of them falls back to
            // TEntity's mapped table, so tableName must be the real table name. AddColumn takes
            // the column's name, type and length from the DbColumnInfo the caller builds.
            return _dbBase.DbMaintenance.AddColumn(tableName, column);
        }
        /// <summary>
        /// 添加主键
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名称</param>
        /// <returns></returns>
        public bool AddPrimaryKey(string tableName, string columnName)
        {
            // Passes the table and column straight to DbMaintenance. Any rule about a table that
            // already has a primary key is therefore enforced by the database, not by this method.
            return _dbBase.DbMaintenance.AddPrimaryKey(tableName, columnName);
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        /// <param name="fullFileName">备份路径</param>
        /// <returns></returns>
        public bool BackupDataBase(string databaseName, string fullFileName)
        {
            return _dbBase.DbMaintenance.BackupDataBase(databaseName, fullFileName);
        }
        /// <summary>
        /// 备份表
        /// </summary>
        /// <param name="oldTableName">原表名</param>
        /// <param name="newTableName">新表名</param>
        /// <param name="maxBackupDataRows">如果是大数据请控制备份行数</param>
        /// <returns></returns>
        public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue)
        {
            // maxBackupDataRows defaults to int.MaxValue, which in practice copies every row. Pass
            // a smaller number, for example 1000, to copy only that many rows into newTableName.
            return _dbBase.DbMaintenance.BackupTable(oldTableName, newTableName, maxBackupDataRows);
        }
        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columns">表列</param>
        /// <param name="isCreatePrimaryKey">是否创建主键，如果columns参数中有主键则忽略</param>
        /// <returns></returns>
        public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true)
        {
            // Forwards the column list as given. An empty list is not rejected here; whether the
            // call succeeds is left to DbMaintenance and the database.
            return _dbBase.DbMaintenance.CreateTable(tableName, columns, isCreatePrimaryKey);
        }
        /// <summary>
        /// 删除列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名称</param>
        /// <returns></returns>
        public bool DropColumn(string tableName, string columnName)
        {
            // This method does not call IsAnyColumn first, so dropping a column that does not
            // exist is left for the database to reject.
            return _dbBase.DbMaintenance.DropColumn(tableName, columnName);
        }
        /// <summary>
        /// 删除约束
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="constraintName">约束名称</param>
        /// <returns></returns>
        public bool DropConstraint(string tableName, string constraintName)
        {
            // Here the constraint name is tied to tableName. IsAnyConstraint below checks a bare
            // name with no table, so the two methods identify a constraint differently.
            return _dbBase.DbMaintenance.DropConstraint(tableName, constraintName);
        }
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public bool DropTable(string tableName)
        {
            // Removes the whole table definition. TruncateTable further down keeps the table and
            // only empties it.
            return _dbBase.DbMaintenance.DropTable(tableName);
        }
        /// <summary>
        /// 获取表列信息
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="isCache">是否缓存true代表启用了entity特性缓存，如果设置为false代表实时读取数据库表结构</param>
        /// <returns></returns>
        public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true)
        {
            // When isCache is true, a repeated call for the same table can return the cached
            // column list. A column just added with AddColumn may therefore appear only when
            // isCache is false.
            return _dbBase.DbMaintenance.GetColumnInfosByTableName(tableName, isCache);
        }
        /// <summary>
        /// 获取标识列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> GetIsIdentities(string tableName)
        {
            // Returns bare column names as strings, unlike GetColumnInfosByTableName, which
            // returns full DbColumnInfo records.
            return _dbBase.DbMaintenance.GetIsIdentities(tableName);
        }
        /// <summary>
        /// 获取主键列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<string> GetPrimaries(string tableName)
        {
            // A composite key yields one entry per key column, so callers should not assume the
            // list has a single element.
            return _dbBase.DbMaintenance.GetPrimaries(tableName);
        }
        /// <summary>
        /// 获取表列表
        /// </summary>
        /// <param name="isCache">是否缓存true代表启用了entity特性缓存，如果设置为false代表实时读取数据库表结构</param>
        /// <returns></returns>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true)
        {
            // Lists the tables of the current database, which is whichever one ChangeDataBase last
            // selected on the shared scope.
            return _dbBase.DbMaintenance.GetTableInfoList(isCache);
        }
        /// <summary>
        /// 获取视图列表
        /// </summary>
        /// <param name="isCache">是否缓存true代表启用了entity特性缓存，如果设置为false代表实时读取数据库表结构</param>
        /// <returns></returns>
        public List<DbTableInfo> GetViewInfoList(bool isCache = true)
        {
            // Views come back in the same DbTableInfo shape as tables. Callers can tell them apart
            // only by which of the two methods they called.
            return _dbBase.DbMaintenance.GetViewInfoList(isCache);
        }
        /// <summary>
        /// 判断列是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public bool IsAnyColumn(string tableName, string column)
        {
            // Existence checks such as this one can guard AddColumn or DropColumn, which do no
            // checking of their own.
            return _dbBase.DbMaintenance.IsAnyColumn(tableName, column);
        }
        /// <summary>
        /// 判断约束是否存在
        /// </summary>
        /// <param name="constraintName">约束名称</param>
        /// <returns></returns>
        public bool IsAnyConstraint(string constraintName)
        {
            return _dbBase.DbMaintenance.IsAnyConstraint(constraintName);
        }
        /// <summary>
        /// 是否具有创建表、视图等权限
        /// </summary>
        /// <returns></returns>
        public bool IsAnySystemTablePermissions()
        {
            return _dbBase.DbMaintenance.IsAnySystemTablePermissions();
        }
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="isCache">是否缓存true代表启用了entity特性缓存，如果设置为false代表实时读取数据库表结构</param>
        /// <returns></returns>
        public bool IsAnyTable(string tableName, bool isCache = true)
        {
            // Pass isCache false right after CreateTable or DropTable, so the answer reflects that
            // change rather than an earlier cached list.
            return _dbBase.DbMaintenance.IsAnyTable(tableName, isCache);
        }
        /// <summary>
        /// 判断此列是否是标识列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public bool IsIdentity(string tableName, string column)
        {
            // IsIdentity and IsPrimaryKey below each check a single column. To get every such
            // column of a table, call GetIsIdentities or GetPrimaries once instead of calling
            // these in a loop.
            return _dbBase.DbMaintenance.IsIdentity(tableName, column);
        }
        /// <summary>
        /// 判断此列是否是主键列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public bool IsPrimaryKey(string tableName, string column)
        {
            return _dbBase.DbMaintenance.IsPrimaryKey(tableName, column);
        }
        /// <summary>
        /// 重命名列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="oldColumnName">原列名</param>
        /// <param name="newColumnName">新列名</param>
        /// <returns></returns>
        public bool RenameColumn(string tableName, string oldColumnName, string newColumnName)
        {
            // Changes only the column's name. Type, length and similar settings are changed
            // through UpdateColumn.
            return _dbBase.DbMaintenance.RenameColumn(tableName, oldColumnName, newColumnName);
        }
        /// <summary>
        /// 清空表数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public bool TruncateTable(string tableName)
        {
            // Deletes every row but keeps the table and its columns, in contrast to DropTable
            // above. It takes a table name rather than TEntity, so it can clear any table in the
            // current database.
            return _dbBase.DbMaintenance.TruncateTable(tableName);
        }
        /// <summary>
        /// 更新列信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public bool UpdateColumn(string tableName, DbColumnInfo column)
        {
            // Applies the definition held in column to the existing column with that name. This is
            // how type, length or nullability changes are made, whereas RenameColumn changes only
            // the name.
            return _dbBase.DbMaintenance.UpdateColumn(tableName, column);
        }
        /// <summary>
        /// 获取当前数据库服务器时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetDataBaseTime()
        {
            // Asks the database for its current time instead of using DateTime.Now. Values taken
            // from here agree with timestamps the server generates itself, even when the
            // application host's clock differs.
            return _dbBase.GetDate();
        }
        /// <summary>
        /// 新增单个实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log">是否记录日志</param>
        /// <returns>返回数据集</returns>
        public int AddEntity(TEntity entity, bool log = false, string tableName = null)
        {
            // This try/catch, like the one in most write methods below, catches any failure and
            // throws a new Exception built from ex.Message alone. Callers therefore receive the
            // plain Exception type with no InnerException and can only distinguish failures by
            // their message text.
            try
            {
                // Builds the insert for this one entity. Nothing is sent to the database until
                // ExecuteCommand runs.
                var addModel = _dbBase.Insertable(entity);
                // A null, empty or whitespace tableName keeps the table mapped to TEntity. Any
                // other value redirects the insert through AS; for example, "Order_2" writes the
                // row into that table instead. Most methods below gate AS with this same check.
                // The dictionary overloads are the exception: they apply AS without it.
                if (!String.IsNullOrWhiteSpace(tableName))
                    addModel = addModel.AS(tableName);
                // With log true, EnableDiffLogEvent makes SqlSugar raise its diff-log event for
                // this insert. Either branch returns the affected-row count from ExecuteCommand.
                if (log)
                    return addModel.EnableDiffLogEvent().ExecuteCommand();
                else
                    return addModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="entities">实体集</param>
        /// <returns></returns>
        public int AddEntity(List<TEntity> entities, string tableName = null)
        {
            // Holds the running total that the page callback adds to. The lambda captures it,
            // which is why it is a local declared outside the try.
            var returnVal = 0;
            try
            {
                // PageEach splits the list into pages of at most 5000 entities and runs the
                // callback once per page, so each page is sent as its own insert command. For
                // 12,000 entities the callback runs three times, with 5000, 5000 and 2000 rows,
                // and returnVal ends as the sum of the three counts. If a later page throws, the
                // earlier pages have already been executed and the running count is discarded
                // along with the thrown exception.
                _dbBase.Utilities.PageEach(entities, 5000, e =>
                {
                    // The tableName check is evaluated inside the callback, so every page goes to
                    // the same target table.
                    if (!String.IsNullOrWhiteSpace(tableName))
                        returnVal += _dbBase.Insertable(e).AS(tableName).ExecuteCommand();
                    else
                        returnVal += _dbBase.Insertable(e).ExecuteCommand();
                });
                return returnVal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 动态设置列可用于匿名类
        /// </summary>
        /// <param name="keyValues">属性键值，不区分大小写</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public int AddEntity(Dictionary<string, object> keyValues, string tableName)
        {
            try
            {
                // Inserts one row built from the dictionary, whose keys are column names. AS is
                // applied with no blank check, and a dictionary carries no entity mapping that
                // could supply a table, so the caller's tableName decides where the row goes.
                return _dbBase.Insertable(keyValues).AS(tableName).ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 新增单个实体并返回此实体，请把对象的属性主键加上[SugarColumn(IsPrimaryKey=true,IsIdentity=true)]加上,建议用DB Frist代法号可以做到IsIdentity=false
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log">是否记录日志</param>
        /// <returns>返回数据集</returns>
        public TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // Same shape as the single-entity AddEntity, but ExecuteReturnEntity hands back
                // the inserted entity with its identity key filled in, instead of a row count.
                var addModel = _dbBase.Insertable(entity);
                if (!String.IsNullOrWhiteSpace(tableName))
                    addModel = addModel.AS(tableName);
                if (log)
                    return addModel.EnableDiffLogEvent().ExecuteReturnEntity();
                else
                    return addModel.ExecuteReturnEntity();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 新增单个实体并返回此实体自增ID，请把对象的属性主键加上[SugarColumn(IsPrimaryKey=true,IsIdentity=true)]加上
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log">是否记录日志</param>
        /// <returns>返回数据集</returns>
        public int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // ExecuteReturnIdentity returns the identity value the database assigned to the
                // new row, for example 101 if that is the id it generated, rather than an
                // affected-row count.
                var addModel = _dbBase.Insertable(entity);
                if (!String.IsNullOrWhiteSpace(tableName))
                    addModel = addModel.AS(tableName);
                if (log)
                    return addModel.EnableDiffLogEvent().ExecuteReturnIdentity();
                else
                    return addModel.ExecuteReturnIdentity();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 更新单个实体
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="columns">设置更新的时候跳过的列，也就是不更新的列</param>
        /// <param name="columnsForUpdate">是否列表指定的列生成Update语句更新，如果columnsForUpdate为false则是跳过的列</param>
        /// <param name="log">是否记录日志</param>
        /// <param name="tableName">指定表名更新</param>
        /// <returns></returns>
        public int Update(TEntity entity, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, bool log = false, string tableName = null)
        {
            try
            {
                // Updateable(entity) builds an update of all of the entity's mapped columns and
                // matches the row by the entity's primary key.
                var updateModel = _dbBase.Updateable(entity);
                if (!String.IsNullOrWhiteSpace(tableName))
                    updateModel = updateModel.AS(tableName);
                // columns takes effect only when supplied. With columnsForUpdate true, the SET
                // list is limited to those columns; with it false, those columns are left out and
                // every other column is written. For example, columns it => new { it.Name }
                // updates only Name when columnsForUpdate is true, and everything except Name when
                // it is false.
                if (columns != null)
                {
                    if (columnsForUpdate)
                        updateModel = updateModel.UpdateColumns(columns);
                    else
                        updateModel = updateModel.IgnoreColumns(columns);
                }
                // The log flag is independent of the column choice. The method returns the
                // affected-row count, which is 0 when no row has the entity's key.
                if (log)
                    updateModel = updateModel.EnableDiffLogEvent();
                return updateModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 更新特定某些列到实体
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="columnsForUpdate">是否列表指定的列生成Update语句更新，如果columnsForUpdate为false则是跳过的列</param>
        /// <param name="log">是否记录日志</param>
        /// <param name="tableName">指定表名更新</param>
        /// <param name="columns">需要更新的列</param>
        /// <returns></returns>
        public int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns)
        {
            try
            {
                // String version of the single-entity update. Column names are given as text
                // rather than as an expression, so callers can choose the columns at run time.
                var updateModel = _dbBase.Updateable(entity);
                if (!String.IsNullOrWhiteSpace(tableName))
                    updateModel = updateModel.AS(tableName);
                // A null or empty params array is treated the same way. Calling with no column
                // names therefore updates all columns, whatever columnsForUpdate says.
                if (columns != null && columns.Length > 0)
                {
                    if (columnsForUpdate)
                        updateModel = updateModel.UpdateColumns(columns);
                    else
                        updateModel = updateModel.IgnoreColumns(columns);
                }
                if (log)
                    updateModel = updateModel.EnableDiffLogEvent();
                return updateModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 更新多个实体集合
        /// </summary>
        /// <param name="entitys">实体集合</param>
        /// <param name="columns">设置更新的时候跳过的列，也就是不更新的列</param>
        /// <param name="columnsForUpdate">是否列表指定的列生成Update语句更新，如果columnsForUpdate为false则是跳过的列</param>
        /// <param name="tableName">指定表名更新</param>
        /// <returns></returns>
        public int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null)
        {
            try
            {
                // Updateable over a list updates each entity by its own primary key, and the
                // column choice applies to every entity in the list alike. This overload has no
                // log parameter, so diff logging is never switched on here.
                var updateModel = _dbBase.Updateable(entitys);
                if (!String.IsNullOrWhiteSpace(tableName))
                    updateModel = updateModel.AS(tableName);
                if (columns != null)
                {
                    if (columnsForUpdate)
                        updateModel = updateModel.UpdateColumns(columns);
                    else
                        updateModel = updateModel.IgnoreColumns(columns);
                }
                return updateModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="update">x=>new Person(){a=3}或者Person实体类</param>
        /// <param name="where">条件表达式树,必须用true</param>
        /// <param name="log">是否记录日志</param>
        /// <param name="tableName">指定表名更新</param>
        /// <returns></returns>
        public int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            try
            {
                // Builds an update with no entity behind it. SetColumns takes an expression such
                // as it => new TEntity { Status = 3 }, and only the members assigned in it go into
                // the SET clause.
                var updateModel = _dbBase.Updateable<TEntity>();
                if (!String.IsNullOrWhiteSpace(tableName))
                    updateModel = updateModel.AS(tableName);
                updateModel = updateModel.SetColumns(update);
                // The null check comes after AS and SetColumns but before anything runs, so a null
                // where stops the method without touching the database. This overload therefore
                // never issues an update without a condition. The exception passes through the
                // catch below and is rethrown with the same message.
                if (where == null)
                    throw new Exception("请使用Sqlable对象指定表名或是指定where条件！");
                else
                    updateModel = updateModel.Where(where);
                if (log)
                    updateModel = updateModel.EnableDiffLogEvent();
                return updateModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 动态设置列可用于匿名类
        /// </summary>
        /// <param name="keyValues">属性键值，不区分大小写</param>
        /// <param name="tableName">表名</param>
        /// <param name="whereColumns">用什么列做更新条件</param>
        /// <returns></returns>
        public int Update(Dictionary<string, object> keyValues, string tableName, string[] whereColumns)
        {
            try
            {
                // Dictionary keys name the columns to write, and AS sets the target table, since a
                // dictionary has no entity mapping. whereColumns picks which of those keys form
                // the WHERE clause; with keys Id, Name and Age and whereColumns ["Id"], the row
                // matched by the Id value is the one updated.
                var updateModel = _dbBase.Updateable(keyValues).AS(tableName);
                // A null or empty whereColumns is rejected before anything executes, so this
                // overload also never issues an unconditioned update.
                if (whereColumns == null || whereColumns.Length == 0)
                    throw new Exception("whereColumns不能为空，请设置根据哪些列进行更新条件！");
                return updateModel.WhereColumns(whereColumns).ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 批量处理数据根据当前数据库操作数据，存在则更新，不存在则插入，功能类似Merge into,一行一行执行
        /// </summary>
        /// <param name="entities">实体集合</param>
        /// <param name="insertCount">返回插入数量</param>
        /// <param name="updateCount">返回更新数量</param>
        /// <param name="insertIgnoreColumns">设置插入的时候跳过的列，也就是不插入的列</param>
        /// <param name="updateColumns">设置更新的时候跳过的列，也就是不更新的列</param>
        /// <param name="columnsForUpdate">是否列表指定的列生成Update语句更新，如果columnsForUpdate为false则是跳过的列</param>
        /// <param name="whereColumns">查询条件</param>
        /// <returns></returns>
        public int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, object>> insertIgnoreColumns = null, Expression<Func<TEntity, object>> updateColumns = null, bool columnsForUpdate = true, Expression<Func<TEntity, object>> whereColumns = null, string tableName = null)
        {
            // Both out values start at 0 and are overwritten by the two ExecuteCommand results
            // further down.
            insertCount = updateCount = 0;
            // Storageable compares the incoming list with the rows already in the table.
            // SplitUpdate(it => it.Any()) sends each entity that has a matching database row to
            // the update group, and SplitInsert(it => true) sends every remaining entity to the
            // insert group. Matching uses the primary key unless whereColumns is supplied below.
            var saveModel = _dbBase.Storageable(entities).SplitUpdate(it => it.Any()).SplitInsert(it => true);
            if (!String.IsNullOrWhiteSpace(tableName))
                saveModel = saveModel.As(tableName);
            // whereColumns changes how an incoming entity is matched to an existing row. For
            // example, it => it.Code matches on Code instead of the key, which lets entities that
            // carry no key value still find their rows.
            if (whereColumns != null)
                saveModel = saveModel.WhereColumns(whereColumns);
            // ToStorage runs the lookup and fixes the two groups. It has to come after As and
            // WhereColumns, because those settings shape the query it runs.
            var storage = saveModel.ToStorage();
            var InsertModel = storage.AsInsertable;
            if (insertIgnoreColumns != null)
                InsertModel = InsertModel.IgnoreColumns(insertIgnoreColumns);
            // Inserts run before updates, and nothing in this method wraps the two steps in a
            // transaction. If the update step throws, the inserts have already executed. This
            // method has no try/catch, so the original exception, not a rewrapped one, reaches the
            // caller.
            insertCount = InsertModel.ExecuteCommand();
            // updateColumns follows the same rule as in Update: with columnsForUpdate true only
            // those columns are written, and with it false they are skipped.
            var updateModel = storage.AsUpdateable;
            if (updateColumns != null)
            {
                if (columnsForUpdate)
                    updateModel = updateModel.UpdateColumns(updateColumns);
                else
                    updateModel = updateModel.IgnoreColumns(updateColumns);
            }
            updateCount = updateModel.ExecuteCommand();
            // Example: 10 entities of which 3 already exist give insertCount 7, updateCount 3 and
            // a return value of 10, provided each statement affects one row per entity.
            return insertCount + updateCount;
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="log">是否记录日志</param>
        /// <returns></returns>
        public int Delete(TEntity entity, bool log = false, string tableName = null)
        {
            try
            {
                // Deleteable(entity) deletes by the entity's primary key. The entity's other
                // fields do not narrow the delete.
                var deleteModel = _dbBase.Deleteable(entity);
                if (!String.IsNullOrWhiteSpace(tableName))
                    deleteModel = deleteModel.AS(tableName);
                if (log)
                    deleteModel = deleteModel.EnableDiffLogEvent();
                return deleteModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entites">实体集合</param>
        /// <param name="log">是否记录日志</param>
        /// <returns></returns>
        public int Delete(List<TEntity> entites, bool log = false, string tableName = null)
        {
            try
            {
                // Deletes each listed entity by its primary key. No check for an empty list is
                // made here.
                var deleteModel = _dbBase.Deleteable(entites);
                if (!String.IsNullOrWhiteSpace(tableName))
                    deleteModel = deleteModel.AS(tableName);
                if (log)
                    deleteModel = deleteModel.EnableDiffLogEvent();
                return deleteModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据条件删除实体
        /// </summary>
        /// <param name="where">条件表达式</param>
        /// <param name="log">是否记录日志</param>
        /// <returns></returns>
        public int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            try
            {
                // where is optional in this overload. When it is null this method adds no
                // condition, so nothing here limits the delete to particular rows.
                var deleteModel = _dbBase.Deleteable<TEntity>();
                if (!String.IsNullOrWhiteSpace(tableName))
                    deleteModel = deleteModel.AS(tableName);
                if (where != null)
                    deleteModel = deleteModel.Where(where);
                if (log)
                    deleteModel = deleteModel.EnableDiffLogEvent();
                return deleteModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 根据条件删除实体
        /// </summary>
        /// <param name="where">条件，如Id =@Id</param>
        /// <param name="log">是否记录日志</param>
        /// <returns></returns>
        public int Delete(string where, bool log = false, string tableName = null)
        {
            try
            {
                // where is passed to Where as a raw SQL fragment, such as "Id = 5", with no null
                // or blank check.
                var deleteModel = _dbBase.Deleteable<TEntity>();
                if (!String.IsNullOrWhiteSpace(tableName))
                    deleteModel = deleteModel.AS(tableName);
                deleteModel = deleteModel.Where(where);
                if (log)
                    deleteModel = deleteModel.EnableDiffLogEvent();
                return deleteModel.ExecuteCommand();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 多表联合查询,不能AS
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null) where T : class, new() where T2 : class, new()
        {
            // Every QueryMuch overload follows the same flow. Queryable(joinExpression) builds the
            // joined FROM clause, and each non-blank tableNameForTn renames that table through
            // AS<Tn>. Select then projects into TResult, and MergeTable wraps the projection as a
            // subquery, so the where and order that follow refer to TResult's properties rather
            // than to the source tables. The query runs once, at ToList.
            var queryableObj = _dbBase.Queryable(joinExpression);
            // AS<T> targets one joined type only. Mapping T to a split table such as "Log_A"
            // leaves T2 on its own mapped table.
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            // orderByFileds is raw SQL ordering text, for example "Amount desc", applied only when
            // it is not blank. Because it follows MergeTable, it must name TResult's columns.
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null) where T : class, new() where T2 : class, new()
        {
            // Expression-ordered version: orderByExpress selects a TResult member, and asc chooses
            // OrderByType.Asc or Desc. When the expression is null, asc has no effect.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null) where T : class, new() where T2 : class, new() where T3 : class, new()
        {
            // Three-table version of the same flow. tableNameForT3 is applied the same way as the
            // first two table names.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            // The where and order still run against the merged TResult subquery, so whereLambda
            // must be written over TResult, not over T, T2 or T3.
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null) where T : class, new() where T2 : class, new() where T3 : class, new()
        {
            // Three-table expression-ordered version. When orderByExpress is null, results come
            // back in whatever order the database returns them.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new()
        {
            // Four-table string-ordered version. Each AS<Tn> call applies only to its own type
            // parameter, so a name passed for one table never changes how the others are resolved.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new()
        {
            // Four-table expression-ordered version. The direction is computed from asc before
            // OrderByIF is called, so the conditional is evaluated even when no ordering ends up
            // applied.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new()
        {
            // Five-table string-ordered version. The five table-name parameters are optional
            // overrides; leaving any of them null or blank keeps that type's mapped table.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new()
        {
            // Five-table expression-ordered version, with the same steps as the smaller ones plus
            // the AS<T5> override.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new()
        {
            // Six-table string-ordered version. joinExpression returns a JoinQueryInfos listing
            // the join kind and condition for each table after the first.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new()
        {
            // Six-table expression-ordered version. The where and the order are each skipped
            // independently when their argument is null, so passing only an order expression sorts
            // the full joined result.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new()
        {
            // Seven-table string-ordered version. The whole join runs in the database, and every
            // matching row is returned in one list with no paging.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new()
        {
            // Seven-table expression-ordered version: the same steps as the six-table one plus the
            // AS<T7> override.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="T8">表八</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new()
        {
            // Eight-table string-ordered version. Only the number of type parameters and AS
            // overrides changes; the method logic is the same as in the smaller forms.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            if (!String.IsNullOrWhiteSpace(tableNameForT8))
                queryableObj = queryableObj.AS<T8>(tableNameForT8);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="T8">表八</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new()
        {
            // Eight-table expression-ordered version, adding the AS<T8> override to the
            // seven-table steps.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            if (!String.IsNullOrWhiteSpace(tableNameForT8))
                queryableObj = queryableObj.AS<T8>(tableNameForT8);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="T8">表八</typeparam>
        /// <typeparam name="T9">表九</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new() where T9 : class, new()
        {
            // Nine-table string-ordered version, the largest join this class offers. It has one
            // more AS override than the eight-table form and is otherwise identical.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            if (!String.IsNullOrWhiteSpace(tableNameForT8))
                queryableObj = queryableObj.AS<T8>(tableNameForT8);
            if (!String.IsNullOrWhiteSpace(tableNameForT9))
                queryableObj = queryableObj.AS<T9>(tableNameForT9);
            return queryableObj.Select(selectExpression).MergeTable().WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds)
                .ToList();
        }
        /// <summary>
        /// 多表联合查询
        /// </summary>
        /// <typeparam name="T">表一</typeparam>
        /// <typeparam name="T2">表二</typeparam>
        /// <typeparam name="T3">表三</typeparam>
        /// <typeparam name="T4">表四</typeparam>
        /// <typeparam name="T5">表五</typeparam>
        /// <typeparam name="T6">表六</typeparam>
        /// <typeparam name="T7">表七</typeparam>
        /// <typeparam name="T8">表八</typeparam>
        /// <typeparam name="T9">表九</typeparam>
        /// <typeparam name="TResult">合并表</typeparam>
        /// <param name="joinExpression">关联表达式</param>
        /// <param name="selectExpression">选择合并结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByExpress">排序</param>
        /// <param name="asc">排序方式</param>
        /// <param name="tableNameForT">分库</param>
        /// <param name="tableNameForT2">分库</param>
        /// <returns></returns>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new() where T9 : class, new()
        {
            // Nine-table expression-ordered version. As in every expression-ordered form, the
            // result is an unpaged list ordered only when orderByExpress is given.
            var queryableObj = _dbBase.Queryable(joinExpression);
            if (!String.IsNullOrWhiteSpace(tableNameForT))
                queryableObj = queryableObj.AS<T>(tableNameForT);
            if (!String.IsNullOrWhiteSpace(tableNameForT2))
                queryableObj = queryableObj.AS<T2>(tableNameForT2);
            if (!String.IsNullOrWhiteSpace(tableNameForT3))
                queryableObj = queryableObj.AS<T3>(tableNameForT3);
            if (!String.IsNullOrWhiteSpace(tableNameForT4))
                queryableObj = queryableObj.AS<T4>(tableNameForT4);
            if (!String.IsNullOrWhiteSpace(tableNameForT5))
                queryableObj = queryableObj.AS<T5>(tableNameForT5);
            if (!String.IsNullOrWhiteSpace(tableNameForT6))
                queryableObj = queryableObj.AS<T6>(tableNameForT6);
            if (!String.IsNullOrWhiteSpace(tableNameForT7))
                queryableObj = queryableObj.AS<T7>(tableNameForT7);
            if (!String.IsNullOrWhiteSpace(tableNameForT8))
                queryableObj = queryableObj.AS<T8>(tableNameForT8);
            if (!String.IsNullOrWhiteSpace(tableNameForT9))
                queryableObj = queryableObj.AS<T9>(tableNameForT9);
            return queryableObj.Select(selectExpression).MergeTable()
                .WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpress != null, orderByExpress, asc ? OrderByType.Asc : OrderByType.Desc)
                .ToList();
        }
        /// <summary>
        /// 查询自定义值  不需要整个实体
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            // QueryCustomFirst filters and orders on TEntity before Select projects to TResult, so
            // both whereLambda and orderByFields refer to the entity's columns. First then returns
            // only the first projected row, or TResult's default when nothing matches.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            // Example: with expression it => it.Name, whereLambda it => it.Age > 30 and
            // orderByFields "Age desc", the result is the Name of the oldest matching entity.
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFields), orderByFields)
                .Select(expression).First();
        }
        /// <summary>
        /// 查询自定义值  不需要整个实体
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">排序</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            // Expression-ordered version of QueryCustomFirst. Without orderByExpressoin, the row
            // First picks is whichever the database returns first, so callers that need a
            // predictable pick should pass an order.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                .Select(expression).First();
        }
        /// <summary>
        /// 查询自定义值  不需要整个实体
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            // List version: the same filter and order on TEntity, but every projected row is
            // returned instead of only the first.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFields), orderByFields)
                .Select(expression).ToList();
        }
        /// <summary>
        /// 查询自定义值  不需要整个实体
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="Asc">排序</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            // Expression-ordered list version. Asc defaults to true, so passing only an order
            // expression sorts ascending.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                .Select(expression).ToList();
        }
        /// <summary>
        /// 查询全部数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null)
        {
            // All three parameters are optional, so QueryList() with no arguments loads every row
            // of the mapped table into memory.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFields), orderByFields).ToList();
        }
        /// <summary>
        /// 查询头几条数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序条件</param>
        /// <param name="topCount">头几条数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null)
        {
            // topCount is applied with Take after the ordering. With orderByFields "CreateTime
            // desc" and topCount 5, the five latest rows come back.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFields), orderByFields).Take(topCount).ToList();
        }
        /// <summary>
        /// 查询全部数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc = true, string tableName = null)
        {
            // Expression-ordered version that returns all matching rows. Asc defaults to true.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).ToList();
        }
        /// <summary>
        /// 查询头几条数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序字段</param>
        /// <param name="Asc">是否升序</param>
        /// <param name="topCount">头几条数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int topCount, string tableName = null)
        {
            // Take is applied after the optional order. Without an order, the topCount rows
            // returned are whichever the database yields first.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc).Take(topCount).ToList();
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // ToPageList uses SqlSugar's page number, which starts at 1. pageIndex 3 with pageSize
            // 20 returns rows 41 to 60 of the filtered, ordered result. This overload computes no
            // totals.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
              .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
              .ToPageList(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <param name="totalPages">页数总数量</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // The totals start at 0 and are filled by reference through ToPageList, which also
            // counts the matching rows. With 45 matching rows and pageSize 20, totalCount becomes
            // 45 and totalPages becomes 3.
            totalCount = totalPages = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
                  .ToPageList(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // Expression-ordered page query. An order keeps rows from shifting between pages,
            // because SQL does not fix the row order of a query that has no ORDER BY.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
              .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
              .ToPageList(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <param name="totalPages">页数总数量</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Expression-ordered page query that also reports totalCount and totalPages through
            // the out values, which start at 0 as in the string-ordered version.
            totalCount = totalPages = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                  .ToPageList(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // ToOffsetPage asks SqlSugar for OFFSET-style paging. pageIndex and pageSize mean the
            // same as in QueryPageList.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
              .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
              .ToOffsetPage(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, string tableName = null)
        {
            // Offset paging reports only totalCount. Callers that need the page count work it out
            // themselves; for example, 45 rows at 20 per page gives (45 + 20 - 1) / 20 = 3.
            totalCount = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
                  .ToOffsetPage(pageIndex, pageSize, ref totalCount);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // Expression-ordered offset page without totals. Asc has no default here, unlike in
            // QueryList.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
              .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
              .ToOffsetPage(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, string tableName = null)
        {
            // Expression-ordered offset page that also reports the total row count through
            // totalCount, which starts at 0.
            totalCount = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                  .ToOffsetPage(pageIndex, pageSize, ref totalCount);
        }
        /// <summary>
        /// 查询全部数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFields">排序条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null)
        {
            // Runs the same query as QueryList but returns a DataTable. Its columns come from the
            // query result rather than from typed TEntity properties.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds).ToDataTable();
        }
        /// <summary>
        /// 查询全部数据集合
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, string tableName = null)
        {
            // Expression-ordered DataTable version. Asc must be passed explicitly here.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                     .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                     .ToDataTable();
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // ToDataTablePage uses the same page numbering as ToPageList, with the first page at
            // 1, but returns the page as a DataTable.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                 .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
                 .ToDataTablePage(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="strOrderByFileds">排序条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <param name="totalPages">页数总数量</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // DataTable page with totals. totalCount and totalPages start at 0 and are filled the
            // same way as in QueryPageList.
            totalCount = totalPages = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(!String.IsNullOrWhiteSpace(strOrderByFileds), strOrderByFileds)
                  .ToDataTablePage(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // Expression-ordered DataTable page without totals.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                   .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                   .ToDataTablePage(pageIndex, pageSize);
        }
        /// <summary>
        /// 根据分页查询数据
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序条件</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页加载数量</param>
        /// <param name="totalCount">数据总数量</param>
        /// <param name="totalPages">页数总数量</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Expression-ordered DataTable page that also fills totalCount and totalPages.
            totalCount = totalPages = 0;
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(orderByExpressoin != null, orderByExpressoin, Asc ? OrderByType.Asc : OrderByType.Desc)
                  .ToDataTablePage(pageIndex, pageSize, ref totalCount, ref totalPages);
        }
        /// <summary>
        /// 简单使用映射  例如 QueryMapper(it=>{it.UserName= Guid.NewGuid().ToString()+it.Id;},it=>it.Id==2);
        /// </summary>
        /// <param name="mapperAction">it=>{it.UserName= Guid.NewGuid().ToString()+it.Id;}</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // Mapper runs mapperAction on each entity after the rows are read, in memory. Changes
            // it makes, such as setting UserName in the summary's example, appear only in the
            // returned list and are not written back to the table.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .Mapper(mapperAction).ToList();
        }
        /// <summary>
        /// 简单使用映射  例如 QueryMapper(it=>{it.UserName= Guid.NewGuid().ToString()+it.Id;},it=>it.Id==2);
        /// </summary>
        /// <param name="mapperAction">it=>{it.UserName= Guid.NewGuid().ToString()+it.Id;}</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null)
        {
            // Ordered version of the mapper query. The action only changes property values, so the
            // list keeps the database order set by orderbyExpression.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderbyExpression != null, orderbyExpression, ASC ? OrderByType.Asc : OrderByType.Desc).Mapper(mapperAction).ToList();
        }
        /// <summary>
        /// 利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters)
        {
            // UseStoredProcedure makes the following Ado call invoke procedureName as a stored
            // procedure instead of running it as SQL text. GetDataSetAll returns every result set
            // the procedure produces, each as a table in the DataSet.
            return _dbBase.Ado.UseStoredProcedure().GetDataSetAll(procedureName, parameters);
        }
        /// <summary>
        ///  利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataSet QueryProcedureDataSet(string procedureName, object parameters)
        {
            // The object version takes an anonymous object whose property names become parameter
            // names; for example, new { Id = 1 } supplies a parameter named Id.
            return _dbBase.Ado.UseStoredProcedure().GetDataSetAll(procedureName, parameters);
        }
        /// <summary>
        /// 利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters)
        {
            // Returns a single DataTable. Use QueryProcedureDataSet when the procedure yields more
            // than one result set.
            return _dbBase.Ado.UseStoredProcedure().GetDataTable(procedureName, parameters);
        }
        /// <summary>
        /// 利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, object parameters)
        {
            return _dbBase.Ado.UseStoredProcedure().GetDataTable(procedureName, parameters);
        }
        /// <summary>
        /// 利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters)
        {
            // SqlQuery<TEntity> maps the procedure's result columns onto TEntity properties by
            // name, so a column with no matching property is not carried into the entities.
            return _dbBase.Ado.UseStoredProcedure().SqlQuery<TEntity>(procedureName, parameters);
        }
        /// <summary>
        ///  利用存储过程查询数据集合
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, object parameters)
        {
            // Anonymous-object parameter version of QueryProcedureList; property names become
            // parameter names as in the other object overloads.
            return _dbBase.Ado.UseStoredProcedure().SqlQuery<TEntity>(procedureName, parameters);
        }
        /// <summary>
        ///  利用存储过程查询值
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters)
        {
            // GetScalar returns the first column of the first row of the procedure's result as an
            // object, so callers convert it to the type they expect.
            return _dbBase.Ado.UseStoredProcedure().GetScalar(procedureName, parameters);
        }
        /// <summary>
        /// 利用存储过程查询值
        /// </summary>
        /// <param name="procedureName">存储过程名称</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, object parameters)
        {
            return _dbBase.Ado.UseStoredProcedure().GetScalar(procedureName, parameters);
        }
        /// <summary>
        /// 查询分区实体集合 
        /// </summary>
        /// <param name="groupByLambda">根据指定的列进行分组  new[]{it.Name}</param>
        /// <param name="orderByExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // Both PartitionBy overloads build a query on TEntity and apply the optional where and
            // order. They then hand the query to SqlSugar's PartitionBy with the grouping columns
            // from groupByLambda, such as it => new { it.Name }.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            // The null check comes after AS but before any query is built. It sits in no try
            // block, so the ArgumentNullException reaches the caller unchanged.
            if (groupByLambda == null)
                throw new ArgumentNullException("groupByLambda不能为null!");
            // The where and the order are added before PartitionBy, so they become part of the
            // query that PartitionBy works on.
            queryableObj = queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc);
            return queryableObj.PartitionBy(groupByLambda).ToList();
        }
        /// <summary>
        /// 查询分区实体集合 
        /// </summary>
        /// <param name="groupByLambda">根据指定的列进行分组  new[]{it.Name}</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序字段</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null)
        {
            // String-ordered version. orderByFileds defaults to null, so only groupByLambda and
            // whereLambda are needed.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            if (groupByLambda == null)
                throw new ArgumentNullException("groupByLambda不能为null!");
            queryableObj = queryableObj.WhereIF(whereLambda != null, whereLambda)
                  .OrderByIF(!String.IsNullOrWhiteSpace(orderByFileds), orderByFileds);
            return queryableObj.PartitionBy(groupByLambda).ToList();
        }
        /// <summary>
        /// 根据分组查询自定义值
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="groupByLambda">根据指定的列进行分组  new[]{it.Name}</param>
        /// <param name="orderByExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // GroupBy applies the where first, so filtering happens on individual rows before
            // grouping. The order comes after Select and is written over TResult, so it can sort
            // by an aggregated field of the projection.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            if (groupByLambda == null)
                throw new ArgumentNullException("groupByLambda不能为null!");
            // Both lambdas are required: without the grouping there is nothing to group by, and
            // without the projection there is no TResult to build. Both checks throw before any
            // SQL is built.
            if (expression == null)
                throw new ArgumentNullException("expression不能为null!");
            queryableObj = queryableObj.WhereIF(whereLambda != null, whereLambda);
            // The projection may use only grouped columns or aggregates such as
            // SqlFunc.AggregateSum, as SQL requires of a GROUP BY query.
            return queryableObj.GroupBy(groupByLambda).Select(expression)
                .OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc).ToList();
        }
        /// <summary>
        /// 根据分组查询自定义值
        /// </summary>
        /// <typeparam name="TResult">返回结果</typeparam>
        /// <param name="expression">返回结果列</param>
        /// <param name="groupByLambda">根据指定的列进行分组  new[]{it.Name}</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByString">排序字段</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByString = null, string tableName = null)
        {
            // String-ordered version of GroupBy. orderByString is applied after Select, so it must
            // name TResult's columns.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            if (groupByLambda == null)
                throw new ArgumentNullException("groupByLambda不能为null!");
            if (expression == null)
                throw new ArgumentNullException("expression不能为null!");
            queryableObj = queryableObj.WhereIF(whereLambda != null, whereLambda);
            return queryableObj.GroupBy(groupByLambda).Select(expression)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByString), orderByString).ToList();
        }
        /// <summary>
        /// 查询json
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderbyExpression">排序字段</param>
        /// <param name="ASC">是否升序</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // ToJson runs the query and serializes the resulting rows into a JSON string, so the
            // caller gets text rather than entities.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByExpression != null, orderByExpression, ASC ? OrderByType.Asc : OrderByType.Desc)
                .ToJson();
        }
        /// <summary>
        /// 查询json
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByFileds">排序字段</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null)
        {
            // String-ordered JSON version. With every optional argument left out, it serializes
            // the whole table.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(!String.IsNullOrWhiteSpace(orderByFields), orderByFields)
                .ToJson();
        }
        /// <summary>
        ///查询前几条
        /// </summary>
        /// <param name="whereLambda">表达式条件</param>
        /// <param name="num">前几条</param>
        /// <param name="orderByLambda">排序字段</param>
        /// <param name="type">排序类型</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
        {
            // Same as the topCount overload of QueryList, but the direction is given as an
            // OrderByType value. The Asc default matters only when orderByLambda is supplied.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByLambda != null, orderByLambda, type).Take(num).ToList();
        }
        /// <summary>
        /// 根据条件查询单一实体,有多条则报错
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            // Single returns the one matching entity and throws when more than one row matches.
            // When whereLambda is null, the check covers the whole table, so a table with two rows
            // throws too.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Single();
        }
        /// <summary>
        /// 查询首条记录（不会进行默认的Orderby）
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="orderByLambda">排序字段</param>
        /// <param name="type">排序类型</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
        {
            // Without orderByLambda, the row returned depends on the database's order. When no row
            // matches, the result is null rather than an exception.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda)
                .OrderByIF(orderByLambda != null, orderByLambda, type).First();
        }
        /// <summary>
        /// 判断是不是有结果的操作
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            // whereLambda goes straight to Any instead of through WhereIF as in the other query
            // methods, so the condition becomes part of the existence check itself.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.Any(whereLambda);
        }
        /// <summary>
        /// 统计某列总和
        /// </summary>
        /// <typeparam name="TResult">结果类型</typeparam>
        /// <param name="expression">统计列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // Sum, Max, Min and Avg each apply the optional whereLambda and run one aggregate
            // query over the column chosen by expression, returning the value as TResult. With no
            // whereLambda, the aggregate covers the whole table.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Sum(expression);
        }
        /// <summary>
        ///统计某列最大值 
        /// </summary>
        /// <typeparam name="TResult">最大值</typeparam>
        /// <param name="expression">统计列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // Max over the filtered rows. TResult is the column's type, for example decimal for a
            // price column.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Max(expression);
        }
        /// <summary>
        /// 统计某列最小值
        /// </summary>
        /// <typeparam name="TResult">最小值</typeparam>
        /// <param name="expression">统计列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // Min works the same way as Max but returns the smallest value of the chosen column.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Min(expression);
        }
        /// <summary>
        /// 统计某列平均值
        /// </summary>
        /// <typeparam name="TResult">平均值</typeparam>
        /// <param name="expression">统计列</param>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // Avg returns the database's average of the chosen column over the filtered rows.
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Avg(expression);
        }
        /// <summary>
        /// 统计某个条件数量
        /// </summary>
        /// <param name="whereLambda">查询条件</param>
        /// <param name="tableName">指定查询表名</param>
        /// <returns></returns>
        public int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            var queryableObj = _dbBase.Queryable<TEntity>();
            if (!String.IsNullOrWhiteSpace(tableName))
                queryableObj = queryableObj.AS(tableName);
            // Count returns the number of rows left after the optional filter. With no arguments,
            // it counts the whole mapped table.
            return queryableObj.WhereIF(whereLambda != null, whereLambda).Count();
        }
        /// <summary>
        /// 并集去掉相同,查询之前的AS 会传递到之后的,联合查询中实体类可以不同
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables)
        {
            // An empty argument list returns null rather than an empty list, so callers must check
            // for null before using the result. The same rule holds for every Union and UnionALL
            // overload.
            if (queryables.Length == 0)
                return null;
            // Union removes duplicate rows across the combined queries. The queries are combined
            // in the database and run once, at ToList.
            return _dbBase.Union(queryables).ToList();
        }
        /// <summary>
        /// 并集去掉相同,查询之前的AS 会传递到之后的,联合查询中实体类可以不同
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> Union(params ISugarQueryable<object>[] queryables)
        {
            if (queryables.Length == 0)
                return null;
            // Queries of differing entity types are combined as object and then mapped onto
            // TEntity with Select<TEntity>(). Each query's columns must therefore line up with
            // TEntity's properties by name.
            return _dbBase.Union<object>(queryables).Select<TEntity>().ToList();
        }
        /// <summary>
        /// 并集,查询之前的AS 会传递到之后的,联合查询中实体类可以不同
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables)
        {
            if (queryables.Length == 0)
                return null;
            // UnionAll keeps duplicates: if two queries each return the same row, that row appears
            // twice in the list.
            return _dbBase.UnionAll(queryables).ToList();
        }
        /// <summary>
        /// 并集,查询之前的AS 会传递到之后的,联合查询中实体类可以不同
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables)
        {
            if (queryables.Length == 0)
                return null;
            // Object version of UnionALL. Rows are mapped onto TEntity by column name, as in the
            // object version of Union.
            return _dbBase.UnionAll<object>(queryables).Select<TEntity>().ToList();
        }
        /// <summary>
        /// 根据sql查询实体集合
        /// </summary>
        /// <typeparam name="T">类型步骤</typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters)
        {
            // From here down, the raw SQL methods run sql exactly as given on the current
            // database, with values bound from parameters. SqlQuery<T> maps result columns to T by
            // name, and T carries no class constraint, so a list of a simple type such as int can
            // be read.
            return _dbBase.Ado.SqlQuery<T>(sql, parameters);
        }
        /// <summary>
        /// 根据sql查询实体集合
        /// </summary>
        /// <typeparam name="T">类型步骤</typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public List<T> SqlQueryList<T>(string sql, object parameters = null)
        {
            // The object version accepts an anonymous object such as new { id = 5 } for a query
            // that contains @id. parameters defaults to null for SQL with no placeholders.
            return _dbBase.Ado.SqlQuery<T>(sql, parameters);
        }
        /// <summary>
        /// 查询数据表
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar强类型参数</param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, params SugarParameter[] parameters)
        {
            // Returns the raw result as a DataTable with no entity mapping, which suits queries
            // whose column set is not known in advance.
            return _dbBase.Ado.GetDataTable(sql, parameters);
        }
        /// <summary>
        /// 查询数据表
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar参数,支持匿名对象</param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, object parameters = null)
        {
            return _dbBase.Ado.GetDataTable(sql, parameters);
        }
        /// <summary>
        /// 查询值，返回首行首列
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar强类型参数</param>
        /// <returns></returns>
        public object SqlScalar(string sql, params SugarParameter[] parameters)
        {
            // GetScalar returns only the first column of the first row; any further rows and
            // columns are ignored.
            return _dbBase.Ado.GetScalar(sql, parameters);
        }
        /// <summary>
        /// 查询值，返回首行首列
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar参数,支持匿名对象</param>
        /// <returns></returns>
        public object SqlScalar(string sql, object parameters = null)
        {
            return _dbBase.Ado.GetScalar(sql, parameters);
        }
        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar强类型参数</param>
        /// <returns></returns>
        public int SqlExcute(string sql, params SugarParameter[] parameters)
        {
            // ExecuteCommand returns the affected-row count the database reports for sql, so an
            // UPDATE that matches nothing returns 0.
            return _dbBase.Ado.ExecuteCommand(sql, parameters);
        }
        /// <summary>
        /// 执行sql
        /// </summary>
        /// <param name="sql">sql命令</param>
        /// <param name="parameters">sqlsugar参数,支持匿名对象</param>
        /// <returns></returns>
        public int SqlExcute(string sql, object parameters = null)
        {
            return _dbBase.Ado.ExecuteCommand(sql, parameters);
        }
        /// <summary>
        /// 批量插入转储(不支持存储过程)
        /// </summary>
        /// <param name="tables">要插入的数据源</param>
        /// <returns></returns>
        public bool BatchInsert(out string retMsg, params DataTable[] tables)
        {
            // This check throws before retMsg is assigned, so callers get an exception rather than
            // a false result when the scope has no connection string. Every later failure in this
            // method returns false instead.
            if (string.IsNullOrWhiteSpace(_dbBase.CurrentConnectionConfig.ConnectionString))
                throw new ArgumentNullException("未初始化数据库连接 无法进行操作");
            // A null array returns false with a message. An empty array passes this check and
            // returns true without writing anything.
            if (tables == null)
            {
                retMsg = "传入数据为空,请确保传入的数据不是NULL";
                return false;
            }
            // Records whether this method opened the connection. The finally block closes the
            // connection only in that case and leaves one the caller already had open, for example
            // inside a transaction, as it was.
            bool blnOpened = false;
            try
            {
                if (_dbBase.CurrentConnectionConfig.DbType == SqlSugar.DbType.SqlServer)
                {
                    // The connection is opened first so that Ado.Connection is the live connection
                    // SqlBulkCopy must use. One opened here is closed again in finally.
                    blnOpened = _dbBase.Ado.Connection.State != System.Data.ConnectionState.Open;
                    _dbBase.Open();
                    // The live connection and any active transaction are cast to their SQL Server
                    // types. SqlBulkCopy receives the transaction, so the copy joins the caller's
                    // open transaction; a null transaction means there is none to join.
                    System.Data.SqlClient.SqlConnection sqlconn = _dbBase.Ado.Connection as System.Data.SqlClient.SqlConnection;
                    System.Data.SqlClient.SqlTransaction sqltran = _dbBase.Ado.Transaction as System.Data.SqlClient.SqlTransaction;
                    foreach (DataTable dt in tables)
                    {
                        // CheckConstraints makes the server check table constraints during the
                        // copy, which plain bulk copy skips by default. A new SqlBulkCopy is
                        // created and disposed for each table.
                        using (System.Data.SqlClient.SqlBulkCopy sqlBulkCopy = new System.Data.SqlClient.SqlBulkCopy(sqlconn, System.Data.SqlClient.SqlBulkCopyOptions.CheckConstraints, sqltran))
                        {
                            // Rows are sent in batches of 5000, and each table's copy has a
                            // 10-second timeout. A table whose copy takes longer fails, and the
                            // method returns false with the timeout message.
                            sqlBulkCopy.BatchSize = 5000;
                            sqlBulkCopy.BulkCopyTimeout = 10;
                            // The DataTable's TableName becomes the target table, so each table
                            // passed in must be named after a table in the database.
                            sqlBulkCopy.DestinationTableName = dt.TableName;
                            // Each column is mapped by name to the destination column of the same
                            // name. Column order in the DataTable need not match the destination,
                            // but every column name must exist there.
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                sqlBulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                            }
                            sqlBulkCopy.WriteToServer(dt);
                        }
                    }
                }
                else
                {
                    // Other database types take a different path. Each DataTable is turned into a
                    // list of dictionaries, one per row and keyed by column name, and inserted
                    // through Insertable with AS set to the DataTable's name.
                    foreach (DataTable dt in tables)
                    {
                        var dataList = new List<Dictionary<string, object>>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            var dic = new Dictionary<string, object>();
                            foreach (DataColumn column in dt.Columns)
                            {
                                // A DBNull cell is replaced by a plain null; every other value is
                                // passed on as stored.
                                dic[column.ColumnName] = dr[column] == System.DBNull.Value ? null : dr[column];
                            }
                            dataList.Add(dic);
                        }
                        // A table with no rows is skipped, so no empty insert is attempted.
                        if (dataList.Count > 0)
                            _dbBase.Insertable(dataList).AS(dt.TableName).ExecuteCommand();
                    }
                }
                // Reached only when every table was written. If a later table fails, the earlier
                // tables have already been sent, yet the method still returns false.
                retMsg = "转储成功";
                return true;
            }
            catch (Exception ex)
            {
                retMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and on failure alike. When blnOpened is false, which includes
                // every database other than SQL Server because the flag is set only in that
                // branch, the connection is left as it was.
                if (blnOpened)
                    _dbBase.Close();
            }
        }
        /// <summary>
        /// 批量插入实体(速度快)
        /// </summary>
        /// <param name="entities">实体集合</param>
        /// <returns></returns>
        public bool BatchInsert(out string retMsg, List<TEntity> entities, string tableName = null)
        {
            // As in the DataTable overload, a missing connection string throws rather than
            // returning false.
            if (string.IsNullOrWhiteSpace(_dbBase.CurrentConnectionConfig.ConnectionString))
                throw new ArgumentNullException("未初始化数据库连接 无法进行操作");
            if (entities == null)
            {
                retMsg = "传入数据为空,请确保传入的数据不是NULL";
                return false;
            }
            try
            {
                // Builds one insert over the whole list. A blank tableName keeps TEntity's mapped
                // table.
                var insertable = _dbBase.Insertable(entities);
                if (!String.IsNullOrWhiteSpace(tableName))
                    insertable = insertable.AS(tableName);
                // SQL Server, MySQL and Oracle use their provider's bulk copy through
                // ExecuteBulkCopy; any other database falls back to an ordinary Insertable
                // ExecuteCommand over the list. The counts these calls return are discarded, so
                // the result says only whether an exception occurred.
                if (_dbBase.CurrentConnectionConfig.DbType == SqlSugar.DbType.SqlServer)
                    insertable.UseSqlServer().ExecuteBulkCopy();
                else if (_dbBase.CurrentConnectionConfig.DbType == SqlSugar.DbType.MySql)
                    insertable.UseMySql().ExecuteBulkCopy();
                else if (_dbBase.CurrentConnectionConfig.DbType == SqlSugar.DbType.Oracle)
                    insertable.UseOracle().ExecuteBulkCopy();
                else
                    insertable.ExecuteCommand();
                retMsg = "转储成功";
                return true;
            }
            catch (Exception ex)
            {
                retMsg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 获取别名对应的缓存
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, string> GetColumnNameAlias()
        {
            // The base version returns a new empty dictionary on each call. A derived class can
            // override it to supply its own column-name aliases.
            return new Dictionary<string, string>();
        }
    }
}
