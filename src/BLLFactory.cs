using Ping.EntityFramework.Utils;
using System.Collections;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// 业务逻辑层业务对象简单工场。
    /// <remarks>
    /// 业务对象默认工厂获取模式为单实例。
    /// </remarks>
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public class BLLFactory<TEntity> where TEntity : class, new()
    {
        /// <summary>
        /// Cache keyed by the full type name of TEntity; each closed generic type has its own
        /// table, so it holds at most one entry.
        /// </summary>
        private static Hashtable ht = new Hashtable();
        private static object syncLock = new object();
        public static TEntity Instance
        {
            get
            {
                string key = typeof(TEntity).FullName;
                TEntity entity = (TEntity)ht[key];
                if (entity == null)
                {
                    lock (syncLock)
                    {
                        // Read again under the lock, so a thread that waited here takes the
                        // instance the first thread stored instead of building its own.
                        entity = (TEntity)ht[key];
                        if (entity == null)
                        {
                            // Created by name from the assembly that declares TEntity.
                            entity = Reflect<TEntity>.Create(key, typeof(TEntity).Assembly.GetName().Name);
                            if (!ht.ContainsKey(key))
                            {
                                ht.Add(key, entity);
                            }
                        }
                    }
                }
                return entity;
            }
        }
    }
}
