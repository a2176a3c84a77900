/*
 * Imports rows from an .xls workbook into a staging table and tracks progress in
 * BAS_EXCELIMPORTMESSAGE. The stream constructor loads the workbook and builds a unique code from
 * RentId and ChainId. Run then starts a background thread that calls Import and then the
 * subclass's Do. Import maps the header cells of Sheet1 to table fields, with Sheet2 mappings
 * applied first and then the subclass through OnSetColumnField. Each data row becomes an insert
 * statement, and these are sent in begin/end blocks of up to 2500 rows. Any exception in the
 * thread is written to the message row instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using global::BelreMex.Service.Utils;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Zenberex.BelreMex.Contract.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    public abstract class AbsImporter
    {
        /// <summary>
        /// Holds the data access built by the ODA getter; because it is built from RentId, RentId
        /// must have its final value before ODA is first read.
        /// </summary>
        private OracleDataAccess _oda = null;
        private int _rentId;
        private int _chainid;
        private int _userId;
        private string _title;
        private string _code;
        private string _tableName;
        /// <summary>
        /// Only the stream constructor sets the workbook; when it is null, Start skips Import and
        /// runs only Do.
        /// </summary>
        HSSFWorkbook _workbook = null;
        /// <summary>
        /// Caches the header mapping so that GetSqlTemplate and the row loop in Import see the same
        /// columns in the same order.
        /// </summary>
        private List<ExcelColumn> _columns = null;

        protected AbsImporter(Stream stream,
            string tableName, string title)
        {
            // Failures while reading the login values are swallowed and leave the ids at 0; Run
            // then returns false because RentId is 0.
            try
            {
                _rentId = _c.ToInt(LoginHelper.RentID);
                _chainid = _c.ToInt(LoginHelper.ChainId);
                _userId = _c.ToInt(LoginHelper.UserId);
            }
            catch { }
            _tableName = tableName;
            if (stream.Length <= 0)
            {
                throw new Exception("文件为空");
            }
            _workbook = new HSSFWorkbook(stream);
            _title = title;
            // With RentId 12 and ChainId 3 the code is "00000012_00000003_" followed by the
            // generated unique code; it keys the message row and every staged row.
            _code = string.Format("{0:00000000}_{1:00000000}_{2}", RentId, ChainId, Coder.GenerateUniqueCode());
        }

        /// <summary>
        /// This constructor loads no workbook, so a later Run only calls Do for rows already staged
        /// under code.
        /// </summary>
        protected AbsImporter(int rentid, int chainid, int userid, string code)
        {
            _rentId = rentid;
            _chainid = chainid;
            _userId = userid;
            _code = code;
        }

        public int RentId {
            get { return _rentId; }
            set { _rentId = value; }
        }

        public int ChainId {
            get { return _chainid; }
            set { _chainid = value; }
        }
        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        protected OracleDataAccess ODA
        {
            get
            {
                if (_v.IsNull(_oda)) {
                    // The second argument is fixed at 1, and the instance is stored in _oda for
                    // every later statement.
                    _oda = OracleDataAccess.CreateDataAccess(RentId, 1);
                }
                return _oda;
            }
        }


        public virtual string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public virtual string Code
        {
            get { return _code; }
        }

        public virtual string TableName
        {
            get { return _tableName; }
        }


        public List<ExcelColumn> Columns
        {
            get
            {
                if (_v.IsNull(_columns))
                {
                    _columns = GetExcelColumns();
                }
                return _columns;
            }
        }

        /// <summary>
        ///   异步方式执行导入动作
        /// </summary>
        /// <returns></returns>
        public virtual bool Run()
        {
            // A RentId of 0, such as one left by a failed read in the constructor, stops the
            // import before any thread starts.
            if (RentId == 0)
            {
                return false;
            }
            
            // The thread runs Start, so Run returns true at once; the outcome is visible only in
            // BAS_EXCELIMPORTMESSAGE.
            Thread thread = new Thread(new ThreadStart(Start));
            thread.Start();
            return true;
        }

        private void Start()
        {
            try
            {
                if (_workbook != null)
                {
                    Import();
                }
                Do();
            }
            catch (Exception ex)
            {
                // Double quotes are removed and single quotes doubled so the message fits inside
                // the quoted stepdesc literal; the row is marked as both errored and completed.
                string sql = string.Format(@"
                        Update BAS_EXCELIMPORTMESSAGE t 
                           set t.exerr=1
                             , t.iscompleted=1
                             , t.stepdesc='{0}'
                         where t.code='{1}' and t.rentid={2} and t.chainid={3}", "ErrorInfo_" + ex.Message.Replace("\"","").Replace("'", "''"), Code, RentId, ChainId);
                // A failure while recording the error is swallowed, since the thread has no caller
                // to report to.
                try
                {
                    ODA.ExecuteNonQuery(sql);
                }
                catch { }
            }
        }

        protected virtual bool Import()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            HSSFSheet sheet = _workbook.GetSheet("Sheet1") as HSSFSheet;

            // The message row is inserted before any other check, so the error update in Start has
            // a row to change; a missing Sheet1 also marks that row completed.
            if (!OnSetImportMessage(sheet))
            {
                throw new Exception("文件中找不到名称为“sheet1”的表格");
            }
            if (Columns == null)
            {
                throw new Exception("文件内容为空或者文件模板格式错误！");
            }
            string sqlTemplate = GetSqlTemplate();

            int rowCount = 0;
            bool flushed = false;
            int errCount = 0;
            List<string> brands=new List<string>();
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                // rowEmpty turns true once a date cell or a non-blank text cell is seen, and only
                // rows where it ends true are written.
                bool rowEmpty = false;
                rowCount++;

                HSSFRow row = sheet.GetRow(i) as HSSFRow;
                if (row == null){continue;}

                StringBuilder sqlValueBuilder = new StringBuilder();
                foreach (ExcelColumn column in Columns)
                {
                    if (_v.IsEmpty(column.Field)) { continue; }
                    //这地方是新加的，主要是用来写AdapterFlag的，这个行的Index写-1
                    if (column.Index == -1 && _v.IsNotEmpty(column.DefaultValueFormate))
                    {
                        string defaultValue = column.DefaultValueFormate.Trim();
                        sqlValueBuilder.Append(defaultValue.Trim() + ",");
                        continue;
                    }
                    ICell cell = row.GetCell(column.Index);
                    // A missing cell is formatted from an empty string: '' for FieldType 0 and
                    // NULL for types 1 and 2. It does not mark the row as having content.
                    if (cell == null)
                    {
                        string value = GetCellValueFormate("", column);
                        sqlValueBuilder.Append(value.Trim() + ",");
                        continue;
                    }
                    string cellValue;
                    string formatted;
                    // A positive numeric cell under a title ending in 日期 or 时间 is read as a
                    // yyyy-MM-dd date; if the date conversion throws, the cell's text is used
                    // instead.
                    if ((column.Title.EndsWith("日期") || column.Title.EndsWith("时间")) && cell.CellType == CellType.Numeric && cell.NumericCellValue > 0)
                    {
                        rowEmpty = true;
                        try
                        {
                            cellValue = cell.DateCellValue.ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            cell.SetCellType(CellType.String);
                            cellValue = cell.StringCellValue;
                        }
                        formatted = GetCellValueFormate(cellValue.Trim(), column);
                    }
                    else
                    {
                        cell.SetCellType(CellType.String);
                        cellValue = cell.StringCellValue;
                        formatted = GetCellValueFormate(cellValue.Trim(), column);
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            rowEmpty = true;
                        }
                        // Non-blank values under the 厂牌 title are collected for ImportBrand, which
                        // runs after all rows are staged; duplicates are kept.
                        if ("厂牌".Equals(column.Title) && !string.IsNullOrEmpty(cellValue))
                        {
                            brands.Add(cellValue);
                        }
                    }
                    sqlValueBuilder.Append(formatted.Trim() + ",");
                }

                if (rowEmpty)
                {
                    errCount = 0;
                    // The five trailing values match Rentid, Chainid, UniqueCode, ImpStatus and
                    // RowIndex in the template; ImpStatus starts at 0 and RowIndex is the sheet
                    // row number i.
                    sqlValueBuilder.Append(string.Format("{0},{1},'{2}',0, {3}", RentId, ChainId, Code, i));
                    sqlBuilder.AppendFormat(sqlTemplate, sqlValueBuilder);
                }
                else
                {
                    // A row without content is taken back out of the batch count, and errCount
                    // counts how many such rows follow one another.
                    errCount++;
                    rowCount--;
                }

                // Eleven existing rows without content in a row end the loop; null rows are
                // skipped earlier and do not add to errCount.
                if (errCount > 10)
                {
                    break;
                }

                // Every 2500 counted rows, the buffered inserts are wrapped in begin ... end; and
                // run as one Oracle anonymous block, and then the progress count is raised.
                if (rowCount == 2500)
                {
                    sqlBuilder.Insert(0, "begin \r\n");
                    sqlBuilder.Append("end;");
                    ODA.ExecuteNonQuery(sqlBuilder.ToString());
                    OnUpImportMessage(rowCount);
                    rowCount = 0;
                    sqlBuilder.Length = 0;
                    flushed = true;

                }
            }

            // If nothing is buffered and nothing was flushed, no row had content, and this is
            // reported as an empty file or a wrong template.
            if (string.IsNullOrEmpty(sqlBuilder.ToString()) && !flushed)
            {
                throw new Exception("文件内容为空或者文件模板格式错误！");
            }

            // The last partial batch, for example 300 rows after one full 2500 batch, is sent the
            // same way.
            if (rowCount > 0)
            {
                sqlBuilder.Insert(0, "begin \r\n");
                sqlBuilder.Append("end;");
                ODA.ExecuteNonQuery(sqlBuilder.ToString());
                OnUpImportMessage(rowCount);
                rowCount = 0;
                sqlBuilder.Length = 0;
            }

            // AllRowCount is then replaced by the number of rows actually in TableName under this
            // code, overriding the running total kept by OnUpImportMessage.
            string updateSql = string.Format(@"
                        Update BAS_EXCELIMPORTMESSAGE t 
                           set t.AllRowCount=(select count(*) from {0} m where m.UNIQUECODE=t.code and m.rentid=t.rentid and m.chainid=t.chainid)
                         where t.code='{1}' and t.rentid={2} and t.chainid={3}", TableName, Code, RentId, ChainId);
            ODA.ExecuteNonQuery(updateSql);
            if (brands.Count > 0)
            {
                ImportBrand(brands);
            }
            return true;

        }

        protected void ImportBrand(List<string> arr)
        {
            // Brand names go to the DataCenter service as one list, together with RentId and
            // ChainId.
            ICaller localCaller = ServiceCallerFactory.Create(CallerType.DataCenter, 0);
            RequestPacket req = new RequestPacket(string.Empty, "MainKeyAction.ImportBrand");
            req.SetParameter("name", arr);
            req.SetParameter("rentId", RentId);
            req.SetParameter("chainId", ChainId);
            req.Pager = new Pager { PageSize = 7, PageIndex = 0 };
            ResponsePacket packet = localCaller.Entrance(req);
        }

        protected virtual List<ExcelColumn> GetExcelColumns()
        {
            List<ExcelColumn> columnNames = new List<ExcelColumn>();

            HSSFSheet sheet = _workbook.GetSheet("Sheet1") as HSSFSheet;
            // A LastRowNum of 0 means the sheet holds at most a header row, so null is returned
            // and Import reports a template error.
            if (sheet.LastRowNum == 0) { return null; }

            Dictionary<string,ExcelColumn> cusColumns = GetCustomeColumns();

            HSSFRow namesRow = sheet.GetRow(0) as HSSFRow;
            // Headers are read left to right from row 0 and stop at the first missing or blank
            // cell, so columns after a gap are ignored.
            for (int i = namesRow.FirstCellNum; i < namesRow.LastCellNum; i++)
            {
                if (namesRow.GetCell(i) != null) { namesRow.GetCell(i).SetCellType(CellType.String); }
                if (namesRow.GetCell(i) == null || namesRow.GetCell(i).StringCellValue.Trim() == "")
                {
                    break;
                }

                ExcelColumn column = new ExcelColumn(namesRow.GetCell(i).StringCellValue, i);
                // The Sheet2 mapping is applied first; OnSetColumnField runs only for columns that
                // still have no field.
                SetCustomeField(column, cusColumns);
                SetColumnField(column);
                columnNames.Add(column);
            }

            return columnNames;
        }

        /// <summary>
        /// 读取自定义的映射关系，该设定写必须写在模板的Sheet2标签页的A、B列，第一行为A1，第10行为A10
        /// A列为Excel的列名称，B列为数据库字段名称
        /// </summary>
        /// <returns></returns>
        protected virtual Dictionary<string,ExcelColumn> GetCustomeColumns()
        {
            Dictionary<string, ExcelColumn> cusColumns = new Dictionary<string, ExcelColumn>();
            HSSFSheet sheet2 = _workbook.GetSheet("Sheet2") as HSSFSheet;
            if (sheet2 == null) { return cusColumns; }
            // spaceCount is never reset, so scanning stops after ten blank or missing rows in
            // total, not only ten in a row.
            int spaceCount = 0;
            // The first row of Sheet2 is skipped; column A gives the Excel title, column B the
            // field name and column C an optional numeric FieldType.
            for (int i = sheet2.FirstRowNum + 1; i <= sheet2.LastRowNum; i++)
            {
                HSSFRow row = sheet2.GetRow(i) as HSSFRow;
                if (spaceCount >= 10)
                {
                    break;
                }
                if (row == null)
                {
                    spaceCount++;
                    continue;
                }
                try
                {
                    string title = row.GetCell(0).StringCellValue;
                    string field = row.GetCell(1).StringCellValue;
                    if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(field))
                    {
                        spaceCount++;
                        continue;
                    }
                    field = field.Trim();
                    if (!IsColumnName(field))
                    {
                        continue;
                    }

                    int fieldType = 0;
                    try
                    {
                        // A missing or non-numeric type cell leaves FieldType at 0, which formats
                        // values as quoted text.
                        fieldType = (int)row.GetCell(2).NumericCellValue;
                    }
                    catch { }

                    ExcelColumn column = new ExcelColumn(title, i);
                    column.Field = field;
                    column.FieldType = fieldType;
                    // Entries are keyed by title, so a later row with the same title replaces an
                    // earlier one; a row with a missing title or field cell is skipped by the
                    // catch.
                    cusColumns[column.Title] = column;
                }
                catch { }
            }
            return cusColumns;
        }

        private static bool IsColumnName(string name)
        {
            // A name must start with a letter and contain only letters, digits, _, $ or #:
            // "CAR_NO" passes, while "1CAR" and "CAR NO" fail.
            if (string.IsNullOrEmpty(name) || !char.IsLetter(name[0])) { return false; }
            foreach (char ch in name)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '$' && ch != '#') { return false; }
            }
            return true;
        }

        protected virtual string GetSqlTemplate()
        {
            // Columns with an empty Field are skipped here exactly as in Import, which keeps the
            // column list and the value list aligned.
            StringBuilder sqlBuilder = new StringBuilder(string.Format("insert into {0} (",_tableName));
            foreach (ExcelColumn column in Columns)
            {
                if (_v.IsEmpty(column.Field)) { continue; }
                sqlBuilder.AppendFormat("{0}, ", column.Field);
            }
            // For fields A and B on table T the template reads "insert into T (A, B,
            // Rentid,Chainid,UniqueCode,ImpStatus,RowIndex)values({0});".
            sqlBuilder.Append("Rentid,Chainid,UniqueCode,ImpStatus,RowIndex)values({0});\r\n");
            return sqlBuilder.ToString();
        }

        protected void SetCustomeField(ExcelColumn column, Dictionary<string, ExcelColumn> cusColumns)
        {
            if (cusColumns == null) { return; }
            if (!cusColumns.ContainsKey(column.Title)) { return; }
            ExcelColumn cusColumn = cusColumns[column.Title];
            if (cusColumn == null || string.IsNullOrEmpty(cusColumn.Field)) { return; }
            column.Field = cusColumn.Field;
            column.FieldType= cusColumn.FieldType;
        }

        protected void SetColumnField(ExcelColumn column)
        {
            if (_v.IsNotEmpty(column.Field)) { return; }
            OnSetColumnField(column);
        }

        protected virtual string GetCellValueFormate(string value, ExcelColumn column)
        {
            // For FieldType 1, "12.5" is emitted bare as 12.5, "abc" as 'abc' and an empty value
            // as NULL; FieldType 2 wraps the value in to_date with yyyy-mm-dd.
            switch (column.FieldType) 
            { 
                case 0:
                    return string.Format("'{0}'", XFrame.Util._c.ConvertQuotation(value));
                case 1:
                    if (string.IsNullOrEmpty(value)) { return "NULL"; }
                    decimal number;
                    if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) { return value; }
                    return string.Format("'{0}'", value.Replace("'", "''"));
                case 2:
                    if (string.IsNullOrEmpty(value)) { return "NULL"; }
                    return string.Format("to_date('{0}', 'yyyy-mm-dd')",value.Replace("'", "''"));
                default:
                    return string.Format("'{0}'", value.Replace("'", "''"));
            }
        }

        /// <summary>
        /// Do runs after Import in the background thread, or alone when no workbook was loaded.
        /// </summary>
        protected abstract string Do();
        protected abstract void OnSetColumnField(ExcelColumn column);

        protected virtual bool OnSetImportMessage(HSSFSheet sheet)
        {
            bool hasSheet = true;

            string sql = @"
                insert into BAS_EXCELIMPORTMESSAGE (Code, AllRowCount, RowNowNum, RentId, ChainId, TableName, ExErr, ImportDate, ImportTitle, StepDesc, IsCompleted)
                values ('{0}', {1}, 0, {2}, {3}, '{4}', 0, sysdate, '{5}', '{6}', {7})";

            // When sheet is null, the row is inserted already completed with the missing-sheet
            // message, and false is returned.
            if (sheet == null)
            {
                sql = string.Format(sql, Code, 0, RentId, ChainId, TableName, Title, "文件中找不到名称为“sheet1”的表格", 1);
                hasSheet = false;
            }

            if (hasSheet)
            {
                sql = string.Format(sql, Code, 0, RentId, ChainId, TableName, Title, "开始将数据导入到临时表中...", 0);
            }

            ODA.ExecuteNonQuery(sql);
            return hasSheet;
        }

        protected virtual void OnUpImportMessage(int count)
        {
            // Each batch adds its count to AllRowCount and writes the new total into StepDesc;
            // Import replaces this total with a real count at the end.
            string sql = string.Format(@"update BAS_EXCELIMPORTMESSAGE e set e.allrowcount=e.allrowcount+{0},e.stepdesc='导入数据到临时表中，当前导入数为'||(e.allrowcount+{0}) where chainid={1} and  rentid={2} and code='{3}'", count, ChainId, RentId, Code);
            ODA.ExecuteNonQuery(sql);
        }
    }
}
