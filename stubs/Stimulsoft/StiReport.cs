// Plain stand-in of the Stimulsoft reporting engine for this project: the engine is a renderer that
// no registry serves. There is no renderer here: a report keeps its template as bytes and the data
// tables registered with it, and "prints" by writing those rows to a text file (see PrintOutPath).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Stimulsoft.Report.Print;

namespace Stimulsoft.Report
{
    public class StiReport : IDisposable
    {
        private const string GuidKey = "ReportGuid=";

        private byte[] template;
        private readonly List<KeyValuePair<string, DataTable>> data = new List<KeyValuePair<string, DataTable>>();
        private bool compiled;

        public StiReport()
        {
            ReportGuid = Guid.NewGuid().ToString("N");
            // A new report's template is a plain text naming the report; no vendor format.
            template = Encoding.UTF8.GetBytes("StiReport stand-in template\r\n" + GuidKey + ReportGuid + "\r\n");
            PrinterSettings = new StiPrinterSettings();
        }

        public string ReportGuid { get; private set; }

        public StiPrinterSettings PrinterSettings { get; private set; }

        /// <summary>The report itself once compiled or rendered, else null.</summary>
        public StiReport CompiledReport
        {
            get { return compiled ? this : null; }
        }

        public bool IsStopped
        {
            get { return false; }
        }

        /// <summary>
        /// Where Print/Show append the rows: the STI_PRINT_OUT environment variable if set, else
        /// print-out.txt in the program's base directory.
        /// </summary>
        public static string PrintOutPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("STI_PRINT_OUT");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "print-out.txt");
                return path;
            }
        }

        public void Load(byte[] bytes)
        {
            template = (byte[])bytes.Clone();
            // A template that carries its guid gives it to the report.
            foreach (string line in Encoding.UTF8.GetString(template).Split('\n'))
            {
                if (line.StartsWith(GuidKey))
                    ReportGuid = line.Substring(GuidKey.Length).Trim();
            }
        }

        public void Load(string path)
        {
            Load(File.ReadAllBytes(path));
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, template);
        }

        public virtual byte[] SaveToByteArray()
        {
            return (byte[])template.Clone();
        }

        public void RegData(DataTable table)
        {
            RegData(table.TableName, table);
        }

        public void RegData(string name, DataTable table)
        {
            data.RemoveAll(p => p.Key == name);
            data.Add(new KeyValuePair<string, DataTable>(name, table));
        }

        public void RegData(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables)
                RegData(table);
        }

        /// <summary>A name for the compiled-report cache file, taken from the template bytes.</summary>
        public string GetReportAssemblyCacheName()
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(template)).Replace("-", "") + ".mrt";
            }
        }

        /// <summary>"Compiling" writes the template to the cache file.</summary>
        public void Compile(string path)
        {
            File.WriteAllBytes(path, template);
            compiled = true;
        }

        public static StiReport GetReportFromAssembly(string path)
        {
            StiReport report = new StiReport();
            report.Load(path);
            report.compiled = true;
            return report;
        }

        /// <summary>No pages are laid out here; the report only counts as rendered.</summary>
        public void Render(bool showProgress)
        {
            compiled = true;
        }

        /// <summary>No printers and no dialog here: the rows go to the print-out file, as confirmed.</summary>
        public void Print()
        {
            Print(true);
        }

        public void Print(bool showPrintDialog)
        {
            WriteRows("print");
            PrinterSettings.PrintDialogResult = DialogResult.OK;
        }

        /// <summary>The preview window is not opened; the rows it would show go to the print-out file.</summary>
        public void Show()
        {
            WriteRows("show");
        }

        /// <summary>There is no designer here: the rows it would open with go to the print-out file.</summary>
        public void Design()
        {
            WriteRows("design");
        }

        public void Dispose()
        {
            data.Clear();
        }

        private void WriteRows(string action)
        {
            StringBuilder text = new StringBuilder();
            if (data.Count == 0)
                text.Append("== " + action + " report " + ReportGuid + " printer " + PrinterSettings.PrinterName + ": no data ==\r\n");
            foreach (KeyValuePair<string, DataTable> pair in data)
            {
                text.Append("== " + action + " report " + ReportGuid + " table " + pair.Key
                    + " printer " + PrinterSettings.PrinterName + " ==\r\n");
                if (pair.Value == null)
                    continue;
                foreach (DataRow row in pair.Value.Rows)
                {
                    List<string> pairs = new List<string>();
                    foreach (DataColumn column in pair.Value.Columns)
                        pairs.Add(column.ColumnName + ": " + Convert.ToString(row[column]));
                    text.Append(string.Join("\t", pairs.ToArray()) + "\r\n");
                }
            }
            File.AppendAllText(PrintOutPath, text.ToString(), new UTF8Encoding(false));
        }
    }
}
