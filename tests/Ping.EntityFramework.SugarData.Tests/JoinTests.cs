/*
 * Runs the QueryMuch join helper against seeded orders and customers, through TestDb.Orders and
 * through a DbSet<Order>. Every test calls Seed first, so no test depends on rows that another
 * test left behind. In each call a lambda builds JoinQueryInfos from pairs of join type and
 * condition, and a second lambda projects each joined row. Then comes an optional filter on that
 * projection, and after it either an order string or an order key with a flag where true sorts
 * ascending.
 */
using System.Linq;
using Shop;
using SqlSugar;
using Xunit;

namespace Ping.EntityFramework.SugarData.Tests
{
    public class JoinTests
    {
        /// <summary>Customers Ann (1), Bob (2); orders a..e with Qty 1..5 for customers 1,2,1,2 and 9 (none) for e.</summary>
        private static void Seed()
        {
            // The archive table is listed because QueryMuchReadsATableFromItsAsName adds rows to
            // it after seeding.
            TestDb.Reset("shop_order", "shop_order_archive", "shop_customer");
            var orders = TestDb.MakeOrders("a", "b", "c", "d", "e");
            // No customer has Id 9, so order e gets a customer only under a left join and drops
            // out of every inner join.
            orders[4].CustomerId = 9;
            TestDb.Orders.AddEntity(orders);
            TestDb.Customers.AddEntity(new[] { "Ann", "Bob" }.Select(n => new Customer { Name = n }).ToList());
        }

        [Fact]
        public void QueryMuchJoinsTwoTablesInnerAndLeftThenFiltersAndOrdersTheResult()
        {
            Seed();
            var s = TestDb.Orders;
            // The inner join drops e and the Qty > 1 filter drops a; sorting by "Qty desc" then
            // gives d (4, Bob), c (3, Ann), b (2, Bob).
            var inner = s.QueryMuch((Order o, Customer c) => new JoinQueryInfos(JoinType.Inner, o.CustomerId == c.Id),
                (o, c) => new { o.Name, Customer = c.Name, o.Qty }, r => r.Qty > 1, "Qty desc");
            Assert.Equal(new[] { ("d", "Bob"), ("c", "Ann"), ("b", "Bob") }, inner.Select(r => (r.Name, r.Customer)));

            // The left join keeps e, and with no filter and an ascending Qty key the rows come
            // back as a..e.
            var left = s.QueryMuch((Order o, Customer c) => new JoinQueryInfos(JoinType.Left, o.CustomerId == c.Id),
                (o, c) => new { o.Name, Customer = c.Name, CustomerId = c.Id, o.Qty }, null, r => r.Qty, true);
            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, left.Select(r => r.Name));
            // e has no matching customer, so its projected name is null and its projected Id is 0,
            // because that member has a non-nullable int type.
            Assert.Equal((null, 0), (left[4].Customer, left[4].CustomerId));

            var desc = s.QueryMuch((Order o, Customer c) => new JoinQueryInfos(JoinType.Left, o.CustomerId == c.Id),
                (o, c) => new { o.Name, Customer = c.Name, o.Qty }, r => r.Customer != "Ann", r => r.Qty, false);
            // The test expects e, whose customer name is null, to pass the Customer != "Ann"
            // filter. With c and a removed and Qty descending, the names concatenate to "edb".
            Assert.Equal("edb", string.Concat(desc.Select(r => r.Name)));
        }

        [Fact]
        public void QueryMuchReadsATableFromItsAsName()
        {
            Seed();
            TestDb.Orders.AddEntity(TestDb.MakeOrders("x", "y"), "shop_order_archive");
            // tableNameForT reads the Order side of the join from the archive table, so only x and
            // y come back and none of the seeded a..e from shop_order.
            var rows = TestDb.Orders.QueryMuch((Order o, Customer c) => new JoinQueryInfos(JoinType.Inner, o.CustomerId == c.Id),
                (o, c) => new { o.Name, Customer = c.Name }, null, "Name", tableNameForT: "shop_order_archive");
            Assert.Equal(new[] { ("x", "Ann"), ("y", "Bob") }, rows.Select(r => (r.Name, r.Customer)));
        }

        [Fact]
        public void QueryMuchJoinsNineTablesEachByItsOwnCondition()
        {
            // Orders sharing a customer pair up as aa, ac, ca, cc, bb, bd, db, dd (e has no
            // customer); the filter removes only aa. o4 is o itself and o5 matches it by Qty,
            // which is unique here, so Same is o's name plus its customer's name. Next is the
            // order with Qty one higher than o2: for dd that is e, whose customer is missing, so
            // NextCustomer comes back null.
            Seed();
            // o -> its customer c -> the orders o2 of c -> o3 the order after o2 -> c3 its customer (left) -> ...
            var rows = TestDb.Orders.QueryMuch(
                (Order o, Customer c, Order o2, Order o3, Customer c3, Order o4, Customer c4, Order o5, Customer c5) => new JoinQueryInfos(
                    JoinType.Inner, o.CustomerId == c.Id,
                    JoinType.Inner, o2.CustomerId == c.Id,
                    JoinType.Left, o3.Qty == o2.Qty + 1,
                    JoinType.Left, c3.Id == o3.CustomerId,
                    JoinType.Inner, o4.Id == o.Id,
                    JoinType.Inner, c4.Id == o4.CustomerId,
                    JoinType.Inner, o5.Qty == o4.Qty,
                    JoinType.Inner, c5.Name == c4.Name),
                (o, c, o2, o3, c3, o4, c4, o5, c5) => new { Pair = o.Name + o2.Name, Next = o3.Name, NextCustomer = c3.Name, Same = o5.Name + c5.Name },
                r => r.Pair != "aa", "Pair desc");
            // The expected pairs are sorted with the ordinal comparer, so they match the
            // database's "Pair desc" order without depending on the culture of the test run.
            Assert.Equal(new[] { "dd", "db", "ca", "cc", "bd", "bb", "ac" }.OrderByDescending(p => p, System.StringComparer.Ordinal), rows.Select(r => r.Pair));
            var dd = rows[0];
            Assert.Equal(("e", (string)null, "dBob"), (dd.Next, dd.NextCustomer, dd.Same));
            // For pair ac, o2 is c (Qty 3), so the next order is d (Qty 4), and d belongs to Bob.
            Assert.Equal(("d", "Bob"), (rows.Single(r => r.Pair == "ac").Next, rows.Single(r => r.Pair == "ac").NextCustomer));
        }

        [Fact]
        public void QueryMuchRunsThroughDbSet()
        {
            Seed();
            // A DbSet with only its Context set to the main client runs the same QueryMuch path as
            // the service.
            var set = new DbSet<Order> { Context = DbContext.Db };
            var rows = set.QueryMuch((Order o, Customer c) => new JoinQueryInfos(JoinType.Left, o.CustomerId == c.Id),
                (o, c) => new { o.Name, Customer = c.Name }, r => r.Name != "a", r => r.Name, false);
            // The left join keeps e with a null customer, the filter drops a, and false sorts
            // names descending.
            Assert.Equal(new[] { ("e", null), ("d", "Bob"), ("c", "Ann"), ("b", "Bob") }, rows.Select(r => (r.Name, r.Customer)));
        }
    }
}
