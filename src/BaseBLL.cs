/*
 * Serves as a generic business-layer front for entity type TEntity: it finds a data-access object
 * by naming convention and passes every operation on to it. A subclass calls Init first. Init
 * turns the BLL's full type name into a DAL type name, creates that object through
 * Reflect<IBaseDAL<TEntity>>.Create from the named assembly, and keeps it in baseDal, the one
 * piece of state all members share. Each public operation except ChangeDataBase first calls
 * CheckDAL, which throws while baseDal is null. It then hands its arguments unchanged to the
 * IBaseDAL member of the same name and returns that member's result and out values as they are.
 * Nothing is cached, copied or converted here, so empty input, odd page numbers and failures
 * behave however the DAL makes them behave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using Ping.EntityFramework.Common;
using Ping.EntityFramework.Utils;
using SqlSugar;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// 业务逻辑基类
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public class BaseBLL<TEntity> where TEntity : class, new()
    {
        #region 属性

        /// <summary>
        /// 完整的BLL名称
        /// </summary>
        protected string bllFullName;
        /// <summary>
        /// DAL程序集名称
        /// </summary>
        protected string dalAssemblyName;
        /// <summary>
        /// 数据处理基方法基类
        /// </summary>
        protected IBaseDAL<TEntity> baseDal = null;

        #endregion

        #region 方法

        /// <summary>
        /// 初始化：最简版
        /// </summary>
        /// <param name="bllFullName">当前类完整的路径（根据完整的BLL名称，子类就可以推导出DAL名称；约定优于配置原则）</param>
        /// <param name="dalAssemblyName">DAL程序集名称（仅文件名）</param>
        /// <param name="bllPrefix">BLL命名空间前缀</param>
        protected void Init(string bllFullName, string dalAssemblyName = null, string bllPrefix = "BLL.")
        {
            // Only null and empty strings are rejected here. A name made only of spaces passes
            // this check and goes on to the name rewriting below.
            if (string.IsNullOrEmpty(bllFullName))
            {
                // The exception carries the parameter name through nameof, so the caller can tell
                // which of the two arguments was missing.
                throw new ArgumentNullException(nameof(bllFullName));
            }
            // The signature gives dalAssemblyName a default of null, but null or empty throws
            // here. Every subclass call to Init therefore has to pass the assembly file name
            // explicitly, or construction of the data layer stops at this point.
            if (string.IsNullOrEmpty(dalAssemblyName))
            {
                throw new ArgumentNullException(nameof(dalAssemblyName));
            }
            // The BLL name is stored before the DAL lookup, so this field already holds the new
            // value even if creating the DAL fails further down.
            this.bllFullName = bllFullName;
            // Turns the configured SystemInfo.DbType into lowercase text. Its only consumer is
            // GetDALNameSpacePrefix, which as written returns the same result whatever text it
            // receives.
            string dbType = SystemInfo.DbType.ToString().ToLower();
            // The prefix returned here is what replaces bllPrefix in the next step. With the
            // current helper it is the empty string, so the BLL segment is removed rather than
            // swapped for another segment.
            string prefix = GetDALNameSpacePrefix(dbType);
            // String.Replace swaps every occurrence of bllPrefix, not just the first. Example:
            // "MyApp.BLL.UserBLL" with the default "BLL." and an empty prefix becomes
            // "MyApp.UserBLL". A name without any "BLL." segment is left unchanged here.
            string dalFullName = bllFullName.Replace(bllPrefix, prefix);
            // Drops the last three characters and appends "DAL", so the class name is expected to
            // end in a three-letter suffix. Continuing the example, "MyApp.UserBLL" becomes
            // "MyApp.UserDAL". A string shorter than three characters makes Substring throw
            // ArgumentOutOfRangeException.
            dalFullName = dalFullName.Substring(0, dalFullName.Length - 3) + "DAL";
            // Like bllFullName, this is set before the object is created, so after a failed Init
            // the field still reflects the arguments of that last call.
            this.dalAssemblyName = dalAssemblyName;
            // Looks up the derived type name inside the given assembly and types the result as
            // IBaseDAL<TEntity>. Whatever comes back replaces any DAL created by an earlier Init
            // call on the same instance.
            this.baseDal = Reflect<IBaseDAL<TEntity>>.Create(dalFullName, dalAssemblyName);
            // Checks the result at once, so a name that yields no DAL object fails inside Init
            // with the "未初始化" exception instead of at the first data call.
            CheckDAL();
        }
        /// <summary>
        /// 获取数据访问类的命名空间前缀
        /// 根据数据库类型
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <returns>基于数据库类型的数据访问类的命名空间前缀</returns>
        private string GetDALNameSpacePrefix(string dbType)
        {
            // The dbType argument is not read and the empty string is returned. As a result Init
            // derives the DAL namespace by deleting the bllPrefix segment from the BLL's full
            // name; no database-specific namespace is inserted.
            return "";
        }
        /// <summary>
        /// 检查数据访问对象是否为空
        /// </summary>
        protected void CheckDAL()
        {
            // Guard used by the data operations. baseDal is null until Init has created a DAL
            // object, and this check turns that state into a descriptive exception instead of a
            // NullReferenceException deeper in a call.
            if (baseDal == null)
            {
                // The first string is the parameter name and the second the message, which is the
                // order ArgumentNullException's two-string constructor expects.
                throw new ArgumentNullException("数据访问对象dal", "未初始化");
            }
        }
        
        /// <summary>
        /// 开启事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void BeginTran()
        {
            // All three transaction members act on the single baseDal held by this instance. A
            // BeginTran and its matching CommitTran or RollbackTran therefore have to go through
            // the same BLL object to reach the same DAL object.
            CheckDAL();
            // No try/finally wraps the call here. Pairing the begin with a commit or a rollback,
            // including when an exception is thrown in between, is left to the caller.
            baseDal.BeginTran();
        }
        /// <summary>
        /// 提交事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void CommitTran()
        {
            // Calling this before Init throws from the guard rather than reaching any DAL.
            CheckDAL();
            // Forwards to the same DAL object that BeginTran used, since baseDal is only replaced
            // by another Init call.
            baseDal.CommitTran();
        }
        /// <summary>
        /// 回滚事物
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        public void RollbackTran()
        {
            // Same guard as the other two transaction members, so an uninitialised instance cannot
            // reach a rollback either.
            CheckDAL();
            // Typically placed in a catch block after BeginTran. The rollback itself is carried
            // out by the DAL.
            baseDal.RollbackTran();
        }
        /// <summary>
        /// 切换数据库
        /// </summary>
        /// <param name="id"></param>
        public void ChangeDataBase(dynamic id)
        {
            // Because id is dynamic, this call is bound at run time against the argument's actual
            // type. An id whose type fits no ChangeDataBase member on the DAL fails with a runtime
            // binder exception, not a compile error.
            baseDal.ChangeDataBase(id);
        }
        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列信息</param>
        public bool AddColumn(string tableName, DbColumnInfo column)
        {
            // The schema members from here to UpdateColumn take table and column names as plain
            // strings and pass them through untouched. This layer makes no existence or format
            // check before handing them on.
            CheckDAL();
            // The returned bool comes straight from the DAL's AddColumn. The column info object is
            // passed by reference, not copied.
            return baseDal.AddColumn(tableName, column);
        }
        /// <summary>
        /// 添加主键
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        public bool AddPrimaryKey(string tableName, string columnName)
        {
            // Neither name is checked against GetPrimaries or IsAnyColumn first. A caller that
            // needs that check can call those members beforehand on the same instance.
            CheckDAL();
            return baseDal.AddPrimaryKey(tableName, columnName);
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        /// <param name="fullFileName">完整的备份路径</param>
        public bool BackupDataBase(string databaseName, string fullFileName)
        {
            // Both the database name and the target file path are forwarded as given. Where the
            // file ends up and how it is written depend on the DAL and the database server.
            CheckDAL();
            return baseDal.BackupDataBase(databaseName, fullFileName);
        }
        /// <summary>
        /// 备份表
        /// </summary>
        /// <param name="oldTableName">旧表名</param>
        /// <param name="newTableName">新表名</param>
        /// <param name="maxBackupDataRows">最大备份的数据行数</param>
        public bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue)
        {
            // maxBackupDataRows defaults to int.MaxValue, so unless a smaller number is passed,
            // this layer puts no limit on the rows copied from oldTableName into newTableName.
            CheckDAL();
            return baseDal.BackupTable(oldTableName, newTableName, maxBackupDataRows);
        }
        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columns">表列</param>
        /// <param name="isCreatePrimaryKey">是否创建主键（默认第一列）</param>
        public bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true)
        {
            // columns is passed as the same List reference, not a copy. isCreatePrimaryKey
            // defaults to true, so a caller who wants a table without a primary key has to pass
            // false explicitly.
            CheckDAL();
            return baseDal.CreateTable(tableName, columns, isCreatePrimaryKey);
        }
        /// <summary>
        /// 删除列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        public bool DropColumn(string tableName, string columnName)
        {
            // The column name goes through unchanged. Pair with IsAnyColumn beforehand if a
            // missing column must be tolerated rather than left to the DAL.
            CheckDAL();
            return baseDal.DropColumn(tableName, columnName);
        }
        /// <summary>
        /// 删除约束（主键）
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="constraintName">约束名(主键名)</param>
        public bool DropConstraint(string tableName, string constraintName)
        {
            // The constraint name is forwarded as is. IsAnyConstraint on the same instance can
            // test for it first.
            CheckDAL();
            return baseDal.DropConstraint(tableName, constraintName);
        }
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tableName">表名</param>
        public bool DropTable(string tableName)
        {
            // Forwards the drop with no confirmation or existence check at this layer. IsAnyTable
            // can be called first when the table may be absent.
            CheckDAL();
            return baseDal.DropTable(tableName);
        }
        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="isCache">是否缓存</param>
        public List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true)
        {
            // isCache defaults to true and is forwarded as given. Any caching of column info
            // happens in the DAL, not in this class.
            CheckDAL();
            return baseDal.GetColumnInfosByTableName(tableName, isCache);
        }
        /// <summary>
        /// 获取当前表中的标识列
        /// </summary>
        /// <param name="tableName">表名</param>
        public List<string> GetIsIdentities(string tableName)
        {
            // Returns the DAL's list as it is. Whether an empty list or null stands for "no
            // identity columns" is decided there.
            CheckDAL();
            return baseDal.GetIsIdentities(tableName);
        }
        /// <summary>
        /// 获取表主键
        /// </summary>
        /// <param name="tableName">表名</param>
        public List<string> GetPrimaries(string tableName)
        {
            // Returns the DAL's list of key column names for tableName as it is. A composite key
            // shows up as several entries.
            CheckDAL();
            return baseDal.GetPrimaries(tableName);
        }
        /// <summary>
        /// 获取库表信息
        /// </summary>
        /// <param name="isCache">是否缓存</param>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true)
        {
            // Same isCache handling as GetColumnInfosByTableName: true by default, forwarded
            // unchanged.
            CheckDAL();
            return baseDal.GetTableInfoList(isCache);
        }
        /// <summary>
        /// 获取库视图信息
        /// </summary>
        /// <param name="isCache">是否缓存</param>
        public List<DbTableInfo> GetViewInfoList(bool isCache = true)
        {
            // Views are returned as DbTableInfo items, the same type used for tables by
            // GetTableInfoList.
            CheckDAL();
            return baseDal.GetViewInfoList(isCache);
        }
        /// <summary>
        /// 判断是否存在指定列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列名</param>
        /// <returns>true存在 false不存在</returns>
        public bool IsAnyColumn(string tableName, string column)
        {
            // Answers per table and column pair. The names are forwarded exactly as passed, so any
            // case handling depends on the DAL and the database.
            CheckDAL();
            return baseDal.IsAnyColumn(tableName, column);
        }
        /// <summary>
        /// 是否存在指定约束
        /// </summary>
        /// <param name="constraintName">约束名</param>
        /// <returns></returns>
        public bool IsAnyConstraint(string constraintName)
        {
            // Takes only a constraint name, with no table, so the lookup scope is whatever the DAL
            // searches.
            CheckDAL();
            return baseDal.IsAnyConstraint(constraintName);
        }
        /// <summary>
        /// 是否拥有系统表格权限
        /// </summary>
        /// <returns>true存在 false不存在</returns>
        public bool IsAnySystemTablePermissions()
        {
            // Takes no arguments and reports on the current connection's permissions through the
            // DAL.
            CheckDAL();
            return baseDal.IsAnySystemTablePermissions();
        }
        /// <summary>
        /// 判断指定的表是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="isCache">是否缓存</param>
        /// <returns>true存在 false不存在</returns>
        public bool IsAnyTable(string tableName, bool isCache = true)
        {
            // isCache defaults to true. A caller that has just created or dropped a table through
            // this class may want to pass false so the answer is not served from earlier results.
            CheckDAL();
            return baseDal.IsAnyTable(tableName, isCache);
        }
        /// <summary>
        /// 判断当前列是否为标识列(流水号)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列名</param>
        public bool IsIdentity(string tableName, string column)
        {
            // Forwards both names unchanged. The related GetIsIdentities returns all identity
            // columns of a table at once.
            CheckDAL();
            return baseDal.IsIdentity(tableName, column);
        }
        /// <summary>
        /// 判断当前列是否为主键
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列名</param>
        public bool IsPrimaryKey(string tableName, string column)
        {
            // Tests a single column, whereas GetPrimaries lists every key column of the table.
            CheckDAL();
            return baseDal.IsPrimaryKey(tableName, column);
        }
        /// <summary>
        /// 列重命名
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="oldColumnName">旧列名</param>
        /// <param name="newColumnName">新列名</param>
        public bool RenameColumn(string tableName, string oldColumnName, string newColumnName)
        {
            // All three names are forwarded as given. Nothing here checks that oldColumnName
            // exists or that newColumnName is free.
            CheckDAL();
            return baseDal.RenameColumn(tableName, oldColumnName, newColumnName);
        }
        /// <summary>
        /// 截断表（不记录日志）
        /// </summary>
        /// <param name="tableName">表名</param>
        public bool TruncateTable(string tableName)
        {
            CheckDAL();
            // Forwards the truncate request. The doc notes it is not logged, so unlike Delete
            // there is no log flag to pass.
            return baseDal.TruncateTable(tableName);
        }
        /// <summary>
        /// 修改列
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">列名</param>
        public bool UpdateColumn(string tableName, DbColumnInfo column)
        {
            CheckDAL();
            // Takes the full DbColumnInfo describing the column's new definition, passed by
            // reference like AddColumn's argument.
            return baseDal.UpdateColumn(tableName, column);
        }




        #region 基础

        /// <summary>
        /// 获取数据库时间
        /// </summary>
        public DateTime GetDataBaseTime()
        {
            // Returns the time reported through the DAL, which is the database's clock rather than
            // the application server's DateTime.Now.
            CheckDAL();
            return baseDal.GetDataBaseTime();
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log">是否记录日志</param>
        /// <param name="tableName">指定表名</param>
        /// <returns>成功返回1,失败返回0</returns>
        public int AddEntity(TEntity entity, bool log = false, string tableName = null)
        {
            // log defaults to false and tableName to null. A non-null tableName is forwarded so
            // the DAL can write to a table other than the entity's default.
            CheckDAL();
            return baseDal.AddEntity(entity, log, tableName);
        }
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public int AddEntity(List<TEntity> entities, string tableName = null)
        {
            // The list overload takes no log flag, unlike the single-entity one. The list is
            // handed over as the same reference, and an empty list goes to the DAL unchanged.
            CheckDAL();
            return baseDal.AddEntity(entities, tableName);
        }
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int AddEntity(Dictionary<string, object> keyValues, string tableName)
        {
            // Here tableName has no default because a dictionary carries no entity type from which
            // a table could be found. Keys are column names paired with their values.
            CheckDAL();
            return baseDal.AddEntity(keyValues, tableName);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null)
        {
            // Returns the TEntity the DAL gives back rather than a count, so fields filled in by
            // the database during the insert can be read from the result.
            CheckDAL();
            return baseDal.AddReturnEntity(entity, log, tableName);
        }
        /// <summary>
        /// 添加一个可返回流水号的实体
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <param name="log">是否记录日志</param>
        /// <param name="tableName">指定表名</param>
        /// <returns>返回最新的流水号（必须采取类似流水号主键，因为添加完会自动通过ID返回值填充主键）</returns>
        public int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null)
        {
            // The int result is the new identity value, not a row count. This is why the entity's
            // key must be an identity column, as the doc warns.
            CheckDAL();
            return baseDal.AddReturnIdentity(entity, log, tableName);
        }

        /// <summary>
        /// 修改单个实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="columns"></param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Update(TEntity entity, Expression<Func<TEntity, object>> columns = null,
            bool columnsForUpdate = true, bool log = false, string tableName = null)
        {
            // columns picks which properties take part, and columnsForUpdate decides how that
            // selection is read. Both are forwarded unchanged along with log and tableName.
            CheckDAL();
            return baseDal.Update(entity, columns, columnsForUpdate, log, tableName);
        }
        /// <summary>
        /// 修改单个实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns)
        {
            // A call such as Update(entity, true) binds this overload, because a bool cannot
            // convert to the Expression parameter of the other single-entity Update. Column names
            // follow as a params string array, which is empty when none are given.
            CheckDAL();
            return baseDal.Update(entity, columnsForUpdate, log, tableName, columns);
        }

        /// <summary>
        /// 批量修改实体
        /// </summary>
        /// <param name="entitys">实体对象列表</param>
        /// <param name="columns">列</param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="tableName"></param>
        /// <returns>返回实际修改了几条</returns>
        public int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null)
        {
            // The batch overload has no log flag. The count it returns is the DAL's figure for
            // rows actually changed.
            CheckDAL();
            return baseDal.Update(entitys, columns, columnsForUpdate, tableName);
        }

        /// <summary>
        /// 修改实体部分属性
        /// </summary>
        /// <param name="update"></param>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            // update is a member-init expression over TEntity giving the new values, and where
            // selects the rows. No entity instance is needed, so rows can be changed without
            // loading them first.
            CheckDAL();
            return baseDal.Update(update, where, log, tableName);
        }

        /// <summary>
        /// 根据条件列修改键值对数据
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="tableName"></param>
        /// <param name="whereColumns"></param>
        public int Update(Dictionary<string, object> keyValues, string tableName, string[] whereColumns)
        {
            // tableName is required and whereColumns names which keys of keyValues form the match
            // condition. The remaining keys are presumably the values written.
            CheckDAL();
            return baseDal.Update(keyValues, tableName, whereColumns);
        }

        /// <summary>
        /// 批量
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="insertCount"></param>
        /// <param name="updateCount"></param>
        /// <param name="insertIgnoreColumns"></param>
        /// <param name="updateColumns"></param>
        /// <param name="columnsForUpdate"></param>
        /// <param name="whereColumns"></param>
        public int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, object>> insertIgnoreColumns = null, Expression<Func<TEntity, object>> updateColumns = null,
            bool columnsForUpdate = true, Expression<Func<TEntity, object>> whereColumns = null, string tableName = null)
        {
            // insertCount and updateCount are out values assigned by the DAL and returned
            // unchanged. Example: if the DAL reports 3 inserts and 2 updates, the caller sees 3
            // and 2 in those variables.
            CheckDAL();
            return baseDal.InsertOrUpdate(entities, out insertCount, out updateCount, insertIgnoreColumns, updateColumns, columnsForUpdate, whereColumns, tableName);
        }

        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(TEntity entity, bool log = false, string tableName = null)
        {
            // The single entity is forwarded as is, together with the log flag and an optional
            // table name.
            CheckDAL();
            return baseDal.Delete(entity, log, tableName);
        }

        /// <summary>
        /// 删除实体列表
        /// </summary>
        /// <param name="entites"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(List<TEntity> entites, bool log = false, string tableName = null)
        {
            // Takes a list of entities with the same log and tableName options as the
            // single-entity Delete.
            CheckDAL();
            return baseDal.Delete(entites, log, tableName);
        }

        /// <summary>
        /// 根据条件删除实体
        /// </summary>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null)
        {
            // Deletes by expression over TEntity, so no entity instances are needed. A predicate
            // matching many rows is forwarded just like one matching a single row.
            CheckDAL();
            return baseDal.Delete(where, log, tableName);
        }

        /// <summary>
        /// 根据SQL语句类型删除记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public int Delete(string where, bool log = false, string tableName = null)
        {
            // Here where is raw SQL condition text, not an expression. It is forwarded unchanged,
            // so it has to be valid for the connected database.
            CheckDAL();
            return baseDal.Delete(where, log, tableName);
        }

        #endregion

        #region 查询

        /// <summary>
        /// 联合查询
        /// </summary>
        public List<TResult> QueryMuch<T, T2, TResult>(
            Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            string orderByFileds,
            string tableNameForT = null,
            string tableNameForT2 = null
            )
            where T : class, new()
            where T2 : class, new()
        {
            // Joins T and T2 as joinExpression describes, projects each joined row through
            // selectExpression, then filters with whereLambda, which is written against TResult
            // rather than the source types. orderByFileds is raw ordering text. A null
            // tableNameFor value leaves that type's table choice to the DAL.
            CheckDAL();
            // The generic arguments are inferred from the lambdas, so the matching two-table DAL
            // member is chosen at compile time.
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2);
        }
        /// <summary>
        /// Same two-table join, but the order comes from orderByExpress over TResult, and asc picks
        /// the direction. asc has no default, so it must always be supplied.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, TResult>(
            Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress,
            bool asc,
            string tableNameForT = null,
            string tableNameForT2 = null
            )
            where T : class, new()
            where T2 : class, new()
        {
            // The ordering expression and direction are forwarded separately. The DAL turns them
            // into the sort clause.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2);
        }
        /// <summary>
        /// Three-table form with string ordering. The join and select lambdas take one parameter
        /// per table in the order T, T2, T3, and tableNameForT3 applies to the third one.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(
            Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            string orderByFileds,
            string tableNameForT = null,
            string tableNameForT2 = null,
            string tableNameForT3 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
        {
            // Forwards seven arguments to the three-table DAL member, keeping the table-name
            // overrides in type order.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3);
        }
        /// <summary>
        /// Three-table form ordered by an expression over the projected TResult, with asc as the
        /// direction flag.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, T3, TResult>(
            Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress,
            bool asc,
            string tableNameForT = null,
            string tableNameForT2 = null,
            string tableNameForT3 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
        {
            // Same guard and forwarding pattern as the other join overloads.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3);
        }
        /// <summary>
        /// Four-table form with string ordering. Each added table brings one more lambda parameter
        /// and one more optional table name, in the same order as the type arguments.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(
            Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            string orderByFileds,
            string tableNameForT = null,
            string tableNameForT2 = null,
            string tableNameForT3 = null,
            string tableNameForT4 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
        {
            // The four table overrides line up with T, T2, T3 and T4 in that order.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4);
        }
        /// <summary>
        /// Four-table form with expression ordering. The filter and the order both work on TResult,
        /// after projection.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, T3, T4, TResult>(
            Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress,
            bool asc,
            string tableNameForT = null,
            string tableNameForT2 = null,
            string tableNameForT3 = null,
            string tableNameForT4 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
        {
            // Forwards the join, projection, filter, order expression, direction and four table
            // names.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4);
        }
        /// <summary>
        /// Five-table form with string ordering. Every joined type must be a class with a
        /// parameterless constructor, as the constraints require.
        /// </summary>
        public List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(
            Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            string orderByFileds,
            string tableNameForT = null,
            string tableNameForT2 = null,
            string tableNameForT3 = null,
            string tableNameForT4 = null,
            string tableNameForT5 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
        {
            // Forwards to the five-table DAL member.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5);
        }
        /// <summary>
        /// Five-table form with expression ordering over TResult.
        /// </summary>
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
            string tableNameForT5 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
        {
            // Same guard-then-forward step.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5);
        }
        /// <summary>
        /// Six-table form with string ordering. Table overrides run tableNameForT through
        /// tableNameForT6.
        /// </summary>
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
            string tableNameForT6 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
        {
            // Forwards to the six-table DAL member.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6);
        }
        /// <summary>
        /// Six-table form with expression ordering. asc is positional and required, just as in the
        /// smaller overloads.
        /// </summary>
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
            string tableNameForT6 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
        {
            // Same guard-then-forward step.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6);
        }
        /// <summary>
        /// Seven-table form with string ordering.
        /// </summary>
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
            string tableNameForT7 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
        {
            // Forwards to the seven-table DAL member.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7);
        }
        /// <summary>
        /// Seven-table form with expression ordering over TResult.
        /// </summary>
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
            string tableNameForT7 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
        {
            // Same guard-then-forward step.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7);
        }
        /// <summary>
        /// Eight-table form with string ordering.
        /// </summary>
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
            string tableNameForT8 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
        {
            // Forwards to the eight-table DAL member with its eight table overrides.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8);
        }
        /// <summary>
        /// Eight-table form with expression ordering.
        /// </summary>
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
            string tableNameForT8 = null
        )
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
        {
            // Same guard-then-forward step.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8);
        }
        /// <summary>
        /// Nine tables is the largest join shape this class offers. A query over more tables has to
        /// go through SqlQueryList or SqlDataTable with raw SQL instead.
        /// </summary>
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
            string tableNameForT9 = null
        )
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
            // Forwards to the nine-table DAL member.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByFileds, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8, tableNameForT9);
        }
        /// <summary>
        /// Nine-table form with expression ordering over the projected TResult.
        /// </summary>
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
            string tableNameForT9 = null
        )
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
            // Last of the join overloads. Like the others, it adds nothing but the guard.
            CheckDAL();
            return baseDal.QueryMuch(joinExpression, selectExpression, whereLambda, orderByExpress, asc, tableNameForT, tableNameForT2, tableNameForT3, tableNameForT4, tableNameForT5, tableNameForT6, tableNameForT7, tableNameForT8, tableNameForT9);
        }


        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <typeparam name="TResult">自定义结果类</typeparam>
        /// <param name="expression">实体列与自定义结果类的对应关系（建议直接使用分布类处理）</param>
        /// <param name="whereLambda">条件表达式</param>
        /// <param name="orderByFields">动态排序表达式：例:UserName asc,Email desc</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            // Projects matching rows into TResult and returns one result. orderByFields is raw
            // ordering text and decides which row comes first when several match.
            CheckDAL();
            return baseDal.QueryCustomFirst(expression, whereLambda, orderByFields, tableName);
        }
        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <typeparam name="TResult">自定义结果类</typeparam>
        /// <param name="expression">实体列与自定义结果类的对应关系（建议直接使用分布类处理）</param>
        /// <param name="whereLambda">条件表达式</param>
        /// <param name="Asc">排序输入()</param>
        /// <param name="orderByExpressoin">排序列</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression,
                Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            // orderByFields in the other overload has no default, so a call with only expression
            // and whereLambda binds here, with Asc set to true and orderByExpressoin left null.
            CheckDAL();
            return baseDal.QueryCustomFirst(expression, whereLambda, Asc, orderByExpressoin, tableName);
        }

        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields"></param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null)
        {
            // List counterpart of the string-ordered QueryCustomFirst. It returns every projected
            // row that matches instead of the first one.
            CheckDAL();
            return baseDal.QueryCustomList(expression, whereLambda, orderByFields, tableName);
        }
        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="Asc"></param>
        /// <param name="orderByExpressoin"></param>
        /// <returns></returns>
        public List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression,
                Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null)
        {
            // List counterpart of the expression-ordered QueryCustomFirst. A call giving just the
            // projection and filter binds here for the same reason.
            CheckDAL();
            return baseDal.QueryCustomList(expression, whereLambda, Asc, orderByExpressoin, tableName);
        }

        /// <summary>
        /// 查询（动态排序）
        /// </summary>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null)
        {
            // All three parameters default to null, so QueryList() with no arguments binds here
            // and forwards three nulls. What a null filter or order means is up to the DAL.
            CheckDAL();
            return baseDal.QueryList(whereLambda, orderByFields, tableName);
        }
        /// <summary>
        /// 查询（动态排序和返回记录数）
        /// </summary>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null)
        {
            // Passing an int as the third argument selects this overload. topCount limits how many
            // rows come back after the string ordering is applied.
            CheckDAL();
            return baseDal.QueryList(whereLambda, orderByFields, topCount, tableName);
        }
        /// <summary>
        /// 查询（OrmLite扩展）
        /// </summary>
        /// <param name="whereLambda">Lambda表达式</param>
        /// <param name="orderByExpressoin">排序属性</param>
        /// <param name="Asc">排序方式：升序或降序</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc = true, string tableName = null)
        {
            // Ordering by an expression over TEntity. Asc defaults to true, so QueryList(where, x
            // => x.Field) sorts ascending.
            CheckDAL();
            return baseDal.QueryList(whereLambda, orderByExpressoin, Asc,  tableName);
        }
        /// <summary>
        /// 查询（OrmLite扩展）
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="topCount">想返回的记录数</param>
        /// <returns></returns>
        public List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int topCount, string tableName = null)
        {
            // Expression ordering with a row limit. Here Asc has no default because topCount
            // follows it positionally.
            CheckDAL();
            return baseDal.QueryList(whereLambda, orderByExpressoin, Asc, topCount, tableName);
        }
        #region 分页

        #region sqlsugar分页
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="strOrderByFileds">"Company desc,AddTime desc"</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // pageIndex and pageSize are forwarded unchecked, so zero or negative values reach the
            // DAL as they are. strOrderByFileds is raw ordering text, as in the example shown in
            // the doc.
            CheckDAL();
            return baseDal.QueryPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
        }
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="strOrderByFileds">"Company desc,AddTime desc"</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="totalCount">总记录数</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // totalCount and totalPages are out values assigned by the DAL and handed back
            // untouched. This layer does not recompute totalPages from totalCount and pageSize.
            CheckDAL();
            return baseDal.QueryPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, out totalPages, tableName);
        }
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="Asc">true升 false降</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // Expression-ordered page query without totals. Asc comes before the page numbers and
            // has no default.
            CheckDAL();
            return baseDal.QueryPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
        }
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="Asc">true升 false降</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="totalCount">总记录数</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Expression-ordered page query that also returns the DAL's totalCount and totalPages
            // through out parameters.
            CheckDAL();
            return baseDal.QueryPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out totalCount, out totalPages, tableName);
        }
        #endregion

        #region 分页
        /// <summary>
        /// 分页查询--缺点：会锁表，数据库的numbers表的查询优化只能在where语句中对实体中包含的列进行查询，不能对实体中不包含的别名进行查询而变慢,首次执行速度慢，第二次执行速度非常快
        /// </summary>
        /// <param name="whereLambda">please input   Expression<Fun,bool>></param>
        /// <param name="strOrderByFileds">table.Id desc,table.Name desc </param>
        /// <param name="pageIndex">1</param>
        /// <param name="pageSize">30</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // Alternative paging family that goes through the DAL's QueryOffsetPageList instead of
            // QueryPageList. The arguments match the sqlsugar paging overload with the same shape.
            CheckDAL();
            return baseDal.QueryOffsetPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
        }
        /// <summary>
        ///  分页查询--缺点：会锁表，数据库的numbers表的查询优化只能在where语句中对实体中包含的列进行查询，不能对实体中不包含的别名进行查询而变慢,首次执行速度慢，第二次执行速度非常快
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="strOrderByFileds"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, string tableName = null)
        {
            // Gives back only totalCount; unlike QueryPageList, this family has no totalPages out
            // parameter.
            CheckDAL();
            return baseDal.QueryOffsetPageList(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, tableName);
        }
        /// <summary>
        ///  分页查询--缺点：会锁表，数据库的numbers表的查询优化只能在where语句中对实体中包含的列进行查询，不能对实体中不包含的别名进行查询而变慢,首次执行速度慢，第二次执行速度非常快
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // Offset paging ordered by an expression, with Asc as the direction flag.
            CheckDAL();
            return baseDal.QueryOffsetPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
        }
        /// <summary>
        ///  分页查询--缺点：会锁表，数据库的numbers表的查询优化只能在where语句中对实体中包含的列进行查询，不能对实体中不包含的别名进行查询而变慢,首次执行速度慢，第二次执行速度非常快
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, string tableName = null)
        {
            // Offset paging ordered by an expression, returning totalCount from the DAL.
            CheckDAL();
            return baseDal.QueryOffsetPageList(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out totalCount, tableName);
        }
        #endregion
        #endregion

        #region DataSet

        #region DataTable
        /// <summary>
        ///  查询DataTable（动态排序）
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="strOrderByFileds"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null)
        {
            // Every parameter is optional, so QueryDataTable() forwards three nulls. Rows come
            // back as an untyped DataTable instead of TEntity objects.
            CheckDAL();
            return baseDal.QueryDataTable(whereLambda, strOrderByFileds, tableName);
        }
        /// <summary>
        /// sqlsugar表达式查询OrmLite基类方法实现
        /// </summary>
        /// <param name="whereLambda">条件表达式</param>
        /// <param name="Asc">排序模式</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <returns>sqlsugar基类方法（实体）</returns>
        public DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, string tableName = null)
        {
            // DataTable form ordered by expression. Asc is required here, unlike in QueryList's
            // matching overload.
            CheckDAL();
            return baseDal.QueryDataTable(whereLambda, orderByExpressoin, Asc, tableName);
        }
        /// <summary>
        /// EF分页查询
        /// </summary>
        /// <param name="whereLambda">please input   Expression<Fun,bool>></param>
        /// <param name="strOrderByFileds">table.Id desc,table.Name desc </param>
        /// <param name="pageIndex">1</param>
        /// <param name="pageSize">30</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null)
        {
            // DataTable version of string-ordered paging. Page arguments are forwarded unchecked,
            // as with QueryPageList.
            CheckDAL();
            return baseDal.QueryPageDataTable(whereLambda, strOrderByFileds, pageIndex, pageSize, tableName);
        }
        /// <summary>
        /// EF分页查询
        /// </summary>
        /// <param name="whereLambda">please input   Expression<Fun,bool>></param>
        /// <param name="strOrderByFileds">table.Id desc,table.Name desc </param>
        /// <param name="pageIndex">1</param>
        /// <param name="pageSize">30</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // Also returns totalCount and totalPages through out parameters assigned by the DAL.
            CheckDAL();
            return baseDal.QueryPageDataTable(whereLambda, strOrderByFileds, pageIndex, pageSize, out totalCount, out totalPages, tableName);
        }
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="Asc">true升 false降</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null)
        {
            // DataTable paging ordered by an expression over TEntity.
            CheckDAL();
            return baseDal.QueryPageDataTable(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, tableName);
        }
        /// <summary>
        /// sqlsugar分页查询
        /// </summary>
        /// <param name="whereLambda">where表达式（无则null）</param>
        /// <param name="Asc">true升 false降</param>
        /// <param name="orderByExpressoin">排序字段</param>
        /// <param name="pageIndex">页码（1开始）</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="totalCount">总记录数</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="tableName">指定表名</param>
        /// <returns></returns>
        public DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null)
        {
            // DataTable paging ordered by an expression, with both totals returned through out
            // parameters.
            CheckDAL();
            return baseDal.QueryPageDataTable(whereLambda, orderByExpressoin, Asc, pageIndex, pageSize, out totalCount, out totalPages, tableName);
        }
        #endregion

        #endregion

        #region IQueryable

        /// <summary>
        /// OrmLite扩展性ExecuteMapper，取出DataTable，然后调用自定义Action<Entity,DataRow>委托处理
        /// </summary>
        /// <param name="mapperAction">自定义Action<Entity,DataRow>委托处理(如果传入null表示默认)</param>
        /// <param name="whereLambda">条件</param>
        /// <param name="tableName">自定义表名</param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            // mapperAction is an Action<TEntity> forwarded to the DAL together with the filter and
            // table name. The doc allows null for default handling.
            CheckDAL();
            return baseDal.QueryMapperSimple(mapperAction, whereLambda, tableName);
        }
        /// <summary>
        /// OrmLite扩展性ExecuteMapper，取出DataTable，然后调用自定义Action<Entity,DataRow>委托处理
        /// </summary>
        /// <param name="mapperAction">自定义Action<Entity,DataRow>委托处理(如果传入null表示默认)</param>
        /// <param name="whereLambda">条件</param>
        /// <param name="orderbyExpression">排序</param>
        /// <param name="ASC">升降</param>
        /// <param name="tableName">自定义表名</param>
        /// <returns></returns>
        public List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null)
        {
            // Same mapping hook, plus an ordering expression. ASC defaults to true.
            CheckDAL();
            return baseDal.QueryMapperSimple(mapperAction, whereLambda, orderbyExpression, ASC, tableName);
        }
        #endregion 

        #region 存储过程

        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">存储过程名</param>
        /// <param name="parameters">参数</param>
        /// <returns>返回DataSet,默认表名Table1开始</returns>
        public DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters)
        {
            // Passing SugarParameter values, or a SugarParameter[] array, binds this params
            // overload. Calling it with only a procedure name passes an empty array.
            CheckDAL();
            return baseDal.QueryProcedureDataSet(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">procedureName</param>
        /// <param name="parameters">new SugarParameter[]{ SugarParameter("@companyId",compayId)} </param>
        /// <returns>返回DataSet,默认表名Table1开始</returns>
        public DataSet QueryProcedureDataSet(string procedureName, object parameters)
        {
            // An anonymous object such as new { companyId = 1 } binds this overload, because it is
            // not a SugarParameter and only the object parameter accepts it.
            CheckDAL();
            return baseDal.QueryProcedureDataSet(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">存储过程名</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters)
        {
            // Same binding rule as QueryProcedureDataSet, returning one DataTable instead of a
            // DataSet.
            CheckDAL();
            return baseDal.QueryProcedureDataTable(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">procedureName</param>
        /// <param name="parameters">new SugarParameter[]{ SugarParameter("@companyId",compayId)} </param>
        /// <returns></returns>
        public DataTable QueryProcedureDataTable(string procedureName, object parameters)
        {
            // Object-parameter form of the DataTable procedure call.
            CheckDAL();
            return baseDal.QueryProcedureDataTable(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">存储过程名</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters)
        {
            // Maps the procedure's result to TEntity rows. Parameters given as SugarParameter
            // instances bind here.
            CheckDAL();
            return baseDal.QueryProcedureList(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">procedureName</param>
        /// <param name="parameters">new SugarParameter[]{ SugarParameter("@companyId",compayId)} </param>
        /// <returns></returns>
        public List<TEntity> QueryProcedureList(string procedureName, object parameters)
        {
            // Object-parameter form of the entity-list procedure call.
            CheckDAL();
            return baseDal.QueryProcedureList(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">存储过程名</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters)
        {
            // Returns the single value as object, so the caller casts it to the expected type.
            CheckDAL();
            return baseDal.QueryProcedureScalar(procedureName, parameters);
        }
        /// <summary>
        /// 使用Procedure查询
        /// </summary>
        /// <param name="procedureName">procedureName</param>
        /// <param name="parameters">new SugarParameter[]{ SugarParameter("@companyId",compayId)} </param>
        /// <returns></returns>
        public object QueryProcedureScalar(string procedureName, object parameters)
        {
            // Object-parameter form of the scalar procedure call.
            CheckDAL();
            return baseDal.QueryProcedureScalar(procedureName, parameters);
        }

        #endregion 

        #region other

        #region partitionby

        /// <summary>
        ///  分区查询
        /// </summary>
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpression"></param>
        /// <param name="ASC"></param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // groupByLambda picks the partition columns, and the order expression with ASC sets
            // the sort. The results come back as TEntity rows, not groups.
            CheckDAL();
            return baseDal.PartitionBy(groupByLambda, whereLambda, orderByExpression, ASC, tableName);
        }
        /// <summary>
        /// 分区查询
        /// </summary>
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        public List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null)
        {
            // String-ordered partition query. orderByFileds and tableName both default to null.
            CheckDAL();
            return baseDal.PartitionBy(groupByLambda, whereLambda, orderByFileds, tableName);
        }

        #endregion

        #region groupby
        /// <summary>
        /// 分组查询
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpression"></param>
        /// <param name="ASC"></param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // expression projects each group into TResult and groupByLambda sets the grouping
            // keys. Sorting works on the projected TResult, not on TEntity.
            CheckDAL();
            return baseDal.GroupBy(expression, groupByLambda, whereLambda, orderByExpression, ASC, tableName);
        }
        /// <summary>
        /// 分组查询
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByString"></param>
        /// <returns></returns>
        public List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, string orderByString = null, string tableName = null)
        {
            // String-ordered grouping. orderByString defaults to null and is forwarded as is.
            CheckDAL();
            return baseDal.GroupBy(expression, groupByLambda, whereLambda, orderByString, tableName);
        }

        /// <summary>
        /// 根据条件返回实体String
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpression"></param>
        /// <param name="ASC"></param>
        /// <returns></returns>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null)
        {
            // Returns the matching rows serialised as a single string. No type information comes
            // back with it.
            CheckDAL();
            return baseDal.QueryJson(whereLambda, orderByExpression, ASC, tableName);
        }

        /// <summary>
        /// String-ordered form of QueryJson. Both the ordering and the table name default to null.
        /// </summary>
        public string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.QueryJson(whereLambda, orderByFields, tableName);
        }

        #endregion

        #region other

        /// <summary>
        /// 取前多少条
        /// </summary>
        /// <param name="whereLambda">条件表达式</param>
        /// <param name="num">取几条</param>
        /// <param name="orderByLambda">排序表达式</param>
        /// <param name="type">排序类型</param>
        /// <returns>实体列表</returns>
        public List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
        {
            // num is forwarded without a range check. The order defaults to no expression with
            // OrderByType.Asc, the SqlSugar ordering enum.
            CheckDAL();
            return baseDal.Top(whereLambda, num, orderByLambda, type, tableName);
        }

        /// <summary>
        /// Takes only a filter and a table name, with no ordering. Any check that exactly one row
        /// matches is done, or not, by the DAL.
        /// </summary>
        public TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            CheckDAL();
            return baseDal.Single(whereLambda, tableName);
        }

        /// <summary>
        /// Like Top with a count of one, but returns a single TEntity. Without orderByLambda, which
        /// row counts as first is left to the DAL and the database.
        /// </summary>
        public TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null)
        {
            CheckDAL();
            return baseDal.First(whereLambda, orderByLambda, type, tableName);
        }

        /// <summary>
        /// Returns a bool instead of loading rows, which makes it the cheaper choice when only
        /// existence matters.
        /// </summary>
        public bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null)
        {
            CheckDAL();
            return baseDal.Any(whereLambda, tableName);
        }

        /// <summary>
        /// expression selects the value to add up and is typed as TResult, so the result type
        /// follows the projected member. A null whereLambda is forwarded as null.
        /// </summary>
        public TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.Sum(expression, whereLambda, tableName);
        }

        /// <summary>
        /// Same shape as Sum: a projection, an optional filter and an optional table, all forwarded
        /// unchanged.
        /// </summary>
        public TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.Max(expression, whereLambda, tableName);
        }

        /// <summary>
        /// Same shape as Max, returning the smallest projected value reported by the DAL.
        /// </summary>
        public TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.Min(expression, whereLambda, tableName);
        }

        /// <summary>
        /// Returns TResult, so the average is typed like the projected member rather than as a
        /// fixed double.
        /// </summary>
        public TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.Avg(expression, whereLambda, tableName);
        }

        /// <summary>
        /// Both parameters are optional, so Count() forwards a null filter and a null table name.
        /// </summary>
        public int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null)
        {
            CheckDAL();
            return baseDal.Count(whereLambda, tableName);
        }

        /// <summary>
        /// 联合查询
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        public List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables)
        {
            // Combines the given SqlSugar queryables of TEntity. With no arguments, an empty array
            // is passed.
            CheckDAL();
            return baseDal.Union(queryables);
        }

        /// <summary>
        /// Takes queryables of object yet still returns List&lt;TEntity&gt;, so the combined rows
        /// must fit TEntity.
        /// </summary>
        public List<TEntity> Union(params ISugarQueryable<object>[] queryables)
        {
            CheckDAL();
            return baseDal.Union(queryables);
        }

        /// <summary>
        /// TEntity-typed overload of UnionALL, forwarded like its Union counterpart.
        /// </summary>
        public List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables)
        {
            CheckDAL();
            return baseDal.UnionALL(queryables);
        }

        /// <summary>
        /// Object-typed overload of UnionALL, again returning List&lt;TEntity&gt;.
        /// </summary>
        public List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables)
        {
            CheckDAL();
            return baseDal.UnionALL(queryables);
        }

        #endregion

        #region sql

        /// <summary>
        /// The SQL text is executed as given, with values supplied as SugarParameter items. Rows
        /// are mapped to the caller's T, which need not be TEntity.
        /// </summary>
        public List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters)
        {
            CheckDAL();
            return baseDal.SqlQueryList<T>(sql, parameters);
        }

        /// <summary>
        /// SqlQueryList泛型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters">new {sss=1,ddd="234}</param>
        /// <returns></returns>
        public List<T> SqlQueryList<T>(string sql, object parameters = null)
        {
            // Object-parameter form, taking an anonymous object whose property names match the
            // parameter names in the SQL.
            CheckDAL();
            return baseDal.SqlQueryList<T>(sql, parameters);
        }

        /// <summary>
        /// DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, params SugarParameter[] parameters)
        {
            // Same SQL and parameter rules as SqlQueryList, but the result is an untyped
            // DataTable.
            CheckDAL();
            return baseDal.SqlDataTable(sql, parameters);
        }

        /// <summary>
        /// DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable SqlDataTable(string sql, object parameters = null)
        {
            // Object-parameter form of SqlDataTable. parameters defaults to null for SQL without
            // placeholders.
            CheckDAL();
            return baseDal.SqlDataTable(sql, parameters);
        }
        /// <summary>
        /// 单值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object SqlScalar(string sql, params SugarParameter[] parameters)
        {
            // Returns the query's single value as object. The caller casts it to the type it
            // expects.
            CheckDAL();
            return baseDal.SqlScalar(sql, parameters);
        }
        /// <summary>
        /// 单值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object SqlScalar(string sql, object parameters = null)
        {
            // Object-parameter form of SqlScalar.
            CheckDAL();
            return baseDal.SqlScalar(sql, parameters);
        }
        /// <summary>
        /// SQL执行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">new {sss=1,ddd="234}</param>
        /// <returns></returns>
        public int SqlExcute(string sql, params SugarParameter[] parameters)
        {
            // Runs a non-query statement and returns the DAL's int result, typically an
            // affected-row count.
            CheckDAL();
            return baseDal.SqlExcute(sql, parameters);
        }
        /// <summary>
        /// SQL执行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">new {sss=1,ddd="234}</param>
        /// <returns></returns>
        public int SqlExcute(string sql, object parameters = null)
        {
            // Object-parameter form of SqlExcute, taking an anonymous object whose property names
            // match the parameter names in the SQL.
            CheckDAL();
            return baseDal.SqlExcute(sql, parameters);
        }

        #endregion

        /// <summary>
        /// 批量插入DataTable
        /// 问题：如果实体主键和数据表主键不一样，则拆入数据表主键重复
        /// 问题：如果实体属性在数据表没有也会报错
        /// 特别注意DataTable的列名需要输入数据表的字段名而不是实体字段名
        /// 如果你希望两者不一样可以用Automap AddCustomMap特性等进行字段映射
        /// </summary>
        /// <param name="tables">DataTable仅取第一个</param>
        /// <returns>成功返回Count,失败返回0</returns>
        public bool BatchInsert(out string retMsg, params DataTable[] tables)
        {
            // retMsg is an out value assigned by the DAL and returned untouched. Calling with only
            // the out argument passes an empty DataTable array.
            CheckDAL();
            return baseDal.BatchInsert(out retMsg, tables);
        }

        /// <summary>
        /// SqlSugranBulkCopy
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        public bool BatchInsert(out string retMsg, List<TEntity> entities, string tableName = null)
        {
            // A List<TEntity> argument binds this overload rather than the DataTable one.
            // tableName defaults to null, and retMsg again comes from the DAL.
            CheckDAL();
            return baseDal.BatchInsert(out retMsg, entities, tableName);
        }


        /// <summary>
        /// AutoMap
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, string> GetColumnNameAlias()
        {
            // Virtual, so a subclass can return its own column-to-alias map in place of the DAL's.
            // An override that skips CheckDAL also skips the Init requirement.
            CheckDAL();
            return baseDal.GetColumnNameAlias();
        }

        #endregion

        #endregion

        #endregion
    }
}
