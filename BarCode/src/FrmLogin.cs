/*
 * A fixed login dialog built in code, plus a subclass that only changes the title. Login, which is
 * also the accept button for Enter, trims the user name and passes it with the password to
 * BLLBarCode.CheckUser. If rows come back, it stores the name in AppUtil.CurrentUserCode and
 * closes with OK. Cancel closes through its own DialogResult.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BarCode
{
    /// <summary>
    /// 登录：用户名和密码经服务(GetLoginCheck)校验，通过则以该用户为当前用户
    /// </summary>
    public class FrmLogin : Form
    {
        private readonly TextBox txtUserName = new TextBox { Name = "txtUserName", Location = new Point(90, 20), Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(90, 55), Width = 180, PasswordChar = '*' };
        private readonly Button btnLogin = new Button { Name = "btnLogin", Text = "登录", Location = new Point(90, 95) };
        /// <summary>
        /// Cancel needs no handler, because its DialogResult closes the modal dialog.
        /// </summary>
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(195, 95), DialogResult = DialogResult.Cancel };

        public FrmLogin()
        {
            Text = "汽配云条码打印系统-登录";
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "用户名：", Location = new Point(20, 23), AutoSize = true });
            Controls.Add(new Label { Text = "密  码：", Location = new Point(20, 58), AutoSize = true });
            Controls.AddRange(new Control[] { txtUserName, txtPassword, btnLogin, btnCancel });
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            if (string.IsNullOrEmpty(userName))
            {
                MessageBox.Show("请输入用户名！");
                return;
            }
            // The password is passed untrimmed. A null table and an empty table both count as
            // wrong credentials, and the dialog stays open for another try.
            DataTable user = new BLLBarCode().CheckUser(userName, txtPassword.Text);
            if (user == null || user.Rows.Count == 0)
            {
                MessageBox.Show("用户名或密码错误，请重试！");
                return;
            }
            // Only the trimmed name is kept; the returned rows are not read.
            AppUtil.CurrentUserCode = userName;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 同步打印模板前的登录
    /// </summary>
    public class FrmLogin4Sync : FrmLogin
    {
        public FrmLogin4Sync()
        {
            Text = "打印模板同步-登录";
        }
    }
}
