// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// the label printing actions: bills and their lines by `strwhere`, stock and shelves, warehouses, routes,
// payments, print counts, and the invoicing (税控) documents.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn
{
    public class BarCodeActions
    {
        private static readonly string[] BatchColumns = { "批次条码", "批次时间", "状态", "已打印数" };

        private readonly SoaService service;

        public BarCodeActions(SoaService service)
        {
            this.service = service;
        }

        private Store Store
        {
            get { return service.Store; }
        }

        public void Register(Dictionary<string, Func<RequestPacket, ResponsePacket>> actions)
        {
            actions["GetBarCodeMaster"] = Master;
            actions["GetBarCodeDetail"] = Detail;
            actions["BarCodeAction.GetPaymentAndRoute"] = r => SoaService.Ok("",
                "payment", Named(r, "SELECT name, id FROM payment", "payment"), "route", Named(r, "SELECT name, id FROM route", "route"));
            actions["GetRoute"] = r => SoaService.Ok("", "RouteTable", Named(r, "SELECT name AS Name, id AS Id FROM route", "RouteTable"));
            actions["GetAllStore"] = r => SoaService.Ok("", "StoreTable", Named(r, "SELECT name AS Name, id AS Id FROM warehouse", "StoreTable"));
            actions["BarCodeAction.GetDiliverType"] = r => SoaService.Ok("", "DiliverType", Named(r, "SELECT name, id FROM deliver", "DiliverType"));
            actions["GetReturnInfo"] = ReturnInfo;
            actions["BarCodeAction.GetStockStkCode"] = StockStkCode;
            actions["BarCodeAction.PickShelf"] = PickShelf;
            actions["PrintAction.UpdatePrintNumByPP"] = UpdatePrintNum;
            actions["PrintAction.UpdateIsReplay"] = UpdateIsReplay;
            actions["BarCodeAction.GetEnsureTheDockingDnocno"] = r => SoaService.Ok("", "EnsureTheDocking", Named(r,
                "SELECT * FROM v_ensure v WHERE v.rentid = @rent AND v.chainid = @chain " + SoaService.Param(r, "strwhere") + " ORDER BY v.Id", "EnsureTheDocking"));
            actions["BarCodeAction.GetEnsureTheDetail"] = EnsureDetail;
            actions["BarCodeAction.UpdateEnsureThe"] = UpdateEnsureThe;
            actions["BarCodeAction.UpdateSaleTicketno"] = UpdateSaleTicketno;
        }

        /// <summary>A tenant's and chain's rows (the SQL has @rent / @chain, or ends where they are added) in a table of that name.</summary>
        private DataTable Named(RequestPacket request, string sql, string name)
        {
            if (!sql.Contains("@rent"))
                sql += " WHERE rentid = @rent AND chainid = @chain ORDER BY id";
            DataTable table = Store.Query(sql, "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
            table.TableName = name;
            return table;
        }

        /// <summary>The bills of a type that the strwhere fragment over v selects, within the request's tenant.</summary>
        private ResponsePacket Master(RequestPacket request)
        {
            string type = SoaService.Param(request, "typeid");
            DataTable table = Store.Query("SELECT * FROM v_master v WHERE v.billtype = @type AND v.rentid = @rent " + SoaService.Param(request, "strwhere") + " ORDER BY v.ID",
                "@type", type, "@rent", SoaService.Rent(request));
            switch (type)
            {
                case "PP":
                case "PO":
                    SoaService.Drop(table, "客户名称", "结算方式", "线路", type == "PO" ? "开单日期" : "单据日期");
                    break;
                case "SS":
                case "ST":
                case "TP":
                case "OI":
                case "OO":
                case "ET":
                case "SL":
                    SoaService.Drop(table, "供应商名称", "单据日期");
                    break;
                default:
                    SoaService.Drop(table, "供应商名称", "客户名称", "结算方式", "线路", "单据日期");
                    break;
            }
            return SoaService.Ok("", "table", table);
        }

        /// <summary>Label rows: a bill type's lines (PPYC: the batch-controlled purchase lines) or the part archive (PA).</summary>
        private ResponsePacket Detail(RequestPacket request)
        {
            string type = SoaService.Param(request, "typeid"), where = SoaService.Param(request, "strwhere");
            DataTable table;
            if (type == "PA")
                table = Store.Query("SELECT * FROM v_part v WHERE v.rentid = @rent " + where + " ORDER BY v.prodid, v.chainid", "@rent", SoaService.Rent(request));
            else
                table = Store.Query("SELECT * FROM v_detail v WHERE v.billtype = @type AND v.rentid = @rent" + (type == "PPYC" ? " AND v.isbatchcontrol_ = 1 " : " ")
                    + where + " ORDER BY v.mid, v.detailId", "@type", type == "PPYC" ? "PP" : type, "@rent", SoaService.Rent(request));
            if (type != "SM" && type != "SL")
                SoaService.Drop(table, "入库数");
            if (type != "PP" && type != "PO" && type != "PPYC")
                SoaService.Drop(table, BatchColumns);
            return SoaService.Ok("", "table", table);
        }

        /// <summary>Sales-return lines by date range, customer name, route, bill number and warehouses.</summary>
        private ResponsePacket ReturnInfo(RequestPacket request)
        {
            var args = new List<object> { "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request),
                "@begin", SoaService.Param(request, "begindate"), "@end", SoaService.Param(request, "enddate") };
            string sql = "SELECT v.* FROM v_detail v JOIN bill b ON b.id = v.mid LEFT JOIN customer cu ON cu.id = b.customerid"
                + " WHERE v.billtype = 'ST' AND v.rentid = @rent AND v.chainid = @chain AND substr(b.billdate, 1, 10) >= @begin AND substr(b.billdate, 1, 10) < @end";
            if (SoaService.Param(request, "customerid") != "")
            {
                sql += " AND cu.name LIKE @customer";
                args.AddRange(new object[] { "@customer", "%" + SoaService.Param(request, "customerid").Trim() + "%" });
            }
            if (_c.ToInt(SoaService.Param(request, "routeid")) > 0)
            {
                sql += " AND b.routeid = @route";
                args.AddRange(new object[] { "@route", _c.ToInt(SoaService.Param(request, "routeid")) });
            }
            if (SoaService.Param(request, "docno") != "")
            {
                sql += " AND upper(b.docno) LIKE @docno";
                args.AddRange(new object[] { "@docno", "%" + SoaService.Param(request, "docno").Trim().ToUpper() + "%" });
            }
            int[] stores = SoaService.Param(request, "store").Split(',').Select(s => _c.ToInt(s)).Where(s => s > 0).ToArray();
            if (stores.Length > 0)
            {
                sql += " AND v.whid IN (" + string.Join(",", stores.Select((s, i) => "@store" + i)) + ")";
                for (int i = 0; i < stores.Length; i++)
                    args.AddRange(new object[] { "@store" + i, stores[i] });
            }
            DataTable table = Store.Query(sql + " ORDER BY v.mid, v.detailId", args.ToArray());
            foreach (DataRow row in table.Rows)
                row["打印张数"] = Math.Abs(_c.ToDecimal(row["数量"]));
            table.TableName = "ReturnInfo";
            return SoaService.Ok("", "ReturnInfo", SoaService.Drop(table, "入库数", "批次条码", "批次时间", "状态", "已打印数"));
        }

        /// <summary>KC: part labels from the stock; XX: shelf labels. Warehouse by name, shelf by the match rule's text.</summary>
        private ResponsePacket StockStkCode(RequestPacket request)
        {
            string sql = (SoaService.Param(request, "typeid") == "XX" ? "SELECT * FROM v_shelf v" : "SELECT * FROM v_stock v")
                + " WHERE v.rentid = @rent AND v.chainid = @chain";
            string warehouse = SoaService.Param(request, "whname").Trim(), shelf = SoaService.Param(request, "stkid").Trim();
            if (warehouse != "")
                sql += " AND v.仓库 = @warehouse";
            if (shelf != "")
            {
                switch (SoaService.Param(request, "matchrule").Trim())
                {
                    case "精确": sql += " AND v.stkid = @shelf"; break;
                    case "左匹配": sql += " AND v.stkid LIKE @shelf || '%'"; break;
                    case "右匹配": sql += " AND v.stkid LIKE '%' || @shelf"; break;
                    default: sql += " AND v.stkid LIKE '%' || @shelf || '%'"; break;
                }
            }
            return SoaService.Ok("", "table", Store.Query(sql + " ORDER BY v.whid, v.stkid, v.id",
                "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request), "@warehouse", warehouse, "@shelf", shelf));
        }

        /// <summary>Adds the shelves the chain's stock names but the shelf list lacks.</summary>
        private ResponsePacket PickShelf(RequestPacket request)
        {
            int added = Store.Execute("INSERT INTO shelf(rentid, chainid, whid, stkid) SELECT DISTINCT s.rentid, s.chainid, s.whid, s.stkid FROM stock s"
                + " WHERE s.rentid = @rent AND s.chainid = @chain AND ifnull(s.stkid, '') <> ''"
                + " AND NOT EXISTS (SELECT 1 FROM shelf sh WHERE sh.rentid = s.rentid AND sh.chainid = s.chainid AND sh.whid = s.whid AND sh.stkid = s.stkid)",
                "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
            return SoaService.Ok("提取了" + added + "个货架");
        }

        /// <summary>details "detailId_count," add to the lines' print counts; the batch codes printed are kept.</summary>
        private ResponsePacket UpdatePrintNum(RequestPacket request)
        {
            int rent = SoaService.Rent(request), chain = SoaService.Chain(request), updated = 0;
            foreach (string[] pair in Pairs(SoaService.Param(request, "details")))
            {
                updated += Store.Execute("UPDATE billline SET printnum = printnum + @count, printtime = datetime('now','localtime') WHERE id = @id"
                    + " AND mid IN (SELECT id FROM bill WHERE rentid = @rent AND chainid = @chain)",
                    "@count", _c.ToInt(pair[1]), "@id", _c.ToInt(pair[0]), "@rent", rent, "@chain", chain);
            }
            if (updated == 0)
                return new ResponsePacket(0, "没有找到要更新的明细！");
            string codes = SoaService.Param(request, "jsonBatchCode");
            if (codes != "")
            {
                foreach (JToken code in JArray.Parse(codes))
                    Store.Execute("INSERT INTO batch_print(printcode, printtime) VALUES (@code, datetime('now','localtime'))", "@code", (string)code);
            }
            string products = SoaService.Param(request, "jsonBatchCodeforProduct");
            if (products != "")
            {
                foreach (JToken p in JArray.Parse(products))
                    Store.Execute("INSERT INTO batch_print(detailid, printcode, printnumber, productiondate, rowflagid, printtime)"
                        + " VALUES (@detail, @code, @number, @date, @flag, datetime('now','localtime'))",
                        "@detail", (int)p["detailid"], "@code", (string)p["printcode"], "@number", (int)p["printnumber"],
                        "@date", (string)p["productiondate"], "@flag", (int)p["rowflagid"]);
            }
            return SoaService.Ok("更新打印次数成功");
        }

        /// <summary>details "prodid_whid," mark the stock rows as printed (a next print is a reprint).</summary>
        private ResponsePacket UpdateIsReplay(RequestPacket request)
        {
            int updated = 0;
            foreach (string[] pair in Pairs(SoaService.Param(request, "details")))
            {
                updated += Store.Execute("UPDATE stock SET isreplay = 1 WHERE prodid = @prod AND whid = @wh AND rentid = @rent AND chainid = @chain",
                    "@prod", _c.ToInt(pair[0]), "@wh", _c.ToInt(pair[1]), "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
            }
            return SoaService.Ok("更新了" + updated + "条库存的打印标记");
        }

        private ResponsePacket EnsureDetail(RequestPacket request)
        {
            DataTable table = Store.Query("SELECT p.code AS prodcode, p.name AS prodname, p.cpy, p.unitname, l.qty, round(l.price / (1 + p.tax), 4) AS ORPRICE,"
                + " l.price AS taxPrice, round(l.qty * l.price / (1 + p.tax), 2) AS NotaxAmt, round(l.qty * l.price - l.qty * l.price / (1 + p.tax), 2) AS AmountofTax,"
                + " l.qty * l.price AS taxAmt, p.tax, p.tax_categorycode, p.packnum AS packnumber"
                + " FROM billline l JOIN bill b ON b.id = l.mid JOIN product p ON p.id = l.prodid"
                + " WHERE b.id = @id AND b.billtype = @type AND b.rentid = @rent AND b.chainid = @chain ORDER BY l.id",
                "@id", _c.ToInt(SoaService.Param(request, "mid")), "@type", SoaService.Param(request, "bt"),
                "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
            table.TableName = "GetEnsureTheDetail";
            return SoaService.Ok("", "GetEnsureTheDetail", table);
        }

        /// <summary>bills [{"id","bt"}] are marked as invoiced.</summary>
        private ResponsePacket UpdateEnsureThe(RequestPacket request)
        {
            int updated = 0;
            foreach (JToken bill in JArray.Parse(SoaService.Param(request, "bills") == "" ? "[]" : SoaService.Param(request, "bills")))
            {
                updated += Store.Execute("UPDATE bill SET hastax = 1 WHERE id = @id AND billtype = @type AND rentid = @rent AND chainid = @chain",
                    "@id", _c.ToInt((string)bill["id"]), "@type", (string)bill["bt"], "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
            }
            return updated == 0 ? new ResponsePacket(-1, "没有找到要开票的单据！") : SoaService.Ok("开票标记成功");
        }

        /// <summary>bills [{docno, ordertype, custcode, ticketno, invoiceamt}] get their invoice numbers; an unknown number fails.</summary>
        private ResponsePacket UpdateSaleTicketno(RequestPacket request)
        {
            foreach (JToken bill in JArray.Parse(SoaService.Param(request, "bills")))
            {
                int updated = Store.Execute("UPDATE bill SET ticketno = @ticket, invoiceamt = @amount, hastax = 1 WHERE docno = @docno AND rentid = @rent AND chainid = @chain",
                    "@ticket", (string)bill["ticketno"], "@amount", _c.ToDecimal((string)bill["invoiceamt"]), "@docno", (string)bill["docno"],
                    "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request));
                if (updated == 0)
                    return new ResponsePacket(0, "单号不存在：" + (string)bill["docno"]);
            }
            return SoaService.Ok("同步票号成功");
        }

        private static IEnumerable<string[]> Pairs(string details)
        {
            return details.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(d => d.Split('_')).Where(p => p.Length == 2);
        }
    }
}
