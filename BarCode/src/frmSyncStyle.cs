/*
 * Lists the system print styles held on the data center server, grouped by their group key. The
 * user can copy checked styles to local .mrt files or delete them on the server. OnRead fills the
 * list on load and again after a delete. Each list item keeps its source DataRow in Tag, which the
 * download and delete handlers read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using XFrame.Util;
using XFrame.Win;
using XFrame.Win.Forms;
using Zenberex.BelreMex.Contract.Data;
using BarCode.Util;
using Stimulsoft.Report;

namespace BarCode
{
    public partial class FrmSyncStyle :  BaseForm
    {
        public FrmSyncStyle()
        {
            InitializeComponent();
        }

        protected bool OnRead()
        {
            RequestPacket reqRead = new RequestPacket("PlatformConfigAction.GetSystemPrintStyles");
            
            DataCenterServerCaller dsc = new DataCenterServerCaller();
            ResponsePacket rpRead = dsc.Entrance(reqRead);
            // On a failed call, or a null or empty table, the method returns false before touching
            // the list, so any items already shown stay.
            if (rpRead.State <= 0)
            {
                return false;
            }
            DataTable tableFromServer = rpRead.GetResultItemValue("table") as DataTable;
            if (tableFromServer == null || tableFromServer.Rows.Count == 0)
            {
                return false;
            }
            lvStyles.Items.Clear();
            lvStyles.Tag = tableFromServer;
            lvStyles.Groups.Clear();

            foreach (DataRow dr in tableFromServer.Rows)
            {
                string styleGroupName = _c.IfNull(dr["groupname"]);
                string styleGroupKey = _c.IfNull(dr["groupkey"]);
                string styleName = _c.IfNull(dr["stylename"]);
                ListViewItem item = lvStyles.Items.Add(styleName);
                // Groups are keyed by groupkey and created with groupname on first use. Rows with
                // keys A, A, B give two groups, the first holding two items.
                ListViewGroup group = lvStyles.Groups[styleGroupKey];
                if (group == null)
                    group = lvStyles.Groups.Add(styleGroupKey, styleGroupName);
                item.Group = group;
                item.SubItems.Add(styleName);
                item.Tag = dr;
                item.Name = dr.GetHashCode().ToString();
            }
            lvStyles.View = View.Details;
            return true;
        }

        private void FrmSyncStyle_Load(object sender, EventArgs e)
        {
            // The result of OnRead is not used; a failed read leaves the list empty.
            OnRead();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (lvStyles.Items.Count == 0)
            {
                return;
            }


            foreach (ListViewItem item in lvStyles.Items)
            {
                if (item.Checked && item.Tag != null && item.Tag is DataRow)
                {
                    DataRow row = item.Tag as DataRow;
                    string styleName = _c.IfNull(row["stylename"]);
                    string styleGroupKey = _c.IfNull(row["groupkey"]);
                    if (!string.IsNullOrEmpty(styleName) && !string.IsNullOrEmpty(styleGroupKey))
                    {
                        StiReport report = new StiReport();
                        // Style content is loaded only when present and longer than 10 bytes;
                        // otherwise a blank report is saved under the style name.
                        if (!(row["stylecontent"] is DBNull) && ((byte[])row["stylecontent"]).Length > 10)
                            report.Load((byte[])row["stylecontent"]);
                        // Each file goes to the folder AppUtil gives for a bill type whose Code is
                        // the group key, named after the style with an .mrt extension.
                        report.Save(FileUtil.CombinePath(AppUtil.GetStyleSaveFolder(new BillType() { Code = styleGroupKey }), styleName + ".mrt"));
                        report.Dispose();
                    }
                }
            }

            // The completion message appears and the form closes even when no item was checked.
            MessageBox.Show("同步完成", "系统样式同步完成");
            this.Close();
        }

        private void cbSelectedAll_CheckedChanged(object sender, EventArgs e)
        {
            bool selected = cbSelectedAll.Checked;
            foreach (ListViewItem item in lvStyles.Items)
            {
                item.Checked = selected;
            }
        }

        private void lblDelete_Click(object sender, EventArgs e)
        {
            if (lvStyles.Items.Count == 0)
            {
                return;
            }

            List<int> ids = new List<int>();
            foreach (ListViewItem item in lvStyles.Items)
            {
                if (item.Checked && item.Tag != null && item.Tag is DataRow)
                {
                    DataRow row = item.Tag as DataRow;
                    ids.Add(_c.ToInt(row["id"]));
                }
            }
            if (ids.Count == 0) return;

            FrmLogin4Sync f = new FrmLogin4Sync();
            // Deletion goes ahead only when the FrmLogin4Sync dialog returns OK.
            if (f.ShowDialog() != DialogResult.OK)

                return;
            RequestPacket reqRead = new RequestPacket("PlatformConfigAction.DeleteSystemPrintStyles");
            // Ids are joined with commas; for example, 3, 7 and 12 become "3,7,12".
            reqRead.SetParameter("ids", string.Join<int>(",", ids));

            DataCenterServerCaller dsc = new DataCenterServerCaller();
            // The delete response is not checked, and the list is reloaded from the server
            // afterwards.
            dsc.Entrance(reqRead);
            OnRead();
        }
    }
}
