/*
 * Sets up the shop test model: two entity classes mapped to MySQL tables, a DAL, BLL and service
 * class for each, and TestDb, which writes the connection settings into SystemInfo and creates the
 * tables. Services are reached through ServiceFactoty, and each one wraps the BLL held by
 * BLLFactory. The BLL constructors call Init with their own full type name and the test assembly
 * name. TestDb's static constructor must run before anything touches DbContext.Db, since that
 * context is built from SystemInfo.
 */
using System;
using System.Collections.Generic;
using Ping.EntityFramework.Common;
using Ping.EntityFramework.SugarData;
using Ping.EntityFramework.SugarData.Facade;
using Shop.BLL;
using Shop.Facade;
using SqlSugar;
using Xunit;

// DbContext.Db is built once per process from SystemInfo, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shop
{
    [SugarTable("shop_order")]
    public class Order
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public int Qty { get; set; }
        public decimal Price { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// Note has no column in the tables created below, and IsIgnore leaves it out of the
        /// mapping.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string Note { get; set; }
    }

    [SugarTable("shop_customer")]
    public class Customer
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// The property Name is stored in the CustomerName column of shop_customer.
        /// </summary>
        [SugarColumn(ColumnName = "CustomerName")]
        public string Name { get; set; }
    }

    public class OrderDAL : BaseDAL<Order>
    {
        /// <summary>
        /// Maps the Name property to a display alias; CustomerDAL does not override this and keeps
        /// the base map.
        /// </summary>
        public override Dictionary<string, string> GetColumnNameAlias() => new Dictionary<string, string> { { "Name", "名称" } };
    }

    public class CustomerDAL : BaseDAL<Customer>
    {
    }
}

namespace Shop.BLL
{
    public class OrderBLL : BaseBLL<Order>
    {
        public OrderBLL()
        {
            // Init receives this class's full name and the test assembly name, and it rejects an
            // empty name, a null assembly or a name not found there.
            Init(GetType().FullName, TestDb.Assembly);
        }
    }

    public class CustomerBLL : BaseBLL<Customer>
    {
        public CustomerBLL()
        {
            Init(GetType().FullName, TestDb.Assembly);
        }
    }
}

namespace Shop.Facade
{
    public interface IOrderService : IBaseService<Order>
    {
    }

    public class OrderService : BaseService<Order>, IOrderService
    {
        /// <summary>
        /// Each service wraps the single BLL instance held by BLLFactory.
        /// </summary>
        public OrderService() : base(BLLFactory<OrderBLL>.Instance)
        {
        }
    }

    public interface ICustomerService : IBaseService<Customer>
    {
    }

    public class CustomerService : BaseService<Customer>, ICustomerService
    {
        public CustomerService() : base(BLLFactory<CustomerBLL>.Instance)
        {
        }
    }
}

namespace Shop
{
    /// <summary>The settings every test starts from, and the test tables.</summary>
    public static class TestDb
    {
        public const string Assembly = "Ping.EntityFramework.SugarData.Tests";
        /// <summary>
        /// Connection strings come from PING_DB and PING_DB2 when they are set, and otherwise from
        /// local defaults.
        /// </summary>
        public static readonly string Main = Environment.GetEnvironmentVariable("PING_DB") ?? "Server=localhost;Database=ping_test;Uid=ping;Pwd=ping";
        public static readonly string Second = Environment.GetEnvironmentVariable("PING_DB2") ?? "Server=localhost;Database=ping_test2;Uid=ping;Pwd=ping";

        static TestDb()
        {
            // The settings go in before the first use of DbContext.Db, and the extension config
            // becomes database number 2.
            SystemInfo.DbType = "MySql";
            SystemInfo.DbConectionString = Main;
            SystemInfo.DbExtentConfigs = new List<DbExtentConfig> { new DbExtentConfig { DbType = "MySql", ConectionString = Second } };
            // Switches to the main database so the tables are created there and not in the second
            // one.
            DbContext.Db.ChangeDatabase(1);
            foreach (var table in new[] { "shop_order", "shop_order_archive" })
                DbContext.Db.Ado.ExecuteCommand("CREATE TABLE IF NOT EXISTS " + table + " (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50), Category VARCHAR(50), Qty INT NOT NULL DEFAULT 0, Price DECIMAL(18,2) NOT NULL DEFAULT 0, CustomerId INT NOT NULL DEFAULT 0)");
            DbContext.Db.Ado.ExecuteCommand("CREATE TABLE IF NOT EXISTS shop_customer (Id INT AUTO_INCREMENT PRIMARY KEY, CustomerName VARCHAR(50))");
        }

        /// <summary>
        /// Each read goes through ServiceFactoty, which returns the same instance every time.
        /// </summary>
        public static IOrderService Orders => ServiceFactoty<IOrderService>.Instance;
        public static ICustomerService Customers => ServiceFactoty<ICustomerService>.Instance;

        /// <summary>Empties the given tables of the main database, which is made current again.</summary>
        public static void Reset(params string[] tables)
        {
            DbContext.Db.ChangeDatabase(1);
            // TRUNCATE also restarts the auto-increment, so new rows get Ids from 1; table names
            // are joined into the SQL text as given.
            foreach (var table in tables)
                DbContext.Db.Ado.ExecuteCommand("TRUNCATE TABLE " + table);
        }

        /// <summary>Orders with the given names, quantities 1, 2, 3, … and category "A" for odd quantities, "B" for even.</summary>
        public static List<Order> MakeOrders(params string[] names)
        {
            var list = new List<Order>();
            for (int i = 0; i < names.Length; i++)
                list.Add(new Order { Name = names[i], Qty = i + 1, Category = (i + 1) % 2 == 1 ? "A" : "B", Price = (i + 1) * 1.5m, CustomerId = i % 2 + 1 });
            return list;
        }
    }
}
