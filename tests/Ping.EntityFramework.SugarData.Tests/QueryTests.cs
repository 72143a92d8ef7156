/*
 * Checks the read helpers of the order service against seeded orders: filtered and ordered lists,
 * projections, single-row lookups, paging, DataTable and JSON output, aggregates, grouping,
 * partitioning and unions. Order is given either as an SQL order string or as a key selector with
 * a flag where true sorts ascending. The last test repeats a sample of the calls through
 * DbSet<Order>. Each test reseeds through Seed, so results depend only on the names passed to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using Shop;
using Shop.Facade;
using SqlSugar;
using Xunit;

namespace Ping.EntityFramework.SugarData.Tests
{
    /// <summary>The archive table through an entity class of its own, with Order's columns.</summary>
    [SugarTable("shop_order_archive")]
    public class ArchivedOrder
    {
        /// <summary>
        /// The key is mapped here as on a table entity, so this class reads the archive rows that
        /// the union test sets beside Order's rows.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public int Qty { get; set; }
        public decimal Price { get; set; }
        public int CustomerId { get; set; }
    }

    public class QueryTests
    {
        /// <summary>Orders a..e: Qty 1..5, Category A,B,A,B,A, Price 1.5..7.5, CustomerId 1,2,1,2,1.</summary>
        private static IOrderService Seed(params string[] names)
        {
            // The archive table is listed because the union test adds rows to it after seeding.
            TestDb.Reset("shop_order", "shop_order_archive");
            // With no names the five default orders are used; the paging test passes 95 names
            // instead.
            TestDb.Orders.AddEntity(TestDb.MakeOrders(names.Length > 0 ? names : new[] { "a", "b", "c", "d", "e" }));
            return TestDb.Orders;
        }

        /// <summary>
        /// Joining names in the returned order lets one string check both which rows came back and
        /// their order.
        /// </summary>
        private static string Names(IEnumerable<Order> rows) => string.Concat(rows.Select(o => o.Name));

        [Fact]
        public void QueryListFiltersOrdersAndTakesTheTop()
        {
            var s = Seed();
            // Category A holds a, c and e (Qty 1, 3, 5), so sorting by "Qty desc" gives "eca".
            Assert.Equal("eca", Names(s.QueryList(o => o.Category == "A", "Qty desc")));
            // "Category desc, Qty" puts the B rows b, d first, then the A rows a, c, e, each group
            // by ascending Qty.
            Assert.Equal("bdace", Names(s.QueryList(null, "Category desc, Qty")));
            Assert.Equal("edcb", Names(s.QueryList(o => o.Qty > 1, o => o.Qty, false)));
            Assert.Equal("bcde", Names(s.QueryList(o => o.Qty > 1, o => o.Qty, true)));
            // The third argument takes the top 2 rows after sorting.
            Assert.Equal("ed", Names(s.QueryList(null, "Qty desc", 2)));
            // A limit of 5 exceeds the two B rows, so both come back, descending.
            Assert.Equal("db", Names(s.QueryList(o => o.Category == "B", o => o.Qty, false, 5)));
            // as in SQL, a condition on a NULL column matches nothing rather than failing the query
            s.SqlExcute("INSERT INTO shop_order (Qty) VALUES (9)");
            Assert.Equal("e", Names(s.QueryList(o => o.Name.StartsWith("e"), "Qty")));
        }

        [Fact]
        public void QueryCustomFirstAndListProjectTheFilteredOrderedRows()
        {
            var s = Seed();
            // The projection returns only Name from the first B row by descending Qty, which is d.
            Assert.Equal("d", s.QueryCustomFirst(o => o.Name, o => o.Category == "B", "Qty desc"));
            // No row has Qty over 10, so the result is the default of the projected int, 0.
            Assert.Equal(0, s.QueryCustomFirst(o => o.Qty, o => o.Qty > 10, true, o => o.Qty));
            // Total is computed per row: e has Qty 5 and Price 7.5, so its Total is 37.5.
            var rows = s.QueryCustomList(o => new { o.Name, Total = o.Qty * o.Price }, o => o.Category == "A", false, o => o.Qty);
            Assert.Equal(new[] { "e", "c", "a" }, rows.Select(r => r.Name));
            Assert.Equal(37.5m, rows[0].Total);
            // Only a (Qty 1) and c (Qty 3) are in category A with Qty under 4.
            Assert.Equal(new[] { 1, 3 }, s.QueryCustomList(o => o.Qty, o => o.Qty < 4 && o.Category == "A", "Qty"));
        }

        [Fact]
        public void TopSingleFirstAndAny()
        {
            var s = Seed();
            // Top orders the A rows by descending Qty and keeps 2, giving e and c.
            Assert.Equal("ec", Names(s.Top(o => o.Category == "A", 2, o => o.Qty, OrderByType.Desc)));
            Assert.Equal(3, s.Single(o => o.Name == "c").Qty);
            Assert.Null(s.Single(o => o.Name == "zz"));
            // Single gives null when nothing matches but throws SqlSugarException when more than
            // one row matches, as b and d do here.
            Assert.Throws<SqlSugarException>(() => s.Single(o => o.Category == "B"));
            Assert.Equal("d", s.First(o => o.Category == "B", o => o.Qty, OrderByType.Desc).Name);
            // First returns null rather than throwing when nothing matches.
            Assert.Null(s.First(o => o.Qty > 99));
            Assert.True(s.Any(o => o.Name == "b"));
            Assert.False(s.Any(o => o.Name == "zz"));
        }

        [Fact]
        public void PagingGivesTheTotalsAndThePageRows()
        {
            // 95 orders are seeded, which the asserts read as Qty 1..95 with categories
            // alternating A, B starting at A, so 48 of them are A.
            var s = Seed(Enumerable.Range(1, 95).Select(i => "n" + i).ToArray());
            var page = s.QueryPageList(null, "Qty", 2, 10, out int count, out int pages);
            // Page 2 of size 10 holds Qty 11..20. The 95 rows give 10 pages, because the last page
            // holds only 5.
            Assert.Equal((95, 10), (count, pages));
            Assert.Equal(Enumerable.Range(11, 10), page.Select(o => o.Qty));
            page = s.QueryPageList(o => o.Category == "A", o => o.Qty, false, 1, 10, out count, out pages);
            // Category A has 48 rows, so 5 pages, and sorting descending puts Qty 95, an A row,
            // first.
            Assert.Equal((48, 5), (count, pages));
            Assert.Equal(95, page[0].Qty);
            // The offset variant returns the total count but no page count; page 2 of "Qty desc"
            // runs from 85 down to 76.
            page = s.QueryOffsetPageList(null, "Qty desc", 2, 10, out count);
            Assert.Equal(95, count);
            Assert.Equal(Enumerable.Range(76, 10).Reverse(), page.Select(o => o.Qty));
            var table = s.QueryPageDataTable(null, "Qty", 10, 10, out count, out pages);
            Assert.Equal((95, 10), (count, pages));
            // Page 10 is the partial last page, holding the last 5 rows.
            Assert.Equal(new[] { 91, 92, 93, 94, 95 }, table.Rows.Cast<DataRow>().Select(r => (int)r["Qty"]));
        }

        [Fact]
        public void DataTableJsonAndMapper()
        {
            var s = Seed();
            var table = s.QueryDataTable(o => o.Category == "B", "Qty desc");
            Assert.Equal(new object[] { "d", "b" }, table.Rows.Cast<DataRow>().Select(r => r["Name"]));
            // Price comes back as a decimal value in the DataRow; d's price is 6.
            Assert.Equal(6m, table.Rows[0]["Price"]);

            using (var json = JsonDocument.Parse(s.QueryJson(o => o.Category == "A", o => o.Qty, false)))
            {
                // The JSON is an array of the three A rows, sorted descending so that e comes
                // first.
                Assert.Equal(3, json.RootElement.GetArrayLength());
                Assert.Equal("e", json.RootElement[0].GetProperty("Name").GetString());
                Assert.Equal(5, json.RootElement[0].GetProperty("Qty").GetInt32());
            }

            // The mapper action runs on each returned row and fills Note from Name and Qty, so
            // only e and d (Qty over 3) come back, in descending order.
            var mapped = s.QueryMapperSimple(o => o.Note = o.Name + o.Qty, o => o.Qty > 3, o => o.Qty, false);
            Assert.Equal(new[] { "e5", "d4" }, mapped.Select(o => o.Note));
            Assert.Equal(new[] { "a1" }, s.QueryMapperSimple(o => o.Note = o.Name + o.Qty, o => o.Qty == 1).Select(o => o.Note));
        }

        [Fact]
        public void AggregatesWithAndWithoutAFilter()
        {
            var s = Seed();
            // Sum of Qty 1..5 is 15; the B prices 3 and 6 sum to 9.
            Assert.Equal(15, s.Sum(o => o.Qty));
            Assert.Equal(9m, s.Sum(o => o.Price, o => o.Category == "B"));
            Assert.Equal(5, s.Max(o => o.Qty));
            // Max also works on strings: among b and d the greater name is d.
            Assert.Equal("d", s.Max(o => o.Name, o => o.Category == "B"));
            Assert.Equal(1.5m, s.Min(o => o.Price));
            Assert.Equal(2, s.Min(o => o.Qty, o => o.Category == "B"));
            // The five prices 1.5..7.5 total 22.5, so their average is 4.5; the A quantities 1, 3,
            // 5 average 3.
            Assert.Equal(4.5m, s.Avg(o => o.Price));
            Assert.Equal(3, s.Avg(o => o.Qty, o => o.Category == "A"));
            Assert.Equal(5, s.Count());
            Assert.Equal(2, s.Count(o => o.Category == "B"));
        }

        [Fact]
        public void GroupByAggregatesEachGroupAndOrdersByTheResult()
        {
            var s = Seed();
            // The Qty > 1 filter drops a before grouping. A keeps c and e (Total 8, Low 4.5, Mean
            // 6) and B keeps b and d (Total 6); false sorts the groups by descending Total.
            var rows = s.GroupBy(o => new { o.Category, Total = SqlFunc.AggregateSum(o.Qty), N = SqlFunc.AggregateCount(o.Id), Top = SqlFunc.AggregateMax(o.Qty), Low = SqlFunc.AggregateMin(o.Price), Mean = SqlFunc.AggregateAvg(o.Price) },
                o => o.Category, o => o.Qty > 1, r => r.Total, false);
            Assert.Equal(new[] { "A", "B" }, rows.Select(r => r.Category));
            Assert.Equal(new { Category = "A", Total = 8, N = 2, Top = 5, Low = 4.5m, Mean = 6m }, rows[0]);
            Assert.Equal(new { Category = "B", Total = 6, N = 2, Top = 4, Low = 3m, Mean = 4.5m }, rows[1]);

            // Grouping by an array of columns with the order string "Total" sorts ascending; with
            // no filter A totals 9, so B (6) comes first.
            var byString = s.GroupBy(o => new { o.Category, Total = SqlFunc.AggregateSum(o.Qty) }, o => new[] { o.Category }, null, "Total");
            Assert.Equal(new[] { ("B", 6), ("A", 9) }, byString.Select(r => (r.Category, r.Total)));

            // Omitting either the group key or the selector throws ArgumentNullException instead
            // of running a query.
            Assert.Throws<ArgumentNullException>(() => s.GroupBy(o => o.Name, null, null));
            Assert.Throws<ArgumentNullException>(() => s.GroupBy<string>(null, o => o.Category, null));
        }

        [Fact]
        public void PartitionByKeepsEveryRowGroupedWithTheOrderInsideEachGroup()
        {
            var s = Seed();
            // Every row is returned, grouped by category, with descending Qty inside each group: A
            // gives e, c, a and B gives d, b.
            Assert.Equal("ecadb", Names(s.PartitionBy(o => o.Category, null, o => o.Qty, false)));
            // After the filter drops a, the test expects customer 2's rows b, d before customer
            // 1's rows c, e, each group sorted by ascending Qty.
            Assert.Equal("bdce", Names(s.PartitionBy(o => new[] { o.CustomerId }, o => o.Qty > 1, "Qty")));
            Assert.Throws<ArgumentNullException>(() => s.PartitionBy(null, null));
        }

        [Fact]
        public void UnionDropsDuplicatesAndUnionAllKeepsThem()
        {
            var s = Seed();
            var db = DbContext.Db;
            // Qty <= 3 gives a, b, c and Qty >= 2 gives b, c, d, e; Union merges the shared b and
            // c into 5 rows, while UnionALL keeps all 3 + 4 = 7.
            Assert.Equal("abcde", Names(s.Union(db.Queryable<Order>().Where(o => o.Qty <= 3), db.Queryable<Order>().Where(o => o.Qty >= 2)).OrderBy(o => o.Qty)));
            Assert.Equal(7, s.UnionALL(db.Queryable<Order>().Where(o => o.Qty <= 3), db.Queryable<Order>().Where(o => o.Qty >= 2)).Count);

            // the archive holds a and b as in shop_order (same ids and values) and an x of its own;
            // it is read once through Order with AS and once through its own entity class
            s.AddEntity(TestDb.MakeOrders("a", "b", "x"), "shop_order_archive");
            // Select<object>() gives both sides the same element type. The archive's a and b equal
            // shop_order's rows, so they merge and only x adds a name.
            var union = s.Union(db.Queryable<Order>().Select<object>(), db.Queryable<Order>().AS("shop_order_archive").Select<object>());
            Assert.Equal("abcdex", string.Concat(union.Select(o => o.Name).OrderBy(n => n)));
            union = s.Union(db.Queryable<Order>().Select<object>(), db.Queryable<ArchivedOrder>().Select<object>());
            Assert.Equal("abcdex", string.Concat(union.Select(o => o.Name).OrderBy(n => n)));
            // The Price of b read through the union is 3, so column values line up across the two
            // entity classes.
            Assert.Equal(3m, union.Single(o => o.Name == "b").Price);
            // An untyped Queryable<object> with AS reads the archive by table name alone, and its
            // columns still map back, as x's Qty 3 shows.
            union = s.Union(db.Queryable<Order>().Select<object>(), db.Queryable<object>().AS("shop_order_archive"));
            Assert.Equal("abcdex", string.Concat(union.Select(o => o.Name).OrderBy(n => n)));
            Assert.Equal(3, union.Single(o => o.Name == "x").Qty);
            // UnionALL keeps the archive's duplicates: 5 shop_order rows plus 3 archive rows make
            // 8.
            Assert.Equal(8, s.UnionALL(db.Queryable<Order>().Select<object>(), db.Queryable<ArchivedOrder>().Select<object>()).Count);
        }

        [Fact]
        public void QueriesRunThroughDbSet()
        {
            Seed();
            // A DbSet with only its Context set runs the same queries as the service.
            var set = new DbSet<Order> { Context = DbContext.Db };
            Assert.Equal("eca", Names(set.QueryList(o => o.Category == "A", "Qty desc")));
            var page = set.QueryPageList(null, o => o.Qty, false, 2, 2, out int count, out int pages);
            // Sorted descending the rows run e, d, c, b, a, so page 2 of size 2 holds c and b; 5
            // rows give 3 pages.
            Assert.Equal(("cb", 5, 3), (Names(page), count, pages));
            Assert.Equal("d", set.First(o => o.Category == "B", o => o.Qty, OrderByType.Desc).Name);
            Assert.Equal(9, set.Sum(o => o.Qty, o => o.Category == "A"));
            Assert.Equal(new[] { ("A", 3), ("B", 2) }, set.GroupBy(o => new { o.Category, N = SqlFunc.AggregateCount(o.Id) }, o => o.Category, null, "Category").Select(r => (r.Category, r.N)));
            // Qty <= 2 and Qty > 2 share no rows, so UnionALL returns 2 + 3 = 5.
            Assert.Equal(5, set.UnionALL(DbContext.Db.Queryable<Order>().Where(o => o.Qty <= 2), DbContext.Db.Queryable<Order>().Where(o => o.Qty > 2)).Count);
        }
    }
}
