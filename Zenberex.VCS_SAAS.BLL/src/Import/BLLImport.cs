/*
 * Supports correcting and committing spreadsheet imports held in staging tables, scoped by tenant
 * (RentID), chain (ChainId) and an upload code. The paged Find methods pass a filter fragment to
 * IPageDataHandle to list the rows still marked ImpStatus=0. The Update and UpError methods turn
 * each row dictionary into one UPDATE statement, batch the statements into anonymous PL/SQL begin
 * ... end; blocks and run them through OracleDataAccess. HistoryImporter, ImportInfo and
 * ImportCheckList hand the upload code to a stored procedure by name. Column names are checked
 * with IsColumnName, text is quoted through EscapeSql and numeric values pass through SqlNumber
 * before being spliced into SQL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data;
using XFrame.Data;
using XFrame.Platform;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    /// <summary>
    /// Holds one data-access object and one paging helper per instance; tenant, chain and user come
    /// from LoginHelper in every method, so all SQL is scoped to the current login.
    /// </summary>
    public class BLLImport
    {
        public string typeid;

        /// <summary>
        /// Created on first access and reused afterwards; the batch update methods log a failure of
        /// their final block here.
        /// </summary>
        public JLogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = new JLogger(typeof(BLLImport));
                }
                return _logger;
            }
        }

        private JLogger _logger = null;
        /// <summary>
        /// Used by the batch updates, GetImportMessage and ImportCheckList; HistoryImporter and
        /// ImportInfo create a fresh instance per call instead.
        /// </summary>
        private OracleDataAccess _oda = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Paging helper for the Find methods; FindImportList creates its own local helper rather
        /// than using this field.
        /// </summary>
        IPageDataHandle ipageDataHandle = new DataHandleHelper();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps a value as a bare SQL number when it parses as a decimal in the invariant culture;
        /// NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding spaces,
        /// so 12.5 and -3e2 pass through unchanged. Anything else is escaped and quoted, e.g. 12,5
        /// becomes '12,5'. Null and empty are returned as they are.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (string.IsNullOrEmpty(value) || decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return "'" + EscapeSql(value) + "'";
        }

        /// <summary>
        /// Accepts only ASCII names whose first character is a letter and whose other characters
        /// are letters, digits, _, $ or #, the shape of an unquoted Oracle identifier; e.g. Qty and
        /// CUST_NO pass, while Bill Date, 1Qty and non-ASCII letters fail. Dictionary keys are
        /// spliced into SQL as column names, so each update method stops at the first key that
        /// fails this check.
        /// </summary>
        private static bool IsColumnName(string key)
        {
            // The >= 128 test is needed because char.IsLetter and char.IsLetterOrDigit also accept
            // non-ASCII letters and digits.
            if (string.IsNullOrEmpty(key) || key[0] >= 128 || !char.IsLetter(key[0]))
            {
                return false;
            }
            foreach (char c in key)
            {
                if (c >= 128 || !(char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 导入历史数据
        /// </summary>
        public string HistoryImporter(string procedure, string title, string code)
        {
            // Slot 0 stays unset; the caller names the procedure, which receives tenant and chain
            // as ints and the upload code in slots 1 to 3, and the call's result is returned as
            // text.
            object[] obj = new object[4];
            obj[1] = LoginHelper.RentID.ToInt();
            obj[2] = LoginHelper.ChainId.ToInt();
            obj[3] = code;
            return OracleDataAccess.CreateDataAccess().ExecuteNonQuery(procedure, title, "rMessage", obj).ToString();
        }



        #region 销售历史
        /// <summary>
        /// 查询错误数据
        /// </summary>
        public DataTable FindErrorDataTable(string code, int pageIndex, int pageSize, ref int recordCount, string TableName, string title)
        {
            // Lists only the rows with ImpStatus=0 for this upload code; the table and title come
            // from the caller, so the filter assumes the table has rentid, chainid, UniQueCode and
            // ImpStatus columns.
            string str = string.Format(" and rentid={0} and chainid={1} and UniQueCode='{2}' and ImpStatus=0", LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code));
            DataTable dt = ipageDataHandle.GetDataObject(TableName, ref recordCount, pageIndex, str, "", "", title, pageSize);
            return dt;
        }
        /// <summary>
        /// 获取导入数据信息
        /// </summary>
        /// <param name="code">唯一码</param>
        /// <returns>数据表</returns>
        public DataTable GetImportMessage(string code)
        {
            // A null result means that either no code was given or the query threw; an empty table
            // means no message row matched.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            // The code goes through ConvertQuotation before being placed inside quotes, and tenant
            // and chain are inserted as ints.
            string sql = string.Format("select t.* from bas_excelimportmessage t where t.code='{0}' and t.rentid={1} and t.chainid={2}",
                code.ConvertQuotation(), LoginHelper.RentID.ToInt(), LoginHelper.ChainId.ToInt());
            try
            {
                return _oda.ExecuteDataSet(sql).Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 查询错误数据
        /// </summary>
        public DataTable FindErrorSaleHistories(string code, int pageIndex, int pageSize, ref int recordCount)
        {
            // Uses the same ImpStatus=0 filter as FindErrorDataTable, with the table fixed to
            // imp_history_sale.
            string str = "and rentid=" + LoginHelper.RentID + " and chainid=" + LoginHelper.ChainId + " and UNIQUECODE='" + EscapeSql(code) + "' and IMPSTATUS=0";
            DataTable dt = new DataTable();
            dt = ipageDataHandle.GetDataObject("imp_history_sale", ref recordCount, pageIndex, str, "", "", "销售历史错误数据", pageSize);
            return dt;
        }

        /// <summary>
        /// update
        /// </summary>
        public bool UpdateSaleHistories(string code, List<Dictionary<string, string>> items)
        {
            // Builds one UPDATE per dictionary, with each key as a column and the RowIndex value
            // as the row key in the WHERE clause, and sends the statements 10000 at a time inside
            // begin ... end;. Qty, Price and Amount are written as numbers, BillDate through
            // to_date, every other column as a quoted string, and an empty value becomes null.
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                // Reset for each row so that a dictionary without RowIndex does not pick up the
                // previous row's key.
                rowIndex = "";
                sb.Append("update imp_history_sale set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        // Returns before the current buffer is executed; any full batches sent
                        // earlier in the loop have already run.
                        return false;
                    }
                    // RowIndex is also written into the SET list like any other text column, as a
                    // quoted string.
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (kvp.Key == "Qty" || kvp.Key == "Price" || kvp.Key == "Amount")
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key);
                        }
                        else
                        {
                            // Numbers from SqlNumber appear unquoted, e.g. Qty=3 and Price=12.50.
                            sb.AppendFormat("{0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                    }
                    else if (kvp.Key == "BillDate")
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key, kvp.Value);
                        }
                        else
                        {
                            // BillDate text must fit the yyyy-MM-dd mask given to to_date; the
                            // value is escaped but not otherwise checked here.
                            sb.AppendFormat("{0}=to_date('{1}','yyyy-MM-dd'),", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key);
                        }
                        else
                        {
                            sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                }
                // Drops the trailing comma of the last assignment, e.g. set Qty=2,Price=null,
                // becomes set Qty=2,Price=null.
                sb.Remove(sb.Length - 1, 1);
                // rowIndex goes through SqlNumber, so a RowIndex of 7 gives rowindex=7.
                sb.AppendFormat(" where rentid={0} and chainid={1} and uniquecode='{2}' and rowindex={3};",
                    LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code), SqlNumber(rowIndex));
                // At exactly 10000 statements the buffer is wrapped, executed and cleared; e.g.
                // 25000 rows run as blocks of 10000, 10000 and a final 5000. These mid-loop calls
                // sit outside the try, so their exceptions reach the caller instead of producing
                // false.
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append("end;");
                    // The block holds up to 10000 semicolon-terminated updates, e.g. begin update
                    // ...; update ...; end;.
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }

            try
            {
                // Skipped when the list is empty or its length is an exact multiple of 10000,
                // because the buffer is then empty.
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append("end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateSaleHistories", string.Empty, ex);
                // Only a failure of this last block is logged and turned into false.
                return false;
            }
            return true;
        }
        #endregion

        #region 采购历史
        /// <summary>
        /// 查询错误数据
        /// </summary>
        public DataTable FindErrorPurHistories(string code, int pageIndex, int pageSize, ref int recordCount)
        {
            string str = string.Format("and rentid={0} and chainid={1} and UniQueCode='{2}' and ImpStatus=0", LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code));
            DataTable dt = ipageDataHandle.GetDataObject("imp_history_purchase", ref recordCount, pageIndex, str, "", "", "采购历史错误数据", pageSize);
            return dt;
        }

        /// <summary>
        /// update
        /// </summary>
        public bool UpdatePurHistories(string code, List<Dictionary<string, string>> items)
        {
            // Uses the same batching scheme as UpdateSaleHistories on imp_history_purchase: Dates
            // goes through to_date with yyyy-MM-dd, Qty, Price and Amt go through SqlNumber, other
            // columns are quoted strings, and empty values become null.
            StringBuilder sb = new StringBuilder();
            string rowIndex = "";
            int count = 0;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_history_purchase set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }
                    if (kvp.Key == "Dates")
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key);
                        }
                        else
                        {
                            sb.AppendFormat("{0}=to_date('{1}','yyyy-MM-dd'),", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                    else if (kvp.Key == "Qty" || kvp.Key == "Price" || kvp.Key == "Amt")
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key);
                        }
                        else
                        {
                            sb.AppendFormat("{0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            sb.AppendFormat("{0}=null,", kvp.Key);
                        }
                        else
                        {
                            sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where rentid={0} and chainid={1} and uniquecode='{2}' and  RowIndex={3};",
                    LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code), SqlNumber(rowIndex));
                // Uses >= rather than ==, but because count is reset to 0 on each flush, the
                // batches are still 10000 rows each.
                if (count >= 10000)
                {
                    count = 0;
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdatePurHistories", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 客户信息

        /// <summary>
        /// 更新错误的客户
        /// </summary>
        public bool UpErrorCustomer(string code, List<Dictionary<string, string>> items)
        {
            // Updates imp_customer rows: CreditDays is written as a number, every other non-empty
            // value as a quoted string, and an empty RowIndex makes the whole call return false.
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                rowIndex = "";
                sb.Append("update Imp_customer set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        // Without a RowIndex value the WHERE clause would have no row key, so the
                        // method stops here before executing the current buffer.
                        if (string.IsNullOrEmpty(kvp.Value))
                        {
                            return false;
                        }
                        rowIndex = kvp.Value;
                    }

                    // The null check comes before the CreditDays test, so an empty CreditDays
                    // becomes null and never reaches SqlNumber.
                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat(" {0}=null,", kvp.Key);
                    }
                    else
                    {
                        if (kvp.Key == "CreditDays")
                        {
                            sb.AppendFormat(" {0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                        else
                        {
                            sb.AppendFormat(" {0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where rentid={0} and chainid={1} and UniQueCode='{2}' and RowIndex={3} ;",
                    LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code), SqlNumber(rowIndex));

                if (count == 10000)
                {
                    count = 0;
                    sb.Insert(0, @"begin 
");
                    sb.Append("end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                }
            }

            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append("end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpErrorCustomer", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 供应商信息导入
        /// <summary>
        /// Updates imp_Vendor rows: REVENUENUM is written as a number, a non-empty RowIndex is used
        /// only in the WHERE clause and is not added to the SET list, and only rows still at
        /// IMPSTATUS=0 are matched.
        /// </summary>
        public bool UpErrorVendor(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            string rowIndex = "";
            int count = 0;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_Vendor set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat(" {0}=null,", kvp.Key);
                    }
                    else
                    {
                        if (kvp.Key == "REVENUENUM")
                        {
                            sb.AppendFormat(" {0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                        else
                        {
                            if (kvp.Key == "RowIndex")
                            {
                                rowIndex = kvp.Value;
                            }
                            else
                            {
                                sb.AppendFormat(" {0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                            }
                        }
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where rentid={0} and chainid={1} and uniquecode='{2}' and IMPSTATUS=0 and rowIndex={3};",
                    LoginHelper.RentID, LoginHelper.ChainId, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    count = 0;
                    sb.Insert(0, @"begin 
");
                    sb.Append("end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                }
            }

            try
            {
                sb.Insert(0, @"begin 
");
                sb.Append("end;");
                _oda.ExecuteNonQuery(sb.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpErrorVendor", string.Empty, ex);
                return false;
            }
            return true;
        }


        #endregion

        #region 基础库导入
        /// <summary>
        /// Calls the stored procedure named by tableName with tenant and chain as ints, the upload
        /// code and the user ID. It reports success only when the returned text starts with 1, e.g.
        /// a result beginning with 1 gives true and one beginning with 0 gives false.
        /// </summary>
        public bool ImportInfo(string tableName, string title, string code)
        {
            object[] obj = new object[5];
            obj[1] = LoginHelper.RentID.ToInt();
            obj[2] = LoginHelper.ChainId.ToInt();
            obj[3] = code;
            obj[4] = LoginHelper.UserId;

            // Despite its name, tableName is passed to ExecuteNonQuery in the procedure-name
            // position, the same position HistoryImporter uses for procedure.
            string result = OracleDataAccess.CreateDataAccess().ExecuteNonQuery(tableName, title, "rMessage", obj).ToString();

            if (result.Substring(0, 1) == "1")
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region 更新配件基础信息
        /// <summary>
        /// Updates imp_product rows in batches of 2500 rather than 10000. RetailPrice,
        /// ConsultPrice, WholeSalePrice, BatchNumber and BatchPrice are written as numbers, other
        /// non-empty values as quoted strings and empty values as null, and only IMPSTATUS=0 rows
        /// are matched.
        /// </summary>
        public bool UpErrorProduct(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = "";
            foreach (Dictionary<string, string> dic in items)
            {
                sb.Append("update imp_product set ");
                count++;
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(kvp.Value))
                    {
                        // RowIndex is captured only when it is non-empty, and it is also written
                        // to the SET list as a quoted string.
                        if (kvp.Key == "RowIndex")
                        {
                            rowIndex = kvp.Value;
                        }
                        if (kvp.Key == "RetailPrice" || kvp.Key == "ConsultPrice"
                            || kvp.Key == "WholeSalePrice" || kvp.Key == "BatchNumber"
                            || kvp.Key == "BatchPrice")
                        {
                            sb.AppendFormat("{0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                        else
                        {
                            sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                    else
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                // Here the WHERE clause lists rowindex before uniquecode, so the format arguments
                // are in that order.
                sb.AppendFormat(" where rentid={0} and chainid={1} and rowindex={2} and uniquecode='{3}' and IMPSTATUS=0;",
                    LoginHelper.RentID, LoginHelper.ChainId, SqlNumber(rowIndex), EscapeSql(code));
                // e.g. 6000 rows run as 2500, 2500 and a final 1000.
                if (count == 2500)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                sb.Insert(0, @"begin 
");
                sb.Append(" end;");
                _oda.ExecuteNonQuery(sb.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpErrorProduct", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 更新图号
        /// <summary>
        /// Updates import_drawingnnumber rows in batches of 2500, writing every non-empty value as
        /// a quoted string with no numeric or date handling.
        /// </summary>
        public bool UpErrorProductDrawingNumber(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = "";
            foreach (Dictionary<string, string> dic in items)
            {
                sb.Append("update import_drawingnnumber set ");
                count++;
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(kvp.Value))
                    {
                        // Matched without regard to case, unlike in the other update methods, so a
                        // key of rowindex or ROWINDEX also supplies the WHERE key.
                        if ("RowIndex".Equals(kvp.Key,StringComparison.OrdinalIgnoreCase))
                        {
                            rowIndex = kvp.Value;
                        }
                        sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                    }
                    else
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where rentid={0} and chainid={1} and rowindex={2} and uniquecode='{3}' and IMPSTATUS=0;",
                    LoginHelper.RentID, LoginHelper.ChainId, SqlNumber(rowIndex), EscapeSql(code));
                if (count == 2500)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                sb.Insert(0, @"begin 
");
                sb.Append(" end;");
                _oda.ExecuteNonQuery(sb.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpErrorProductDrawingNumber", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 查询上传记录列表
        /// <summary>
        /// Lists upload records that have a tableName, newest importdate first, using a local
        /// paging helper rather than the ipageDataHandle field.
        /// </summary>
        public DataTable FindImportList(int pageIndex, int pageSize, ref int recordCount)
        {
            string str = string.Format(" and rentid={0} and chainid={1} and tableName is not null", LoginHelper.RentID, LoginHelper.ChainId);
            IPageDataHandle ipageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = ipageDataHandle.GetDataObject("bas_excelimportmessage", ref recordCount, pageIndex, str, "importdate", "desc", "导入记录", pageSize);
            return dt;
        }
        #endregion

        #region update盘点调整单
        /// <summary>
        /// Updates imp_checklist rows: RealQty, RealPrice, WholeSalePrice, PaperQty and PaperAmt
        /// are written as numbers, other values as quoted strings and empty values as null.
        /// </summary>
        public bool UpdateCheckList(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = null;
            // Tenant and chain are read once before the loop, so every statement built in this
            // call uses the same values.
            string rentid = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            string chainid = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_checklist set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                    else
                    {
                        if (kvp.Key == "RealQty" || kvp.Key == "RealPrice"
                            || kvp.Key == "WholeSalePrice" || kvp.Key == "PaperQty" || kvp.Key == "PaperAmt")
                        {
                            sb.AppendFormat("{0}={1},", kvp.Key, SqlNumber(kvp.Value));
                        }
                        else
                        {
                            sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                        }
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                // The WHERE clause names chainid first, so the arguments are passed as chainid and
                // then rentid to match.
                sb.AppendFormat(" where chainid={0} and rentid={1} and UNIQUECODE='{2}' and ROWINDEX={3}; ", chainid, rentid, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateCheckList", string.Empty, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 盘点调整单导入
        /// </summary>
        public string ImportCheckList(string code, string type)
        {
            // Unlike the other procedure wrappers, tenant and chain are passed as the raw
            // LoginHelper strings without ToInt; the caller's type goes in slot 5.
            object[] obj = new object[6];
            obj[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            obj[2] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            obj[3] = code;
            obj[4] = Zenberex.VCS_SAAS.Common.LoginHelper.UserId;
            obj[5] = type;
            return _oda.ExecuteNonQuery("up_imp_checkList", "盘点调整单导入", "rMessage", obj).ToString();
        }

        #endregion

        #region 更新客户余额
        /// <summary>
        /// Updates imp_customerbalance rows: every non-empty value, including any amount column, is
        /// written as a quoted string with no numeric or date handling, and the batching and WHERE
        /// keys match UpdateCheckList.
        /// </summary>
        public bool UpdateCustomerBalance(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = null;
            string rentid = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            string chainid = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_customerbalance set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                    else
                    {
                        sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where chainid={0} and rentid={1} and UNIQUECODE='{2}' and ROWINDEX={3}; ", chainid, rentid, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateCustomerBalance", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 更新供应商余额
        /// <summary>
        /// Same scheme as UpdateCustomerBalance, applied to imp_venderbalance.
        /// </summary>
        public bool UpdateVenderBalance(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = null;
            string rentid = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            string chainid = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_venderbalance set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                    else
                    {
                        sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where chainid={0} and rentid={1} and UNIQUECODE='{2}' and ROWINDEX={3}; ", chainid, rentid, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateVenderBalance", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 更新客户其他应收单
        /// <summary>
        /// Same scheme as UpdateCustomerBalance, applied to imp_OtherReceivables.
        /// </summary>
        public bool UpdateOtherReceivables(string code, List<Dictionary<string, string>> items)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = null;
            string rentid = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            string chainid = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_OtherReceivables set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                    else
                    {
                        sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where chainid={0} and rentid={1} and UNIQUECODE='{2}' and ROWINDEX={3}; ", chainid, rentid, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateOtherReceivables", string.Empty, ex);
                return false;
            }
            return true;
        }
        #endregion

       /// <summary>
        /// 更新供应商其他应付余额
       /// </summary>
        public bool UpdateOtherPayable(string code, List<Dictionary<string, string>> items)
        {
            // Same scheme as UpdateCustomerBalance, applied to imp_OtherPayable.
            StringBuilder sb = new StringBuilder();
            int count = 0;
            string rowIndex = null;
            string rentid = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            string chainid = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            foreach (Dictionary<string, string> dic in items)
            {
                count++;
                sb.Append("update imp_OtherPayable set ");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (!IsColumnName(kvp.Key))
                    {
                        return false;
                    }
                    if (kvp.Key == "RowIndex")
                    {
                        rowIndex = kvp.Value;
                    }

                    if (string.IsNullOrEmpty(kvp.Value))
                    {
                        sb.AppendFormat("{0}=null,", kvp.Key);
                    }
                    else
                    {
                        sb.AppendFormat("{0}='{1}',", kvp.Key, EscapeSql(kvp.Value));
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" where chainid={0} and rentid={1} and UNIQUECODE='{2}' and ROWINDEX={3}; ", chainid, rentid, EscapeSql(code), SqlNumber(rowIndex));
                if (count == 10000)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                    sb.Length = 0;
                    count = 0;
                }
            }
            try
            {
                if (count > 0)
                {
                    sb.Insert(0, @"begin 
");
                    sb.Append(" end;");
                    _oda.ExecuteNonQuery(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("BLLImport.UpdateOtherPayable", string.Empty, ex);
                return false;
            }
            return true;
        }

    }
}
