/*
 * Drives the schema tools against a MySQL database through the order service and DbSet<Order>.
 * These cover table, column, key and constraint changes, table and view listing, a permissions
 * check, table and database backup, table creation from entity classes, and class-file generation.
 * Each check reads the schema back through the same tools or through raw SQL. ItemV1 and ItemV2
 * map to one table and V2 adds one property, so creating from V2 after V1 adds a column to an
 * existing table. Tables and views a test makes are dropped by that test before it creates them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Shop;
using Shop.Schema;
using SqlSugar;
using Xunit;

namespace Shop.Schema
{
    /// <summary>
    /// The second attribute argument is the table description, which the creation test reads back
    /// from the table list as "Items".
    /// </summary>
    [SugarTable("schema_item", "Items")]
    public class ItemV1
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// The property maps to column item_name with length 40, nullable and with a description;
        /// the creation test checks each of these.
        /// </summary>
        [SugarColumn(ColumnName = "item_name", Length = 40, IsNullable = true, ColumnDescription = "名称")]
        public string Name { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// A nullable DateTime becomes a nullable datetime column.
        /// </summary>
        public DateTime? MadeOn { get; set; }
        /// <summary>
        /// An ignored property gets no column, so the created table has four columns, not five.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string Note { get; set; }
    }

    /// <summary>The same table with one more property.</summary>
    [SugarTable("schema_item")]
    public class ItemV2 : ItemV1
    {
        /// <summary>
        /// Qty is the only column V2 adds, so creating the table from V2 finds only this one
        /// missing.
        /// </summary>
        public int Qty { get; set; }
    }
}

namespace Ping.EntityFramework.SugarData.Tests
{
    /// <summary>
    /// The helpers run raw SQL on DbContext.Db, so the test can set up and check tables without
    /// going through the tools under test.
    /// </summary>
    public class SchemaTests
    {
        private static void Sql(string sql) => DbContext.Db.Ado.ExecuteCommand(sql);
        /// <summary>
        /// Convert.ToInt64 unboxes whatever numeric type the scalar comes back as, so callers
        /// compare against a long.
        /// </summary>
        private static long Count(string table) => Convert.ToInt64(DbContext.Db.Ado.GetScalar("SELECT COUNT(*) FROM " + table));
        /// <summary>
        /// IF EXISTS lets the tests drop tables that may not be there.
        /// </summary>
        private static void Drop(params string[] tables) => Array.ForEach(tables, t => Sql("DROP TABLE IF EXISTS " + t));
        /// <summary>
        /// Unless stated otherwise a column is not nullable, not identity, not a key, and has
        /// length 0.
        /// </summary>
        private static DbColumnInfo Col(string name, string type, int length = 0, bool nullable = false, bool identity = false, bool key = false) =>
            new DbColumnInfo { DbColumnName = name, DataType = type, Length = length, IsNullable = nullable, IsIdentity = identity, IsPrimarykey = key };

        [Fact]
        public void TableColumnKeyAndLookUpToolsRunThroughTheServiceChain()
        {
            TestDb.Reset();
            var s = TestDb.Orders;
            // The view is dropped together with its base table, so the test can create both again.
            Sql("DROP VIEW IF EXISTS schema_tool_view");
            Drop("schema_tool");
            Assert.False(s.IsAnyTable("schema_tool", false));
            var name = Col("Name", "varchar", 20, nullable: true);
            name.ColumnDescription = "名称";
            // The expected column list shows the identity column Id also came out as the primary
            // key, while Name stays nullable.
            Assert.True(s.CreateTable("schema_tool", new List<DbColumnInfo> { Col("Id", "int", identity: true), name }));
            Assert.True(s.IsAnyTable("schema_tool", false));
            var columns = s.GetColumnInfosByTableName("schema_tool", false);
            // Each entry reads name:type:key:identity:nullable.
            Assert.Equal(new[] { "Id:int:True:True:False", "Name:varchar:False:False:True" },
                columns.Select(c => $"{c.DbColumnName}:{c.DataType}:{c.IsPrimarykey}:{c.IsIdentity}:{c.IsNullable}"));
            Assert.Equal((20, "名称"), (columns[1].Length, columns[1].ColumnDescription));
            Assert.Equal(new[] { "Id" }, s.GetPrimaries("schema_tool"));
            Assert.Equal(new[] { "Id" }, s.GetIsIdentities("schema_tool"));
            Assert.True(s.IsPrimaryKey("schema_tool", "Id") && s.IsIdentity("schema_tool", "Id"));
            Assert.False(s.IsPrimaryKey("schema_tool", "Name") || s.IsIdentity("schema_tool", "Name"));

            var code = Col("Code", "varchar", 10);
            // The default contains a single quote, so reading it back unchanged after the rename
            // shows it was written into the DDL intact.
            code.DefaultValue = "it's";
            Assert.True(s.AddColumn("schema_tool", code));
            Assert.True(s.RenameColumn("schema_tool", "Code", "Tag"));
            Assert.False(s.IsAnyColumn("schema_tool", "Code"));
            Assert.True(s.IsAnyColumn("schema_tool", "Tag"));
            Assert.Equal("it's", s.GetColumnInfosByTableName("schema_tool", false).Single(c => c.DbColumnName == "Tag").DefaultValue);
            Assert.True(s.UpdateColumn("schema_tool", Col("Id", "bigint")));
            // The new Id definition carries no identity flag, so after UpdateColumn Id is a bigint
            // without auto-increment.
            Assert.Equal(("bigint", false), s.GetColumnInfosByTableName("schema_tool", false).Select(c => (c.DataType, c.IsIdentity)).First());

            // MySQL names the primary key constraint PRIMARY, and requires an auto-increment
            // column to be a key, so removing the identity first lets the key be dropped.
            Assert.True(s.DropConstraint("schema_tool", "PRIMARY"));
            Assert.Empty(s.GetPrimaries("schema_tool"));
            Assert.True(s.AddPrimaryKey("schema_tool", "Tag"));
            Assert.Equal(new[] { "Tag" }, s.GetPrimaries("schema_tool"));
            // The unique constraint is made with raw SQL so that only the check and the drop go
            // through the tools.
            Sql("ALTER TABLE schema_tool ADD CONSTRAINT uq_schema_tool UNIQUE (Name)");
            Assert.True(s.IsAnyConstraint("uq_schema_tool"));
            Assert.True(s.DropConstraint("schema_tool", "uq_schema_tool"));
            Assert.False(s.IsAnyConstraint("uq_schema_tool"));
            Assert.True(s.DropColumn("schema_tool", "Name"));
            Assert.False(s.IsAnyColumn("schema_tool", "Name"));

            Sql("CREATE VIEW schema_tool_view AS SELECT Id FROM schema_tool");
            // Views appear only in the view list and tables only in the table list.
            Assert.Contains("schema_tool_view", s.GetViewInfoList(false).Select(v => v.Name));
            Assert.DoesNotContain("schema_tool", s.GetViewInfoList(false).Select(v => v.Name));
            Assert.Contains("schema_tool", s.GetTableInfoList(false).Select(t => t.Name));
            Assert.DoesNotContain("schema_tool_view", s.GetTableInfoList(false).Select(t => t.Name));
            Sql("DROP VIEW schema_tool_view");

            Assert.True(s.IsAnySystemTablePermissions());
            // The client points at the information_schema database, where the test expects
            // IsAnySystemTablePermissions to return false, while the main connection returns true.
            var noRights = DbContext.GetSqlSugarClient(Regex.Replace(TestDb.Main, "Database=[^;]*", "Database=information_schema"), DbType.MySql);
            Assert.False(new DbSet<Order> { Context = noRights }.IsAnySystemTablePermissions());

            Sql("INSERT INTO schema_tool (Id, Tag) VALUES (1, 'a'), (2, 'b')");
            // Truncate leaves the table in place with 0 rows, then DropTable removes it.
            Assert.True(s.TruncateTable("schema_tool"));
            Assert.Equal(0, Count("schema_tool"));
            Assert.True(s.DropTable("schema_tool"));
            Assert.False(s.IsAnyTable("schema_tool", false));
        }

        [Fact]
        public void BackupTableAndDataBaseRunThroughTheServiceChain()
        {
            TestDb.Reset("shop_order");
            var s = TestDb.Orders;
            Drop("shop_order_bak");
            Sql("INSERT INTO shop_order (Name, Qty) VALUES ('a', 1), ('b', 2), ('c', 3)");
            // The last argument limits the copy: 2 of the 3 rows go into the backup table.
            Assert.True(s.BackupTable("shop_order", "shop_order_bak", 2));
            Assert.Equal(2, Count("shop_order_bak"));
            // The copied table keeps Id as an identity column.
            Assert.True(s.IsIdentity("shop_order_bak", "Id"));
            Drop("shop_order_bak");

            // The named database (not the current one) is written out, then restored from the file.
            var second = DbContext.Db.GetConnection(2).Ado;
            Drop("schema_backup");
            second.ExecuteCommand("DROP TABLE IF EXISTS schema_backup");
            // The columns and values cover the text that needs care in a dump: a quote, a
            // backslash, a negative decimal, microsecond time, binary data, NULL and an empty
            // binary.
            second.ExecuteCommand("CREATE TABLE schema_backup (Id INT PRIMARY KEY, Txt VARCHAR(50) NULL, Amount DECIMAL(10,2), At DATETIME(6), Bin VARBINARY(4))");
            // In the SQL text the C# literal becomes two backslashes, which MySQL stores as one,
            // so the row reads "it's a \ test".
            second.ExecuteCommand("INSERT INTO schema_backup VALUES (1, 'it''s a \\\\ test', 1.25, '2024-01-02 03:04:05.123456', 0x0102), (2, NULL, -3, '2024-01-01', '')");
            var file = Path.Combine(Path.GetTempPath(), "ping_schema_backup.sql");
            // The database name is read with SELECT DATABASE() on the second connection, so the
            // dump names that database.
            Assert.True(s.BackupDataBase(Convert.ToString(second.GetScalar("SELECT DATABASE()")), file));
            second.ExecuteCommand("DROP TABLE schema_backup");
            // Restoring runs the whole file text as one command.
            second.ExecuteCommand(File.ReadAllText(file));
            var rows = second.GetDataTable("SELECT * FROM schema_backup ORDER BY Id").Rows;
            // DATETIME(6) keeps .123456 seconds, which is 1234560 ticks; 0x0102 comes back as
            // bytes 1, 2.
            Assert.Equal(new object[] { 1, "it's a \\ test", 1.25m, new DateTime(2024, 1, 2, 3, 4, 5).AddTicks(1234560), new byte[] { 1, 2 } }, rows[0].ItemArray);
            // The empty string stored into VARBINARY reads back as an empty byte array, distinct
            // from NULL.
            Assert.Equal(new object[] { 2, DBNull.Value, -3m, new DateTime(2024, 1, 1), new byte[0] }, rows[1].ItemArray);
            second.ExecuteCommand("DROP TABLE schema_backup");
        }

        [Fact]
        public void SchemaToolsRunThroughDbSet()
        {
            TestDb.Reset();
            var set = new DbSet<Order> { Context = DbContext.Db };
            Drop("schema_set", "schema_set2");
            // With false as the third argument, the table is created with no primary key.
            Assert.True(set.CreateTable("schema_set", new List<DbColumnInfo> { Col("A", "int"), Col("B", "int") }, false));
            Assert.True(set.IsAnyTable("schema_set", false));
            Assert.Empty(set.GetPrimaries("schema_set"));
            // With the default third argument, the column flagged as key becomes the primary key.
            Assert.True(set.CreateTable("schema_set2", new List<DbColumnInfo> { Col("A", "int"), Col("B", "int", key: true) }));
            Assert.Equal(new[] { "B" }, set.GetPrimaries("schema_set2"));
            // A decimal column added with length 10 reads back with type decimal.
            Assert.True(set.AddColumn("schema_set", Col("C", "decimal", 10)));
            Assert.Equal("decimal", set.GetColumnInfosByTableName("schema_set", false).Single(c => c.DbColumnName == "C").DataType);
            Assert.True(set.DropTable("schema_set") && set.DropTable("schema_set2"));
            Assert.False(set.IsAnyTable("schema_set", false));
        }

        [Fact]
        public void CreateTableByEntityCreatesTablesAndAddsColumnsBackingUpOnlyWhenAsked()
        {
            TestDb.Reset();
            var s = TestDb.Orders;
            // Backup tables are found by the "schema_item_" prefix, which the main table's own
            // name does not match.
            List<string> Backups() => s.GetTableInfoList(false).Select(t => t.Name).Where(n => n.StartsWith("schema_item_")).ToList();
            // Backups from earlier runs are dropped along with the main table, so the
            // single-backup checks below count only this test's backup.
            Drop(Backups().Append("schema_item").ToArray());

            // The first argument false asks for no backup; the table is created from ItemV1.
            new DbContext().CreateTableByEntity(false, new ItemV1());
            // Note is ignored, Name becomes item_name, and MadeOn is the only other nullable
            // column.
            Assert.Equal(new[] { "Id:int:True:True:False", "item_name:varchar:False:False:True", "Price:decimal:False:False:False", "MadeOn:datetime:False:False:True" },
                s.GetColumnInfosByTableName("schema_item", false).Select(c => $"{c.DbColumnName}:{c.DataType}:{c.IsPrimarykey}:{c.IsIdentity}:{c.IsNullable}"));
            var name = s.GetColumnInfosByTableName("schema_item", false)[1];
            Assert.Equal((40, "名称"), (name.Length, name.ColumnDescription));
            Assert.Equal("Items", s.GetTableInfoList(false).Single(t => t.Name == "schema_item").Description);
            // Two rows are inserted so the backup's row count can be checked later.
            Sql("INSERT INTO schema_item (item_name, Price) VALUES ('a', 1), ('b', 2)");

            // Creating from V2 finds only Qty missing and adds it; with false no backup table
            // appears.
            new DbContext().CreateTableByEntity(false, new ItemV2());
            Assert.True(s.IsAnyColumn("schema_item", "Qty"));
            Assert.Empty(Backups());

            s.DropColumn("schema_item", "Qty");
            // Qty is dropped first so that this V2 run, with true, has a change to make and
            // therefore backs up the table.
            new DbContext().CreateTableByEntity(true, new ItemV2());
            Assert.True(s.IsAnyColumn("schema_item", "Qty"));
            var backup = Assert.Single(Backups());
            // The backup is the table as it was before the change: no Qty column, and the 2
            // inserted rows.
            Assert.False(s.IsAnyColumn(backup, "Qty"));
            Assert.Equal(2, Count(backup));

            // Nothing to change: no second backup.
            new DbContext().CreateTableByEntity(true, new ItemV2());
            Assert.Single(Backups());
            Drop(backup, "schema_item");
        }

        [Fact]
        public void CreateClassFileByDBTalbeWritesClassesForListedOrAllTables()
        {
            TestDb.Reset();
            Drop("schema_gen");
            // The table covers the awkward cases: a hyphenated name, the reserved word class, a
            // comment with double quotes, and defaults that are a number, a decimal, a quoted
            // string, CURRENT_TIMESTAMP, a bit literal and an expression.
            Sql("CREATE TABLE schema_gen (id INT AUTO_INCREMENT PRIMARY KEY, `item-name` VARCHAR(30) NULL COMMENT 'the \"name\"', qty INT NOT NULL DEFAULT 5,"
                + " price DECIMAL(10,2) NULL DEFAULT 1.50, note VARCHAR(20) NOT NULL DEFAULT 'it''s', created DATETIME DEFAULT CURRENT_TIMESTAMP,"
                + " flag BIT NOT NULL DEFAULT b'1', `class` INT NULL, total INT NULL DEFAULT (1 + 1)) COMMENT 'Generated'");
            var dir = Path.Combine(Path.GetTempPath(), "ping_schema_gen");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);

            // Only the listed table is generated, with base type IEntity, and true adds
            // [Serializable].
            new DbContext().CreateClassFileByDBTalbe(Path.Combine(dir, "listed"), "Shop.Gen", new[] { "schema_gen" }, "IEntity", true);
            Assert.Equal(new[] { "schema_gen.cs" }, Directory.GetFiles(Path.Combine(dir, "listed")).Select(Path.GetFileName));
            var code = File.ReadAllText(Path.Combine(dir, "listed", "schema_gen.cs"));
            // The expected text uses \r\n line endings and fixed indentation, so these checks
            // match the exact generated layout.
            foreach (var part in new[]
            {
                "namespace Shop.Gen", "[SugarTable(\"schema_gen\", \"Generated\")]\r\n    [Serializable]\r\n    public partial class schema_gen : IEntity\r\n",
                "[SugarColumn(IsPrimaryKey = true, IsIdentity = true)]\r\n        public int id { get; set; }",
                "[SugarColumn(ColumnName = \"item-name\", Length = 30, IsNullable = true, ColumnDescription = \"the \\\"name\\\"\")]\r\n        public string item_name { get; set; }",
                "public decimal? price { get; set; }", "public bool flag { get; set; }", "public DateTime? created { get; set; }", "public int? @class { get; set; }",
                "this.qty = 5;", "this.price = 1.50m;", "this.note = \"it's\";", "this.created = DateTime.Now;", "this.flag = true;"
            })
                Assert.Contains(part, code);
            // The expression default (1 + 1) produces no constructor assignment, unlike the
            // literal defaults above.
            Assert.DoesNotContain("this.total", code);

            new DbContext().CreateClassFileByDBTalbe(Path.Combine(dir, "all"), "Shop.Gen");
            // With no table list one file is written for each table in the database, named after
            // the table.
            Assert.Equal(TestDb.Orders.GetTableInfoList(false).Select(t => t.Name + ".cs").OrderBy(n => n),
                Directory.GetFiles(Path.Combine(dir, "all")).Select(Path.GetFileName).OrderBy(n => n));
            var order = File.ReadAllText(Path.Combine(dir, "all", "shop_order.cs"));
            Assert.Contains("public partial class shop_order\r\n", order);
            // Without a base type or the flag, the class has no base list and no [Serializable].
            Assert.DoesNotContain("[Serializable]", order);
            Drop("schema_gen");
        }
    }
}
