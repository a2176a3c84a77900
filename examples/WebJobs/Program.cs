// WebJobs: a short example of the web back end (Zenberex.VCS_SAAS.BLL) at work. It signs in as a login page would, then runs a few jobs
// through the business layer's own classes against the Oracle stand-in (stubs/OracleStandIn, named in App.config):
// brands, a product Excel import (products.xls beside the program), a sales order with its line in one
// transaction. Each job starts on a fresh stand-in, declares the procedures it calls, and prints its result and the
// stand-in's journal of the commands run, with their values.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using OracleStandIn;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.Import;
using Zenberex.VCS_SAAS.BLL.Sale;
using Zenberex.VCS_SAAS.Entity;

namespace WebJobs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            WebLogin.SignIn(2, 3, 5);
            Console.WriteLine("已登录：租户 2，门店 3，用户 5");
            Brands();
            ProductImport();
            return SalesOrder() ? 0 : 1;
        }

        // Add a brand, then list the brands page by page (BAS_BRAND holds the rows put in below).
        private static void Brands()
        {
            Job("品牌：新增并列出");
            StandInDb.DeclareProcedure("up_basbrand_insert", ("rMessage", ArgDirection.Out), ("vRentId", ArgDirection.In),
                ("vChainId", ArgDirection.In), ("vName", ArgDirection.In), ("vImgAdd", ArgDirection.In));
            var rows = new DataTable();
            rows.Columns.Add("ID", typeof(decimal));
            rows.Columns.Add("NAME");
            rows.Rows.Add(1m, "博世");
            rows.Rows.Add(2m, "曼牌");
            StandInDb.PutRows("BAS_BRAND", rows);

            var bll = new BLLBrand();
            Console.WriteLine("AddBrandInFo -> " + bll.AddBrandInFo("博世", "brand/bosch.png"));
            string pageCount = "";
            DataTable page = bll.GetBrandInFo(ref pageCount, 1, " and rentid=2 and chainid=3", "NAME", "asc", 10);
            Console.WriteLine("GetBrandInFo -> " + pageCount + " 条：" + string.Join("、", page.Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["NAME"])));
            Journal();
        }

        // The product importer reads the .xls (NPOI), stages its rows in imp_product and runs up_imp_product,
        // on its own thread as the upload page starts it; the page then polls for the outcome.
        private static void ProductImport()
        {
            Job("配件资料 Excel 导入（products.xls）");
            StandInDb.DeclareProcedure("up_imp_product", ("rMessage", ArgDirection.Out), ("vRentId", ArgDirection.In),
                ("vChainId", ArgDirection.In), ("vCode", ArgDirection.In), ("vUserId", ArgDirection.In));
            ProductImporter importer;
            using (Stream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "products.xls")))
            {
                importer = new ProductImporter(stream, "imp_product", "配件资料导入");
            }
            Console.WriteLine("Run -> " + importer.Run() + "，导入码 " + importer.Code);
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!StandInDb.Journal.Any(e => e.CommandText == "up_imp_product" || e.CommandText.Contains("exerr=1")) && DateTime.Now < deadline)
            {
                Thread.Sleep(50);
            }
            Journal();
        }

        // The sales cart's EPC order: header (up_SalOrder_Insert_D, its "1:<id>" answer gives the order id) and its
        // line (up_salorderdetailepc_insert, the id in IN OUT v_mid) in one transaction, committed when both answer "1...".
        private static bool SalesOrder()
        {
            Job("销售手推车：主表与明细同一事务保存");
            StandInDb.DeclareProcedure("up_SalOrder_Insert_D", Args(("rMessage", ArgDirection.Out), 36));
            StandInDb.DeclareProcedure("up_salorderdetailepc_insert", Args(("v_mid", ArgDirection.InOut), 24));
            var master = new SAL_ORDEREntity { CUSTOMERID = 101, EMPID = "5", PAYMENTID = "1", TAXTYPE = "0", REMARKS = "示例订单", SubSendFlag = "0" };
            var line = new SAL_ORDERDETAILEntity
            {
                PRODID = 1001, PRODCODE = "P001", PRODNAME = "刹车片", FITCAR = "朗逸", WHID = "1", QTY = 4, ORPRICE = 120, PRICE = 95,
                DISCOUNTRATE = 100, BRANDNAME = "博世", UNITNAME = "套", PlatformCode = "EPC-P001"
            };
            string message = "";
            bool saved = new BLLSaleOrder().InsertEPCProduct4Order(master, line, ref message);
            Console.WriteLine("InsertEPCProduct4Order -> " + saved + "，订单ID " + master.ID + "，消息 " + message);
            Journal();
            return saved;
        }

        private static void Job(string title)
        {
            Console.WriteLine();
            Console.WriteLine("== " + title);
            StandInDb.Reset();
        }

        // A procedure's arguments: the first as given, then n IN arguments named p1..pn.
        private static (string, ArgDirection)[] Args((string, ArgDirection) first, int n)
        {
            return new[] { first }.Concat(Enumerable.Range(1, n).Select(i => ("p" + i, ArgDirection.In))).ToArray();
        }

        // The stand-in's journal: procedures with the values given (unset ones left out), SQL text on trimmed lines.
        private static void Journal()
        {
            Console.WriteLine("-- 数据库调用：");
            foreach (JournalEntry e in StandInDb.Journal)
            {
                if (e.CommandType == CommandType.StoredProcedure)
                {
                    Console.WriteLine("   " + e.CommandText + "(" + string.Join(", ", e.Values.Where(v => !(v.Value is DBNull)).Select(v => v.Key + "=" + v.Value)) + ")");
                }
                else
                {
                    string[] lines = e.CommandText.Split('\n').Select(l => Regex.Replace(l.Trim(), @"\s+", " ")).Where(l => l.Length > 0).ToArray();
                    string values = string.Join(", ", e.Values.Select(v => v.Key + "=" + v.Value));
                    Console.WriteLine("   SQL " + string.Join("\n       ", lines) + (values.Length > 0 ? "  [" + values + "]" : ""));
                }
            }
        }
    }
}
