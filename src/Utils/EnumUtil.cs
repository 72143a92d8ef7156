using System;

namespace Ping.EntityFramework.Utils
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// 字符串转换为枚举（忽略大小写），无法转换时返回默认值
        /// </summary>
        public static T StringToEnum<T>(string value, T defaultValue) where T : struct
        {
            return Enum.TryParse(value, true, out T result) ? result : defaultValue;
        }
    }
}
