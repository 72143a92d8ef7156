using System;
using System.IO;

namespace Ping.EntityFramework.Common
{
    /// <summary>
    /// 全局常量
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// 服务实现类所在命名空间的后缀（接口命名空间去掉最后一段后追加）
        /// </summary>
        public const string ServicePrefix = ".Facade";

        /// <summary>
        /// 生成实体类的默认命名空间
        /// </summary>
        public const string Ping = "Ping";

        /// <summary>
        /// SQL执行日志与错误日志目录
        /// </summary>
        public static readonly string SqlLogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlLog");

        #region DbFirst 模板
        /// <summary>
        /// 类模板：引用、命名空间、类说明与表特性
        /// </summary>
        public const string classTemplate = "{using}\r\nnamespace {Namespace}\r\n{\r\n{ClassDescription}\r\n    {SugarTable}\r\n";

        /// <summary>
        /// 可序列化特性
        /// </summary>
        public const string classSerializable = "    [Serializable]\r\n";

        /// <summary>
        /// 类声明
        /// </summary>
        public const string classTemplateStart = "    public partial class {ClassName}";

        /// <summary>
        /// 继承接口
        /// </summary>
        public const string classTemplateInterface = " : ";

        /// <summary>
        /// 类体：构造函数与属性
        /// </summary>
        public const string classTemplateEnd = "\r\n    {\r\n        public {ClassName}()\r\n        {\r\n{Constructor}\r\n        }\r\n{PropertyName}\r\n    }\r\n}\r\n";

        /// <summary>
        /// 属性模板
        /// </summary>
        public const string propertyTemplate = "        {SugarColumn}\r\n        public {PropertyType} {PropertyName} { get; set; }\r\n";

        /// <summary>
        /// 属性说明（置于默认说明之前）
        /// </summary>
        public const string propertyAttributeDescription = "        // 默认值:{DefaultValue} 可空:{IsNullable}\r\n";

        /// <summary>
        /// 构造函数中的默认值赋值
        /// </summary>
        public const string auditConstructor = "            this.{PropertyName} = {DefaultValue};";
        #endregion
    }
}
