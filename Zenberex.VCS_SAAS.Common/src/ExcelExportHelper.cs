/*
 * Turns a DataTable into an .xls workbook with NPOI and sends it to the browser as a download.
 * Only the columns in the ExpColumn list are written, in list order, with each Title as the header
 * and each Field naming the DataRow column to read. GetColumnsFromMetaData builds that list from a
 * table whose rows carry field and name columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;

using System.IO;
using System.Security.Policy;
using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using XFrame.Data;
namespace Zenberex.VCS_SAAS.Common
{
    public class ExcelExportHelper
    {
        /// <summary>
        /// 将Datatable导出到Excel文件中
        /// </summary>
        /// <param name="sourceTable">数据源</param>
        /// <param name="fileName">保存为Excel文件名</param>
        public static void ExportDataTableToExcel(DataTable sourceTable, string fileName, List<ExpColumn> columns)
        {
            // A null or empty table returns without writing any file.
            if (sourceTable == null || sourceTable.Rows.Count == 0)
            {
                return;
            }
            MemoryStream excelStream = ExportDataTableToExcelStream(sourceTable, fileName, columns, string.Empty) as MemoryStream; ;
            HttpContext.Current.Response.Charset = "GB2312";
            HttpContext.Current.Response.ContentEncoding = System.Text.Encoding.UTF8;
            HttpContext.Current.Response.ContentType = "application/ms-excel";
            // The file name is URL-encoded for the header and gets an .xls extension. The same
            // name, with a sheet index added, titles each sheet.
            HttpContext.Current.Response.AppendHeader("Content-Disposition", string.Format("attachment;filename={0}.xls", HttpContext.Current.Server.UrlEncode(fileName)));
            HttpContext.Current.Response.BinaryWrite(excelStream.ToArray());
            HttpContext.Current.Response.End();
            excelStream.Close();
            excelStream = null;
        }
        /// <summary>
        /// 将Datatable转为Excel数据流
        /// </summary>
        /// <param name="sourceTable">数据源</param>
        /// <param name="sheetName">Excel中Sheet名称</param>
        /// <returns>Excel数据流</returns>
        private static Stream ExportDataTableToExcelStream(DataTable sourceTable, string sheetName, List<ExpColumn> columns, string remark)
        {
            // 65533 data rows plus the header and an optional remark row stay within the 65536-row
            // limit of an .xls sheet.
            int sheetSize = 65533;
            HSSFWorkbook workbook = new HSSFWorkbook();
            MemoryStream newMs = new MemoryStream();

            // Ceiling division: 70000 rows gives 1 full sheet plus a remainder of 4467, so two
            // sheets, named 'name(0)' and 'name(1)'.
            int sheetCount = sourceTable.Rows.Count / sheetSize;
            if (sourceTable.Rows.Count % sheetSize > 0)
            {
                sheetCount++;
            }
            //创建表格的第一行，并插入表头
            for (int i = 0; i < sheetCount; i++)
            {
                string name = string.Format("{0}({1})", sheetName, i);
                HSSFSheet sheet = workbook.CreateSheet(name) as HSSFSheet;
                HSSFRow headerRow = sheet.CreateRow(0) as HSSFRow;
                for (int j = 0; j < columns.Count; j++)
                {
                    headerRow.CreateCell(j).SetCellValue(columns[j].Title);
                }
                int rowIndex = 1;
                // Sheet i takes source rows from i*65533 up to the next sheet's start or the end
                // of the table, and writes them from row 1, under the header.
                for (int k = i * sheetSize; k < ((i * sheetSize) + sheetSize) && k < sourceTable.Rows.Count; k++)
                {
                    DataRow dr = sourceTable.Rows[k];
                    HSSFRow dataRow = sheet.CreateRow(rowIndex) as HSSFRow;
                    for (int j = 0; j < columns.Count; j++)
                    {
                        // Every cell is written as text. DBNull becomes an empty string, and a
                        // Field that is missing from the table throws.
                        dataRow.CreateCell(j).SetCellValue(string.Format("{0}", dr[columns[j].Field]));
                    }
                    rowIndex++;
                }
                if (!string.IsNullOrEmpty(remark))
                {
                    HSSFRow dataRow = sheet.CreateRow(rowIndex) as HSSFRow;
                    dataRow.CreateCell(0).SetCellValue(remark);
                }
                headerRow = null;
                sheet = null;
            }
            workbook.Write(newMs);
            newMs.Flush();
            // Rewound so callers read from the start.
            newMs.Position = 0;
            workbook = null;
            return newMs;
        }



        public static List<ExpColumn> GetColumnsFromMetaData(DataTable table)
        {
            List<ExpColumn> columns = new List<ExpColumn>();
            // One column per metadata row, kept in row order.
            foreach (DataRow dr in table.Rows)
            {
                ExpColumn column = new ExpColumn()
                {
                    Field = XFrame.Util._c.IfNull(dr["field"]),
                    Title = XFrame.Util._c.IfNull(dr["name"])
                };
                columns.Add(column);
            }
            return columns;
        }
    }




}
