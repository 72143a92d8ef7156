/*
 * Gives one lazily created, cached instance of each service type T, found by reflection over the
 * assembly that declares T. On first use it locks and checks the cache again before creating.
 * LoadAssembly sets the shared callerNamespace, and CreateObject then uses it to pick the first
 * non-interface type in the assembly that is assignable to T and has that text in its full name.
 * When no type matches, default(T) is returned and nothing is cached, so the next call scans
 * again.
 */
using System;
using System.Collections;
using System.Reflection;
using Ping.EntityFramework.Common;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// 服务接口工场类。
    /// 提供对服务接口的继承实现对象的创建，也可以是某些接口直接充当客户端的显式服务．
    /// 使用中你可以创建该类的共有扩展类，以便于在多入口情形时可以直接调用T的命名(将原来的Instance属性实现public，更改为T工厂的随意命名)，
    /// 而该层(服务层)的对象实例仍由该类的Instance属性统一生成，也为实现将来IOC过渡到服务层．
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ServiceFactoty<T>
    {
        /// <summary>
        /// Each closed ServiceFactoty&lt;T&gt; has its own static fields, and the key is always
        /// typeof(T).FullName, so this table holds at most one entry. Hashtable allows concurrent
        /// readers alongside a single writer, which the lock below provides.
        /// </summary>
        private static Hashtable objCache = new Hashtable();
        private static object syncRoot = new object();
        /// <summary>
        /// Written by LoadAssembly on each creation attempt; since CreateObject runs only inside
        /// the lock, writes never overlap.
        /// </summary>
        private static string callerNamespace = null;
        public static T Instance
        {
            get
            {
                var key = typeof(T).FullName;
                T service = (T)objCache[key];
                if (service == null)
                {
                    lock (syncRoot)
                    {
                        // Read again under the lock, so threads that raced past the first check
                        // share the instance the first one stored.
                        service = (T)objCache[key];
                        if (service == null)
                        {
                            service = CreateObject();
                            // A null result is not stored, so a type with no implementation is
                            // searched for again on every access.
                            if (service != null && !objCache.ContainsKey(key))
                            {
                                objCache.Add(key, service);
                            }
                        }
                    }
                }

                return service;
            }
        }

        private static T CreateObject()
        {
            T service = default(T);

            var assembly = LoadAssembly();
            if (assembly != null)
            {
                // The first matching type in GetTypes order wins.
                foreach (var t in assembly.GetTypes())
                {
                    if (t != null && typeof(T).IsAssignableFrom(t))
                    {
                        // Contains matches the namespace text anywhere in the full name, not only
                        // as a prefix.
                        if (!t.IsInterface && t.FullName.Contains(callerNamespace))
                        {
                            return (T)Activator.CreateInstance(t);
                        }
                    }
                }
            }

            return service;
        }

        private static Assembly LoadAssembly()
        {
            var strCallerNamespace = typeof(T).Namespace;

            // The last namespace segment is cut off and ServicePrefix is appended, so a T in
            // Ping.App.IService gives "Ping.App" followed by ServicePrefix. A namespace with no
            // dot makes LastIndexOf return -1 and Substring throw, and a type with no namespace
            // throws on the null.
            callerNamespace = strCallerNamespace.Substring(0, strCallerNamespace.LastIndexOf('.')) + GlobalConstants.ServicePrefix;

            // Loading by T's own assembly name means only the assembly that declares T is scanned.
            return Assembly.Load(typeof(T).Assembly.GetName().Name);
        }
    }
}
