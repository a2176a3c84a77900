/*
 * Gives app-facing callers generic table access. It handles paged reads through DataHandleHelper,
 * single-record reads built as SQL text and turned into JSON by hand, a generic update through
 * up_table_update, existence checks, and a lookup of a header's state from one of its detail rows.
 * The constructor binds each instance either to a given tenant or to the default connection, and
 * the data methods go through those two helpers. JSON answers share the envelope {"state": ...,
 * "table": ...}, with state "1" for data and "-1" for none.
 */
using System;
using System.Data;
using System.Web.Configuration;
using System.Text;
using System.Security.Cryptography;
using XFrame.SmartDAO;
using XFrame.Util;
using XFrame.Json;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    ///APP通用方法
    /// </summary>
    public  class BLLAppCommon
    {
        /// <summary>
        /// Both fields are set in the constructor and never replaced, so the tenant choice holds
        /// for the object's lifetime.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess;
        private readonly Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle _dataHandleHelper;
         /// <summary>
         /// Binds to the tenant in strRentId, converted with _c.ToInt for the data-access object
         /// but passed as text to DataHandleHelper.
         /// </summary>
         public  BLLAppCommon(string strRentId)
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            _dataHandleHelper = new DataHandleHelper(strRentId, 1);
        }
         /// <summary>
         /// Uses the default data-access objects with no tenant argument.
         /// </summary>
         public BLLAppCommon()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _dataHandleHelper = new DataHandleHelper();
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="whereStr">条件字符,多个条件以a.ID = '123' and b.name = 'lucy'形式传入</param>
        /// <param name="sortFieldName">排序字段</param>
        /// <param name="sortDirection">排序方式</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页面显示数据条数</param>
        /// <returns>返回DataTable</returns>
        public System.Data.DataTable GetData(string tableName, string whereStr, string sortFieldName, string sortDirection, int pageIndex, int pageSize)
        {
            int iTotalRecords = 0;
            // The description is empty and the total count filled by GetDataObject is dropped, so
            // callers get only the rows of the requested page.
            System.Data.DataTable data = this._dataHandleHelper.GetDataObject(tableName, ref iTotalRecords, pageIndex, whereStr, sortFieldName, sortDirection, "", pageSize);
            return data;
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="whereStr">条件字符,多个条件以a.ID = '123' and b.name = 'lucy'形式传入</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页面显示数据条数</param>
        /// <returns>返回DataTable</returns>
        public System.Data.DataTable GetData(string tableName, string whereStr, int pageIndex, int pageSize)
        {
            // Defaults to id descending.
            System.Data.DataTable data = GetData(tableName, whereStr, "id", "desc", pageIndex, pageSize);
            return data;
        }
        /// <summary>
        /// 获取分页Json数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="whereStr">条件字符,多个条件以a.ID = '123' and b.name = 'lucy'形式传入</param>
        /// <param name="sortFieldName">排序字段</param>
        /// <param name="sortDirection">排序方式</param>        
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页面显示数据条数</param>
        /// <returns>返回Json数据</returns>
        public string GetJsonData(string tableName, string whereStr, string sortFieldName, string sortDirection, int pageIndex, int pageSize)
        {
            System.Data.DataTable data = GetData(tableName, whereStr, sortFieldName, sortDirection, pageIndex, pageSize);
            // An empty or null page gives {"state":"-1", "table":null}; otherwise state is "1" and
            // the table is serialized by JsonUtil. The doubled braces in the format string produce
            // literal braces.
            if (data == null || data.Rows.Count == 0)
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "-1", "null");
            else
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "1", JsonUtil.ObjectToJson(data));
        }
        /// <summary>
        /// 获取分页Json数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="whereStr">条件字符,多个条件以a.ID = '123' and b.name = 'lucy'形式传入</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页面显示数据条数</param>
        /// <returns>返回Json数据</returns>
        public string GetJsonData(string tableName, string whereStr, int pageIndex, int pageSize)
        {
            return this.GetJsonData(tableName, whereStr, "id", "desc", pageIndex, pageSize);
        }
        /// <summary>
        /// 根据id获取表数据
        /// </summary>
        /// <param name="id">记录id</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Json</returns>
        public string GetDetailInfo(string tableName, string id)
        {
            // Selects every column with "*".
            return this.GetDetailInfo(tableName, "*", id);
        }
        /// <summary>
        /// 根据id获取表数据
        /// </summary>
        /// <param name="id">记录id</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Json</returns>
        public string GetDetailInfo(string tableName, string id, string rentid,string chainid)
        {
            return this.GetDetailInfo(tableName, "*", id, rentid, chainid);
        }
        /// <summary>
        /// 根据id获取表数据
        /// </summary>
        /// <param name="id">记录id</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Json</returns>
        public string GetDetailInfo(string tableName,string fieldNames,string id)
        {
            StringBuilder jsonstr = new StringBuilder();
            // Only id passes through SqlQuote; with tableName "T", fieldNames "*" and id "5", the
            // statement is select * from T where id = '5'.
            string strSQL = string.Format("select {2} from {1} where id = {0}", SqlQuote(id), tableName, fieldNames);
            using (System.Data.IDataReader reader = _oracleDataAccess.ExecuteReader(strSQL))
            {
                // Only the first row is read; a missing row or a null reader leaves the builder
                // empty, which leads to the not-found answer below.
                if (reader != null && reader.Read())
                {
                    jsonstr.Append("{");
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A comma precedes every field after the first, names are lowercased, and
                        // every value is written as a JSON string, so a row with ID=5 and NAME=a
                        // becomes {"id":"5", "name":"a"}.
                        if (i == 0)
                            jsonstr.AppendFormat("\"{0}\":\"{1}\"", JsonEscape(reader.GetName(i).ToLower()), JsonEscape(reader[i]));
                        else
                            jsonstr.AppendFormat(", \"{0}\":\"{1}\"", JsonEscape(reader.GetName(i).ToLower()), JsonEscape(reader[i]));
                    }
                    jsonstr.Append("}");
                }
            }
            // A non-empty builder means a row was found; its object goes into the envelope
            // unquoted as the table value.
            if (jsonstr.Length > 0)
            {
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "1", jsonstr);
            }
            else
                return string.Format("{{ \"state\":\"{0}\", \"table\":\"{1}\" }}", "-1", "未找到任何数据！");
        }
        /// <summary>
        /// 根据id获取表数据
        /// </summary>
        /// <param name="id">记录id</param>
        /// <param name="tableName">表名</param>
        /// <returns>返回Json</returns>
        public string GetDetailInfo(string tableName, string fieldNames, string id, string rentid, string chainid)
        {
            StringBuilder jsonstr = new StringBuilder();
            // rentid and chainid are quoted and added to the filter, so a record of another tenant
            // or chain is reported as not found.
            string strSQL = string.Format("select {2} from {1} where id = {0} and rentid={3} and chainid={4}", SqlQuote(id), tableName, fieldNames, SqlQuote(rentid), SqlQuote(chainid));
            using (System.Data.IDataReader reader = _oracleDataAccess.ExecuteReader(strSQL))
            {
                if (reader != null && reader.Read())
                {
                    jsonstr.Append("{");
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Builds the same flat object of lowercased names and quoted values from
                        // the first row as the three-argument overload.
                        if (i == 0)
                            jsonstr.AppendFormat("\"{0}\":\"{1}\"", reader.GetName(i).ToLower(), reader[i]);
                        else
                            jsonstr.AppendFormat(", \"{0}\":\"{1}\"", reader.GetName(i).ToLower(), reader[i]);
                    }
                    jsonstr.Append("}");
                }
            }
            if (jsonstr.Length > 0)
            {
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "1", jsonstr);
            }
            else
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "-1", "未找到任何数据！");
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="mid">ID</param>
        /// <returns>返回DataTable</returns>
        public System.Data.DataTable GetDetailInfoList(string tableName, string mid, int pageindex, int pagesize)
        {
            int iTotalRecords = 0;
            // The filter text starts with " and" and keeps rows whose mid equals the quoted
            // argument; the order is id descending and the total is dropped.
            System.Data.DataTable data = this._dataHandleHelper.GetDataObject(tableName,ref iTotalRecords, pageindex, " and mid = " + SqlQuote(mid), "id", "desc", "", pagesize);
            return data;
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="mid">ID</param>
        /// <returns>返回DataTable</returns>
        public System.Data.DataTable GetDetailInfoList(string tableName, string mid, int pageindex, int pagesize,string rentid,string chainid)
        {
            int iTotalRecords = 0;
            // Adds rentid and chainid to the mid filter; the order is id descending and the total
            // is dropped.
            System.Data.DataTable data = this._dataHandleHelper.GetDataObject(tableName, ref iTotalRecords, pageindex, " and mid = " + mid + " and rentid=" + rentid + "and chainid=" + chainid, "id", "desc", "", pagesize);
            return data;
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="mid">ID</param>
        /// <returns>返回json</returns>
        public string GetDetailInfoList(int userId, string userToken, string dataViewName, string mid, int pageIndex, int pageSize)
        {
            // Serializes the page with JsonUtil; an empty result gives state "-1" with a not-found
            // message as the table value.
            System.Data.DataTable data = GetDetailInfoList(dataViewName, mid, pageIndex, pageSize);
            if (data == null || data.Rows.Count == 0)
                return string.Format("{{ \"state\":\"{0}\", \"table\":\"{1}\" }}", "-1", "未找到任何数据！");
            else
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "1", JsonUtil.ObjectToJson(data));

        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="mid">ID</param>
        /// <returns>返回json</returns>
        public string GetDetailInfoList(int userId, string userToken, string dataViewName, string mid, int pageIndex, int pageSize,string rentid,string chainid)
        {
            // Takes the page from the overload that also filters on rentid and chainid.
            System.Data.DataTable data = GetDetailInfoList(dataViewName, mid, pageIndex, pageSize,rentid,chainid);
            if (data == null || data.Rows.Count == 0)
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "-1", "未找到任何数据！");
            else
                return string.Format("{{ \"state\":\"{0}\", \"table\":{1} }}", "1", JsonUtil.ObjectToJson(data));

        }

        /// <summary>
        /// 修改表记录
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="tableNameCn">表中文名</param>
        /// <param name="fieldNames">字段(名｜值-名;值-名;值)</param>
        /// <param name="whereStr">条件</param>
        /// <returns>行数</returns>
        public string Update(string tableName, string tableNameCn, string fieldNames, string whereStr)
        {
            // Table name, field text and condition fill slots 1 to 3, and the description combines
            // tableNameCn with the condition.
            object[] objPara = new object[4];
            objPara[1] = tableName;
            objPara[2] = fieldNames;
            objPara[3] = whereStr;
            string sErrorDesc = string.Format("[{0}]修改！条件：{1}", tableNameCn, whereStr);
            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_table_update", sErrorDesc, "rMessage", objPara).ToString();
            return rMessage;
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="tableNameCn">表中文名</param>
        /// <param name="whereStr">条件</param>
        /// <returns>存在true不存在false</returns>
        public bool IsExists(string tableName, string tableNameCn, string whereStr)
        {
            // No WHERE keyword is added, so whereStr must carry its own; "where id = 5" with table
            // T gives select count(1) from T where id = 5.
            string sql = string.Format("select count(1) from {0} {1}", tableName, whereStr);
            object obj = _oracleDataAccess.ExecuteScalar(sql, string.Format("操作表[{0}]数据（条件：{1}）", tableNameCn, whereStr));
            // Convert.ToBoolean turns any non-zero count into true, so a count of 3 gives true and
            // 0 gives false; a null result also gives false.
            return (obj != null && Convert.ToBoolean(obj));
        }

        /// <summary>
        /// 判断表头状态是否为约车未完成状态
        /// </summary>
        /// <param name="tableName">主表名</param>
        /// <param name="childTableName">与左表关联的子表名</param>
        /// <param name="pkChildFieldValue">子表的主键id</param>
        /// <returns></returns>
        public bool IsValidBillState(string tableName, string childTableName, string pkChildFieldValue)
        {
            // True only for state 0. Because GetBillState also returns 0 when the scalar comes
            // back null, an unmatched detail id counts as valid too.
            return GetBillState(tableName, childTableName, pkChildFieldValue) == 0;
        }

        /// <summary>
        /// 得到单据表头状态
        /// </summary>
        /// <param name="tableName">主表名</param>
        /// <param name="childTableName">与左表关联的子表名</param>
        /// <param name="pkChildFieldValue">子表的主键id</param>
        /// <returns></returns>
        public int GetBillState(string tableName, string childTableName, string pkChildFieldValue)
        {
            // Assumes the header key is id, the state column is state, and the detail table links
            // to its header through mid and is keyed by id.
            return GetBillState(tableName, "id", "state", childTableName, "mid", "id", pkChildFieldValue);
        }

        /// <summary>
        /// 得到单据表头状态
        /// </summary>
        /// <param name="tableName">主表名</param>
        /// <param name="pkFieldName">主表主键字段</param>
        /// <param name="stateFieldName">主表状态字段</param>
        /// <param name="childTableName">与左表关联的子表名</param>
        /// <param name="fkChildFieldName">子表父表id</param>
        /// <param name="pkChildFieldName">子表主表id</param>
        /// <param name="pkChildFieldValue">子表的主键id</param>
        /// <returns></returns>
        public int GetBillState(string tableName, string pkFieldName, string stateFieldName, string childTableName, string fkChildFieldName, string pkChildFieldName, string pkChildFieldValue)
        {
            // With tableName "T", childTableName "D" and value "5" under the defaults, this gives
            // select state from T m where m.id = (select mid from D d where d.id = '5'). Oracle
            // rejects the "=" subquery if it returns more than one row, so the detail key must
            // match at most one row.
            string sql = string.Format(@"select {2} from {0} m where m.{1} = (select {4} from {3} d where d.{5} = {6})", tableName, pkFieldName, stateFieldName, childTableName, fkChildFieldName, pkChildFieldName, SqlQuote(pkChildFieldValue));
            object obj = _oracleDataAccess.ExecuteScalar(sql, string.Empty);
            // Null becomes 0; any other value goes through Convert.ToInt32.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        private static string SqlQuote(string value)
        {
            // Wraps the ConvertQuotation result in single quotes, so each quoted value reaches the
            // SQL as a string literal.
            return "'" + value.ConvertQuotation() + "'";
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string. JsonConvert.ToString then
        /// escapes and quotes the text, so a"b becomes "a\"b", and the stripped result a\"b fits
        /// between the quotes GetDetailInfo writes itself.
        /// </summary>
        private static string JsonEscape(object value)
        {
            // JSON 字符串字面量去掉两端的引号
            string quoted = Newtonsoft.Json.JsonConvert.ToString(Convert.ToString(value));
            return quoted.Substring(1, quoted.Length - 2);
        }
    }

}
