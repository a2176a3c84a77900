/*
 * Keeps report definitions in Oracle. A report row in xt_reportsql holds a name, a storage mode
 * and two SQL texts, and its columns and conditions are added or removed through stored procedures
 * keyed on strMid. Adding and editing the report row use hand-built OracleCommand statements with
 * bound parameters, sending the long SQL text as a CLOB. Reads go through a procedure, the
 * DataHandleHelper pager, or ExecuteSQL, which runs the given text as it stands.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Web;
using System.Web.UI;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using XFrame.Core;

namespace Zenberex.VCS_SAAS.BLL.Job
{
    /// <summary>
    /// BLLReportConfigure报表配置信息BLL
    /// </summary>
    public class BLLReportConfigure
    {
        /// <summary>
        /// Each instance holds one data-access object, and the procedure calls and the connections
        /// opened for the direct statements all come from it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 配置报表
        #region 1 新增报表配置信息
        /// <summary>
        /// 新增报表配置信息
        /// </summary>
        public string AddReportConfig(string strName, string strSql, string strSqlCouml, string UserID,string strSTORAGEMODE)
        {
              // The new id comes from sequence SEQ_ReportConfigure_ID and is written into the
              // insert text directly. Every other value is bound as a parameter.
              string reportconfigId = oracleDataAccess.ExecuteScalar("select SEQ_ReportConfigure_ID.NEXTVAL from dual")
                          .ToString();
            //保存临时表的内容
              string sql = "insert into xt_reportsql (id, SQL, name, creator,STORAGEMODE,SQL1) values (" + reportconfigId + " ,:sqlcouml, :name, :creator, :storagemode, :pb)";
              // A separate connection is opened and closed just for this insert, outside any
              // transaction.
              OracleConnection conn = (OracleConnection)oracleDataAccess.CrerateConnection();
              conn.Open();
              OracleCommand cmm = new OracleCommand(sql, conn);
              // strSqlCouml goes to the SQL column and strSql goes to SQL1 as a CLOB, so the
              // argument names and column names are crossed.
              AddParameter(cmm, "sqlcouml", strSqlCouml);
              AddParameter(cmm, "name", strName);
              AddParameter(cmm, "creator", UserID);
              AddParameter(cmm, "storagemode", strSTORAGEMODE);

              OracleParameter p1 = new OracleParameter("pb", OracleType.Clob);
              p1.Value = strSql;
              cmm.Parameters.Add(p1);
              cmm.ExecuteNonQuery();
              conn.Close();
              // The returned string is the new report id from the sequence.
              return reportconfigId;
        }
        #endregion
        #region 2 根据id获取报表配置信息
        /// <summary>
        /// 根据id获取报表配置信息
        /// </summary>
        public DataTable GetdtReportConfigInFo(string intFlag, string strID)
        {
            // Slot 1 takes strID and slot 2 takes intFlag, which is the reverse of the argument
            // order.
            object[] objParam = new object[5];
            objParam[1] = strID;
            objParam[2] = intFlag;
            objParam[3] = LoginHelper.RentID;
            objParam[4] = LoginHelper.ChainId;
            DataTable dtRe = new DataTable();
            dtRe = oracleDataAccess.ExecuteDataSet("up_ReportConfig_GetInFo", "", objParam).Tables[0];
            return dtRe;
        }
        #endregion
        #region 2 获取查询的SQL
        /// <summary>
        /// 获取查询的SQL
        /// </summary>
        public DataTable ExecuteSQL(string strSQL)
        {
            DataTable dtre = new DataTable();
            // The text is executed exactly as given, and only its first result table comes back.
            dtre = oracleDataAccess.ExecuteDataSet(strSQL).Tables[0];
            return dtre;
        }
        #endregion
        #region 3 分页获取报表配置信息
        /// <summary>
        /// 分页获取报表配置信息
        /// </summary>
        public DataTable GetReportConfigureInFo(ref string PageCount, int PageIndex,
         string strWhereCondition, string SortField, string SortDirectory)
        {
            // The pager reads the view v_ReportConfigure, and its page count is returned as text
            // through the ref parameter.
            int iPageCount = 0;
            IPageDataHandle objDataProc = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = objDataProc.GetDataObject("v_ReportConfigure", ref iPageCount,
           PageIndex, strWhereCondition, SortField, SortDirectory, "查询报表信息");
            PageCount = iPageCount.ToString();
            return dt;
        }
        #endregion
        #region 4 编辑报表配置信息
        /// <summary>
        /// 编辑报表配置信息
        /// </summary>
        public string EditReportConfig(string strName,string strSql1,string strID, string strSqlCouml,string strSTORAGEMODE)
        {
            // A new sequence value is drawn and returned while the update itself keys on strID, so
            // the returned string is not the edited report's id.
            string reportconfigId = oracleDataAccess.ExecuteScalar("select SEQ_ReportConfigure_ID.NEXTVAL from dual")
                          .ToString();
            //保存临时表的内容
            string sql = "update xt_reportsql x set x.SQL=:sqlcouml,x.name=:name,x.STORAGEMODE=:storagemode,x.SQL1=:pb where ID=:id";
            OracleConnection conn = (OracleConnection)oracleDataAccess.CrerateConnection();
            conn.Open();
            OracleCommand cmm = new OracleCommand(sql, conn);
            AddParameter(cmm, "sqlcouml", strSqlCouml);
            AddParameter(cmm, "name", strName);
            AddParameter(cmm, "storagemode", strSTORAGEMODE);

            // As in AddReportConfig, the long SQL text is bound as a CLOB and fills SQL1, while
            // strSqlCouml fills SQL.
            OracleParameter p1 = new OracleParameter("pb", OracleType.Clob);
            p1.Value = strSql1;
            cmm.Parameters.Add(p1);
            AddParameter(cmm, "id", strID);
            cmm.ExecuteNonQuery();
            conn.Close();

            return reportconfigId;
        }
        #endregion
        #region 5 新增报表列配置
        /// <summary>
        /// 新增报表列
        /// </summary>
        public string AddReportColumn(string strMid, string strDataField, string strOrderBy, string strName, string strDATATYPE)
        {
            // The slot order is data field, strMid, name, order, data type, which is not the order
            // of the arguments.
            object[] objParam = new object[6];
            objParam[1] = strDataField;
            objParam[2] = strMid;
            objParam[3] = strName;
            objParam[4] = strOrderBy;
            objParam[5] = strDATATYPE;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_ReportColumn_insert", "新增报表列", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion
        #region 6 编辑报表列配置
        /// <summary>
        /// 编辑报表列
        /// </summary>
        public string EditReportColumn(string StrMId, string strDataField, string strOrderBy, string strName)
        {
            // Here strMid comes first, then data field, name and order, and there is no data-type
            // slot.
            object[] objParam = new object[5];
            objParam[1] = StrMId;
            objParam[2] = strDataField;
            objParam[3] = strName;
            objParam[4] = strOrderBy;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_ReportColumn_Edit", "编辑报表列", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion
        #region 7 删除报表列
        public string DeleteReportColumn(string strMid)
        {
            // Removes columns by strMid alone, with nothing from the login.
            object[] objParam = new object[2];
            objParam[1] = strMid;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_ReportColumn_Delete", "删除报表列", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion
        #region 8 新增报表条件
        public string AddReportCondition(string strMid, string strConditionID, string strDataField)
        {
            // The condition id and data field come before strMid in the slot order.
            object[] objParam = new object[4];
            objParam[1] = strConditionID;
            objParam[2] = strDataField;
            objParam[3] = strMid;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_ConfigureCondition_insert", "新增报表条件", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion
        #region 9 删除报表条件
        public string DeleteReportCondition(string strMid)
        {
            // Removes conditions keyed on strMid only.
            object[] objParam = new object[2];
            objParam[1] = strMid;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_ConfigureCondition_Delete", "删除报表条件", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion
        #region 10 删除报表SQL语句
        public string DeleteReportSQL(string strMid)
        {
            // Removes the stored report SQL keyed on strMid only.
            object[] objParam = new object[2];
            objParam[1] = strMid;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_REPORTSQL_Delete", "删除报表SQL语句", "rMessage", objParam).ToString();
            return strResult;
        }
        #endregion    
        #endregion

        /// <summary>
        /// A null value is turned into DBNull.Value, so a missing argument is written to the column
        /// as NULL.
        /// </summary>
        private static void AddParameter(OracleCommand cmm, string name, object value)
        {
            cmm.Parameters.Add(new OracleParameter(name, value ?? DBNull.Value));
        }
    }
}
