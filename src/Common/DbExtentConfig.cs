namespace Ping.EntityFramework.Common
{
    /// <summary>
    /// 扩展数据库配置
    /// </summary>
    public class DbExtentConfig
    {
        /// <summary>
        /// 数据库类型，例如 "MySql"
        /// </summary>
        public string DbType { get; set; }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConectionString { get; set; }
    }
}
