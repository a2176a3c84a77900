// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// print templates per bill type (a tenant's own and the system's, rentid -1), the data a document prints
// with, and the platform's system label templates.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn
{
    public class PrintActions
    {
        /// <summary>A style's columns as the tenant sees them: its default per bill type is its own choice, else the system's.</summary>
        private const string StyleSql = "SELECT s.id, s.id AS reportid, s.reportname, s.printername, s.rentid, s.remarks, s.flagid,"
            + " CASE WHEN s.id = coalesce((SELECT styleid FROM style_default WHERE rentid = @rent AND flagid = s.flagid),"
            + " (SELECT styleid FROM style_default WHERE rentid = -1 AND flagid = s.flagid)) THEN '是' ELSE '否' END AS isdefalutname{0}"
            + " FROM print_style s WHERE s.rentid IN (-1, @rent) AND {1} ORDER BY isdefalutname = '是' DESC, s.id";

        private readonly SoaService service;

        public PrintActions(SoaService service)
        {
            this.service = service;
        }

        private Store Store
        {
            get { return service.Store; }
        }

        public void Register(Dictionary<string, Func<RequestPacket, ResponsePacket>> actions)
        {
            actions["PrintAction.GetPrintStyle"] = r => SoaService.Ok("", "report_style", Styles(r, "", "s.flagid = @key", SoaService.Param(r, "bill_type")));
            actions["PrintAction.GetPrintStyleList"] = r => SoaService.Ok("", "table", Styles(r, "", "s.flagid = @key", SoaService.Param(r, "TypeID")));
            actions["PrintAction.GetPrintStyleDetail"] = StyleDetail;
            actions["PrintAction.PrintStyleOperation"] = StyleOperation;
            actions["PrintAction.GetPrintInfo"] = r => PrintInfo(r, SoaService.Param(r, "flag_id"), SoaService.Param(r, "rdlc_id"),
                _c.ToInt(SoaService.Param(r, "isview")) != 0 && SoaService.Param(r, "parameterId") != "" ? SoaService.Param(r, "parameterId") : SoaService.Param(r, "doc_id"));
            actions["PrintAction.GetPrintInfoByNew"] = r => PrintInfo(r, SoaService.Param(r, "moduleid"), SoaService.Param(r, "reportid"), SoaService.Param(r, "cid"));
            actions["PrintAction.GetPrintInfoByNewMethods"] = r => PrintInfo(r, First(r, "flagid", "billtype"), SoaService.Param(r, "rdlcid"), First(r, "orderid", "id", "parameterid"));
            actions["PlatformConfigAction.GetSystemPrintStyles"] = r => SoaService.Ok("", "table",
                Store.Query("SELECT id, groupkey, groupname, stylename, stylecontent FROM sys_style ORDER BY groupkey, id"));
            actions["PlatformConfigAction.DeleteSystemPrintStyles"] = DeleteSystemStyles;
            actions["PlatformConfigAction.SyncSystemPrintStyles"] = SyncSystemStyle;
        }

        private DataTable Styles(RequestPacket request, string extraColumns, string condition, object key)
        {
            DataTable table = Store.Query(string.Format(StyleSql, extraColumns, condition), "@rent", SoaService.Rent(request), "@key", key);
            table.TableName = "report_style";
            return table;
        }

        private ResponsePacket StyleDetail(RequestPacket request)
        {
            DataTable style = Styles(request, ", s.reports", "s.id = @key", _c.ToInt(SoaService.Param(request, "rdlc_id")));
            return style.Rows.Count == 0 ? new ResponsePacket(0, "打印样式不存在！") : SoaService.Ok("", "report_style", style);
        }

        /// <summary>add / copyadd (answer "1:&lt;new id&gt;"), edit, rename, setdefault, delete; system styles are only copied or made default.</summary>
        private ResponsePacket StyleOperation(RequestPacket request)
        {
            int rent = SoaService.Rent(request), chain = SoaService.Chain(request), id = _c.ToInt(SoaService.Param(request, "rdlcid"));
            string operation = SoaService.Param(request, "operation").Trim().ToLower();
            if (operation == "add")
            {
                id = Store.Insert("INSERT INTO print_style(rentid, chainid, flagid, reportname, reports, rguid, isview, creator, remarks)"
                    + " VALUES (@rent, @chain, @flag, @name, @reports, @guid, @view, @user, '本店样式')",
                    "@rent", rent, "@chain", chain, "@flag", SoaService.Param(request, "flagid"), "@name", SoaService.Param(request, "reportname").Trim(),
                    "@reports", Encoding.UTF8.GetBytes(SoaService.Param(request, "filedata")), "@guid", SoaService.Param(request, "rguid"),
                    "@view", SoaService.Param(request, "isview"), "@user", SoaService.Param(request, "userid"));
                return SoaService.Ok("新增样式成功！", "result", "1:" + id);
            }
            DataTable found = Styles(request, "", "s.id = @key", id);
            if (found.Rows.Count == 0)
                return new ResponsePacket(0, "打印样式不存在！");
            DataRow style = found.Rows[0];
            string flag = _c.IfNull(style["flagid"]);
            if (operation == "setdefault" || (operation == "copyadd" && SoaService.Param(request, "setdefault") == "1"))
            {
                if (operation == "copyadd")
                    id = Copy(request, id);
                Store.Execute("DELETE FROM style_default WHERE rentid = @rent AND flagid = @flag", "@rent", rent, "@flag", flag);
                Store.Execute("INSERT INTO style_default(rentid, flagid, styleid) VALUES (@rent, @flag, @id)", "@rent", rent, "@flag", flag, "@id", id);
                return SoaService.Ok(operation == "copyadd" ? "复制样式成功！" : "设置默认样式成功！", "result", "1:" + id);
            }
            if (operation == "copyadd")
                return SoaService.Ok("复制样式成功！", "result", "1:" + Copy(request, id));
            if (_c.ToInt(style["rentid"]) != rent)
                return new ResponsePacket(0, "系统样式不允许修改或删除！");
            switch (operation)
            {
                case "edit":
                    Store.Execute("UPDATE print_style SET reportname = @name, reports = @reports WHERE id = @id",
                        "@name", SoaService.Param(request, "reportname").Trim(), "@reports", Encoding.UTF8.GetBytes(SoaService.Param(request, "filedata")), "@id", id);
                    return SoaService.Ok("保存样式成功！");
                case "rename":
                    Store.Execute("UPDATE print_style SET reportname = @name, printername = @printer WHERE id = @id",
                        "@name", SoaService.Param(request, "reportname").Trim(), "@printer", SoaService.Param(request, "printername"), "@id", id);
                    return SoaService.Ok("修改名称成功！");
                case "delete":
                    Store.Execute("DELETE FROM print_style WHERE id = @id", "@id", id);
                    Store.Execute("DELETE FROM style_default WHERE styleid = @id", "@id", id);
                    return SoaService.Ok("删除样式成功！");
            }
            return new ResponsePacket(0, "未知的操作：" + operation);
        }

        /// <summary>A tenant's own copy of a style (the copy of a system style too).</summary>
        private int Copy(RequestPacket request, int id)
        {
            return Store.Insert("INSERT INTO print_style(rentid, chainid, flagid, reportname, reports, printername, rguid, isview, creator, remarks)"
                + " SELECT @rent, @chain, flagid, reportname || '_复制', reports, printername, rguid, isview, @user, '本店样式' FROM print_style WHERE id = @id",
                "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request), "@user", SoaService.Param(request, "userid"), "@id", id);
        }

        /// <summary>
        /// A document's template (the given one, else the bill type's default) and its data: the bills'
        /// headers (Table1) and lines (Table), as main/body, as the DataSet ds, and as dsReport with its Style row.
        /// </summary>
        private ResponsePacket PrintInfo(RequestPacket request, string flag, string rdlcId, string billIds)
        {
            DataTable style = _c.ToInt(rdlcId) > 0
                ? Styles(request, ", s.reports", "s.id = @key", _c.ToInt(rdlcId))
                : Styles(request, ", s.reports", "s.flagid = @key AND isdefalutname = '是'", flag);
            if (_c.ToInt(rdlcId) > 0 && style.Rows.Count == 0)
                return new ResponsePacket(0, "打印样式不存在！");
            int[] ids = billIds.Split(',').Select(s => _c.ToInt(s)).Where(i => i > 0).ToArray();
            string list = string.Join(",", ids.Select((s, i) => "@id" + i));
            var args = new List<object> { "@rent", SoaService.Rent(request), "@chain", SoaService.Chain(request) };
            for (int i = 0; i < ids.Length; i++)
                args.AddRange(new object[] { "@id" + i, ids[i] });
            DataTable main = Store.Query("SELECT * FROM v_master WHERE rentid = @rent AND (@chain = 0 OR chainid = @chain) AND ID IN (" + list + ") ORDER BY ID", args.ToArray());
            if (main.Rows.Count == 0)
                return new ResponsePacket(0, "单据不存在！");
            DataTable body = Store.Query("SELECT * FROM v_detail WHERE rentid = @rent AND (@chain = 0 OR chainid = @chain) AND mid IN (" + list + ") ORDER BY mid, detailId", args.ToArray());
            main.TableName = "Table1";
            var ds = new DataSet("ds");
            ds.Tables.Add(main.Copy());
            ds.Tables.Add(body.Copy());
            var dsReport = new DataSet("dsReport");
            DataTable styleRow = dsReport.Tables.Add("Style");
            styleRow.Columns.Add("headerdata");
            styleRow.Columns.Add("bodydata");
            styleRow.Columns.Add("childname");
            styleRow.Rows.Add("Table1", "Table", "");
            dsReport.Tables.Add(main.Copy());
            dsReport.Tables.Add(body.Copy());
            return SoaService.Ok("", "report_style", style, "main_name", "Table1", "main_data", main, "body_name", "Table", "body_data", body,
                "ds", ds, "dsReport", dsReport);
        }

        private ResponsePacket DeleteSystemStyles(RequestPacket request)
        {
            int deleted = 0;
            foreach (int id in SoaService.Param(request, "ids").Split(',').Select(s => _c.ToInt(s)).Where(i => i > 0))
                deleted += Store.Execute("DELETE FROM sys_style WHERE id = @id", "@id", id);
            return SoaService.Ok("删除了" + deleted + "个系统样式");
        }

        /// <summary>Uploads a label template as a system style, replacing the one of the same group and name.</summary>
        private ResponsePacket SyncSystemStyle(RequestPacket request)
        {
            object[] args = { "@key", SoaService.Param(request, "groupkey"), "@group", SoaService.Param(request, "groupname"),
                "@name", SoaService.Param(request, "stylename"), "@content", Encoding.UTF8.GetBytes(SoaService.Param(request, "stylecontext")) };
            if (Store.Execute("UPDATE sys_style SET groupname = @group, stylecontent = @content WHERE groupkey = @key AND stylename = @name", args) == 0)
                Store.Execute("INSERT INTO sys_style(groupkey, groupname, stylename, stylecontent) VALUES (@key, @group, @name, @content)", args);
            return SoaService.Ok("同步成功");
        }

        private static string First(RequestPacket request, params string[] keys)
        {
            return keys.Select(k => SoaService.Param(request, k)).FirstOrDefault(v => v != "") ?? "";
        }
    }
}
