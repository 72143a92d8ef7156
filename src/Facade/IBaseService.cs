using SqlSugar;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System;

namespace Ping.EntityFramework.SugarData.Facade
{
    /// <summary>
    /// 面板基础服务接口
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public interface IBaseService<TEntity>
    {
        #region 事务

        /// <summary>
        /// [已弃用] 开启事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        void BeginTran();
        /// <summary>
        ///  [已弃用]  提交事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        void CommitTran();
        /// <summary>
        ///  [已弃用]  回滚事务
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代")]
        void RollbackTran();
        #endregion

        /// <summary>
        /// 切换数据库（可以开启多个多库）
        /// </summary>
        /// <param name="id"></param>
        void ChangeDataBase(object id);
        #region 表

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        bool AddColumn(string tableName, DbColumnInfo column);
        /// <summary>
        /// 添加主键
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        bool AddPrimaryKey(string tableName, string columnName);
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="fullFileName"></param>
        /// <returns></returns>
        bool BackupDataBase(string databaseName, string fullFileName);
        /// <summary>
        /// 备份表
        /// </summary>
        /// <param name="oldTableName"></param>
        /// <param name="newTableName"></param>
        /// <param name="maxBackupDataRows"></param>
        /// <returns></returns>
        bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = int.MaxValue);
        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <param name="isCreatePrimaryKey"></param>
        /// <returns></returns>
        bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true);
        /// <summary>
        /// 删除列 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        bool DropColumn(string tableName, string columnName);
        /// <summary>
        /// DropConstraint（删除数据库表中的约束）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="constraintName"></param>
        /// <returns></returns>
        bool DropConstraint(string tableName, string constraintName);
        /// <summary>
        /// DropTable（删除表）
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool DropTable(string tableName);
        /// <summary>
        /// 获取列配置信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="isCache"></param>
        /// <returns></returns>
        List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true);
        /// <summary>
        /// 获得自增列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<string> GetIsIdentities(string tableName);
        /// <summary>
        /// 获得主键-支持多主键
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<string> GetPrimaries(string tableName);
        /// <summary>
        /// 获取表配置信息
        /// </summary>
        /// <param name="isCache"></param>
        /// <returns></returns>
        List<DbTableInfo> GetTableInfoList(bool isCache = true);
        /// <summary>
        /// 获取视图配置信息
        /// </summary>
        /// <param name="isCache"></param>
        /// <returns></returns>
        List<DbTableInfo> GetViewInfoList(bool isCache = true);
        /// <summary>
        /// 是否存在字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        bool IsAnyColumn(string tableName, string column);
        /// <summary>
        /// IsAnyConstraint
        /// </summary>
        /// <param name="constraintName"></param>
        /// <returns></returns>
        bool IsAnyConstraint(string constraintName);
        /// <summary>
        /// IsAnySystemTablePermissions
        /// </summary>
        /// <returns></returns>
        bool IsAnySystemTablePermissions();
        /// <summary>
        /// 表或视图是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="isCache"></param>
        /// <returns></returns>
        bool IsAnyTable(string tableName, bool isCache = true);
        /// <summary>
        /// 是否为自增列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        bool IsIdentity(string tableName, string column);
        /// <summary>
        /// bool IsPrimaryKey（是否存在主键）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        bool IsPrimaryKey(string tableName, string column);
        /// <summary>
        /// RenameColumn（列重命名）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="oldColumnName"></param>
        /// <param name="newColumnName"></param>
        /// <returns></returns>
        bool RenameColumn(string tableName, string oldColumnName, string newColumnName);
        /// <summary>
        /// TruncateTable（清空表）
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool TruncateTable(string tableName);
        /// <summary>
        /// UpdateColumn（修改列）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        bool UpdateColumn(string tableName, DbColumnInfo column);

        #endregion
        /// <summary>
        /// 获取服务器时间 
        /// </summary>
        /// <returns></returns>
        DateTime GetDataBaseTime();

        #region Add插入
        /// <summary>
        /// 添加单实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int AddEntity(TEntity entity, bool log = false, string tableName = null);

        /// <summary>
        /// 添加实体集合
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int AddEntity(List<TEntity> entities, string tableName = null);

        /// <summary>
        ///  添加字典
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int AddEntity(Dictionary<string, object> keyValues, string tableName);

        /// <summary>
        /// 添加并返回当前实体对象
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null);

        /// <summary>
        /// 添加并返回自增标识列ID
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null);
        #endregion
        #region 修改
        /// <summary>
        /// 通过主键修改单个实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="columns">为实体指定更新列，在使用columnsForUpdate时为false时，若不指定column则更新所有列</param>
        /// <param name="columnsForUpdate">是否忽略更新列 true忽略，false更新</param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Update(TEntity entity, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, bool log = false, string tableName = null);

        /// <summary>
        /// 通过主键修改单个实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="columnsForUpdate">是否忽略更新列 true忽略，false更新</param>
        /// <param name="columns">为实体指定更新列，在使用columnsForUpdate时为false时，若不指定column则更新所有列</param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns);

        /// <summary>
        /// 通过主键修改实体集合
        /// </summary>
        /// <param name="entitys"></param>
        /// <param name="columns">为实体指定更新列，在使用columnsForUpdate时为false时，若不指定column则更新所有列</param> 
        /// <param name="columnsForUpdate">是否忽略更新列 true忽略，false更新</param> 
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null);

        /// <summary>
        /// 通过条件修改实体
        /// <para>Update(it=>new Student(){Name="jack"});</para>
        /// </summary>
        /// <param name="update"></param>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null);

        /// <summary>
        /// 通过字典修改实体集合
        /// </summary>
        /// <param name="keyValues"></param>
        /// <param name="tableName"></param>
        /// <param name="whereColumns"></param>
        /// <returns></returns>
        int Update(Dictionary<string, object> keyValues, string tableName, string[] whereColumns);
        #endregion
        #region 插入或更新
        /// <summary>
        /// 添加或者更新
        /// </summary>
        /// <param name="entities">添加或者更新的实体</param>
        /// <param name="insertIgnoreColumns">忽略插入的列</param>
        /// <param name="updateColumns">修改指定列，在使用columnsForUpdate时为false时，若不指定column则更新所有列</param>
        /// <param name="columnsForUpdate">是否忽略更新列 true忽略，false更新</param>
        /// <param name="whereColumns">where主键或条件列 为Null则使用Id</param>
        /// <param name="tableName"></param>
        /// <returns>返回值为添加+修改的总数量</returns>
        int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, object>> insertIgnoreColumns = null, Expression<Func<TEntity, object>> updateColumns = null, bool columnsForUpdate = true, Expression<Func<TEntity, object>> whereColumns = null, string tableName = null);
        #endregion
        #region 删除
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Delete(TEntity entity, bool log = false, string tableName = null);

        /// <summary>
        ///  删除实体集合
        /// </summary>
        /// <param name="entites"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Delete(List<TEntity> entites, bool log = false, string tableName = null);

        /// <summary>
        /// 删除符合条件的实体
        /// </summary>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null);

        /// <summary>
        /// 根据Sql删除
        /// </summary>
        /// <param name="where"></param>
        /// <param name="log"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        int Delete(string where, bool log = false, string tableName = null);
        #endregion

        #region 查询实体（Queryable）

        #region 关联查询

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null) where T : class, new() where T2 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null) where T : class, new() where T2 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <typeparam name="T3"></typeparam>
        /// <typeparam name="T4"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="joinExpression"></param>
        /// <param name="selectExpression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new();

        /// <summary>
        ///  查询实体集合（关联查询）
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
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
            where T9 : class, new();

        /// <summary>
        /// 查询实体集合（关联查询）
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
        /// <param name="orderByExpress"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpress, bool asc, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null)
            where T : class, new()
            where T2 : class, new()
            where T3 : class, new()
            where T4 : class, new()
            where T5 : class, new()
            where T6 : class, new()
            where T7 : class, new()
            where T8 : class, new()
            where T9 : class, new();

        #endregion

        #region 自定义结果集查询
        /// <summary>
        /// 自定义结果集查询单实体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields">排序表达式 示例为：OrderName ASC,Age DESC</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null);

        /// <summary>
        /// 自定义结果集查询单实体
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="Asc"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null);

        /// <summary>
        /// 自定义结果集查询实体集合
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields">排序表达式 示例为：OrderName ASC,Age DESC</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null);

        /// <summary>
        /// 自定义结果集查询实体集合
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="whereLambda"></param>
        /// <param name="Asc"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TResult> QueryCustomList<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null);

        #endregion

        #region 简易Queryable

        /// <summary>
        /// 查询全部实体集合
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null);

        /// <summary>
        /// 查询全部实体集合
        /// </summary> 
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc = true, string tableName = null);

        /// <summary>
        /// 获取限制条数的实体集合
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="orderByFields">排序表达式 示例为：OrderName ASC,Age DESC</param>
        /// <param name="topCount">限制条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null);

        /// <summary>
        /// 获取限制条数的实体集合
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="topCount"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int topCount, string tableName = null);

        /// <summary>
        /// 分页查询实体集合
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);

        /// <summary>
        /// 分页查询实体集合
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="totalCount">返回总条数</param>
        /// <param name="totalPages">返回总页数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);

        /// <summary>
        /// 分页查询实体集合
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null);

        /// <summary>
        /// 分页查询实体集合
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalCount"></param>
        /// <param name="totalPages"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);



        /// <summary>
        /// 偏移分页查询实体集合（支持符合排序 不分页查询count 更适合大数据）性能会强20倍左右
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);


        /// <summary>
        /// 偏移分页查询实体集合（支持符合排序 不分页查询count 更适合大数据）性能会强20倍左右
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="totalCount">返回总条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, string tableName = null);
        /// <summary>
        ///  偏移分页查询实体集合（支持符合排序 不分页查询count 更适合大数据 性能会强20倍左右）
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null);


        /// <summary>
        /// 偏移分页查询实体集合（支持符合排序 不分页查询count 更适合大数据）性能会强很多
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="totalCount">返回总条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, string tableName = null);


        /// <summary> 
        /// 查询Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null);

        /// <summary>
        ///  查询Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="orderByExpressoin"></param>
        /// <param name="Asc"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, string tableName = null);
         
        /// <summary>
        /// 查询分页Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);

        /// <summary>
        /// 查询分页Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="strOrderByFileds">支持多字段排序 "Id desc,Date asc"</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="totalCount">返回总条数</param>
        /// <param name="totalPages">返回总页数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);

        /// <summary>
        /// 查询分页Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="orderByExpressoin">排序</param>
        /// <param name="Asc">排序</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, string tableName = null);

        /// <summary>
        /// 查询分页Datatable
        /// </summary>
        /// <param name="whereLambda">表达式</param>
        /// <param name="orderByExpressoin">排序</param>
        /// <param name="Asc">排序</param>
        /// <param name="pageIndex">当前页面索引(索引0开始) 需要自行判断页码好大于总页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="totalCount">返回总条数</param>
        /// <param name="totalPages">返回总页数</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);

        #endregion

        #region MapperTo映射

        /// <summary>
        /// 查询实体集合(简易的MapperTo Func<TEntity, TEntity> 
        /// </summary>
        /// <param name="mapperAction">MapperTo委托</param> 
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

        /// <summary>
        /// 查询实体集合(简易的MapperTo Func<TEntity, TEntity> 
        /// </summary>
        /// <param name="mapperAction"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderbyExpression"></param>
        /// <param name="ASC"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null);

        #endregion
        #region 存储过程

        /// <summary>
        /// 查询多结果集 参考
        /// var ds = UnitOfWork.Db.Queryable<StudentDtoMapper>().AS("student").AddQueryView((studentSql, studentParameters, studentView) =>
        /// {
        ///     return new
        ///     {
        ///         Id = studentView.Id,
        ///         Name = studentView.Name,
        ///         Student = studentView,
        ///     };
        /// }).AddQueryView((studentSql, studentParameters) =>
        /// {
        ///     studentSql.Append($"{studentSql.SqlWhere.Replace("[Id]", "[dss].[Id]")} order by dss.Id desc");
        ///     return studentSql.ToList<StudentDtoMapper>();
        /// }).ToDataSet();
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters);

        /// <summary>
        /// 查询多结果集 参考
        /// var ds = UnitOfWork.Db.Queryable<StudentDtoMapper>().AS("student").AddQueryView((studentSql, studentParameters, studentView) =>
        /// {
        ///     return new
        ///     {
        ///         Id = studentView.Id,
        ///         Name = studentView.Name,
        ///         Student = studentView,
        ///     };
        /// }).AddQueryView((studentSql, studentParameters) =>
        /// {
        ///     studentSql.Append($"{studentSql.SqlWhere.Replace("[Id]", "[dss].[Id]")} order by dss.Id desc");
        ///     return studentSql.ToList<StudentDtoMapper>();
        /// }).ToDataSet();
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataSet QueryProcedureDataSet(string procedureName, object parameters);

        /// <summary>
        /// 查询DataTable
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters);

        /// <summary>
        /// 查询DataTable
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataTable QueryProcedureDataTable(string procedureName, object parameters);

        /// <summary>
        /// 查询实体集合 参数必须与存储过程中的参数一模一样
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters);

        /// <summary>
        /// 查询实体集合 参数必须和实体属性一样
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        List<TEntity> QueryProcedureList(string procedureName, object parameters);

        /// <summary>
        /// 查询单个值
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters);

        /// <summary>
        /// 查询单个值
        /// </summary>
        /// <param name="procedureName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        object QueryProcedureScalar(string procedureName, object parameters);
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByExpression"></param>
        /// <param name="ASC"></param>
        /// <returns></returns>
        List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null);
        /// <summary>
        ///  var result2 = repository.PartitionBy(
        ///  it => new { it.ID, Number = SqlFunc.RowIif(UtilMethods.ToLower(it.Name) == "jack", 1, 0) },
        ///  it => it.ID == 1,
        ///  it => it.Number);
        /// </summary>
        /// <param name="groupByLambda"></param>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFileds"></param>
        /// <returns></returns>
        List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null);
        #endregion

        #region 聚合查询

        /// <summary>
        /// 分组查询
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="groupByLambda">GroupBy 表达式</param>
        /// <param name="whereLambda">Where 表达式</param>
        /// <param name="orderByExpression">排序表达式</param>
        /// <returns></returns>
        List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null);


        /// <summary>
        /// 分组查询
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="expression"></param>
        /// <param name="groupByLambda">GroupBy表达式</param>
        /// <param name="whereLambda">Where表达式 </param>
        /// <returns></returns>
        List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, object>> groupByLambda, Expression<Func<TEntity, bool>> whereLambda, string orderByString = null, string tableName = null);
        #endregion

        #region json查询
        /// <summary>
        /// 查询Json
        /// </summary>
        /// <param name="whereLambda">条件</param>
        /// <param name="orderByExpression">OrderBy表达式</param>
        /// <param name="ASC"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null);

        /// <summary>
        /// 查询Json
        /// </summary>
        /// <param name="whereLambda"></param>
        /// <param name="orderByFields"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null);
        #endregion

        #region 常用查询
        /// <summary>
        /// 获取最前面的几条记录
        /// </summary> 
        /// <param name="whereLambda"></param>
        /// <param name="num"></param>
        /// <param name="orderByLambda"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null);


        /// <summary>
        /// 查询单条数据，如果查询出来是多条则默认取消第一条
        /// </summary> 
        /// <param name="whereLambda">查询表达式</param> 
        /// <returns></returns>
        TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null);


        /// <summary>
        /// 查询单条数据，如果查询出来是多条则默认取消第一条
        /// </summary> 
        /// <param name="whereLambda">查询表达式</param> 
        /// <returns></returns>
        TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null);


        /// <summary>
        /// 判断某个实体是否存在
        /// </summary> 
        /// <param name="whereLambda">查询表达式</param>
        /// <returns></returns>
        bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null);



        /// <summary>
        /// 合计
        /// </summary>  
        /// <param name="expression">求和表达式</param> 
        /// <param name="whereLambda">条件</param> 
        /// <returns></returns>
        TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);



        /// <summary>
        /// 最大值
        /// </summary> 
        /// <param name="expression">求max表达式</param> 
        /// <param name="whereLambda">条件</param> 
        /// <returns></returns>
        TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);



        /// <summary>
        /// 最小值
        /// </summary> 
        /// <param name="expression">求min表达式</param> 
        ///<param name="whereLambda">条件</param> 
        /// <returns></returns>
        TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);


        /// <summary>
        /// 平均值
        /// </summary> 
        /// <param name="expression">求平均数表达式</param>
        /// <param name="whereLambda">条件</param>
        /// <returns></returns>
        TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);


        /// <summary>
        /// 记录统计
        /// </summary>
        /// <param name="whereLambda">条件表达式</param>
        /// <returns></returns>
        int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);


        #endregion

        #region 原生写法
        /// <summary>
        /// 合并结果集(相当于SQL中的 UNION 针对不同库表实体)
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables);

        /// <summary>
        /// 合并结果集(相当于SQL中的 UNION 针对不同实体库表一样结构)
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        List<TEntity> Union(params ISugarQueryable<object>[] queryables);

        /// <summary>
        /// 合并结果集(相当于SQL中的 UNION ALL 针对不同实体库表)
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables);

        /// <summary>
        /// 合并结果集(相当于SQL中的 UNION ALL 针对不同实体库表一样结构)
        /// </summary>
        /// <param name="queryables"></param>
        /// <returns></returns>
        List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables);
        #region Queryable
        /// <summary>
        /// 原生SQL查询集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns> 
        List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters);
        /// <summary>
        /// 原生SQL查询集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sql"></param>
        /// <param name="parameters">参数化查询 各数据库参数化符号不一样特别注意(目前仅支持MySql)用@而非:</param>
        /// <returns></returns>
        List<T> SqlQueryList<T>(string sql, object parameters = null);
        /// <summary>
        /// 原生SQL查询DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataTable SqlDataTable(string sql, params SugarParameter[] parameters);
        /// <summary>
        /// 原生SQL查询DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">参数化查询 各数据库参数化符号不一样特别注意(目前仅支持MySql)用@而非:</param>
        /// <returns></returns>
        DataTable SqlDataTable(string sql, object parameters = null);
        /// <summary>
        /// 原生SQL查询返回第一列的单个值
        /// </summary> 
        /// <param name="sql">原生方式</param> 
        /// <returns></returns>
        object SqlScalar(string sql, params SugarParameter[] parameters);
        /// <summary>
        /// 原生SQL查询返回第一列的单个值
        /// </summary> 
        /// <param name="sql">原生方式</param> 
        /// <param name="parameters">参数化查询 各数据库参数化符号不一样特别注意(目前仅支持MySql)用@而非:</param> 
        /// <returns></returns>
        object SqlScalar(string sql, object parameters = null);


        #endregion
        #region Excute
        /// <summary>
        /// 执行SQL (返回受影响行数)
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        int SqlExcute(string sql, params SugarParameter[] parameters);

        /// <summary>
        /// 执行SQL (返回受影响行数)
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters">参数化查询 各数据库参数化符号不一样特别注意(目前仅支持MySql)用@而非:</param>
        /// <returns></returns>
        int SqlExcute(string sql, object parameters = null);
        #endregion
        #endregion

        /// <summary>
        /// 批量写入
        /// </summary>
        /// <param name="tables"></param>
        /// <returns></returns>
        bool BatchInsert(out string retMsg, params DataTable[] tables);

        /// <summary>
        /// 批量写入
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        bool BatchInsert(out string retMsg, List<TEntity> entities, string tableName = null);


        #region 方便列头处理

        /// <summary>
        /// 属性和列头别名映射字典
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetColumnNameAlias();

        #endregion
        #endregion
    }
}
