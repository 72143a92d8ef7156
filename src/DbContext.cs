/*
 * Builds one shared SqlSugarScope over the main connection and any extension connections from
 * SystemInfo. Each connection gets callbacks that write SQL text and errors to daily files and
 * turn data-diff events into OnOperationLog calls. The provider registration held in
 * DmProviderReady is set up before the connection list is built. Instance methods use Db for
 * DbFirst class-file generation and CodeFirst table setup, and the static factories build separate
 * clients that log under config id 100. Every file-writing logger swallows its own exceptions, so
 * logging never breaks the SQL call that triggered it.
 */
using global::Ping.EntityFramework.Common;
using global::Ping.EntityFramework.Utils;
using global::SqlSugar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ping.EntityFramework.SugarData
{
    public class DbContext
    {
        /// <summary>
        /// 启用达梦 provider 支持
        /// </summary>
        private static readonly bool DmProviderReady = InitDmProvider();

        /// <summary>
        /// ConnectionConfigs is a getter that builds a new list on each read, so the loop inside
        /// this callback walks a second list. Its ConfigIds match the ones given to the constructor
        /// because both lists are built the same way from SystemInfo.
        /// </summary>
        public static SqlSugarScope Db = new SqlSugarScope(ConnectionConfigs, db =>
        {
            foreach (var item in ConnectionConfigs)
            {
                // foreach gives each pass its own item, so each lambda logs under the ConfigId of
                // the connection it is attached to.
                db.GetConnection(item.ConfigId).Aop.OnLogExecuted = (sql, pars) =>
                {
                    // The cast to int holds because every ConfigId in ConnectionConfigs is set
                    // from an int counter.
                    LogSqlInfo(db, (int)item.ConfigId, sql, pars);
                };
                db.GetConnection(item.ConfigId).Aop.OnError = (exp) =>
                {
                    LogSqlError((int)item.ConfigId, exp);
                };
                //记录数据对比的回调
                db.GetConnection(item.ConfigId).Aop.OnDiffLogEvent = (it) =>
                {
                    LogDataDiff(it);
                };
            }
        });

        /// <summary>
        /// Returns true only so the registration can be used to initialize a readonly static field;
        /// EnsureRegistered is the part that matters.
        /// </summary>
        private static bool InitDmProvider()
        {
            DmProviderBootstrap.EnsureRegistered();
            return true;
        }
        private static List<ConnectionConfig> ConnectionConfigs
        {
            get
            {
                // Reading the field makes the property depend on DmProviderReady having been
                // initialized.
                _ = DmProviderReady;

                // The main connection is always id 1, and extension connections take 2, 3, and so
                // on in list order. With two extension configs the ids are 1, 2 and 3, and their
                // logs go to SqlInfo_db1_, SqlInfo_db2_ and SqlInfo_db3_ files.
                int configId = 1;
                string strConnectionString = SystemInfo.DbConectionString;
                // SqlServer is passed as the fallback type for the configured database type name;
                // the extension entries below use the same pattern.
                global::SqlSugar.DbType dbtype = EnumUtil.StringToEnum<global::SqlSugar.DbType>(SystemInfo.DbType.ToString(), global::SqlSugar.DbType.SqlServer);

                List<ConnectionConfig> configConfigs = new List<ConnectionConfig>(1)
                {
                    new ConnectionConfig
                    {
                        ConfigId = configId,
                        DbType     = dbtype,
                        ConnectionString = strConnectionString,
                        IsAutoCloseConnection = true,
                        InitKeyType = InitKeyType.Attribute
                    }
                };

                configId++;

                // A null or empty extension list leaves just the main connection.
                if (SystemInfo.DbExtentConfigs != null && SystemInfo.DbExtentConfigs.Count > 0)
                {
                    foreach (DbExtentConfig dbExtentConfig in SystemInfo.DbExtentConfigs)
                    {
                        configConfigs.Add(new ConnectionConfig()
                        {
                            ConfigId = configId,
                            DbType = EnumUtil.StringToEnum<global::SqlSugar.DbType>(dbExtentConfig.DbType.ToString(), global::SqlSugar.DbType.SqlServer),
                            ConnectionString = dbExtentConfig.ConectionString,
                            InitKeyType = InitKeyType.Attribute,
                            IsAutoCloseConnection = true
                        });
                        configId++;
                    }
                }

                return configConfigs;
            }
        }

        /// <summary>
        /// 创建表实体类
        /// </summary>
        /// <param name="strPath"></param>
        public void CreateClassFileByDBTalbe(string strPath)
        {
            // Uses GlobalConstants.Ping as the namespace and passes a null table list, which
            // generates classes for every table.
            CreateClassFileByDBTalbe(strPath, GlobalConstants.Ping);
        }

        /// <summary>
        /// 创建表实体类
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strNameSpace"></param>
        public void CreateClassFileByDBTalbe(string strPath, string strNameSpace)
        {
            CreateClassFileByDBTalbe(strPath, strNameSpace, null);
        }

        /// <summary>
        /// 创建表实体类
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strNameSpace"></param>
        /// <param name="lstTableNames"></param>
        public void CreateClassFileByDBTalbe(string strPath, string strNameSpace, string[] lstTableNames)
        {
            // No interface and no serializable marker.
            CreateClassFileByDBTalbe(strPath, strNameSpace, lstTableNames, string.Empty, false);
        }

        /// <summary>
        /// 创建表实体类。
        /// </summary>
        /// <param name="strPath">生成实体类的文件不为空</param>
        /// <param name="strNameSpace">生成实体类的命名空间不为空</param>
        /// <param name="lstTableNames">生成实体类的数据表集合</param>
        /// <param name="strInterface">生成实体类所要继承的接口，若为空则无继承接口</param>
        /// <param name="blnSerializable">生成实体类是否支持序列化，默认false</param>
        public void CreateClassFileByDBTalbe(string strPath, string strNameSpace, string[] lstTableNames, string strInterface, bool blnSerializable = false)
        {
            // A non-empty list limits generation to those tables through Where. The else branch
            // omits the filter and otherwise sets the same templates, so a template change must be
            // made in both branches.
            if (lstTableNames != null && lstTableNames.Length > 0)
            {
                DbContext.Db.DbFirst
                    .Where(lstTableNames)
                    .IsCreateDefaultValue(true)
                    .IsCreateAttribute(true)
                    .SettingClassTemplate(p =>
                    {
                        // The class template is built as classTemplate, then the serializable
                        // marker if requested, then classTemplateStart, then the interface part
                        // only when strInterface is non-empty, then classTemplateEnd. The template
                        // SqlSugar passes in is discarded.
                        p = GlobalConstants.classTemplate + (blnSerializable ? GlobalConstants.classSerializable : string.Empty)
                       + GlobalConstants.classTemplateStart + (string.IsNullOrEmpty(strInterface) ? string.Empty : GlobalConstants.classTemplateInterface + strInterface)
                       + GlobalConstants.classTemplateEnd;
                        return p;
                    }
                    )
                    .SettingPropertyTemplate(p =>
                    {
                        p = GlobalConstants.propertyTemplate;
                        return p;
                    })
                   .SettingPropertyDescriptionTemplate(p =>
                   {
                       // Keeps SqlSugar's generated description text but puts the description
                       // attribute template in front of it.
                       p = GlobalConstants.propertyAttributeDescription + p;
                       return p;
                   })
                   .SettingConstructorTemplate(p =>
                   {
                       // Replaces the default constructor template with auditConstructor for every
                       // generated class.
                       p = GlobalConstants.auditConstructor;
                       return p;
                   })
                    .CreateClassFile(strPath, strNameSpace);
            }
            else
            {
                DbContext.Db.DbFirst
                    .IsCreateAttribute(true)
                    .IsCreateDefaultValue(true)
                    .SettingClassTemplate(p =>
                    {
                        p = GlobalConstants.classTemplate + (blnSerializable ? GlobalConstants.classSerializable : string.Empty)
                       + GlobalConstants.classTemplateStart + (string.IsNullOrEmpty(strInterface) ? string.Empty : GlobalConstants.classTemplateInterface + strInterface)
                       + GlobalConstants.classTemplateEnd;
                        return p;
                    })
                    .SettingPropertyTemplate(p =>
                    {
                        p = GlobalConstants.propertyTemplate;
                        return p;
                    })
                    .SettingPropertyDescriptionTemplate(p =>
                    {
                        p = GlobalConstants.propertyAttributeDescription + p;
                        return p;
                    })
                    .SettingConstructorTemplate(p =>
                    {
                        p = GlobalConstants.auditConstructor;
                        return p;
                    })
                    .CreateClassFile(strPath, strNameSpace);
            }
        }

        /// <summary>
        /// 数据库表初始化
        /// </summary>
        /// <typeparam name="T">初始化类型</typeparam>
        /// <param name="blnBackupTable">是否备份表，对表结构变动之前的历史表结构做备份处理（备份数据）</param>
        /// <param name="t">初始化类型T</param>
        /// <param name="lstEntitys">初始化类型集合</param>
        public void CreateTableByEntity<T>(bool blnBackupTable, T t, params T[] lstEntitys) where T : class, new()
        {
            // T itself is always added below, so a null or empty lstEntitys still initializes T.
            Type[] types = null;

            // A null lstEntitys skips this block, and the array below then holds typeof(T) alone.
            if (lstEntitys != null)
            {
                types = new Type[lstEntitys.Length];
                for (int i = 0; i < lstEntitys.Length; i++)
                {
                    // Every slot gets typeof(T) whatever the element is. With two entities the
                    // final array is [T, T, T].
                    types[i] = typeof(T);
                }
            }

            CreateTableByEntity(blnBackupTable, (types ?? Type.EmptyTypes).Append(typeof(T)).ToArray());
        }

        /// <summary>
        /// 数据库表初始化
        /// </summary>
        /// <param name="blnBackupTable">是否备份表，对表结构变动之前的历史表结构做备份处理（备份数据）</param>
        /// <param name="lstEntitys">初始化类型集合</param>
        public void CreateTableByEntity(bool blnBackupTable, params Type[] lstEntitys)
        {
            if (blnBackupTable)
            {
                // BackupTable is given int.MaxValue as its limit before InitTables creates or
                // alters the tables; without the flag the tables are initialized with no backup
                // step.
                DbContext.Db.CodeFirst.BackupTable(int.MaxValue).InitTables(lstEntitys);
            }
            else
            {
                DbContext.Db.CodeFirst.InitTables(lstEntitys);
            }
        }

        /// <summary>
        /// 数据操作日志事件。
        /// </summary>
        public static event OperationLogEventHandler OnOperationLog;

        /// <summary>
        /// 生成SQL语句对应SqlParameter[]值
        /// </summary>
        /// <param name="pars">SqlParameter[]</param>
        /// <returns>返回参数对应的值表示未"@参数名称 =参数值,"的形式</returns>
        private static string GetParams(SugarParameter[] pars)
        {
            // Each parameter becomes "@name = value," and the parts are joined with no separator.
            // Parameters Id = 5 and Name = A give "@Id = 5,@Name = A,", with a trailing comma, and
            // a null value prints as nothing. Callers handle a null array before calling.
            return pars.Aggregate(string.Empty, (current, p) => current + string.Format("@{0} = {1},", p.ParameterName, p.Value));
        }

        /// <summary>
        /// 获取 SqlSugarClient 实例
        /// </summary>
        /// <param name="strConnectionString">连接字符串</param>
        /// <param name="enmDbType">数据库类型</param>
        /// <returns></returns>
        public static SqlSugarClient GetSqlSugarClient(string strConnectionString, DbType enmDbType = DbType.SqlServer)
        {
            // Registers the provider directly here as well, before a client is built outside Db.
            DmProviderBootstrap.EnsureRegistered();

            SqlSugarClient db = new SqlSugarClient(new ConnectionConfig
            {
                ConnectionString = strConnectionString,
                DbType = enmDbType,
                InitKeyType = InitKeyType.Attribute,
                IsAutoCloseConnection = true
            });

            // This timeout applies only to this client; Db's connections keep SqlSugar's default.
            db.Ado.CommandTimeOut = 30000;

            // 记录SQL执行日志
            db.Aop.OnLogExecuted = (sql, pars) =>
            {
                // The fixed id 100 sends these logs to SqlInfo_db100_ and SqlError_db100_ files,
                // apart from Db's numbered connections. Db's ids could only reach 100 with 99
                // extension configs.
                LogSqlInfo(db, 100, sql, pars);
            };
            db.Aop.OnError = (exp) =>
            {
                LogSqlError(100, exp);
            };

            //记录数据对比的回调
            db.Aop.OnDiffLogEvent = (it) =>
            {
                LogDataDiff(it);
            };

            return db;
        }
        /// <summary>
        /// 获取 SqlSugarScope 实例
        /// </summary>
        /// <param name="strConnectionString">连接字符串</param>
        /// <param name="enmDbType">数据库类型</param>
        /// <returns></returns>
        public static SqlSugarScope GetSqlSugarScope(string strConnectionString, DbType enmDbType = DbType.SqlServer)
        {
            DmProviderBootstrap.EnsureRegistered();

            SqlSugarScope db = new SqlSugarScope(new ConnectionConfig
            {
                ConnectionString = strConnectionString,
                DbType = enmDbType,
                InitKeyType = InitKeyType.Attribute,
                IsAutoCloseConnection = true
            });

            // Same 30000 timeout and the same id-100 logging as GetSqlSugarClient, but
            // SqlSugarScope is SqlSugar's type meant for sharing across threads.
            db.Ado.CommandTimeOut = 30000;

            // 记录SQL执行日志
            db.Aop.OnLogExecuted = (sql, pars) =>
            {
                LogSqlInfo(db, 100, sql, pars);
            };
            db.Aop.OnError = (exp) =>
            {
                LogSqlError(100, exp);
            };

            //记录数据对比的回调
            db.Aop.OnDiffLogEvent = (it) =>
            {
                LogDataDiff(it);
            };

            return db;
        }

        #region Private
        /// <summary>
        /// 记录SQL执行日志
        /// </summary>
        /// <param name="db"></param>
        /// <param name="configId"></param>
        /// <param name="sql">SQL</param>
        /// <param name="parameters">参数</param>
        private static void LogSqlInfo(ISqlSugarClient db, int configId, string sql, SugarParameter[] parameters)
        {
            try
            {
                // Only the execution log is gated by SqlTrace; LogSqlError writes whatever this
                // flag holds.
                if (!SystemInfo.SqlTrace)
                {
                    return;//SqlTrace false,不记录.
                }
                string strFilePath = GlobalConstants.SqlLogPath;

                // CreateDirectory does nothing if the folder already exists, so it is safe to call
                // before every write.
                Directory.CreateDirectory(strFilePath);

                // One file per connection id per day. FileMode.Append creates the file if it is
                // missing, and FileShare.Write lets concurrent callbacks open the same file while
                // this one holds it.
                using (FileStream fs = new FileStream((Path.Combine(strFilePath, string.Format("SqlInfo_db{0}_{1:yyyy-MM-dd}.log", configId, DateTime.Now))),
                    FileMode.Append, FileAccess.Write, FileShare.Write))
                {
                    StringBuilder sb = new StringBuilder();
                    // SqlExecutionTime is read from the client passed in, so it reflects the
                    // statement that just finished on that client.
                    sb.Append(string.Format("【当前时间:{0:yyyy-MM-dd HH:mm:ss}】 (SQL语句执行时长{1}毫秒) {2}", DateTime.Now, db.Ado.SqlExecutionTime.TotalMilliseconds, System.Environment.NewLine));
                    sb.Append(sql + System.Environment.NewLine);
                    // A statement with no parameters gets no parameter line.
                    if (parameters != null && parameters.Length > 0)
                    {
                        sb.Append(GetParams(parameters) + System.Environment.NewLine);
                    }
                    // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                    // .NET Core and later, so the bytes in the file depend on the runtime.
                    byte[] buffer = Encoding.Default.GetBytes(sb.ToString());
                    fs.Write(buffer, 0, buffer.Count());
                    sb.Clear();
                    sb = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// 记录SQL执行错误日志
        /// </summary>
        /// <param name="configId"></param>
        /// <param name="exp"></param>
        private static void LogSqlError(int configId, SqlSugarException exp)
        {
            try
            {
                // Errors share the SqlLogPath folder with the execution log but go to SqlError_
                // files, written whether or not SqlTrace is on.
                string strFilePath = GlobalConstants.SqlLogPath;

                Directory.CreateDirectory(strFilePath);

                using (FileStream fs = new FileStream((Path.Combine(strFilePath, string.Format("SqlError_db{0}_{1:yyyy-MM-dd}.log", configId, DateTime.Now))),
                    FileMode.Append, FileAccess.Write, FileShare.Write))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(string.Format("【当前时间:{0:yyyy-MM-dd HH:mm:ss}】 {1}", DateTime.Now, Environment.NewLine));
                    sb.Append(exp.Sql + System.Environment.NewLine);
                    // When there are no parameters the parameter line is left out.
                    if (exp.Parametres != null)
                    {
                        sb.Append(GetParams((SugarParameter[])exp.Parametres) + System.Environment.NewLine);
                    }
                    // Source, TargetSite and StackTrace come from the exception itself and locate
                    // the code that threw.
                    sb.Append(exp.Source + System.Environment.NewLine);
                    sb.Append(string.Format("类名-函数名:{0}{1}", exp.TargetSite, Environment.NewLine));
                    sb.Append(exp.StackTrace + Environment.NewLine);
                    byte[] buffer = Encoding.Default.GetBytes(sb.ToString());
                    fs.Write(buffer, 0, buffer.Count());
                    sb.Clear();
                    sb = null;
                }
            }
            catch { }
        }


        /// <summary>
        /// 输出对比日志
        /// </summary>
        /// <param name="it"></param>
        private static void LogDataDiff(DiffLogModel it)
        {
            List<DiffLogTableInfo> beforDatas = it.BeforeData;
            List<DiffLogTableInfo> affterDatas = it.AfterData;
            string sql = it.Sql;
            SugarParameter[] parameters = it.Parameters;

            // A single-row update gets a column-by-column description. Any other change that has
            // rows on either side gets the SQL and its parameters instead. When neither side has
            // rows, no event is raised.
            if (it.DiffType == global::SqlSugar.DiffType.update
                && beforDatas != null && beforDatas.Count == 1 && affterDatas != null && affterDatas.Count == 1)
            {
                string strLogContent = GetDiffString(it.BeforeData.First(), it.AfterData.First());
                // With no subscribers, ?. skips the call and the text built above is discarded.
                OnOperationLog?.Invoke(it.BeforeData[0].TableName, it.DiffType, strLogContent);
            }
            else if (beforDatas?.Count > 0 || affterDatas?.Count > 0)
            {
                string strLogContent = GetLogString(sql, parameters);
                // The table name comes from the before data when there is any, otherwise from the
                // after data; an insert, for example, has only after rows.
                OnOperationLog?.Invoke((beforDatas?.Count > 0 ? beforDatas : affterDatas)[0].TableName, it.DiffType, strLogContent);
            }
        }

        /// <summary>
        /// 获取sql信息
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="sugarParameters">SQL参数</param>
        /// <returns></returns>
        private static string GetLogString(string sql, SugarParameter[] sugarParameters)
        {
            StringBuilder sb = new StringBuilder();
            // Null or whitespace SQL is left out, so the result can be just the parameter text or
            // an empty string.
            if (!string.IsNullOrWhiteSpace(sql))
            {
                sb.Append(sql + System.Environment.NewLine);
            }
            if (sugarParameters != null && sugarParameters.Length > 0)
            {
                sb.Append(GetParams(sugarParameters) ?? string.Empty);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 更新操作，获取日志新旧值对比信息
        /// </summary>
        /// <param name="beforData">修改前的值</param>
        /// <param name="affterData">修改后的值</param>
        /// <returns></returns>
        private static string GetDiffString(DiffLogTableInfo beforData, DiffLogTableInfo affterData)
        {
            StringBuilder sb = new StringBuilder();
            try
            {

                // The primary-key values identify the row in the message. For a key Id of 5 the
                // text begins 【Users】的将【( Id = 5,)】的值修改为.
                var pkList = beforData.Columns.Where(r => r.IsPrimaryKey).ToArray();

                sb.Append($"【{beforData.TableName}】的将【");
                sb.Append("(");
                foreach (var item in pkList)
                {
                    sb.Append(string.Format(" {0} = {1},", item.ColumnName, item.Value));
                }
                sb.Append(")】的值修改为");

                // Columns are paired by index, so the before and after lists must list columns in
                // the same order. If the after list is shorter, the index error is caught and the
                // text built so far is returned.
                for (int i = 0; i < beforData.Columns.Count; i++)
                {
                    // Values are compared by their string form, so Name going from A to B adds 【列:
                    // Name 旧值A修改为新值B】, while a column that is null on both sides adds nothing.
                    if (beforData.Columns[i]?.Value?.ToString() != affterData.Columns[i]?.Value?.ToString())
                    {
                        sb.Append(string.Format(" 【列: {0} 旧值{1}修改为新值{2}】",
                         beforData.Columns[i].ColumnName, beforData.Columns[i].Value, affterData.Columns[i].Value));
                    }
                }
            }
            catch { }

            return sb.ToString();
        }
        #endregion Private

    }
}
