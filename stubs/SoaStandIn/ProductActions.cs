// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// the lookups behind the search boxes (parts, suggestions, brands) and the brand import of Zenberex.VCS_SAAS.BLL's importers.
using System;
using System.Collections.Generic;
using System.Linq;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn
{
    public class ProductActions
    {
        /// <summary>Search field -> (column expression, source table, answer column).</summary>
        private static readonly Dictionary<string, string[]> Fields = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "name", new[] { "name", "product", "name" } },
            { "code", new[] { "code", "product", "code" } },
            { "supplyname", new[] { "supplyname", "product", "SUPPLYNAME" } },
            { "addressname", new[] { "address", "product", "addressname" } },
            { "drawingno", new[] { "drawingno", "product", "drawingno" } },
            { "fitcarname", new[] { "fitcar", "product", "fitcarname" } },
            { "suggestsupplyname", new[] { "name", "vendor", "name" } },
            { "suggestcustomername", new[] { "name", "customer", "name" } },
            { "suggestaddressname", new[] { "address", "product", "name" } },
            { "suggestproductname", new[] { "name", "product", "name" } },
            { "suggestfitcarname", new[] { "fitcar", "product", "name" } },
            { "suggestusersname", new[] { "name", "users", "name" } },
        };

        private readonly SoaService service;

        public ProductActions(SoaService service)
        {
            this.service = service;
        }

        public void Register(Dictionary<string, Func<RequestPacket, ResponsePacket>> actions)
        {
            actions["ProductsAction.SearchProductsForPrint"] = Search;
            actions["ProductsAction.GetSuggestData"] = Search;
            actions["ProductsAction.GetProductMyBrands"] = r => Lookup(r, new[] { "name", "brand", "name" }, SoaService.Param(r, "name"));
            actions["MainKeyAction.ImportBrand"] = ImportBrand;
        }

        private ResponsePacket Search(RequestPacket request)
        {
            string[] field;
            if (!Fields.TryGetValue(SoaService.Param(request, "filed"), out field))
                return new ResponsePacket(0, "不支持的查询字段：" + SoaService.Param(request, "filed"));
            return Lookup(request, field, SoaService.Param(request, "keyword"));
        }

        /// <summary>The distinct values of the tenant's column that hold the keyword, shortest first, one page.</summary>
        private ResponsePacket Lookup(RequestPacket request, string[] field, string keyword)
        {
            int size = request.Pager != null && request.Pager.PageSize > 0 ? request.Pager.PageSize : 20;
            int page = Math.Max(_c.ToInt(SoaService.Param(request, "pageIndex")), request.Pager != null ? request.Pager.PageIndex : 1);
            string sql = string.Format("SELECT DISTINCT {0} AS {2} FROM {1} WHERE rentid = @rent AND instr(upper({0}), upper(@keyword)) > 0"
                + " ORDER BY length({0}), {0} LIMIT @size OFFSET @skip", field[0], field[1], field[2]);
            return SoaService.Ok("", "table", service.Store.Query(sql, "@rent", SoaService.Rent(request), "@keyword", keyword.Trim(),
                "@size", size, "@skip", (Math.Max(page, 1) - 1) * size));
        }

        /// <summary>name: the brand names of an import; the tenant's missing ones are added.</summary>
        private ResponsePacket ImportBrand(RequestPacket request)
        {
            RequestParameter names = request.GetParameter("name");
            int rent = SoaService.Rent(request), added = 0;
            foreach (string name in (names == null ? null : names.Value as IEnumerable<string>) ?? new string[0])
            {
                if (name.Trim() != "" && _c.ToInt(service.Store.Scalar("SELECT count(*) FROM brand WHERE rentid = @rent AND name = @name", "@rent", rent, "@name", name.Trim())) == 0)
                {
                    service.Store.Execute("INSERT INTO brand(rentid, name) VALUES (@rent, @name)", "@rent", rent, "@name", name.Trim());
                    added++;
                }
            }
            return SoaService.Ok("导入了" + added + "个品牌");
        }
    }
}
