using System;
using System.Reflection;

namespace Ping.EntityFramework.Utils
{
    /// <summary>
    /// 按类型名称与程序集名称创建对象
    /// </summary>
    public static class Reflect<T> where T : class
    {
        /// <summary>
        /// 加载程序集并以无参构造函数创建类型实例；类型不存在时返回 null
        /// </summary>
        public static T Create(string fullTypeName, string assemblyName)
        {
            Type type = Assembly.Load(assemblyName).GetType(fullTypeName);
            return type == null ? null : Activator.CreateInstance(type) as T;
        }
    }
}
