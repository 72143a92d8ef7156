using System.Collections.Generic;

namespace Ping.EntityFramework.Common
{
    /// <summary>
    /// 系统配置信息：在首次使用 DbContext 之前由调用方设置
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// 主数据库类型，例如 "MySql"、"SqlServer"
        /// </summary>
        public static string DbType { get; set; }

        /// <summary>
        /// 主数据库连接字符串
        /// </summary>
        public static string DbConectionString { get; set; }

        /// <summary>
        /// 扩展数据库配置（ConfigId 依次为 2、3、…）
        /// </summary>
        public static List<DbExtentConfig> DbExtentConfigs { get; set; }

        /// <summary>
        /// 是否记录SQL执行日志
        /// </summary>
        public static bool SqlTrace { get; set; }
    }
}
