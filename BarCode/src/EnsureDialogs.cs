/*
 * Two fixed-layout dialogs built with one helper. LabelBoxes.Add stacks a label and a text box for
 * each title, adds OK and Cancel buttons, sizes the form, and returns the boxes in title order.
 * EnsureCustomer exposes each box's text as a property by index. EnsureThedockingIp loads the
 * current SQL Server setting into its boxes and, on OK, replaces AppUtil.EnsuretheDBSetting with a
 * setting built from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BarCode.Entity;
using XFrame.DB;
using XFrame.Util;

namespace BarCode
{
    /// <summary>
    /// 开票客户：修改本次开票的购方信息
    /// </summary>
    public class EnsureCustomer : Form
    {
        /// <summary>
        /// Indexes 0 to 8 follow the order of the titles array. Reordering the titles changes which
        /// property reads which box.
        /// </summary>
        private readonly TextBox[] _boxes;

        public EnsureCustomer()
        {
            Text = "开票客户信息";
            string[] titles = { "客户编码", "客户名称", "开票单位", "税务登记号", "地址", "电话", "财务电话", "开户行", "开户行账号" };
            _boxes = LabelBoxes.Add(this, titles);
        }

        /// <summary>
        /// No box backs this value; it is only carried for the caller.
        /// </summary>
        public int CustomerId { get; set; }
        public string CustomerCode { get { return _boxes[0].Text; } set { _boxes[0].Text = value; } }
        public string CustomerName { get { return _boxes[1].Text; } set { _boxes[1].Text = value; } }
        public string INVOICEUNIT { get { return _boxes[2].Text; } set { _boxes[2].Text = value; } }
        public string TAXPAYERNO { get { return _boxes[3].Text; } set { _boxes[3].Text = value; } }
        public string INVOICE_ADDR { get { return _boxes[4].Text; } set { _boxes[4].Text = value; } }
        public string INVOICE_TEL { get { return _boxes[5].Text; } set { _boxes[5].Text = value; } }
        public string FINANCE_TEL { get { return _boxes[6].Text; } set { _boxes[6].Text = value; } }
        public string INVOICE_BANK { get { return _boxes[7].Text; } set { _boxes[7].Text = value; } }
        public string INVOICE_BANKNO { get { return _boxes[8].Text; } set { _boxes[8].Text = value; } }
    }

    /// <summary>
    /// 配置开票系统的数据库(SQL Server)连接
    /// </summary>
    public class EnsureThedockingIp : Form
    {
        private readonly TextBox[] _boxes;

        public EnsureThedockingIp()
        {
            Text = "配置数据库";
            _boxes = LabelBoxes.Add(this, new[] { "服务器", "数据库", "用户名", "密码" });
            _boxes[3].PasswordChar = '*';
            // The "as" cast means a null setting, or one of another type, leaves the boxes empty.
            MsSQLDBSetting setting = AppUtil.EnsuretheDBSetting as MsSQLDBSetting;
            if (setting != null)
            {
                _boxes[0].Text = setting.Server;
                _boxes[1].Text = setting.Database;
                _boxes[2].Text = setting.UserName;
                _boxes[3].Text = setting.Passwrod;
            }
            // This must run after LabelBoxes.Add, which creates AcceptButton. Clearing the
            // button's DialogResult stops OK from closing the dialog by itself, so btnSave_Click
            // can save first and then set the result.
            AcceptButton.DialogResult = DialogResult.None;
            ((Button)AcceptButton).Click += btnSave_Click;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Makes sure the config folder under the application folder exists before the new
            // setting is assigned.
            FileUtil.CreateFolder(FileUtil.CombinePath(EnvironmentUtil.FolderPath4App, "config"));
            // Server, database and user name are trimmed. The password is kept exactly as typed.
            AppUtil.EnsuretheDBSetting = new MsSQLDBSetting
            {
                Title = "开票系统",
                Provider = DbProvider.MSSQL_SqlClient,
                Server = _boxes[0].Text.Trim(),
                Database = _boxes[1].Text.Trim(),
                UserName = _boxes[2].Text.Trim(),
                Passwrod = _boxes[3].Text
            };
            MessageBox.Show("保存成功");
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 对话框的一列“标题：文本框”及确定、取消按钮
    /// </summary>
    internal static class LabelBoxes
    {
        public static TextBox[] Add(Form form, string[] titles)
        {
            TextBox[] boxes = new TextBox[titles.Length];
            for (int i = 0; i < titles.Length; i++)
            {
                // Rows are 30 px apart, and each label sits 3 px below its box so the text lines
                // up. Title index 2, for example, puts the label at y 78 and the box at y 75.
                form.Controls.Add(new Label { Text = titles[i] + "：", Location = new Point(15, 18 + i * 30), AutoSize = true });
                boxes[i] = new TextBox { Location = new Point(110, 15 + i * 30), Width = 220 };
                form.Controls.Add(boxes[i]);
            }
            // The buttons go below the last row. With 4 titles, top is 140 and the client height
            // 180; with 9 titles, top is 290 and the height 330.
            int top = 20 + titles.Length * 30;
            Button ok = new Button { Text = "确定", Location = new Point(150, top), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", Location = new Point(250, top), DialogResult = DialogResult.Cancel };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(350, top + 40);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            return boxes;
        }
    }
}
