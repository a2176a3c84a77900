/*
 * Handles system work orders in the database reached through the "DB4" data access: inserting a
 * master, follow-up details and attachments, editing state, paged listing, and a few direct
 * queries. The procedure calls take tenant, chain and user values as arguments rather than from
 * LoginHelper. Direct SQL statements quote their values with ToSqlLiteral. The route helpers look
 * up the routes available for a chain and the order service URL stored for a route ID.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.SystemPage
{
    /// <summary>
    /// 系统工单
    /// </summary>
    public class BLLBugSubmit
    {
        /// <summary>
        /// Created with "DB4"; the paging helper in GetBugSubmitInFo is created with the same name.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess("DB4");
        /// <summary>
        /// 系统工单添加
        /// </summary>
        /// <returns></returns>
        public string GetBugSubmitAdd(string serverID,string rentID, string chainID, string userID, 
            string strSendID, string strRECEIVEID, string strDOCNO,
            string strTYPE, string strTITLE, string strCONTENT,
            string strEMAIL, string strTEL,string rentName,
            string chainName,string createName)
        {
            // serverID is the first argument but goes into slot 12. The slot positions, not the
            // argument order, must match up_BugSubmit_insert.
            object[] objParas = new object[16];
            objParas[1] = rentID;
            objParas[2] = chainID;
            objParas[3] = userID;
            objParas[4] = strSendID;
            objParas[5] = strRECEIVEID;
            objParas[6] = strDOCNO;
            objParas[7] = strTYPE;
            objParas[8] = strTITLE;
            objParas[9] = strCONTENT;
            objParas[10] = strEMAIL;
            objParas[11] = strTEL;
            objParas[12] = serverID;
            objParas[13] = rentName;
            objParas[14] = chainName;
            objParas[15] = createName;
            string RowCount = oracleDataAccess.ExecuteNonQuery("up_BugSubmit_insert", "系统工单主表提交。", "rMessage", objParas).ToString();
            return RowCount;
        }
        /// <summary>
        /// 系统工单添加
        /// </summary>
        /// <returns></returns>
        public string GetBugSubmitDetailAdd(string rentid, string chainid, 
            string strMid, string strCONTENT, string strSendID, 
            string strRECEIVEID, string strISSYSTEMUSER)
        {
            // strMid in slot 3 links the detail to its master order; strISSYSTEMUSER is passed
            // last, in slot 7.
            object[] objParas = new object[8];
            objParas[1] = rentid;
            objParas[2] = chainid;
            objParas[3] = strMid;
            objParas[4] = strCONTENT;
            objParas[5] = strSendID;
            objParas[6] = strRECEIVEID;
            objParas[7] = strISSYSTEMUSER;
            string RowCount = oracleDataAccess.ExecuteNonQuery("up_BugSubmitDetail_insert", "系统工单子表提交。", "rMessage", objParas).ToString();
            return RowCount;
        }

        /// <summary>
        /// 系统工单图片添加
        /// </summary>
        /// <returns></returns>
        public string GetBugSubmitDetailImageAdd(string rentid, string chainid, string strMid, string strUrl, string strImageName)
        {
            // Slots 1 to 5 hold tenant, chain, master ID, file URL and image name.
            object[] objParas = new object[6];
            objParas[1] = rentid;
            objParas[2] = chainid;
            objParas[3] = strMid;
            objParas[4] = strUrl;
            objParas[5] = strImageName;
            string RowCount = oracleDataAccess.ExecuteNonQuery("up_BugsubmitdetailImage_insert", "上传附件", "rMessage", objParas).ToString();
            return RowCount;
        }

        /// <summary>
        /// 系统工单编辑
        /// </summary>
        /// <returns></returns>
        public string GetBugSubmitEdit(
            string rentID, string chainID, string strMid, string strState,
           string strAPPRAISEOPTION, string strAPPRAISERemarks,
            string strUserID, string userName)
        {
            // strUserID goes into slot 4 ahead of strState, so the slot order differs from the
            // argument order.
            object[] objParas = new object[9];
            objParas[1] = rentID;
            objParas[2] = chainID;
            objParas[3] = strMid;
            objParas[4] = strUserID;
            objParas[5] = strState;
            objParas[6] = strAPPRAISEOPTION;
            objParas[7] = strAPPRAISERemarks;
            objParas[8] = userName;
            string RowCount = oracleDataAccess.ExecuteNonQuery("up_BugSubmit_Edit", "更新工单状态为。", "rMessage", objParas).ToString();
            return RowCount;
        }
        /// <summary>
        /// 获取系统工单
        /// </summary>
        /// <returns></returns>
        public DataTable GetBugSubmitInFo(
            ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory, int pageSize, string strTable)
        {
            // The view or table to read comes from strTable, so the caller chooses what is listed.
            // The log text is fixed, and the record count is returned through PageCount as text.
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper("DB4");
            DataTable dtResult = new DataTable();
            dtResult = pageDataHandle.GetDataObject(strTable, ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = intRecordCount.ToString();
            return dtResult;
        }
        /// <summary>
        /// 获取子系统工单
        /// </summary>
        /// <returns></returns>
        public DataTable GetBugSubmitInfo(string id)
        {
            // Stays null when the query returns no table.
            DataTable dt = null;
            // An id of 15 gives "where ID='15'".
            String sql = "select * from xt_bugsubmit where ID=" + ToSqlLiteral(id);

            DataSet ds = oracleDataAccess.ExecuteDataSet(sql);
            if(ds.Tables.Count>0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
        /// <summary>
        /// 获取当前用户可发送工单的租赁,默认租赁下所有人员
        /// </summary>
        /// <returns></returns>
        public DataTable GetRouteRentByChainID(string chainID)
        {
            String sql = "select * from V_GetRouteRentByChainID where chainID=" + ToSqlLiteral(chainID);
            // Tables[0] is read directly, so a result with no table throws
            // IndexOutOfRangeException.
            return oracleDataAccess.ExecuteDataSet(sql).Tables[0];
        }
        /// <summary>
        /// 通过路由标识获取工单路由地址
        /// </summary>
        /// <param name="routeID"></param>
        /// <returns></returns>
        public string GetRouteUrlByID(string routeID)
        {
            // Stays empty when there is no table or no row for the route ID.
            string strUrl = "";
            String sql = "select ORDERSERVICEURL from drp_route where id=" + ToSqlLiteral(routeID);

            DataSet ds = oracleDataAccess.ExecuteDataSet(sql);
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Takes the first column of the first row, which is ORDERSERVICEURL in the
                    // select above.
                    strUrl = dt.Rows[0][0].ToString();
                }
            }
            return strUrl;
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="email"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string SendMailMessage(string email, string title, string content)
        {
            // Slots 0 to 2 are filled and slot 3 is left unset, unlike the other calls here, which
            // start at slot 1. This call passes "aMessage".
            object[] objParas = new object[4];
            objParas[0] = email;
            objParas[1] = title;
            objParas[2] = content;
            string RowCount = oracleDataAccess.ExecuteNonQuery("up_Send_MailMsg", "工单管理发送邮件", "aMessage", objParas).ToString();
            return RowCount;
        }
        /// <summary>
        /// 审核时修改类型
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public int UpdateType(string id,string type)
        {
            // With type "2" and id "15", the statement becomes "update xt_bugsubmit set type='2'
            // where id='15'".
            String sql = "update xt_bugsubmit set type={0} where id={1}";
            sql = string.Format(sql, new object[] {ToSqlLiteral(type),ToSqlLiteral(id)});
            // Returns whatever ExecuteNonQuery returns for the statement.
            return oracleDataAccess.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 转为带引号的SQL字符串常量
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            // A null value becomes '', and each inner ' is doubled.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
