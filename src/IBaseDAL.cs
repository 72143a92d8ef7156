/*
 * Declares the data-access contract for one entity type TEntity, built on SqlSugar types: schema
 * utilities, insert, update and delete, single- and multi-table queries, stored procedures, raw
 * SQL and batch insert. Most entity operations end with an optional tableName string, so each call
 * can override the table it uses. Most queries come in pairs, one ordered by a field string and
 * one by an order expression plus an ascending flag. Most write methods return an int, and several
 * take a log flag. The transaction trio is marked obsolete in favour of a unit-of-work context.
 */
using Ping.EntityFramework.Common;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq.Expressions;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// TEntity must be a reference type with a public parameterless constructor; every joined type
    /// in the QueryMuch overloads carries the same class, new() constraint.
    /// </summary>
    public interface IBaseDAL<TEntity> where TEntity : class, new()
    {

        /// <summary>
        /// Passing false to Obsolete makes any use produce a warning rather than an error, so
        /// existing callers still build; the message points them to a unit-of-work context created
        /// from the database context and finished with Commit. CommitTran and RollbackTran carry
        /// the same attribute and message.
        /// </summary>
        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代", false)]
        void BeginTran();

        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代", false)]
        void CommitTran();

        [Obsolete("已弃用，请使用工作单元using (var uw = DbContext.Context.Db.CreateContext<PingUnitOfWorkContext>()){逻辑处理;uw.Commit();}替代", false)]
        void RollbackTran();
  

        /// <summary>
        /// The id is typed object, so this contract does not fix whether it is a name, a key or an
        /// index; the implementation decides.
        /// </summary>
        void ChangeDataBase(object id);

		#region 工具方法
		/// <summary>
		/// None of the schema utilities from here to GetDataBaseTime takes TEntity; they work on
		/// table and column names passed as plain strings and mostly report the outcome as a bool.
		/// </summary>
		bool AddColumn(string tableName, DbColumnInfo column);

        bool AddPrimaryKey(string tableName, string columnName);

        bool BackupDataBase(string databaseName, string fullFileName);

        /// <summary>
        /// maxBackupDataRows defaults to Int32.MaxValue, the largest int, so a caller that omits it
        /// passes no smaller number.
        /// </summary>
        bool BackupTable(string oldTableName, string newTableName, int maxBackupDataRows = Int32.MaxValue);

        /// <summary>
        /// isCreatePrimaryKey defaults to true, so a caller must pass false explicitly to opt out
        /// of that step.
        /// </summary>
        bool CreateTable(string tableName, List<DbColumnInfo> columns, bool isCreatePrimaryKey = true);

        bool DropColumn(string tableName, string columnName);

        bool DropConstraint(string tableName, string constraintName);

        bool DropTable(string tableName);

        /// <summary>
        /// isCache defaults to true here and in GetTableInfoList, GetViewInfoList and IsAnyTable,
        /// so a caller that wants to bypass the cache must pass false.
        /// </summary>
        List<DbColumnInfo> GetColumnInfosByTableName(string tableName, bool isCache = true);

        /// <summary>
        /// Returns plain column names as strings, not DbColumnInfo objects; GetPrimaries has the
        /// same result shape.
        /// </summary>
        List<string> GetIsIdentities(string tableName);

        List<string> GetPrimaries(string tableName);

        List<DbTableInfo> GetTableInfoList(bool isCache = true);

        List<DbTableInfo> GetViewInfoList(bool isCache = true);

        bool IsAnyColumn(string tableName, string column);

        bool IsAnyConstraint(string constraintName);

        bool IsAnySystemTablePermissions();

        bool IsAnyTable(string tableName, bool isCache = true);

        bool IsIdentity(string tableName, string column);

        bool IsPrimaryKey(string tableName, string column);

        bool RenameColumn(string tableName, string oldColumnName, string newColumnName);

        bool TruncateTable(string tableName);

        bool UpdateColumn(string tableName, DbColumnInfo column);

        DateTime GetDataBaseTime();

		#endregion

		#region 数据体增删改
        //add
		int AddEntity(TEntity entity, bool log = false, string tableName = null);

		/// <summary>
		/// Unlike the single-entity overload, this list overload has no log parameter, so there is
		/// no way to request a log through it.
		/// </summary>
		int AddEntity(List<TEntity> entities, string tableName = null);

		/// <summary>
		/// Keys pair with column names in the same way as the dictionary Update below; tableName
		/// has no default here, so every call must name the target table.
		/// </summary>
		int AddEntity(Dictionary<string, object> keyValues, string tableName);

		/// <summary>
		/// Returns the entity itself rather than a count, so the caller gets an object back instead
		/// of a number.
		/// </summary>
		TEntity AddReturnEntity(TEntity entity, bool log = false, string tableName = null);

		/// <summary>
		/// The identity comes back as an int, so a key value beyond Int32.MaxValue cannot be
		/// carried by this signature.
		/// </summary>
		int AddReturnIdentity(TEntity entity, bool log = false, string tableName = null);

        //update
		int Update(TEntity entity, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, bool log = false, string tableName = null);

		/// <summary>
		/// The params array must be the last parameter, which is why columnsForUpdate, log and
		/// tableName come before it: Update(e, true, false, null, "A", "B") passes two column
		/// names. A call with only an entity binds to the expression overload above, because C#
		/// prefers a method that applies without expanding a params array.
		/// </summary>
		int Update(TEntity entity, bool columnsForUpdate = true, bool log = false, string tableName = null, params string[] columns);

		/// <summary>
		/// Like the list AddEntity, this list overload takes no log flag.
		/// </summary>
		int Update(List<TEntity> entitys, Expression<Func<TEntity, object>> columns = null, bool columnsForUpdate = true, string tableName = null);

		/// <summary>
		/// No entity instance is passed: the update expression, for example it =&gt; new TEntity {
		/// ... }, supplies the new values, and the where expression filters the rows.
		/// </summary>
		int Update(Expression<Func<TEntity, TEntity>> update, Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null);

        /// <summary>
        /// whereColumns is a plain string array of column names for the row filter; tableName is
        /// required, as in the dictionary AddEntity.
        /// </summary>
        int Update(Dictionary<string,object> keyValues, string tableName, string[] whereColumns);

		//AddOrUpdate
		int InsertOrUpdate(List<TEntity> entities, out int insertCount, out int updateCount, Expression<Func<TEntity, object>> insertIgnoreColumns = null, Expression<Func<TEntity, object>> updateColumns = null, bool columnsForUpdate = true, Expression<Func<TEntity, object>> whereColumns = null, string tableName = null);


        //delete
		int Delete(TEntity entity, bool log = false, string tableName = null);

		/// <summary>
		/// Delete has four forms: one entity, a list, a predicate expression and a raw where
		/// string. Each form has the same log and tableName defaults.
		/// </summary>
		int Delete(List<TEntity> entites, bool log = false, string tableName = null);

		int Delete(Expression<Func<TEntity, bool>> where, bool log = false, string tableName = null);

		/// <summary>
		/// The condition is raw text rather than an expression, so column names in it are not
		/// checked against TEntity when the code is built.
		/// </summary>
		int Delete(string where, bool log = false, string tableName = null);
		#endregion

		#region 数据查询类

		#region 多实体查询系列
        //option 表关联查询查询器
        List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null)
         where T : class, new()
         where T2 : class, new();

        /// <summary>
        /// Every join arity from two to nine types has two overloads: one ordered by a field string
        /// and one by an expression with an asc flag. joinExpression returns SqlSugar
        /// JoinQueryInfos for the joins; whereLambda and the ordering are written against the
        /// projected TResult, not against the source types.
        /// </summary>
        List<TResult> QueryMuch<T, T2, TResult>(Expression<Func<T, T2, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null)
         where T : class, new()
         where T2 : class, new();

        /// <summary>
        /// Each tableNameForTn pairs with the type parameter of the same position, so every table
        /// in the join can be overridden on its own, or left null.
        /// </summary>
        List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new();

        List<TResult> QueryMuch<T, T2, T3, TResult>(Expression<Func<T, T2, T3, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda, string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, TResult>(Expression<Func<T, T2, T3, T4, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, TResult>(Expression<Func<T, T2, T3, T4, T5, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, T5, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress, bool asc,
            string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null)
       where T : class, new()
       where T2 : class, new()
       where T3 : class, new()
       where T4 : class, new()
       where T5 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new()
         where T7 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, T7, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new()
         where T7 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new()
         where T7 : class, new()
         where T8 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, JoinQueryInfos>> joinExpression,
             Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, TResult>> selectExpression,
             Expression<Func<TResult, bool>> whereLambda,
             Expression<Func<TResult, object>> orderByExpress, bool asc,
             string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null)
         where T : class, new()
         where T2 : class, new()
         where T3 : class, new()
         where T4 : class, new()
         where T5 : class, new()
         where T6 : class, new()
         where T7 : class, new()
         where T8 : class, new();

        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression,
              Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression,
              Expression<Func<TResult, bool>> whereLambda,
              string orderByFileds, string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null)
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
        /// Nine source types is the widest join this interface offers; the ordering expression and
        /// asc flag follow the same pattern as the smaller arities.
        /// </summary>
        List<TResult> QueryMuch<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>(Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, JoinQueryInfos>> joinExpression,
            Expression<Func<T, T2, T3, T4, T5, T6, T7, T8, T9, TResult>> selectExpression,
            Expression<Func<TResult, bool>> whereLambda,
            Expression<Func<TResult, object>> orderByExpress, bool asc,
            string tableNameForT = null, string tableNameForT2 = null, string tableNameForT3 = null, string tableNameForT4 = null, string tableNameForT5 = null, string tableNameForT6 = null, string tableNameForT7 = null, string tableNameForT8 = null, string tableNameForT9 = null)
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
        #region 单表查询系列
        /// <summary>
        /// The projection maps TEntity to TResult, while the filter and the order are written
        /// against TEntity itself.
        /// </summary>
        TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, string orderByFields, string tableName = null);

        /// <summary>
        /// Asc defaults to true and the order expression to null, so a caller may leave out
        /// ordering entirely.
        /// </summary>
        TResult QueryCustomFirst<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda, bool Asc = true, Expression<Func<TEntity, object>> orderByExpressoin = null, string tableName = null);


        /// <summary>
        /// This is the list counterpart of QueryCustomFirst, with the same projection, filter and
        /// ordering parameters in the same two forms.
        /// </summary>
        List<TResult> QueryCustomList<TResult>(
            Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, bool>> whereLambda,
            string orderByFields
            , string tableName = null);

        List<TResult> QueryCustomList<TResult>(
            Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, bool>> whereLambda,
            bool Asc = true,
            Expression<Func<TEntity, object>> orderByExpressoin = null
            , string tableName = null);


        /// <summary>
        /// Every parameter is optional, so QueryList() with no arguments is a valid call with no
        /// filter, no order string and no table name.
        /// </summary>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda = null, string orderByFields = null, string tableName = null);

        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc = true, string tableName = null);

        /// <summary>
        /// topCount is a required third positional argument, so QueryList(w, "Id", 10) selects this
        /// overload rather than the two-string form above.
        /// </summary>
        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, string orderByFields, int topCount, string tableName = null);

        List<TEntity> QueryList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, int topCount, string tableName = null);

        /// <summary>
        /// pageIndex and pageSize select a page; the paired overloads add out totalCount and
        /// totalPages, which describe the whole filtered set alongside the page.
        /// </summary>
        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);

        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize
                                                            , out int totalCount, out int totalPages, string tableName = null);

        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, string tableName = null);

        List<TEntity> QueryPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);

        /// <summary>
        /// Unlike QueryPageList, the counting overloads of the offset variant return only
        /// totalCount, with no totalPages out parameter.
        /// </summary>
        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);

        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize
                                                            , out int totalCount, string tableName = null);

        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, string tableName = null);

        List<TEntity> QueryOffsetPageList(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, out int totalCount, string tableName = null);

        /// <summary>
        /// Returns an ADO.NET DataTable instead of entities, so callers read values by column name
        /// rather than through typed properties.
        /// </summary>
        DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda = null, string strOrderByFileds = null, string tableName = null);

        DataTable QueryDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc, string tableName = null);

        /// <summary>
        /// Mirrors the four QueryPageList overloads with the same paging and out parameters, but
        /// returns a DataTable.
        /// </summary>
        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize, string tableName = null);

        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, string strOrderByFileds, int pageIndex, int pageSize
                                                            , out int totalCount, out int totalPages, string tableName = null);

        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, string tableName = null);

        DataTable QueryPageDataTable(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpressoin, bool Asc
                                                            , int pageIndex, int pageSize, out int totalCount, out int totalPages, string tableName = null);


        /// <summary>
        /// mapperAction is an Action&lt;TEntity&gt;, so it can change the entities it receives but
        /// cannot replace them or return a new result.
        /// </summary>
        List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

        List<TEntity> QueryMapperSimple(Action<TEntity> mapperAction, Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderbyExpression, bool ASC = true, string tableName = null);
        #endregion
		#region 存储过程查询
		/// <summary>
		/// Each result shape (DataSet, DataTable, entity list, scalar) has two forms: an explicit
		/// SugarParameter array, or one object that carries the values. Passing null as the second
		/// argument binds to the array form, since SugarParameter[] is more specific than object.
		/// </summary>
		DataSet QueryProcedureDataSet(string procedureName, params SugarParameter[] parameters);
        DataSet QueryProcedureDataSet(string procedureName, object parameters);
        DataTable QueryProcedureDataTable(string procedureName, params SugarParameter[] parameters);
        DataTable QueryProcedureDataTable(string procedureName, object parameters);
        List<TEntity> QueryProcedureList(string procedureName, params SugarParameter[] parameters);
        List<TEntity> QueryProcedureList(string procedureName, object parameters);
        /// <summary>
        /// The scalar comes back untyped as object, so the caller must cast it and handle a null.
        /// </summary>
        object QueryProcedureScalar(string procedureName, params SugarParameter[] parameters);
        object QueryProcedureScalar(string procedureName, object parameters);
        #endregion
		#region Partition By
		/// <summary>
		/// Results stay as TEntity, unlike GroupBy, which projects to TResult; the grouping lambda
		/// returns object, so it is not tied to one column type.
		/// </summary>
		List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null);

        List<TEntity> PartitionBy(Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, string orderByFileds = null, string tableName = null);
		#endregion
		#region Group By
		/// <summary>
		/// The order expression works on TResult, so it can sort by projected values, while the
		/// filter and the grouping stay on TEntity.
		/// </summary>
		List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TResult, object>> orderByExpression, bool ASC, string tableName = null);

        List<TResult> GroupBy<TResult>(Expression<Func<TEntity, TResult>> expression,
            Expression<Func<TEntity, object>> groupByLambda,
            Expression<Func<TEntity, bool>> whereLambda, string orderByString = null, string tableName = null);

        #endregion
		/// <summary>
		/// Returns the whole result as a single string, so callers must parse it to reach
		/// individual fields.
		/// </summary>
		string QueryJson(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByExpression, bool ASC, string tableName = null);

        string QueryJson(Expression<Func<TEntity, bool>> whereLambda, string orderByFields = null, string tableName = null);
		#region 取T条数据  
		/// <summary>
		/// The order expression defaults to null and type defaults to OrderByType.Asc, the SqlSugar
		/// sort enum.
		/// </summary>
		List<TEntity> Top(Expression<Func<TEntity, bool>> whereLambda, int num, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null);

		/// <summary>
		/// Single has no ordering parameters, unlike First below.
		/// </summary>
		TEntity Single(Expression<Func<TEntity, bool>> whereLambda, string tableName = null);

		TEntity First(Expression<Func<TEntity, bool>> whereLambda, Expression<Func<TEntity, object>> orderByLambda = null, OrderByType type = OrderByType.Asc, string tableName = null);

		bool Any(Expression<Func<TEntity, bool>> whereLambda, string tableName = null);


		/// <summary>
		/// TResult follows the selected member's type, so with a decimal property the sum is
		/// decimal; whereLambda defaults to null in Sum, Max, Min and Avg.
		/// </summary>
		TResult Sum<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

		TResult Max<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

		TResult Min<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

		/// <summary>
		/// Avg returns the member's own type, so averaging an int property yields an int result
		/// type, not a double.
		/// </summary>
		TResult Avg<TResult>(Expression<Func<TEntity, TResult>> expression, Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);

		/// <summary>
		/// The count is an int, so a total above Int32.MaxValue cannot be expressed by this
		/// signature.
		/// </summary>
		int Count(Expression<Func<TEntity, bool>> whereLambda = null, string tableName = null);
		#endregion

		#region Union查询(去重)
		/// <summary>
		/// Takes a params array of SqlSugar queryables; the object overload accepts queries
		/// projected to any shape, yet it still returns List&lt;TEntity&gt;.
		/// </summary>
		List<TEntity> Union(params ISugarQueryable<TEntity>[] queryables);
        List<TEntity> Union(params ISugarQueryable<object>[] queryables);
		#endregion

		#region Union All查询(不去重)
		/// <summary>
		/// Has the same two overloads as Union, with the same element types and the same
		/// List&lt;TEntity&gt; return.
		/// </summary>
		List<TEntity> UnionALL(params ISugarQueryable<TEntity>[] queryables);
        List<TEntity> UnionALL(params ISugarQueryable<object>[] queryables);
		#endregion

		#region SQL查询
		/// <summary>
		/// T belongs to the method and has no constraint, so it is independent of TEntity.
		/// SqlQueryList&lt;T&gt;(sql) with no further arguments binds to the object overload,
		/// because it applies without expanding the params array.
		/// </summary>
		List<T> SqlQueryList<T>(string sql, params SugarParameter[] parameters);

        List<T> SqlQueryList<T>(string sql, object parameters = null);

		/// <summary>
		/// As with the procedure methods, a null second argument selects the SugarParameter[] form
		/// over object.
		/// </summary>
		DataTable SqlDataTable(string sql, params SugarParameter[] parameters);

        DataTable SqlDataTable(string sql, object parameters = null);

		/// <summary>
		/// Returns an untyped object that the caller must cast.
		/// </summary>
		object SqlScalar(string sql, params SugarParameter[] parameters);

        object SqlScalar(string sql, object parameters = null);

		/// <summary>
		/// Returns an int for a statement that yields no rows, unlike the query methods above.
		/// </summary>
		int SqlExcute(string sql, params SugarParameter[] parameters);

		int SqlExcute(string sql, object parameters = null);
        #endregion
        #endregion

        #region "批量数据操作"
        /// <summary>
        /// retMsg is an out parameter, so every normal return assigns it, whether or not the insert
        /// succeeds. It precedes the params array, which lets one call pass several tables.
        /// </summary>
        bool BatchInsert(out string retMsg, params DataTable[] tables);
        /// <summary>
        /// The entity-list form takes a single list and an optional tableName instead of
        /// DataTables.
        /// </summary>
        bool BatchInsert(out string retMsg, List<TEntity> entities, string tableName = null);
        #endregion

        /// <summary>
        /// Takes no arguments and returns a string-to-string map, so its contents depend only on
        /// TEntity and the implementation.
        /// </summary>
        Dictionary<string, string> GetColumnNameAlias();
    }
}
