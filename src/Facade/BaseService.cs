using SqlSugar;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace Ping.EntityFramework.SugarData.Facade
{

  /// <summary>
  /// Thin facade over BaseBLL&lt;TEntity&gt;. Every member forwards its arguments unchanged and
  /// returns the business layer's result as is. Nothing is validated, defaulted, cached or caught
  /// here, so null, empty or out-of-range input and any exception are handled (or not) entirely by
  /// BaseBLL. A change in behaviour belongs there, not in this class.
  /// </summary>
  public class BaseService<TEntity> : IBaseService<TEntity>
      where TEntity : class, new()
  {
    /// <summary>
    /// The single collaborator every member uses. It is protected and not readonly, so a subclass
    /// may assign or replace it after construction. Once it is replaced, every later call goes to
    /// the new instance, including the transaction calls.
    /// </summary>
    protected BaseBLL<TEntity> baseBLL;

    /// <summary>
    /// Leaves baseBLL null. Any member called on an instance built this way throws
    /// NullReferenceException, unless a derived class assigns baseBLL first.
    /// </summary>
    public BaseService()
    {

    }

    /// <summary>
    /// The service keeps this reference rather than a copy, so state held by the business layer,
    /// such as an open transaction or a switched database, is shared with anyone else holding the
    /// same BaseBLL.
    /// </summary>
    public BaseService(BaseBLL<TEntity> bll)
    {
      // A null bll is accepted without complaint, and the failure only shows on the first
      // forwarded call.
      baseBLL = bll;
    }

    /// <summary>
    /// 开始事务(已弃用)
    /// </summary>
    [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
    public void BeginTran()
    {
      // BeginTran, CommitTran and RollbackTran must be called on the same service, or on services
      // sharing one BaseBLL, for the commit or rollback to reach the transaction that was begun.
      baseBLL.BeginTran();
    }

    /// <summary>
    /// 提交事务(已弃用)
    /// </summary>
    [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
    public void CommitTran()
    {
      // Commits whatever transaction state baseBLL holds. No check here ensures BeginTran was
      // called first.
      baseBLL.CommitTran();
    }

    /// <summary>
    /// 回滚事务(已弃用)
    /// </summary>
    [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
    public void RollbackTran()
    {
      // Like CommitTran, this relies on baseBLL for the case where no transaction is open.
      baseBLL.RollbackTran();
    }

    #region 对表和数据库的操作（不用实体）

    /// <summary>
    /// 切换数据库(对对象进行同步)
    /// </summary>
    /// <param name="id">数据库标识</param>
    public void ChangeDataBase(dynamic id)
    {
      // id is dynamic, so the BaseBLL overload is chosen at run time from id's actual type. A
      // value of a type no overload accepts fails with a runtime binder exception here, not at
      // compile time.
      baseBLL.ChangeDataBase(id);
    }


    /// <summary>
    /// 添加列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">列</param>
    /// <returns></returns>
    public bool AddColumn(string tableName, DbColumnInfo column)
    {
      // The table and column are passed straight through. The bool result is the business layer's
      // success flag, and nothing here turns false into an exception.
      return baseBLL.AddColumn(tableName, column);
    }

    /// <summary>
    /// 给单个字段添加主键
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="columnName">字段名</param>
    /// <returns></returns>
    public bool AddPrimaryKey(string tableName, string columnName)
    {
      // Adds a primary key on a single column only. A composite key cannot be expressed through
      // this signature.
      return baseBLL.AddPrimaryKey(tableName, columnName);
    }

    /// <summary>
    /// 备份数据库
    /// </summary>
    /// <param name="databaseName">备份的数据库</param>
    /// <param name="fullFileName">备份的文件名</param>
    /// <returns></returns>
    public bool BackupDataBase(string databaseName, string fullFileName)
    {
      // The file name is handed over unchanged, so it must be valid from the database server's
      // point of view, not necessarily this process's.
      return baseBLL.BackupDataBase(databaseName, fullFileName);
    }

    /// <summary>
    /// 备份表
    /// </summary>
    /// <param name="oldTableName">表名</param>
    /// <param name="newTableName">新表名</param>
    /// <param name="maxBackupDataRows">备份最大行数</param>
    /// <returns></returns>
    public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue)
    {
      // The default of int.MaxValue means that, unless a smaller limit is given, the copy is not
      // limited in practice by row count.
      return baseBLL.BackupTable(oldTableName, newTableName, maxBackupDataRows);
    }

    /// <summary>
    /// 新增表
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="columns">列</param>
    /// <param name="isCreatePrimaryKey">是否将创建的序列号Id作为主键</param>
    /// <returns></returns>
    public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true)
    {
      // When isCreatePrimaryKey is true (the default), the business layer is asked to create the
      // primary key on its generated identity column. Pass false for tables that must not get one.
      return baseBLL.CreateTable(tableName, columns, isCreatePrimaryKey);
    }

    /// <summary>
    /// 删除列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="columnName">列名</param>
    /// <returns></returns>
    public bool DropColumn(string tableName, string columnName)
    {
      // Destructive schema change. This layer has no confirmation step or existence check; use
      // IsAnyColumn first if the column may be absent.
      return baseBLL.DropColumn(tableName, columnName);
    }

    /// <summary>
    /// 删除约束
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="constraintName">约束名</param>
    /// <returns></returns>
    public bool DropConstraint(string tableName, string constraintName)
    {
      // Pairs with IsAnyConstraint. Note that the check takes only a constraint name, while this
      // call also takes the table.
      return baseBLL.DropConstraint(tableName, constraintName);
    }

    /// <summary>
    /// 删除表
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public bool DropTable(string tableName)
    {
      // Drops the table outright. Nothing here guards against dropping a table still used by
      // TEntity.
      return baseBLL.DropTable(tableName);
    }

    /// <summary>
    /// 获取指定数据表下所有列
    /// </summary>
    /// <param name="tableName">表名，为空时接口数据从指定实体类中获取</param>
    /// <param name="isCache">是否开启缓存，默认开启</param>
    /// <returns></returns>
    public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true)
    {
      // With isCache true (the default), the result may come from a cache, and may not show
      // columns added or dropped in the same process. Pass false straight after schema changes.
      return baseBLL.GetColumnInfosByTableName(tableName, isCache);
    }

    /// <summary>
    /// 自增列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<string> GetIsIdentities(string tableName)
    {
      // Returns the names of identity columns for the table. An empty list is a valid answer for a
      // table without one.
      return baseBLL.GetIsIdentities(tableName);
    }

    /// <summary>
    /// 获取指定数据表下所有主键列
    /// </summary>
    /// <param name="tableName">表名，为空时接口数据从指定实体类中获取</param>
    /// <returns></returns>
    public List<string> GetPrimaries(string tableName)
    {
      // Returns primary-key column names. A table with a composite key yields several entries.
      return baseBLL.GetPrimaries(tableName);
    }

    /// <summary>
    /// 获取所有表
    /// </summary>
    /// <param name="isCache">是否开启缓存，默认开启</param>
    /// <returns></returns>
    public List<DbTableInfo> GetTableInfoList(bool isCache = true)
    {
      // Cached by default, like the column lookup. Pass false after CreateTable or DropTable to
      // see the change.
      return baseBLL.GetTableInfoList(isCache);
    }

    /// <summary>
    /// 获取所有试图
    /// </summary>
    /// <param name="isCache">是否开启缓存，默认开启</param>
    /// <returns></returns>
    public List<DbTableInfo> GetViewInfoList(bool isCache = true)
    {
      // Views are reported with the same DbTableInfo type as tables, and are cached by default as
      // well.
      return baseBLL.GetViewInfoList(isCache);
    }

    /// <summary>
    /// 判断是否存在指定列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">列名</param>
    /// <returns></returns>
    public bool IsAnyColumn(string tableName, string column)
    {
      // Lets callers test for a column before AddColumn or DropColumn, since those forward without
      // checking.
      return baseBLL.IsAnyColumn(tableName, column);
    }

    /// <summary>
    /// 判断是否存在指定约束
    /// </summary>
    /// <param name="constraintName">约束名</param>
    /// <returns></returns>
    public bool IsAnyConstraint(string constraintName)
    {
      // The lookup is by constraint name alone, with no table argument.
      return baseBLL.IsAnyConstraint(constraintName);
    }

    /// <summary>
    /// 是否拥有创建表权限
    /// </summary>
    /// <returns></returns>
    public bool IsAnySystemTablePermissions()
    {
      // Permission probe, useful before the schema-changing members above.
      return baseBLL.IsAnySystemTablePermissions();
    }

    /// <summary>
    /// 判断是否存在指定表
    /// </summary>
    /// <param name="tableName">表名，读取配置中的表名</param>
    /// <param name="isCache">是否开启缓存，默认开启</param>
    /// <returns></returns>
    public bool IsAnyTable(string tableName, bool isCache = true)
    {
      // Cached by default. A table created or dropped in this process may still report its old
      // state until isCache is false.
      return baseBLL.IsAnyTable(tableName, isCache);
    }

    /// <summary>
    /// 是否是自增列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">列</param>
    /// <returns></returns>
    public bool IsIdentity(string tableName, string column)
    {
      // Reports on one column. GetIsIdentities lists all identity columns at once.
      return baseBLL.IsIdentity(tableName, column);
    }

    /// <summary>
    /// 判断是否存在指定主键
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">列</param>
    /// <returns></returns>
    public bool IsPrimaryKey(string tableName, string column)
    {
      // Reports on one column. GetPrimaries lists every primary-key column.
      return baseBLL.IsPrimaryKey(tableName, column);
    }

    /// <summary>
    /// 重命名列
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="oldColumnName">旧列名</param>
    /// <param name="newColumnName">新列名</param>
    /// <returns></returns>
    public bool RenameColumn(string tableName, string oldColumnName, string newColumnName)
    {
      // Existing SQL or expressions that use oldColumnName stop matching once this succeeds. Any
      // cached column list stays stale until it is read with isCache false.
      return baseBLL.RenameColumn(tableName, oldColumnName, newColumnName);
    }

    /// <summary>
    /// 清空表
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public bool TruncateTable(string tableName)
    {
      // Removes all rows but keeps the table. Compare DropTable, which removes the table itself.
      return baseBLL.TruncateTable(tableName);
    }

    /// <summary>
    /// 修改现有列的定义
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="column">列名 包含定义</param>
    /// <returns></returns>
    public bool UpdateColumn(string tableName, DbColumnInfo column)
    {
      // column carries the full new definition, not only the name. Fields left at their defaults
      // are passed on as they are.
      return baseBLL.UpdateColumn(tableName, column);
    }

    #endregion 对表和数据库的操作（不用实体）


    /// <summary>
    /// 数据库时间
    /// </summary>
    public DateTime GetDataBaseTime()
    {
      // Returns the database server's clock, not this machine's. Use it when stored timestamps
      // must agree with values the server generates.
      return baseBLL.GetDataBaseTime();
    }


    #region 增删改


    /// <summary>
    /// 增加一个实体
    /// 单表自动更新使用更新或插入
    /// </summary>
    public int AddEntity(TEntity entity, bool log = false, string tableName = null)
    {
      // The int is whatever count or result BaseBLL returns. When tableName is null, BaseBLL picks
      // the table, presumably from the entity mapping.
      return baseBLL.AddEntity(entity, log, tableName);
    }

    /// <summary>
    /// 增加实体集
    /// </summary>
    public int AddEntity(List<TEntity> entities, string tableName = null)
    {
      // The whole list goes over in one call. Whether an empty list is a no-op or an error is
      // decided in BaseBLL.
      return baseBLL.AddEntity(entities, tableName);
    }

    /// <summary>
    /// 根据传入的键值对增
    /// </summary>
    public int AddEntity(Dictionary<string, object> keyValues, string tableName)
    {
      // Column names come from the dictionary keys. tableName has no default here, because there
      // is no entity type to infer a table from.
      return baseBLL.AddEntity(keyValues, tableName);
    }

    /// <summary>
    /// 增加一个实体
    /// </summary>
    public TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null)
    {
      // Returns the inserted entity, as opposed to a count (AddEntity) or a generated key
      // (AddReturnIdentity).
      return baseBLL.AddReturnEntity(entity, log, tableName);
    }

    /// <summary>
    /// 增加一个实体
    /// </summary>
    public int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null)
    {
      // The generated key is returned as int. A wider identity column would not fit this return
      // type.
      return baseBLL.AddReturnIdentity(entity, log, tableName);
    }


    /// <summary>
    /// 更新一个实体
    /// 单表更新数指定列插入
    /// </summary>
    public int Update(TEntity entity, Expression<Func<TEntity, Object>> columns = null, bool columnsForUpdate = true, bool log = false, string tableName = null)
    {
      // columns selects which properties take part. columnsForUpdate decides whether they are the
      // ones written (true) or the ones left out (false). If columns is null, the choice of
      // columns is left to BaseBLL.
      return baseBLL.Update(entity, columns, columnsForUpdate, log, tableName);
    }

    /// <summary>
    /// 更新一个实体
    /// 单表更新数指定列插入
    /// </summary>
    public int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns)
    {
      // Same as the expression overload, with column names given as strings. Because columns is
      // params, a call with no names passes an empty array, not null.
      return baseBLL.Update(entity, columnsForUpdate, log, tableName, columns);
    }

    /// <summary>
    /// 批量更新实体,条件为主键
    /// </summary>
    public int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null)
    {
      // Rows are matched by primary key, so each entity in the list must carry its key value.
      return baseBLL.Update(entitys, columns, columnsForUpdate, tableName);
    }

    /// <summary>
    /// 批量更新
    /// </summary>
    public int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
    {
      // Set-based update: update builds the new values and where picks the rows. No entities are
      // loaded first.
      return baseBLL.Update(update, where, log, tableName);
    }

    /// <summary>
    /// 根据传入的键值对更新
    /// </summary>
    public int Update(Dictionary<string, object> keyValues, string tableName, string[] whereColumns)
    {
      // whereColumns names the keys in keyValues used to match rows. The remaining keys are the
      // values written.
      return baseBLL.Update(keyValues, tableName, whereColumns);
    }


    /// <summary>
    /// 批量插入或更新
    /// </summary>
    public int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, Object>> insertIgnoreColumns = null, Expression<Func<TEntity, Object>> updateColumns = null, bool columnsForUpdate = true, Expression<Func<TEntity, Object>> whereColumns = null, string tableName = null)
    {
      // insertCount and updateCount are set by BaseBLL and passed back unchanged. whereColumns
      // decides how an existing row is recognised, so it determines which entities are inserted
      // and which are updated.
      return baseBLL.InsertOrUpdate(entities, out insertCount, out updateCount, insertIgnoreColumns, updateColumns, columnsForUpdate, whereColumns, tableName);
    }

    /// <summary>
    /// 删除实体
    /// </summary>
    public int Delete(TEntity entity, bool log = false, string tableName = null)
    {
      // The log flag is forwarded, as in the add and update calls, so logging of deletes is
      // decided by BaseBLL.
      return baseBLL.Delete(entity, log, tableName);
    }

    /// <summary>
    /// 批量删除实体
    /// </summary>
    public int Delete(List<TEntity> entites, bool log = false, string tableName = null)
    {
      // Batch form of the entity delete, in a single call.
      return baseBLL.Delete(entites, log, tableName);
    }

    /// <summary>
    /// 依据条件删除
    /// </summary>
    public int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
    {
      // Deletes every row matching where. An always-true predicate clears the table.
      return baseBLL.Delete(where, log, tableName);
    }

    /// <summary>
    /// 依据Id删除
    /// </summary>
    public int Delete(string where, bool log = false, string tableName = null)
    {
      // The string is forwarded as the delete key. Its exact interpretation (a single Id, or
      // several) is BaseBLL's.
      return baseBLL.Delete(where, log, tableName);
    }

    #endregion

    #region 复杂查询

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
    /// <returns></returns>
    public List<TResult> QueryMuch<T, T2, TResult>(
        Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
        Expression<Func<T, T2, TResult>> selectExpression,
        Expression<Func<TResult, bool>> whereLambda,
        string orderByFileds,
        string tableNameForT = null,
        string tableNameForT2 = null
        ) where T : class, new() where T2 : class, new()
    {
      // Join query over two tables. Ordering is given as a field string, for example "Id desc".
      // Each tableNameForTn overrides the table for the matching type argument, in the same order.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
    /// <returns></returns>
    public List<TResult> QueryMuch<T, T2, TResult>(
        Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
        Expression<Func<T, T2, TResult>> selectExpression,
        Expression<Func<TResult, bool>> whereLambda,
        Expression<Func<TResult, object>> orderByExpress,
        bool asc,
        string tableNameForT = null,
        string tableNameForT2 = null
        ) where T : class, new() where T2 : class, new()
    {
      // Same join, with ordering given as an expression over TResult and direction set by asc.
      // Each arity below has this pair of overloads.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
    /// <returns></returns>
    public List<TResult> QueryMuch<T, T2, T3, TResult>(
        Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
        Expression<Func<T, T2, T3, TResult>> selectExpression,
        Expression<Func<TResult, bool>> whereLambda,
        string orderByFileds,
        string tableNameForT = null,
        string tableNameForT2 = null,
        string tableNameForT3 = null
        ) where T : class, new() where T2 : class, new() where T3 : class, new()
    {
      // Three-table join with string ordering. The tableNameForTn arguments must line up with T,
      // T2, T3.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
    /// <returns></returns>
    public List<TResult> QueryMuch<T, T2, T3, TResult>(
        Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
        Expression<Func<T, T2, T3, TResult>> selectExpression,
        Expression<Func<TResult, bool>> whereLambda,
         Expression<Func<TResult, object>> orderByExpress,
        bool asc,
        string tableNameForT = null,
        string tableNameForT2 = null,
        string tableNameForT3 = null
        ) where T : class, new() where T2 : class, new() where T3 : class, new()
    {
      // Three-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
    /// <returns></returns>
    public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(
        Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
        Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
        Expression<Func<TResult, bool>> whereLambda,
        string orderByFileds,
        string tableNameForT = null,
        string tableNameForT2 = null,
        string tableNameForT3 = null,
        string tableNameForT4 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new()
    {
      // Four-table join with string ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT4 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new()
    {
      // Four-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT5 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new()
    {
      // Five-table join with string ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT5 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new()
    {
      // Five-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT6 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new()
    {
      // Six-table join with string ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT6 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new()
    {
      // Six-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT7 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new()
    {
      // Seven-table join with string ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT7 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new()
    {
      // Seven-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="T8">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT8 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new()
    {
      // Eight-table join with string ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="T8">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT8 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new()
    {
      // Eight-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="T8">实体类型</typeparam>
    /// <typeparam name="T9">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT9 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new() where T9 : class, new()
    {
      // Nine-table join with string ordering. This is the widest arity offered; joins over more
      // tables need raw SQL through SqlQueryList.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8, tableNameForT9);
    }

    /// <summary>
    /// 执行SQL多表查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    /// <typeparam name="T2">实体类型</typeparam>
    /// <typeparam name="T3">实体类型</typeparam>
    /// <typeparam name="T4">实体类型</typeparam>
    /// <typeparam name="T5">实体类型</typeparam>
    /// <typeparam name="T6">实体类型</typeparam>
    /// <typeparam name="T7">实体类型</typeparam>
    /// <typeparam name="T8">实体类型</typeparam>
    /// <typeparam name="T9">实体类型</typeparam>
    /// <typeparam name="TResult">返回类型</typeparam>
    /// <param name="joinExpression">多表关联关系表达式</param>
    /// <param name="selectExpression">返回类型表达式</param>
    /// <param name="whereLambda">查询条件</param>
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
        string tableNameForT9 = null) where T : class, new() where T2 : class, new() where T3 : class, new() where T4 : class, new() where T5 : class, new() where T6 : class, new() where T7 : class, new() where T8 : class, new() where T9 : class, new()
    {
      // Nine-table join with expression ordering.
      return baseBLL.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8, tableNameForT9);
    }

    #endregion 复杂查询

    #region 自定义返回一列或自定义实体查询，orderby 支持教据的条件不支持排序，

    /// <summary>
    /// 自定义实体或自定义列的查询 orderbyfileds 跟orderbyexpress二个只选择一个，注意orderby不支持数据条件
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="orderByFields">排序的字段</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
    {
      // Projects to TResult and returns one value. Ordering is by field string, and what is
      // returned when no row matches is BaseBLL's decision.
      return baseBLL.QueryCustomFirst(expression, whereLambda, orderByFields, tableName);
    }

    /// <summary>
    /// 自定义实体或自定义列的查询 orderbyfileds 跟orderbyexpress二个只选择一个，注意orderby不支持数据条件
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="Asc">默认升序</param>
    /// <param name="orderByExpressoin">排序的字段,</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, Object>> orderByExpressoin = null, string tableName = null)
    {
      // Expression-ordered form. orderByExpressoin defaults to null, so the first row may be taken
      // without any ordering given.
      return baseBLL.QueryCustomFirst(expression, whereLambda, Asc, orderByExpressoin, tableName);
    }

    /// <summary>
    /// 自定义实体或自定义列的查询 orderbyfileds 跟orderbyexpress二个只选择一个，注意orderby不支持数据条件
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="orderByFields">排序的字段</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
    {
      // List form of the projection query, ordered by field string.
      return baseBLL.QueryCustomList(expression, whereLambda, orderByFields, tableName);
    }

    /// <summary>
    /// 自定义实体或自定义列的查询 orderbyfileds 跟orderbyexpress二个只选择一个，注意orderby不支持数据条件
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="Asc">默认升序</param>
    /// <param name="orderByExpressoin">排序的字段</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, Object>> orderByExpressoin = null, string tableName = null)
    {
      // List form, ordered by expression. The overload taking a string order is chosen when a
      // string is passed, this one otherwise.
      return baseBLL.QueryCustomList(expression, whereLambda, Asc, orderByExpressoin, tableName);
    }

    #endregion 自定义返回一列或自定义实体查询，orderby 支持教据的条件不支持排序，
    #region 简单查询 (ORDERBY 至少指定一个)×

    /// <summary>
    /// 分页查询所有
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByFields">排序的字段和方向
    /// Id desc,AcceptTime asc</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null)
    {
      // All three parameters default to null, so QueryList() asks BaseBLL for the whole table with
      // no ordering given.
      return baseBLL.QueryList(whereLambda, orderByFields, tableName);
    }

    /// <summary>
    /// 分页查询所有，带取多少条
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByFields">排序的字段和方向
    /// Id desc,AcceptTime asc</param>
    /// <param name="topCount">取前多少条</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null)
    {
      // topCount limits the result after ordering by orderByFields.
      return baseBLL.QueryList(whereLambda, orderByFields, topCount, tableName);
    }

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc = true, string tableName = null)
    {
      // Expression-ordered list. Asc defaults to true.
      return baseBLL.QueryList(whereLambda, orderByExpressoin, Asc, tableName);
    }

    /// <summary>
    /// 分页查询所有，带取多少条
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="topCount">取前多少条</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int topCount, string tableName = null)
    {
      // Expression-ordered list capped at topCount rows.
      return baseBLL.QueryList(whereLambda, orderByExpressoin, Asc, topCount, tableName);
    }

    #endregion 简单查询分页返回list
    #region 分页查询 返回总行数，总页数(ORDERBY 至少指定一个)

    /// <summary>
    /// 分页查询所有
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向，必填，例如：Id desc</param>
    /// <param name="pageIndex">当前页码,从1开始</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
    {
      // pageIndex starts at 1, as the parameter doc says. The order string is required so that
      // pages stay stable between calls.
      return baseBLL.QueryPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
    }

    /// <summary>
    /// 分页查询 返回总行数，总页数
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="totalPages">返回总页数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
    {
      // totalCount and totalPages are filled by BaseBLL. For example, 45 matching rows with
      // pageSize 20 would be 3 pages if totals are rounded up.
      return baseBLL.QueryPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, out totalPages, tableName);
    }

    /// <summary>
    /// 分页查询所有
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
    {
      // Expression-ordered page without totals.
      return baseBLL.QueryPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
    }

    /// <summary>
    /// 分页查询 返回总行数，总页数
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="totalPages">返回总页数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
    {
      // Expression-ordered page with total row and page counts passed back.
      return baseBLL.QueryPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out  totalCount, out totalPages, tableName);
    }




    #endregion

    #region 偏移分页，返回当前行数据(ORDERBY 至少指定一个)


    /// <summary>
    /// 偏移分页查询所有
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向，必填，例如：Id desc</param>
    /// <param name="pageIndex">当前页码,从1开始</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
    {
      // Offset-based paging. Only this family differs from QueryPageList in not offering a page
      // count.
      return baseBLL.QueryOffsetPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
    }

    /// <summary>
    /// 偏移分页查询 返回总行数
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, string tableName = null)
    {
      // Returns only totalCount. Callers work out page counts themselves if needed.
      return baseBLL.QueryOffsetPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, tableName);
    }

    /// <summary>
    /// 偏移分页查询所有
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
    {
      // Expression-ordered offset page.
      return baseBLL.QueryOffsetPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
    }

    /// <summary>
    /// 偏移分页查询 返回总行数
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, string tableName = null)
    {
      // Expression-ordered offset page with the total row count.
      return baseBLL.QueryOffsetPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out  totalCount, tableName);
    }




    #endregion

    #region 简单查询分页返回dataTable(ORDERBY 至少指定一个)

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向 如：Id desc,AcceptTime asc</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null)
    {
      // Returns an untyped DataTable instead of TEntity objects. All arguments are optional, as in
      // QueryList.
      return baseBLL.QueryDataTable(whereLambda, strOrderByFileds, tableName);
    }

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, string tableName = null)
    {
      // DataTable result with expression ordering.
      return baseBLL.QueryDataTable(whereLambda, orderByExpressoin, Asc, tableName);
    }


    #endregion 简单查询

    #region 分页查询 反回总行数，总页数(ORDERBY 至少指定一个)

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向 如：Id desc,AcceptTime asc</param>
    /// <param name="pageIndex">当前页码,从1开始</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
    {
      // DataTable page. pageIndex starts at 1.
      return baseBLL.QueryPageDataTable(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
    }

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="strOrderByFileds">排序的字段和方向 如：Id desc,AcceptTime asc</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="totalPages">返回总页数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
    {
      // DataTable page, plus total row and page counts.
      return baseBLL.QueryPageDataTable(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, out totalPages, tableName);
    }

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
    {
      // DataTable page with expression ordering.
      return baseBLL.QueryPageDataTable(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
    }

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpressoin">排序的字段和方向</param>
    /// <param name="Asc">默认升序</param>
    /// <param name="pageIndex">当前页码</param>
    /// <param name="pageSize">每页显示的条数</param>
    /// <param name="totalCount">返回总行数代出参</param>
    /// <param name="totalPages">返回总页数代出参</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
    {
      // DataTable page with expression ordering and totals.
      return baseBLL.QueryPageDataTable(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out  totalCount, out totalPages, tableName);
    }




    #endregion 分页查询

    #region 超简单点的查询表达式（很方便，支持数据库所有条件）

    /// <summary>
    /// 超简单点的查询表达式
    /// </summary>
    /// <param name="mapperAction">映射</param>
    /// <param name="whereLambda"></param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // mapperAction is forwarded to BaseBLL unchanged. Its effect on each loaded TEntity is
      // applied there.
      return baseBLL.QueryMapperSimple(mapperAction, whereLambda, tableName);
    }

    /// <summary>
    /// 超简单点的查询表达式
    /// </summary>
    /// <param name="mapperAction">映射</param>
    /// <param name="whereLambda"></param>
    /// <param name="orderbyExpression">排序字段</param>
    /// <param name="ASC">升序=True,降序=False</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null)
    {
      // As above, with ordering. ASC true means ascending.
      return baseBLL.QueryMapperSimple(mapperAction, whereLambda, orderbyExpression, ASC, tableName);
    }

    #endregion 超简单点的查询表达式（很方便，支持数据库所有条件）

    #region 存储过程
    /// <summary>
    /// 调用查询存储过程并返回DataSet(参数设置方法：new SugarParameter("key", "value"))
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数</param>
    /// <returns></returns>
    public DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters)
    {
      // Parameters are passed as SugarParameter instances; an empty params list sends none.
      return baseBLL.QueryProcedureDataSet(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回DataSet
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数  new { id="112" }</param>
    /// <returns></returns>
    public DataSet QueryProcedureDataSet(string procedureName, object parameters)
    {
      // Anonymous-object form. The property names become the parameter names, as in new { id =
      // "112" }.
      return baseBLL.QueryProcedureDataSet(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回DataTable
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数 new SugarParameter("key", "value")</param>
    /// <returns></returns>
    public DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters)
    {
      // Returns a single DataTable rather than the whole DataSet.
      return baseBLL.QueryProcedureDataTable(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回DataTable
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数  new { id="112" }</param>
    /// <returns></returns>
    public DataTable QueryProcedureDataTable(string procedureName, object parameters)
    {
      // Anonymous-object form of the DataTable call.
      return baseBLL.QueryProcedureDataTable(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回实体集合
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数 new SugarParameter("key", "value")</param>
    /// <returns></returns>
    public List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters)
    {
      // Procedure result mapped onto TEntity, so the result columns must match the entity's
      // properties.
      return baseBLL.QueryProcedureList(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回实体集合
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数  new { id="112" }</param>
    /// <returns></returns>
    public List<TEntity> QueryProcedureList(string procedureName, object parameters)
    {
      // Anonymous-object form of the entity-list call.
      return baseBLL.QueryProcedureList(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回返回值
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数 new SugarParameter("key", "value")</param>
    /// <returns></returns>
    public object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters)
    {
      // Returns a single value as object. The caller casts it and handles null or DBNull.
      return baseBLL.QueryProcedureScalar(procedureName, parameters);
    }

    /// <summary>
    /// 调用查询存储过程并返回返回值
    /// </summary>
    /// <param name="procedureName">存储过程名称</param>
    /// <param name="parameters">参数  new { id="112" }</param>
    /// <returns></returns>
    public object QueryProcedureScalar(string procedureName, object parameters)
    {
      // Anonymous-object form of the scalar call.
      return baseBLL.QueryProcedureScalar(procedureName, parameters);
    }
    #endregion

    #region 小组查询//GroupBy(group by+无max参照SQL截图_20160609142444.png)(ORDERBY 至少指定一个)

    /// <summary>
    /// 依据条件分组取组中的一条数据
    /// <code>
    /// bll.PartitionBy(p=>p.SchoolID,p=>p.ISDELETE==false,out total,"id,name")
    /// SELECT * FROM ( 
    ///  SELECT * ,ROW_NUMBER()  OVER(PARTITION BY SchoolID ORDER BY id,name) num 
    ///  FROM BD_SchoolInfo WHERE ( ( isDelete = 0 ) )  ) temp WHERE num =1 
    /// </code>
    /// </summary>
    /// <param name="groupByLambda">分组条件</param>
    /// <param name="whereLambda">查询条件</param>
    /// <param name="orderByExpression">排序条件</param>
    /// <param name="tableName">表名</param>
    /// <param name="ASC">升</param>
    /// <returns></returns>
    public List<TEntity> PartitionBy(Expression<Func<TEntity, Object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpression, bool ASC, string tableName = null)
    {
      // Keeps one row per group, the first under the given order (see the ROW_NUMBER ... num = 1
      // example above). Changing the order changes which row survives.
      return baseBLL.PartitionBy(groupByLambda, whereLambda, orderByExpression, ASC, tableName);
    }

    /// <summary>
    /// 依据条件分组取组中的一条数据
    /// <code>
    /// bll.PartitionBy(p=>p.SchoolID,p=>p.ISDELETE==false,out total,"id,name")
    /// SELECT * FROM ( 
    ///  SELECT * ,ROW_NUMBER()  OVER(PARTITION BY SchoolID ORDER BY id,name) num 
    ///  FROM BD_SchoolInfo WHERE ( ( isDelete = 0 ) )  ) temp WHERE num =1 
    /// </code>
    /// </summary>
    /// <param name="groupByLambda">分组条件</param>
    /// <param name="whereLambda">查询条件</param>
    /// <param name="orderByFileds">排序列，帆格能输入排序方向，如 id，key desc</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null)
    {
      // String-ordered form. With orderByFileds null, which row is kept in each group is not fixed
      // by this call.
      return baseBLL.PartitionBy(groupByLambda, whereLambda, orderByFileds, tableName);
    }


    /// <summary>
    /// 依据条件分组取组中的多条数据
    /// <code>
    /// bll.GroupBy(p=>new {p.Id,p.Score,p.Name},p=>p.SchoolID,p=>p.ISDELETE==false,q=>q.OrderBy(p => p.Id).OrderByDescending(p => p.Score).Skip(0).Take(2),"id,name"
    ///SELECT * FROM ( 
    ///SELECT * ,ROW_NUMBER()  OVER(PARTITION BY SchoolID ORDER BY id,name) num 
    ///FROM BD_SchoolInfo WHERE ( ( isDelete = 0 ) )  ) temp  
    ///</code>
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression">分组后的字段，不支持聚合</param>
    /// <param name="groupByLambda">分组的列</param>
    /// <param name="whereLambda">查询条件</param>
    /// <param name="orderByExpression">排序条件</param>
    /// <param name="tableName">表名</param>
    /// <param name="ASC">升</param>
    /// <returns></returns>
    public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, Object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null)
    {
      // Returns several rows per group, projected to TResult. The projection cannot contain
      // aggregates, as the parameter doc says.
      return baseBLL.GroupBy(expression, groupByLambda, whereLambda, orderByExpression, ASC, tableName);
    }

    /// <summary>
    /// 依据条件分组取组中的多条数据
    /// <code>
    /// bll.GroupBy(p=>new {p.Id,p.Score,p.Name},p=>p.SchoolID,p=>p.ISDELETE==false,q=>q.OrderBy(p => p.Id).OrderByDescending(p => p.Score).Skip(0).Take(2),"id,name"
    ///SELECT * FROM ( 
    ///SELECT * ,ROW_NUMBER()  OVER(PARTITION BY SchoolID ORDER BY id,name) num 
    ///FROM BD_SchoolInfo WHERE ( ( isDelete = 0 ) )  ) temp  
    ///</code>
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression">分组后的字段，不支持聚合</param>
    /// <param name="groupByLambda">分组的列</param>
    /// <param name="whereLambda">查询条件</param>
    /// <param name="orderByString">排序条件</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, Object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByString=null,string tableName = null)
    {
      // String-ordered form of GroupBy. orderByString and tableName are optional.
      return baseBLL.GroupBy(expression, groupByLambda,whereLambda,   orderByString, tableName);
    }
    #endregion

    #region 查询生成JSON  orderby 支持教据的条件不支持排序(ORDERBY 至少指定一个)

    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="orderByExpression">排序的字段和方向</param>
    /// <param name="ASC">默认升序</param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByExpression, bool ASC,  string tableName = null)
    {
      // Returns the query result serialised as a JSON string rather than as objects.
      return baseBLL.QueryJson(whereLambda, orderByExpression,ASC,tableName);
    }


    /// <summary>
    ///
    /// </summary>
    /// <param name="whereLambda">查询条件</param>
    /// <param name="orderByFields">排序的字段和方向</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null)
    {
      // String-ordered JSON form. Ordering may be omitted.
      return baseBLL.QueryJson(whereLambda, orderByFields, tableName);
    }

    #endregion 生成JSON

    #region 查询排序后指定的前面行数据 支持教据的条件不支持排序(ORDERBY 至少指定一个)

    /// <summary>
    /// 查询排序后指定的前面行数据
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="num"></param>
    /// <param name="orderByLambda">排序的字段和方向</param>
    /// <param name="type">排序方向</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, Expression<Func<TEntity, Object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
    {
      // num caps the row count. With orderByLambda null, which rows count as "top" is not fixed by
      // this call.
      return baseBLL.Top(whereLambda, num, orderByLambda, type,tableName);
    }

    #endregion 某列前面教据

    #region 复杂查询(ORDERBY 至少指定一个)×







    #region union(ORDERBY 至少指定一个)



    /// <summary>
    /// 依据条件查询单个实体 1.如果有主键必须带 2.反回数据不止一行时会引发异常
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <returns></returns>
    public TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
    {
      // The doc above says more than one matching row raises an exception. Use First when several
      // rows may match.
      return baseBLL.Single(whereLambda, tableName);
    }




    /// <summary>
    /// 依据条件查询排序后的第一个实体
    /// </summary>
    /// <param name="whereLambda">条件</param>
    /// <param name="orderByLambda">排序的字段和方向</param>
    /// <param name="type">排序方向</param>
    /// <param name="tableName">表名</param>
    /// <returns></returns>
    public TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, Object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
    {
      // Takes the first row after ordering. type defaults to ascending.
      return baseBLL.First(whereLambda, orderByLambda, type, tableName);
    }



    #endregion

    #region 集合操作

    /// <summary>
    /// 依据条件判断是否存在
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
    {
      // Existence test, so no entity needs to be loaded.
      return baseBLL.Any(whereLambda, tableName);
    }



    /// <summary>
    /// 计算某个序列的和 int? sum=bll.Sum(p=>p.Id)
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression">序列化的内容</param>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // Result type follows the expression. Use a nullable type, as in int?, to allow an empty
      // match set.
      return baseBLL.Sum(expression, whereLambda, tableName);
    }

    /// <summary>
    /// 计算某个序列的最大值.int?max=bll.Max(p=>p.Id)
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // Nullable TResult also covers the case where no rows match.
      return baseBLL.Max(expression, whereLambda, tableName);
    }

    /// <summary>
    /// 计算某个序列的最小int?max=bll.Min(p=>p.Id)
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // Same nullable advice as Max.
      return baseBLL.Min(expression, whereLambda, tableName);
    }

    /// <summary>
    /// 计算某个序列的平均值int? avg=bll.Avg(p=>p.Id)
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="expression"></param>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // With an int TResult the average comes back as an integer. Choose a decimal or double
      // expression when fractions matter.
      return baseBLL.Avg(expression, whereLambda, tableName);
    }

    /// <summary>
    /// 计算序列的数量
    /// </summary>
    /// <param name="whereLambda"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
    {
      // A null filter counts every row of the table.
      return baseBLL.Count(whereLambda, tableName);
    }
    #endregion

    #region Union关键词



    /// <summary>
    /// ISugarQueryable的Union集合更 合并后会去掉重复行,例如：var list= db.Queryable&lt;User&gt;().Union(db.Queryable&lt;User&gt;()).ToList(); 错误的，不支持内部调用 DbContext的Q对象
    /// </summary>
    /// <param name="queryables">ISugarQueryable</param>
    /// <returns></returns>
    public List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables)
    {
      // Removes duplicate rows from the combined result. The queryables must not be built from the
      // DbContext object inside, as the doc above warns.
      return baseBLL.Union(queryables);
    }

    /// <summary>
    /// ISugarQueryable的Union集合更 合并后会去掉重复行,例如：var list= db.Queryable&lt;User&gt;().Union(db.Queryable&lt;User&gt;()).ToList(); 错误的，不支持内部调用 DbContext的Q对象
    /// </summary>
    /// <param name="queryables">ISugarQueryable</param>
    /// <returns></returns>
    public List<TEntity> Union(params ISugarQueryable<object>[] queryables)
    {
      // Overload for queryables typed as object. Passing no arguments gives an empty array, not
      // null.
      return baseBLL.Union(queryables);
    }



    /// <summary>
    /// ISugarQueryable的UnionAll集合 合并后保留重复行,例如：var list= db.Queryable&lt;User&gt;().UnionAll(db.Queryable&lt;User&gt;()).ToList(); 错误的，不支持内部调用 DbContext的Q对象
    /// </summary>
    /// <param name="queryables">ISugarQueryable</param>
    /// <returns></returns>
    public List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables)
    {
      // Keeps duplicates, unlike Union.
      return baseBLL.UnionALL(queryables);
    }

    /// <summary>
    /// ISugarQueryable的UnionAll集合 合并后保留重复行,例如：var list= db.Queryable&lt;User&gt;().UnionAll(db.Queryable&lt;User&gt;()).ToList(); 错误的，不支持内部调用 DbContext的Q对象
    /// </summary>
    /// <param name="queryables">ISugarQueryable</param>
    /// <returns></returns>
    public List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables)
    {
      // UnionALL over queryables typed as object.
      return baseBLL.UnionALL(queryables);
    }
    #endregion
    #endregion

    #region sql语句

    /// <summary>
    /// sql语句查询实体集合
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"}
    /// </summary>
    /// <typeparam name="T">实体</typeparam>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数</param>
    /// <returns></returns>
    public List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters)
    {
      // The sql text reaches the database as given. Values belong in parameters, not concatenated
      // into sql. T need not be TEntity.
      return baseBLL.SqlQueryList<T>(sql, parameters);
    }

    /// <summary>
    /// sql语句查询实体集合
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <typeparam name="T">实体</typeparam>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数 new { id = "1" }</param>
    /// <returns></returns>
    public List<T> SqlQueryList<T>(string sql, object parameters = null)
    {
      // Anonymous-object parameters. Null means no parameters at all.
      return baseBLL.SqlQueryList<T>(sql, parameters);
    }


    /// <summary>
    /// sql语句查询DataTable
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数</param>
    /// <returns></returns>
    public DataTable SqlDataTable(string sql, params SugarParameter[] parameters)
    {
      // Raw SQL returning an untyped DataTable.
      return baseBLL.SqlDataTable(sql, parameters);
    }

    /// <summary>
    /// sql语句查询DataTable
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数 new { id = "1" }</param>
    /// <returns></returns>
    public DataTable SqlDataTable(string sql, object parameters = null)
    {
      // Anonymous-object form of the DataTable query.
      return baseBLL.SqlDataTable(sql, parameters);
    }

    /// <summary>
    /// sql语句查询object
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数</param>
    /// <returns></returns>
    public object SqlScalar(string sql, params SugarParameter[] parameters)
    {
      // Returns the first value as object. The caller handles null or DBNull.
      return baseBLL.SqlScalar(sql, parameters);
    }

    /// <summary>
    /// sql语句查询object
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数 new { id = "1" }</param>
    /// <returns></returns>
    public object SqlScalar(string sql, object parameters = null)
    {
      // Anonymous-object form of the scalar query.
      return baseBLL.SqlScalar(sql, parameters);
    }

    /// <summary>
    /// sql语句执行
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数</param>
    /// <returns></returns>
    public int SqlExcute(string sql, params SugarParameter[] parameters)
    {
      // For statements that do not return rows. The int is the result BaseBLL reports, typically
      // an affected-row count.
      return baseBLL.SqlExcute(sql, parameters);
    }

    /// <summary>
    /// sql语句执行
    /// 传参方法 new SugarParameter("@id", "1") 或new{ id="1"
    /// </summary>
    /// <param name="sql">原生sql</param>
    /// <param name="parameters">参数 new { id = "1" }</param>
    /// <returns></returns>
    public int SqlExcute(string sql, object parameters = null)
    {
      // Anonymous-object form of the execute call.
      return baseBLL.SqlExcute(sql, parameters);
    }

    #endregion

    /// <summary>
    /// 批量插入
    /// 添加多表数据，用逗号分割如 Student,Teather 表
    ///  注意默认给ID主键自增没有去掉，也就是说无主键的表不要用这个方法加数据
    /// </summary>
    /// <param name="tables"></param>
    /// <returns></returns>
    public bool BatchInsert(out String retMsg, params DataTable[] tables)
    {
      // retMsg is always assigned, because it is an out parameter, so read it even when the result
      // is true. The doc above warns against tables without an identity primary key.
      return baseBLL.BatchInsert(out retMsg, tables);
    }


    /// <summary>
    /// 批量插入
    /// 添加多表数据，用逗号分割如 Student,Teather 表
    ///  注意默认给ID主键自增没有去掉，也就是说无主键的表不要用这个方法加数据
    /// </summary>
    /// <param name="entities"></param>
    /// <returns></returns>
    public bool BatchInsert(out String retMsg, List<TEntity> entities, string tableName = null)
    {
      // Entity-list form of the batch insert. tableName overrides the mapped table, and the same
      // identity-key caution applies.
      return baseBLL.BatchInsert(out retMsg, entities, tableName);
    }

    #region 尚未开放的功能，保留后续扩展
    /// <summary>
    /// 获取识别列名别名
    /// </summary>
    /// <returns>key:识别列名；value：原厍列名</returns>
    public virtual Dictionary<string, string> GetColumnNameAlias()
    {
      // The only virtual member, so a subclass can replace the alias map without going through
      // baseBLL. Keys are the recognised names and values are the database column names.
      return baseBLL.GetColumnNameAlias();
    }
    #endregion 尚未开放的功能，保留后续扩展
  }
}
