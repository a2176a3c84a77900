using System;
using System.Data;
using System.Linq;
using BelreMex.Service.Utils;
using SoaStandIn;
using Xunit;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn.Tests
{
    public sealed class StandInFixture : IDisposable
    {
        public const int Port = 18738;

        public StandInFixture()
        {
            Host = SoaHost.Start(Port);
        }

        public SoaHost Host { get; private set; }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    /// <summary>Through 004's real callers against the stand-in on 127.0.0.1 (token and sign checks on, see app.config).</summary>
    public class SoaStandInTests : IClassFixture<StandInFixture>
    {
        private static ResponsePacket Erp(string action, params object[] keyValues)
        {
            // the ERP caller of tenant 2 is found through the DataCenter's GetDetailBelreMexSoa
            ICaller caller = ServiceCallerFactory.Create(CallerType.ECommer, 2);
            RequestPacket request = RequestFactory.CreateErpRequest(caller, action);
            for (int i = 0; i < keyValues.Length; i += 2)
                request.SetParameter((string)keyValues[i], keyValues[i + 1]);
            return caller.Entrance(request);
        }

        private static DataTable Table(ResponsePacket response)
        {
            return (DataTable)response.GetResultItemValue("table");
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            ResponsePacket ok = Erp("GetLoginCheck", "username", "admin", "userpasscode", "123456");
            Assert.Equal(1, ok.State);
            Assert.Equal(2L, Table(ok).Rows[0]["rentid"]);

            ResponsePacket wrong = Erp("GetLoginCheck", "username", "admin", "userpasscode", "654321");
            Assert.Equal(0, wrong.State);
            Assert.Empty(Table(wrong).Rows.Cast<DataRow>());
        }

        [Fact]
        public void TokenLoginGivesTheTenantAndTheErpAddress()
        {
            ICaller caller = ServiceCallerFactory.Create(CallerType.DataCenter);
            var request = new RequestPacket("GetLoginedUserByTokenForPrint") { ShardId = 1 };
            request.SetParameter("token", "T1");
            ResponsePacket known = caller.Entrance(request);
            Assert.Equal(1, known.State);
            Assert.Equal(2, known.GetResultItemValue("rentid"));
            Assert.Equal(SoaHost.Address(StandInFixture.Port, "ERP"), known.GetStringItemValue("soa_url"));

            request.SetParameter("token", "T9");
            Assert.True(caller.Entrance(request).State <= 0);
        }

        [Fact]
        public void StrwhereSelectsBillsForReal()
        {
            // as frmBarCodeByBill builds it: the last seven days of chain 3
            string where = " and upper(v.单号) like '%PP%'"
                + " and to_char(v.入库日期,'yyyy-mm-dd')>= '" + DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd") + "'"
                + " and to_char(v.入库日期,'yyyy-mm-dd')<= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' and v.rentid=2 and v.chainid=3";
            DataTable bills = Table(Erp("GetBarCodeMaster", "typeid", "PP", "strwhere", where));
            Assert.Equal("ID", bills.Columns[0].ColumnName);
            Assert.Equal(new[] { "PP20000001" }, bills.Rows.Cast<DataRow>().Select(r => (string)r["单号"]).ToArray());
        }

        [Fact]
        public void PrintCountIsStored()
        {
            Assert.Equal(1, Erp("PrintAction.UpdatePrintNumByPP", "rentId", 2, "chainId", 3, "details", "2_3,", "jsonBatchCode", "[\"PC2000010001\"]").State);

            DataTable lines = Table(Erp("GetBarCodeDetail", "typeid", "PP", "strwhere", " and v.mid='1'and v.rentid='2'and v.chainid='3'  and v.已打印数>0 "));
            Assert.Equal(2L, lines.Rows.Cast<DataRow>().Single()["detailId"]);
            Assert.Equal(3L, lines.Rows[0]["已打印数"]);
            Assert.Equal(typeof(decimal), lines.Columns["打印张数"].DataType);
        }

        [Fact]
        public void AddedTemplateIsListed()
        {
            ResponsePacket added = Erp("PrintAction.PrintStyleOperation", "operation", "add", "userid", "admin", "isview", "",
                "flagid", "SK", "reportname", "盘点标签新", "filedata", "StiReport stand-in template\nReportGuid=g1\n", "rguid", "g1");
            string id = added.GetStringItemValue("result").Replace("1:", "");

            DataTable styles = Table(Erp("PrintAction.GetPrintStyleList", "TypeID", "SK", "flag", "3"));
            DataRow row = styles.Rows.Cast<DataRow>().Single(r => r["reportid"].ToString() == id);
            Assert.Equal("盘点标签新", row["reportname"]);
            Assert.Equal(2L, row["rentid"]);
            Assert.Equal("否", row["isdefalutname"]);
        }

        [Fact]
        public void StaleTokenOrForgedSignIsRefused()
        {
            ISOADataGeter channel = new System.ChannelFactory.Channel<ISOADataGeter>()
                .CreateChannel("EComSOADataGeter", SoaHost.Address(StandInFixture.Port, "ERP"));
            var request = new RequestPacket("GetRoute") { ShardId = 2 };
            SignHelper.SetRequestToken(request);
            SignHelper.AddRequestSign(request);
            Assert.Equal(1, channel.Entrance(request).State);

            request.SetParameter("chainid", 3);
            Assert.Equal("签名验证失败！", channel.Entrance(request).Message);

            char[] old = DateTime.Now.AddMinutes(-1).Ticks.ToString().ToCharArray();
            Array.Reverse(old);
            request.Token = XFrame.Util.Coder.Encrypt(new string(old));
            Assert.Equal(0, channel.Entrance(request).State);
        }
    }
}
