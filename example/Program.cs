using System;
using System.Collections.Generic;
using Demo;
using Demo.BLL;
using Demo.Facade;
using Ping.EntityFramework.Common;
using Ping.EntityFramework.SugarData;
using Ping.EntityFramework.SugarData.Facade;
using SqlSugar;

// Settings first: DbContext.Db is built from them on first use.
SystemInfo.DbType = "MySql";
SystemInfo.DbConectionString = Environment.GetEnvironmentVariable("PING_DB") ?? "Server=localhost;Database=ping_test;Uid=ping;Pwd=ping";

new DbContext().CreateTableByEntity(false, new Product());
var products = ServiceFactoty<IProductService>.Instance;
products.Delete(p => true);

products.AddEntity(new List<Product>
{
    new Product { Name = "Pen", Stock = 10 },
    new Product { Name = "Ink", Stock = 4 },
    new Product { Name = "Paper", Stock = 25 }
});
var page = products.QueryPageList(null, "Id", 1, 2, out int total, out int pages);
Console.WriteLine("Page 1 of {0} ({1} rows): {2}", pages, total, string.Join(", ", page.ConvertAll(p => p.Name)));
Console.WriteLine("Count: {0}", products.Count());

DbContext.OnOperationLog += (table, type, content) =>
{
    Console.WriteLine("Operation log [{0} {1}]: {2}", table, type, content);
    return true;
};
var pen = products.First(p => p.Name == "Pen");
pen.Stock = 7;
Console.WriteLine("Updated: {0}", products.Update(pen, log: true));
Console.WriteLine("Deleted: {0}", products.Delete(p => p.Name == "Ink"));

using (var uw = DbContext.Db.CreateContext<PingUnitOfWorkContext>())
{
    products.AddEntity(new Product { Name = "Stapler", Stock = 2 });
    uw.Commit();
}
Console.WriteLine("After the unit of work: {0}", string.Join(", ", products.QueryList(null, "Id").ConvertAll(p => p.Name + " x" + p.Stock)));

namespace Demo
{
    [SugarTable("demo_product")]
    public class Product
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [SugarColumn(Length = 50)]
        public string Name { get; set; }
        public int Stock { get; set; }
    }

    public class ProductDAL : BaseDAL<Product>
    {
    }
}

namespace Demo.BLL
{
    public class ProductBLL : BaseBLL<Product>
    {
        public ProductBLL()
        {
            Init(GetType().FullName, "Example");
        }
    }
}

namespace Demo.Facade
{
    public interface IProductService : IBaseService<Product>
    {
    }

    public class ProductService : BaseService<Product>, IProductService
    {
        public ProductService() : base(BLLFactory<ProductBLL>.Instance)
        {
        }
    }
}
