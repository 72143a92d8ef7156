using System.Data.Common;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// 以类型名称向 DbProviderFactories 注册达梦 ADO.NET provider（不引用达梦程序包）
    /// </summary>
    public static class DmProviderBootstrap
    {
        private static readonly object syncLock = new object();
        private static bool registered;

        /// <summary>
        /// 注册一次 "Dm" provider
        /// </summary>
        public static void EnsureRegistered()
        {
            lock (syncLock)
            {
                if (registered)
                    return;
                DbProviderFactories.RegisterFactory("Dm", "Dm.DmClientFactory, DmProvider");
                registered = true;
            }
        }
    }
}
