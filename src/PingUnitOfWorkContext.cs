/*
 * Unit-of-work type adding nothing to SqlSugar's SugarUnitOfWork.
 */
using SqlSugar;

namespace Ping.EntityFramework.SugarData
{
    /// <summary>
    /// 单元事务
    /// </summary>
    public class PingUnitOfWorkContext : SugarUnitOfWork
    {
        public PingUnitOfWorkContext()
        { }
    }
}
