using Shop;
using Xunit;

namespace Ping.EntityFramework.SugarData.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void RawSqlRunsThroughTheServiceChain()
        {
            TestDb.Reset("shop_order");
            Assert.Equal(1, TestDb.Orders.SqlExcute("INSERT INTO shop_order (Name, Qty) VALUES (@Name, @Qty)", new { Name = "a", Qty = 2 }));
            Assert.Equal(2, System.Convert.ToInt32(TestDb.Orders.SqlScalar("SELECT Qty FROM shop_order WHERE Name = @Name", new { Name = "a" })));
        }
    }
}
