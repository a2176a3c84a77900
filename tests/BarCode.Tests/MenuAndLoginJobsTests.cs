using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using XFrame.Util;
using Xunit;

namespace BarCode.Tests
{
    /// <summary>
    /// Answers the program's modal windows as a user would, so that nothing waits: message boxes are read and closed,
    /// other dialogs go to the given answer (which fills them in and clicks) and are closed when seen again.
    /// </summary>
    internal static class Modal
    {
        /// <summary>Runs the action and returns the texts of the message boxes it showed.</summary>
        public static List<string> Run(Action action, Func<Form, bool> answer = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            EventHandler idle = (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null)
                    return;
                // Mono's message box keeps its text in this field
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(top));
                    top.Close();
                }
                else if (!answered.Add(top) || answer == null || !answer(top))
                    top.Close();
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return messages;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    /// <summary>
    /// Log in (the user's chains, switching the chain), the token start, an error in Main (shown and sent to the
    /// server log), against the SOA stand-in.
    /// </summary>
    public class MenuAndLoginJobsTests : IClassFixture<SoaStandInFixture>
    {
        private readonly SoaStandInFixture fixture;

        public MenuAndLoginJobsTests(SoaStandInFixture fixture)
        {
            this.fixture = fixture;
            fixture.RestoreSettings();
        }

        private static Func<Form, bool> LogIn(string user, string password)
        {
            return form =>
            {
                if (!(form is FrmLogin))
                    return false;
                Modal.Find<TextBox>(form, "txtUserName").Text = user;
                Modal.Find<TextBox>(form, "txtPassword").Text = password;
                Modal.Find<Button>(form, "btnLogin").PerformClick();
                return true;
            };
        }

        [Fact]
        public void LoginListsTheUsersChainsAndChoosingOneMakesItCurrent()
        {
            PrintMenu menu = null;
            Modal.Run(() => menu = new PrintMenu(), LogIn("admin", "123456"));
            Assert.True(menu.CanRun);
            Assert.Equal("admin", AppUtil.CurrentUserCode);
            menu.Show();
            ComboBox chains = Modal.Find<ComboBox>(menu, "ddlChain");
            Assert.Equal(new object[] { "演示总店", "演示分店" }, chains.Items.Cast<DataRowView>().Select(r => r["chainname"]));
            Assert.Equal("演示总店", menu.Text);

            chains.SelectedIndex = 1;
            Assert.Equal(4, AppUtil.CurrentChainId);
            Assert.Equal("演示分店", menu.Text);
            // the QR codes' company follows the chain
            Assert.Equal(1002, AppUtil.CurrentZenberexId);
            Assert.Equal("demofd", AppUtil.CurrentMallDomain);
            menu.Close();
        }

        [Fact]
        public void AWrongPasswordKeepsTheProgramFromRunning()
        {
            PrintMenu menu = null;
            List<string> messages = Modal.Run(() => menu = new PrintMenu(), LogIn("admin", "000000"));
            Assert.Equal(new[] { "用户名或密码错误，请重试！" }, messages);
            Assert.False(menu.CanRun);
            Assert.Equal("7", AppUtil.CurrentUserCode);
        }

        [Fact]
        public void ATokenStartTakesTheTokensTenantUserServiceAndTheDecryptedChain()
        {
            // nothing listens here: only the service address the token login hands out can answer
            AppUtil.SaveConfig("BarCode.SOA.URL", "http://127.0.0.1:9/ERP/SOADataGeter.svc");
            PrintMenu menu = new PrintMenu("T3", Coder.Encrypt("6"));
            Assert.True(menu.CanRun);
            Assert.Equal(5, AppUtil.CurrentRentId);
            Assert.Equal("zhang", AppUtil.CurrentUserCode);
            Assert.Equal(fixture.Host.Service.ErpAddress, AppUtil.BarCodeSoaUrl);
            menu.Show();
            Assert.Equal(6, AppUtil.CurrentChainId);
            Assert.Equal("城北汽配总店", menu.Text);
            Assert.Equal(1005, AppUtil.CurrentZenberexId);
            menu.Close();
        }

        [Fact]
        public void ATokenStartKeepsTheGivenChainOverTheFirstBoundOne()
        {
            PrintMenu menu = new PrintMenu("T1", "4");
            menu.Show();
            Assert.Equal(4, AppUtil.CurrentChainId);
            Assert.Equal("演示分店", menu.Text);
            menu.Close();
        }

        [Fact]
        public void AnUnknownTokenKeepsTheProgramFromRunning()
        {
            PrintMenu menu = null;
            List<string> messages = Modal.Run(() => menu = new PrintMenu("T9", "4"));
            Assert.Equal(new[] { "登录失败，请重试？" }, messages);
            Assert.False(menu.CanRun);
            Assert.Equal(0, AppUtil.CurrentChainId);
        }

        [Fact]
        public void AnErrorInMainIsShownAndSentToTheServerLog()
        {
            // nine arguments without a parameter id: the style list closes itself while being built ("请先查询！"),
            // then Main fails to run the closed window
            string[] args = { "05", "0", "7", "3", "", "", "3", "T1", "admin" };
            List<string> messages = Modal.Run(() => typeof(PrintMenu).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            Assert.Equal(2, messages.Count);
            Assert.Equal("请先查询！", messages[0]);
            DataTable log = fixture.Host.Service.Store.Query("SELECT log, actionname, logex FROM client_log");
            Assert.Equal(1, log.Rows.Count);
            Assert.Equal("[BarCode条码打印]" + messages[1], log.Rows[0]["log"]);
            Assert.Equal("BarCode.Main", log.Rows[0]["actionname"]);
            Assert.Contains("ObjectDisposedException", (string)log.Rows[0]["logex"]);
        }
    }
}
