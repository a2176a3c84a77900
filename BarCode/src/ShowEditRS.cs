/*
 * Prepares barcode label data either for printing or for layout design with Stimulsoft. ShowPrint
 * checks the DataSource table, adds a user code column, rounds print counts up and opens frmPrint
 * without blocking. ShowDesign registers a print table built from the same DataSource and opens
 * the Stimulsoft designer on the style file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using XFrame.Util;
using XFrame.Win;
using System.IO;
using Stimulsoft.Report;
using Zenberex.BelreMex.Contract.Data;

namespace BarCode
{
    public class ShowEditRS
    {
        public DataTable DataSource { get; set; }

        public string StyleFileName { get; set; }
        public string StyleId { get; set; }

        private BillType _bt;
        public ShowEditRS(BillType bt)
        {
            _bt = bt;
        }

        public void ShowPrint()
        {
            if (this.DataSource == null || DataSource.Rows.Count <= 0)
            {
                MessageBox.Show("无数据，无法打印！");
                return;
            }
            bool hasCount = false;
            // A usercode column is added only when missing, with the current user code as its
            // default value.
            if (!DataSource.Columns.Contains("usercode"))
            {

                DataColumn dc = new DataColumn("usercode");
                dc.DefaultValue = AppUtil.CurrentUserCode;
                DataSource.Columns.Add(dc);
            }

            // Every row must carry a 打印张数 column. Counts are rounded up, so 0.2 becomes 1 and
            // marks the data as printable, while 0 leaves hasCount false.
            foreach (DataRow dr in DataSource.Rows)
            {
                if (Math.Ceiling(_c.ToDecimal(dr["打印张数"])) > 0)
                {
                    hasCount = true;
                }
                // When a printtype column exists, 数量 is overwritten with the rounded-up count as
                // text; for example, 2.5 becomes "3".
                if (DataSource.Columns.Contains("printtype"))
                {
                    dr["数量"] = Math.Ceiling(_c.ToDecimal(dr["打印张数"])).ToString();
                }
            }

            if (!hasCount)
            {
                MessageBox.Show("打印数量为空，无法打印！");
                return;
            }

            frmPrint frm = new frmPrint()
            {
                DataSource = DataSource,
                ReportStyleFile = StyleFileName,
                ReportStyleId = StyleId,
            };
            frm.Show();

        }

        public void ShowDesign()
        {
            Stimulsoft.Report.StiReport report = new StiReport();


            // Only null is rejected here; a table with no rows still reaches the designer.
            if (DataSource == null)
            {
                MessageBox.Show("没有数据无法进行编辑！");
                return;
            }
            DataTable dtSource = AppUtil.GenBarCodePrintTable(DataSource);
            report.RegData(dtSource);

            if (File.Exists(StyleFileName))
            {
                // Any cached compiled assembly for this report under CompiledReports is deleted
                // before the style file is loaded.
                string path = FileUtil.CombinePath(EnvironmentUtil.FolderPath4App, "CompiledReports");
                string fileName = FileUtil.CombinePath(path, report.GetReportAssemblyCacheName());
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                report.Load(StyleFileName);
            }
            else
            {
                // A missing style file is reported, but the designer still opens on a report
                // holding only the registered data.
                MessageBox.Show("File \"" + StyleFileName + "\" not found");
            }
            report.Design();
        }
    }
}
