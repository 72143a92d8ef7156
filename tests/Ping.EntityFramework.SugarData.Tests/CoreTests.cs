/*
 * Exercises the order service against a live MySQL database, covering raw SQL, stored procedures,
 * transactions, database switching, SQL log files and the convention-based layer factories. Every
 * test reaches the database through TestDb.Orders or a DbSet bound to the shared DbContext.Db, so
 * each test depends on the main database being current when it starts. Tests that switch database
 * or turn on tracing put the shared state back in finally blocks, so a failing assertion does not
 * leak into later tests.
 */
using System;
using System.IO;
using System.Linq;
using Ping.EntityFramework.Common;
using Shop;
using Shop.BLL;
using Shop.Facade;
using SqlSugar;
using Xunit;

namespace Ping.EntityFramework.SugarData.Tests
{
    /// <summary>Raw SQL, stored procedures, transactions, databases, logs and the layer wiring.</summary>
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with an empty shop_order
        /// on the main database; the truncate also restarts Ids at 1, which the ordered and scalar
        /// checks rely on.
        /// </summary>
        public CoreTests()
        {
            TestDb.Reset("shop_order");
        }

        /// <summary>
        /// Counts through the same order service that runs the inserts, so inside an open
        /// transaction it also sees rows not yet committed.
        /// </summary>
        private static int CountOrders() => Convert.ToInt32(TestDb.Orders.SqlScalar("SELECT COUNT(*) FROM shop_order"));

        [Fact]
        public void RawSqlWithParameterArraysAndObjects()
        {
            var orders = TestDb.Orders;
            // Parameters are given either as SugarParameter arrays or as anonymous objects whose
            // property names match the @ names; both forms report one affected row.
            Assert.Equal(1, orders.SqlExcute("INSERT INTO shop_order (Name, Qty) VALUES (@Name, @Qty)", new SugarParameter("@Name", "pen"), new SugarParameter("@Qty", 3)));
            Assert.Equal(1, orders.SqlExcute("INSERT INTO shop_order (Name, Qty) VALUES (@Name, @Qty)", new { Name = "ink", Qty = 5 }));

            var list = orders.SqlQueryList<Order>("SELECT * FROM shop_order WHERE Qty > @Qty ORDER BY Id", new SugarParameter("@Qty", 0));
            Assert.Equal(new[] { "pen", "ink" }, list.Select(o => o.Name));
            Assert.Equal(new[] { 5 }, orders.SqlQueryList<int>("SELECT Qty FROM shop_order WHERE Name = @Name", new { Name = "ink" }));

            var table = orders.SqlDataTable("SELECT Name FROM shop_order WHERE Qty = @Qty", new { Qty = 3 });
            Assert.Equal("pen", table.Rows.Cast<System.Data.DataRow>().Single()["Name"]);
            Assert.Single(orders.SqlDataTable("SELECT * FROM shop_order WHERE Name = @Name", new SugarParameter("@Name", "ink")).Rows);
            // The rows are pen with 3 and ink with 5, so the sum is 3 + 5 = 8.
            Assert.Equal(8, Convert.ToInt32(orders.SqlScalar("SELECT SUM(Qty) FROM shop_order WHERE Qty >= @Qty", new SugarParameter("@Qty", 1))));

            // A DbSet given the shared context directly exposes the same raw SQL calls as the
            // service.
            var set = new DbSet<Order> { Context = DbContext.Db };
            // Adds 1 to both rows, so two rows are affected and the sum becomes 4 + 6 = 10.
            Assert.Equal(2, set.SqlExcute("UPDATE shop_order SET Qty = Qty + @Add", new { Add = 1 }));
            Assert.Equal(10, Convert.ToInt32(set.SqlScalar("SELECT SUM(Qty) FROM shop_order")));
            Assert.Equal(2, set.SqlQueryList<Order>("SELECT * FROM shop_order").Count);
        }

        [Fact]
        public void StoredProcedures()
        {
            var orders = TestDb.Orders;
            orders.SqlExcute("INSERT INTO shop_order (Name, Qty) VALUES ('a', 1), ('b', 2), ('c', 3)");
            orders.SqlExcute("DROP PROCEDURE IF EXISTS ping_orders");
            // The procedure returns two result sets: the orders at or above minQty, then the total
            // row count.
            orders.SqlExcute("CREATE PROCEDURE ping_orders(IN minQty INT) BEGIN SELECT * FROM shop_order WHERE Qty >= minQty ORDER BY Id; SELECT COUNT(*) AS Total FROM shop_order; END");

            // With minQty 2 the first set holds b and c, and the second holds the total 3.
            var set = orders.QueryProcedureDataSet("ping_orders", new SugarParameter("@minQty", 2));
            Assert.Equal(2, set.Tables.Count);
            Assert.Equal(2, set.Tables[0].Rows.Count);
            Assert.Equal(3L, Convert.ToInt64(set.Tables[1].Rows[0]["Total"]));
            // The table, list and scalar calls read the first result set; with minQty 3 that is
            // just c.
            Assert.Single(orders.QueryProcedureDataTable("ping_orders", new { minQty = 3 }).Rows);
            Assert.Equal(new[] { "b", "c" }, orders.QueryProcedureList("ping_orders", new SugarParameter("@minQty", 2)).Select(o => o.Name));
            // The scalar is the first column of the first row, the Id of a, which is 1 because the
            // table was truncated.
            Assert.Equal(1, Convert.ToInt32(orders.QueryProcedureScalar("ping_orders", new { minQty = 1 })));
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            var orders = TestDb.Orders;
            orders.BeginTran();
            orders.SqlExcute("INSERT INTO shop_order (Name) VALUES ('kept')");
            orders.CommitTran();
            orders.BeginTran();
            orders.SqlExcute("INSERT INTO shop_order (Name) VALUES ('dropped')");
            // Two rows: kept is committed, and dropped is still pending but visible to the same
            // service.
            Assert.Equal(2, CountOrders());
            orders.RollbackTran();
            Assert.Equal(1, CountOrders());

            // Committing the unit of work keeps unit; the second block is disposed without Commit,
            // so its row is absent from the final list.
            using (var uw = DbContext.Db.CreateContext<PingUnitOfWorkContext>())
            {
                orders.SqlExcute("INSERT INTO shop_order (Name) VALUES ('unit')");
                uw.Commit();
            }
            using (DbContext.Db.CreateContext<PingUnitOfWorkContext>())
            {
                orders.SqlExcute("INSERT INTO shop_order (Name) VALUES ('not committed')");
            }
            Assert.Equal(new[] { "kept", "unit" }, orders.SqlQueryList<string>("SELECT Name FROM shop_order ORDER BY Id"));
        }

        [Fact]
        public void ChangeDataBaseReachesTheExtensionDatabase()
        {
            var orders = TestDb.Orders;
            try
            {
                // Pulls the database name out of the second connection string to compare it with
                // what the server reports.
                string second = System.Text.RegularExpressions.Regex.Match(TestDb.Second, "Database=([^;]+)").Groups[1].Value;
                // Index 2 selects the extension database configured in SystemInfo.DbExtentConfigs,
                // and index 1 selects the main one.
                orders.ChangeDataBase(2);
                Assert.Equal(second, orders.SqlScalar("SELECT DATABASE()"));
                orders.ChangeDataBase(1);
                Assert.NotEqual(second, orders.SqlScalar("SELECT DATABASE()"));
                var set = new DbSet<Order> { Context = DbContext.Db };
                set.ChangeDataBase(2);
                Assert.Equal(second, set.SqlScalar("SELECT DATABASE()"));
            }
            finally
            {
                // Restores the main database even when an assertion fails, since the shared
                // context would otherwise stay on the second one for later tests.
                DbContext.Db.ChangeDatabase(1);
            }
            // Only checks that the server clock is within five minutes of the local one.
            Assert.True(Math.Abs((orders.GetDataBaseTime() - DateTime.Now).TotalMinutes) < 5);
        }

        [Fact]
        public void SqlTraceAndErrorLogFiles()
        {
            // Log names carry the database number and today's date, e.g. SqlInfo_db1_ followed by
            // the yyyy-MM-dd date.
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            string info = Path.Combine(GlobalConstants.SqlLogPath, "SqlInfo_db1_" + day + ".log");
            string error = Path.Combine(GlobalConstants.SqlLogPath, "SqlError_db1_" + day + ".log");
            // Starts from no log folder, so the existence checks reflect only this test.
            if (Directory.Exists(GlobalConstants.SqlLogPath))
                Directory.Delete(GlobalConstants.SqlLogPath, true);

            SystemInfo.SqlTrace = false;
            TestDb.Orders.SqlScalar("SELECT 'untraced'");
            Assert.False(File.Exists(info));
            try
            {
                SystemInfo.SqlTrace = true;
                TestDb.Orders.SqlScalar("SELECT @Word", new { Word = "traced" });
                // A trace entry holds the SQL, a line break, then each parameter as name = value
                // followed by a comma.
                Assert.Contains("SELECT @Word" + Environment.NewLine + "@Word = traced,", File.ReadAllText(info));

                // Clients built straight from a connection string still trace; the scope's
                // statement lands in the db100 log rather than db1.
                var client = DbContext.GetSqlSugarClient(TestDb.Main, DbType.MySql);
                Assert.Equal(2, Convert.ToInt32(client.Ado.GetScalar("SELECT 1 + 1")));
                var scope = DbContext.GetSqlSugarScope(TestDb.Main, DbType.MySql);
                Assert.Equal(3, Convert.ToInt32(scope.Ado.GetScalar("SELECT 1 + 2")));
                Assert.Contains("SELECT 1 + 2", File.ReadAllText(Path.Combine(GlobalConstants.SqlLogPath, "SqlInfo_db100_" + day + ".log")));
            }
            finally
            {
                SystemInfo.SqlTrace = false;
            }
            // The untraced statement ran while tracing was off, so it never reached the info log.
            Assert.DoesNotContain("untraced", File.ReadAllText(info));

            // Tracing is off again here, yet the failed statement and its parameter values still
            // go to the error log.
            Assert.ThrowsAny<Exception>(() => TestDb.Orders.SqlExcute("INSERT INTO no_such_table VALUES (@V)", new { V = 1 }));
            var text = File.ReadAllText(error);
            Assert.Contains("no_such_table", text);
            Assert.Contains("@V = 1", text);
        }

        /// <summary>
        /// Exposes the protected Init so its argument checks can be tested on a class with no
        /// matching layers.
        /// </summary>
        private class NoNameBLL : BaseBLL<Order>
        {
            public void Start(string name, string assembly) => Init(name, assembly);
        }

        [Fact]
        public void LayersAreFoundByConvention()
        {
            var bll = new NoNameBLL();
            // An empty name or a null assembly is rejected, and so is a type name not found in the
            // assembly, whose message carries the text checked below.
            Assert.Throws<ArgumentNullException>(() => bll.Start("", TestDb.Assembly));
            Assert.Throws<ArgumentNullException>(() => bll.Start("Shop.BLL.OrderBLL", null));
            var missing = Assert.Throws<ArgumentNullException>(() => bll.Start("Shop.BLL.MissingBLL", TestDb.Assembly));
            Assert.Contains("未初始化", missing.Message);

            // The factories hand out one shared instance per type, and the service interface
            // resolves to OrderService.
            Assert.Same(BLLFactory<OrderBLL>.Instance, BLLFactory<OrderBLL>.Instance);
            Assert.IsType<OrderService>(ServiceFactoty<IOrderService>.Instance);
            Assert.Same(ServiceFactoty<IOrderService>.Instance, ServiceFactoty<IOrderService>.Instance);
            // OrderDAL overrides the alias map, while CustomerDAL keeps the base one, which is
            // empty.
            Assert.Equal("名称", TestDb.Orders.GetColumnNameAlias()["Name"]);
            Assert.Empty(TestDb.Customers.GetColumnNameAlias());
        }
    }
}
