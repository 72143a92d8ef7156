/*
 * Checks the write helpers of the order service. It covers inserts of entities, lists,
 * dictionaries and DataTables, updates by column selection, by list, by set expression and by
 * dictionary, insert-or-update, deletes, writes sent to a named table, and the operation log
 * event. Results are read back with plain SQL through Rows, not through the helpers under test.
 * Seed also inserts with raw SQL and returns the rows with their database keys, so tests can
 * change them and write them back. The last test repeats the jobs through DbSet<Order>, whose
 * error messages differ from the service's.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Shop;
using SqlSugar;
using Xunit;

namespace Ping.EntityFramework.SugarData.Tests
{
    public class WriteTests
    {
        private const string Archive = "shop_order_archive";

        /// <summary>The rows of a table read with plain SQL, in key order.</summary>
        private static List<Order> Rows(string table = "shop_order") => DbContext.Db.Ado.SqlQuery<Order>("SELECT * FROM " + table + " ORDER BY Id");

        /// <summary>Orders inserted with raw SQL and read back with their keys.</summary>
        private static List<Order> Seed(params string[] names)
        {
            // Each order's properties fill the named parameters, and Id is left out so the
            // identity assigns it.
            foreach (var o in TestDb.MakeOrders(names))
                DbContext.Db.Ado.ExecuteCommand("INSERT INTO shop_order (Name, Category, Qty, Price, CustomerId) VALUES (@Name, @Category, @Qty, @Price, @CustomerId)", o);
            // All rows in the table are returned, not only the ones just inserted.
            return Rows();
        }

        [Fact]
        public void AddEntity_InsertsAnEntityAListInPagesAndADictionaryIntoANamedTable()
        {
            TestDb.Reset("shop_order", Archive);
            var order = TestDb.MakeOrders("a")[0];
            order.Note = "not a column";
            // Note is not a column, yet the insert still succeeds and writes one row.
            Assert.Equal(1, TestDb.Orders.AddEntity(order));
            // 5001 entities go in pages of 5000 and 1; the counts of both pages add up.
            var many = TestDb.MakeOrders(Enumerable.Range(0, 5001).Select(i => "n" + i).ToArray());
            Assert.Equal(5001, TestDb.Orders.AddEntity(many));
            // The table holds the first order plus the 5001 listed ones, and the last row by Id is
            // the last entity, so the pages went in order.
            Assert.Equal(5002, Rows().Count);
            Assert.Equal("n5000", Rows().Last().Name);

            // Dictionary keys are used as column names in the named table.
            Assert.Equal(1, TestDb.Orders.AddEntity(new Dictionary<string, object> { { "Name", "d" }, { "Qty", 4 } }, Archive));
            var archived = Assert.Single(Rows(Archive));
            Assert.Equal(("d", 4), (archived.Name, archived.Qty));
        }

        [Fact]
        public void AddReturnEntityAndAddReturnIdentity_GiveTheNewIdentity()
        {
            TestDb.Reset("shop_order");
            Seed("x");
            var entity = TestDb.Orders.AddReturnEntity(TestDb.MakeOrders("a")[0]);
            // x took Id 1, so a gets 2 and b, inserted next, gets 3.
            Assert.Equal(2, entity.Id);
            Assert.Equal(3, TestDb.Orders.AddReturnIdentity(TestDb.MakeOrders("b")[0]));
            Assert.Equal(new[] { "x", "a", "b" }, Rows().Select(o => o.Name));
            Assert.Equal("b", Rows().Single(o => o.Id == 3).Name);
        }

        [Fact]
        public void Update_Entity_WritesOnlyOrAllButTheGivenColumns()
        {
            TestDb.Reset("shop_order", "shop_customer");
            var order = Seed("a")[0];
            order.Name = "b";
            order.Qty = 9;
            // Only Name is written; Qty stays 1 in the row although the entity holds 9.
            Assert.Equal(1, TestDb.Orders.Update(order, it => new { it.Name }));
            Assert.Equal(("b", 1), (Rows()[0].Name, Rows()[0].Qty));

            order.Name = "c";
            // With false the selected column is excluded: Qty 9 is written and Name keeps "b".
            Assert.Equal(1, TestDb.Orders.Update(order, it => it.Name, false));
            Assert.Equal(("b", 9), (Rows()[0].Name, Rows()[0].Qty));

            order.Price = 7m;
            order.Qty = 10;
            // true means only the named columns: Price 7 is written and Qty stays 9; the next call
            // with false writes every column except Name.
            Assert.Equal(1, TestDb.Orders.Update(order, true, false, null, "Price"));
            Assert.Equal(("b", 9, 7m), (Rows()[0].Name, Rows()[0].Qty, Rows()[0].Price));
            Assert.Equal(1, TestDb.Orders.Update(order, false, false, null, "Name"));
            Assert.Equal(("b", 10), (Rows()[0].Name, Rows()[0].Qty));

            // With no column selection every column is written, including the Name "c" set
            // earlier.
            Assert.Equal(1, TestDb.Orders.Update(order));
            Assert.Equal("c", Rows()[0].Name);

            // A property mapped to another column name is found by its property name.
            var customer = TestDb.Customers.AddReturnEntity(new Customer { Name = "Ann" });
            customer.Name = "Bob";
            Assert.Equal(1, TestDb.Customers.Update(customer, true, false, null, "Name"));
            Assert.Equal("Bob", Convert.ToString(TestDb.Customers.SqlScalar("SELECT CustomerName FROM shop_customer")));
        }

        [Fact]
        public void Update_List_WritesEveryEntityByItsKey()
        {
            TestDb.Reset("shop_order");
            var orders = Seed("a", "b", "c");
            orders[0].Qty = 10;
            orders[2].Qty = 30;
            orders[2].Name = "z";
            // Only Qty of the two listed entities is written by key: z is not stored and b is
            // untouched.
            Assert.Equal(2, TestDb.Orders.Update(new List<Order> { orders[0], orders[2] }, it => it.Qty));
            Assert.Equal(new[] { 10, 2, 30 }, Rows().Select(o => o.Qty));
            Assert.Equal(new[] { "a", "b", "c" }, Rows().Select(o => o.Name));
        }

        [Fact]
        public void Update_SetColumnsWhere_WritesTheMatchingRowsAndRejectsANullWhere()
        {
            TestDb.Reset("shop_order");
            Seed("a", "b", "c");
            // Qty + 10 is evaluated per row, so the A rows a and c go from 1 and 3 to 11 and 13.
            Assert.Equal(2, TestDb.Orders.Update(it => new Order { Qty = it.Qty + 10, Category = "C" }, it => it.Category == "A"));
            Assert.Equal(new[] { (11, "C"), (2, "B"), (13, "C") }, Rows().Select(o => (o.Qty, o.Category)));

            // A null where condition throws a plain Exception with this exact message before any
            // row changes.
            var ex = Assert.Throws<Exception>(() => TestDb.Orders.Update(it => new Order { Qty = 0 }, null));
            Assert.Equal("请使用Sqlable对象指定表名或是指定where条件！", ex.Message);
            Assert.DoesNotContain(Rows(), o => o.Qty == 0);
        }

        [Fact]
        public void Update_Dictionary_WritesByTheWhereColumnsAndNeedsThem()
        {
            TestDb.Reset("shop_order");
            Seed("a", "b");
            // The row is found by Name = "b", and null in the dictionary writes NULL to Category.
            Assert.Equal(1, TestDb.Orders.Update(new Dictionary<string, object> { { "Name", "b" }, { "Qty", 50 }, { "Category", null } }, "shop_order", new[] { "Name" }));
            Assert.Equal(new[] { (1, "A"), (50, null) }, Rows().Select(o => (o.Qty, o.Category)));

            // An empty list of where columns throws instead of updating every row.
            var ex = Assert.Throws<Exception>(() => TestDb.Orders.Update(new Dictionary<string, object> { { "Qty", 0 } }, "shop_order", new string[0]));
            Assert.Equal("whereColumns不能为空，请设置根据哪些列进行更新条件！", ex.Message);
        }

        [Fact]
        public void InsertOrUpdate_UpdatesTheRowsFoundByKeyOrWhereColumnsAndInsertsTheRest()
        {
            TestDb.Reset("shop_order");
            var existing = Seed("a", "b", "c");
            existing.ForEach(o => o.Qty = 100);
            var entities = existing.Concat(TestDb.MakeOrders("d", "e", "f", "g", "h", "i", "j")).ToList();
            // The three seeded orders carry keys and are updated; the seven new ones are inserted;
            // the result is the total, 10.
            Assert.Equal(10, TestDb.Orders.InsertOrUpdate(entities, out int inserted, out int updated));
            Assert.Equal((7, 3), (inserted, updated));
            Assert.Equal(10, Rows().Count);
            // The new d and e start again at Qty 1 and 2, because each MakeOrders call numbers its
            // orders from the start.
            Assert.Equal(new[] { 100, 100, 100, 1, 2 }, Rows().Take(5).Select(o => o.Qty));

            // By Name: "a" exists (its key unknown here) and is updated in Price only; "k" is new and inserted without its Price.
            var byName = TestDb.MakeOrders("a", "k");
            byName.ForEach(o => { o.Qty = 500; o.Price = 9m; });
            Assert.Equal(2, TestDb.Orders.InsertOrUpdate(byName, out inserted, out updated, it => it.Price, it => it.Price, true, it => it.Name));
            Assert.Equal((1, 1), (inserted, updated));
            var a = Rows().Single(o => o.Name == "a");
            var k = Rows().Single(o => o.Name == "k");
            Assert.Equal((100, 9m, 500, 0m), (a.Qty, a.Price, k.Qty, k.Price));
        }

        [Fact]
        public void Delete_ByEntityListLambdaAndSqlWhere()
        {
            TestDb.Reset("shop_order");
            var orders = Seed("a", "b", "c", "d", "e", "f");
            Assert.Equal(1, TestDb.Orders.Delete(orders[0]));
            Assert.Equal(2, TestDb.Orders.Delete(new List<Order> { orders[1], orders[2] }));
            // The deletions run a, then b and c, then d (Qty 4), then f (Qty 6), leaving only e.
            Assert.Equal(1, TestDb.Orders.Delete(it => it.Qty == 4));
            Assert.Equal(1, TestDb.Orders.Delete("Qty > 5"));
            Assert.Equal("e", Assert.Single(Rows()).Name);
        }

        [Fact]
        public void BatchInsert_WritesDataTablesAndEntitiesAndRefusesNull()
        {
            TestDb.Reset("shop_order", Archive);
            var table = new DataTable("shop_order");
            table.Columns.Add("Name");
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("a", 1);
            table.Rows.Add(DBNull.Value, 2);
            var archive = new DataTable(Archive);
            archive.Columns.Add("Name");
            archive.Rows.Add("z");
            // One call inserts several tables, each into the table named by its TableName. The
            // third table has no columns or rows and does not make the call fail.
            Assert.True(TestDb.Orders.BatchInsert(out string message, table, archive, new DataTable("shop_order")));
            Assert.Equal("转储成功", message);
            // The DBNull in the DataTable is stored as NULL.
            Assert.Equal(new[] { ("a", 1), (null, 2) }, Rows().Select(o => (o.Name, o.Qty)));
            Assert.Equal("z", Assert.Single(Rows(Archive)).Name);

            Assert.True(TestDb.Orders.BatchInsert(out message, TestDb.MakeOrders("b", "c")));
            Assert.Equal(new[] { "a", null, "b", "c" }, Rows().Select(o => o.Name));

            // A null array of tables and a null list both return false with the same message.
            Assert.False(TestDb.Orders.BatchInsert(out message, (DataTable[])null));
            Assert.Equal("传入数据为空,请确保传入的数据不是NULL", message);
            Assert.False(TestDb.Orders.BatchInsert(out message, (List<Order>)null));
            Assert.Equal("传入数据为空,请确保传入的数据不是NULL", message);

            // A failing insert is reported, not thrown.
            Assert.False(TestDb.Orders.BatchInsert(out message, TestDb.MakeOrders("x"), "no_such_table"));
            Assert.Contains("no_such_table", message);
        }

        [Fact]
        public void TableName_SendsEveryWriteToTheNamedTable()
        {
            TestDb.Reset("shop_order", Archive);
            var order = TestDb.MakeOrders("a")[0];
            // false turns logging off; Archive sends each write to the archive table, and
            // shop_order stays empty.
            Assert.Equal(1, TestDb.Orders.AddEntity(order, false, Archive));
            Assert.Equal(2, TestDb.Orders.AddEntity(TestDb.MakeOrders("b", "c"), Archive));
            // a, b and c took Ids 1 to 3, so d gets 4 and e 5.
            Assert.Equal(4, TestDb.Orders.AddReturnIdentity(TestDb.MakeOrders("d")[0], false, Archive));
            Assert.Equal(5, TestDb.Orders.AddReturnEntity(TestDb.MakeOrders("e")[0], false, Archive).Id);
            Assert.True(TestDb.Orders.BatchInsert(out _, TestDb.MakeOrders("f"), Archive));
            var rows = Rows(Archive);
            rows[0].Qty = 40;
            Assert.Equal(1, TestDb.Orders.Update(rows[0], it => it.Qty, true, false, Archive));
            Assert.Equal(1, TestDb.Orders.Update(rows[1], true, false, Archive, "Qty"));
            // A null column selection writes every column of both rows.
            Assert.Equal(2, TestDb.Orders.Update(new List<Order> { rows[1], rows[2] }, null, true, Archive));
            // Each MakeOrders call restarts its categories at A, so a, b, d, e and f are A and c
            // is B, giving 5 rows.
            Assert.Equal(5, TestDb.Orders.Update(it => new Order { Price = 1m }, it => it.Category == "A", false, Archive));
            // rows[0] has a key and is updated; g has none and is inserted.
            Assert.Equal(2, TestDb.Orders.InsertOrUpdate(new List<Order> { rows[0], TestDb.MakeOrders("g")[0] }, out _, out _, tableName: Archive));
            Assert.Equal(1, TestDb.Orders.Delete(rows[5], false, Archive));
            Assert.Equal(1, TestDb.Orders.Delete(new List<Order> { rows[4] }, false, Archive));
            Assert.Equal(1, TestDb.Orders.Delete(it => it.Name == "d", false, Archive));
            Assert.Equal(1, TestDb.Orders.Delete("Name = 'c'", false, Archive));
            // a keeps the Qty 40 written earlier; b and g keep the Qty 1 each got as the first
            // order of its MakeOrders call.
            Assert.Equal(new[] { ("a", 40), ("b", 1), ("g", 1) }, Rows(Archive).Select(o => (o.Name, o.Qty)));
            Assert.Empty(Rows());
        }

        [Fact]
        public void OnOperationLog_TellsInsertsUpdatesAndDeletesMadeWithLog()
        {
            TestDb.Reset("shop_order");
            var logs = new List<(string table, DiffType type, string content)>();
            OperationLogEventHandler handler = (table, type, content) => { logs.Add((table, type, content)); return true; };
            // OnOperationLog is static, so the handler is removed in finally to keep other tests
            // from adding to this list.
            DbContext.OnOperationLog += handler;
            try
            {
                // The true argument turns logging on for each of the three inserts.
                TestDb.Orders.AddEntity(TestDb.MakeOrders("a")[0], true);
                var order = TestDb.Orders.AddReturnEntity(TestDb.MakeOrders("b")[0], true);
                TestDb.Orders.AddReturnIdentity(TestDb.MakeOrders("c")[0], true);
                Assert.Equal(3, logs.Count);
                Assert.All(logs, l => Assert.Equal(("shop_order", DiffType.insert), (l.table, l.type)));
                Assert.All(logs, l => Assert.StartsWith("INSERT INTO `shop_order`", l.content));

                logs.Clear();
                order.Name = "b2";
                TestDb.Orders.Update(order, log: true);
                TestDb.Orders.Delete(order, true);
                // This insert does not ask for logging, so only the update and the delete are
                // recorded.
                TestDb.Orders.AddEntity(TestDb.MakeOrders("x")[0]);
                Assert.Equal(2, logs.Count);
                Assert.Equal(("shop_order", DiffType.update), (logs[0].table, logs[0].type));
                // The entry names the changed column with its stored old value and the new one.
                Assert.Contains("【列: Name 旧值b修改为新值b2】", logs[0].content);
                // Qty did not change, so the update log leaves it out.
                Assert.DoesNotContain("Qty", logs[0].content);
                Assert.Equal(("shop_order", DiffType.delete), (logs[1].table, logs[1].type));
                Assert.StartsWith("DELETE FROM `shop_order` WHERE", logs[1].content);
            }
            finally
            {
                DbContext.OnOperationLog -= handler;
            }
        }

        [Fact]
        public void DbSet_RunsTheWriteJobs()
        {
            TestDb.Reset("shop_order", Archive);
            var set = new DbSet<Order> { Context = DbContext.Db };
            Assert.Equal(1, set.AddEntity(TestDb.MakeOrders("a")[0]));
            Assert.Equal(2, set.AddEntity(TestDb.MakeOrders("b", "c")));
            Assert.Equal(1, set.AddEntity(new Dictionary<string, object> { { "Name", "d" } }, Archive));
            var e = set.AddReturnEntity(TestDb.MakeOrders("e")[0]);
            // a, b and c took Ids 1 to 3 (d went to the archive), so e gets 4 and f 5.
            Assert.Equal((4, 5), (e.Id, set.AddReturnIdentity(TestDb.MakeOrders("f")[0])));

            e.Qty = 40;
            Assert.Equal(1, set.Update(e, it => new { it.Qty }));
            Assert.Equal(1, set.Update(e, false, false, null, "Name"));
            Assert.Equal(2, set.Update(Rows().Take(2).ToList()));
            // a, b, e and f are category A here, so 4 rows change.
            Assert.Equal(4, set.Update(it => new Order { Price = 2m }, it => it.Category == "A"));
            // DbSet rejects a null where with its own message.
            Assert.Equal("Update 过程中必须设置 lambda 表达式条件（where）！", Assert.Throws<Exception>(() => set.Update(it => new Order { Price = 0m }, null)).Message);
            Assert.Equal(1, set.Update(new Dictionary<string, object> { { "Name", "b" }, { "Qty", 20 } }, "shop_order", new[] { "Name" }, true));
            // DbSet needs where columns and gives a different message than the service.
            Assert.Equal("必须指定主键", Assert.Throws<Exception>(() => set.Update(new Dictionary<string, object> { { "Qty", 0 } }, "shop_order", null)).Message);
            // e is updated by its key, keeping Qty 40; g and h are inserted.
            Assert.Equal(3, set.InsertOrUpdate(new List<Order> { e }.Concat(TestDb.MakeOrders("g", "h")).ToList(), out int inserted, out int updated));
            Assert.Equal((2, 1), (inserted, updated));

            var rows = Rows();
            Assert.Equal(1, set.Delete(rows[0]));
            Assert.Equal(2, set.Delete(new List<Order> { rows[1], rows[2] }));
            Assert.Equal(1, set.Delete(it => it.Name == "g"));
            Assert.Equal(1, set.Delete("Name = 'h'"));
            // The deletes remove a, b and c, g and h, leaving e and f.
            Assert.Equal(new[] { ("e", 40), ("f", 1) }, Rows().Select(o => (o.Name, o.Qty)));

            var table = new DataTable("shop_order");
            table.Columns.Add("Name");
            table.Rows.Add("t");
            Assert.True(set.BatchInsert(out string message, table));
            Assert.True(set.BatchInsert(out message, TestDb.MakeOrders("u")));
            Assert.False(set.BatchInsert(out message, (List<Order>)null));
            // A null list returns false with DbSet's own message.
            Assert.Equal("实体不能为空", message);
            Assert.Equal(new[] { "e", "f", "t", "u" }, Rows().Select(o => o.Name));
        }
    }
}
