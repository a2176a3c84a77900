// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// logins, tokens, chains, company data, the platform's version and date, and the client log.
using System;
using System.Collections.Generic;
using System.Data;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn
{
    public class AccountActions
    {
        private readonly SoaService service;

        public AccountActions(SoaService service)
        {
            this.service = service;
        }

        private Store Store
        {
            get { return service.Store; }
        }

        public void Register(Dictionary<string, Func<RequestPacket, ResponsePacket>> actions)
        {
            actions["GetLoginCheck"] = LoginCheck;
            actions["GetLoginedUserByTokenForPrint"] = UserByToken;
            actions["BindsChainInFo"] = BindsChainInFo;
            actions["CompanyAction.GetCompanyInfoByChainId"] = CompanyInfo;
            actions["GetDetailBelreMexSoa"] = DetailSoa;
            actions["BelreMexAdminAction.GetPrintVersion"] = PrintVersion;
            actions["AccountAction.GetPlatformDate"] = PlatformDate;
            actions["LogManageAction.AddClientLog"] = AddClientLog;
        }

        /// <summary>The user whose code and password match; none gives State 0 and an empty table.</summary>
        private ResponsePacket LoginCheck(RequestPacket request)
        {
            DataTable user = Store.Query("SELECT id AS userid, code, name, rentid, chainid FROM users WHERE code = @code AND password = @password",
                "@code", SoaService.Param(request, "username"), "@password", SoaService.Param(request, "userpasscode"));
            if (user.Rows.Count == 0)
            {
                var response = new ResponsePacket(0, "用户名或密码错误！");
                response.Items.Add(new RequestParameter { Key = "table", Value = user });
                return response;
            }
            return SoaService.Ok("登录成功", "table", user);
        }

        private ResponsePacket UserByToken(RequestPacket request)
        {
            DataTable user = Store.Query("SELECT id, code, name, rentid, chainid FROM users WHERE token = @token", "@token", SoaService.Param(request, "token"));
            if (user.Rows.Count == 0)
                return new ResponsePacket(0, "登录已失效，请重新登录！");
            DataRow row = user.Rows[0];
            return SoaService.Ok("", "rentid", _c.ToInt(row["rentid"]), "code", _c.IfNull(row["code"]), "userid", _c.ToInt(row["id"]),
                "name", _c.IfNull(row["name"]), "chainid", _c.ToInt(row["chainid"]),
                "soa_url", service.ErpAddress, "print_url", service.ErpAddress, "erpurl", service.ErpAddress);
        }

        /// <summary>The chains of the tenant that the user is bound to.</summary>
        private ResponsePacket BindsChainInFo(RequestPacket request)
        {
            return SoaService.Ok("", "table", Store.Query(
                "SELECT c.chainname, c.chainid FROM user_chain uc JOIN chain c ON c.chainid = uc.chainid WHERE uc.usercode = @code AND c.rentid = @rent ORDER BY c.chainid",
                "@code", SoaService.Param(request, "usercode"), "@rent", SoaService.Rent(request)));
        }

        private ResponsePacket CompanyInfo(RequestPacket request)
        {
            DataTable chain = Store.Query("SELECT companyid, sld FROM chain WHERE chainid = @chain AND rentid = @rent",
                "@chain", SoaService.Chain(request), "@rent", SoaService.Rent(request));
            if (chain.Rows.Count == 0)
                return new ResponsePacket(0, "门店不存在！");
            return SoaService.Ok("", "companyid", _c.ToInt(chain.Rows[0]["companyid"]), "sld", _c.IfNull(chain.Rows[0]["sld"]));
        }

        /// <summary>Where a tenant's ERP lives (the BelreMex.Service.Utils factory asks this for a given storage id).</summary>
        private ResponsePacket DetailSoa(RequestPacket request)
        {
            DataTable chain = Store.Query("SELECT rentid, min(chainid) AS chainid FROM chain WHERE rentid = @rent GROUP BY rentid",
                "@rent", _c.ToInt(SoaService.Param(request, "ShardId")));
            if (chain.Rows.Count == 0)
                return new ResponsePacket(0, "无此存储");
            return SoaService.Ok("", "SOA2", service.ErpAddress, "rentid", _c.ToInt(chain.Rows[0]["rentid"]), "chainid", _c.ToInt(chain.Rows[0]["chainid"]));
        }

        private ResponsePacket PrintVersion(RequestPacket request)
        {
            return SoaService.Ok("", "version", _c.IfNull(Store.Scalar("SELECT value FROM sysconfig WHERE key = 'printversion'")),
                "url", _c.IfNull(Store.Scalar("SELECT value FROM sysconfig WHERE key = 'printurl'")));
        }

        private ResponsePacket PlatformDate(RequestPacket request)
        {
            DateTime now = SoaService.Param(request, "utc") == "1" ? DateTime.UtcNow : DateTime.Now;
            return SoaService.Ok("", "date", now.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>Keeps the client's log line and shows it on the console.</summary>
        private ResponsePacket AddClientLog(RequestPacket request)
        {
            string log = SoaService.Param(request, "log"), action = SoaService.Param(request, "actionname"), ex = SoaService.Param(request, "logex");
            Store.Execute("INSERT INTO client_log(logtime, log, actionname, logex) VALUES (datetime('now','localtime'), @log, @action, @ex)",
                "@log", log, "@action", action, "@ex", ex);
            Console.WriteLine("{0:HH:mm:ss} client log [{1}] {2}{3}", DateTime.Now, action, log, ex == "" ? "" : Environment.NewLine + ex);
            return SoaService.Ok("日志已记录");
        }
    }
}
