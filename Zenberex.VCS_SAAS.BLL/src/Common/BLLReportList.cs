/*
 * Manages the report-center list of reports. Reads and writes go through stored procedures on an
 * OracleDataAccess field, and the permission list goes through DataHandleHelper paging. The tree
 * query runs parameterized SQL directly and keeps only reports linked to the current user, RentID
 * and ChainId from LoginHelper. Add, edit and delete each build a description holding the time,
 * the user ID and the report name or ID. Each of the three returns the result of ExecuteNonQuery
 * as a string.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 报表中心设置类
    /// </summary>
    public class BLLReportList
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 普通报表

        /// <summary>
        /// 得到普通报表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportList(int intFlagID, string strCode)
        {
            // Index 0 stays null, and the flag and code take indexes 1 and 2. The second argument
            // to ExecuteDataSet is an empty string, and only the first table of the result is
            // returned.
            var objParameters = new object[3];
            objParameters[1] = intFlagID;
            objParameters[2] = strCode;
            return oracleDataAccess.ExecuteDataSet("Up_ReportList_GETINFO", "", objParameters).Tables[0];
        }

        /// <summary>
        /// 得到普通报表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportListForIndex(int intFlagID, string strCode)
        {
            // Same layout as GetReportList; the two differ only in the procedure they call.
            var objParameters = new object[3];
            objParameters[1] = intFlagID;
            objParameters[2] = strCode;
            return oracleDataAccess.ExecuteDataSet("Up_ReportListForIndex_GETINFO", "", objParameters).Tables[0];
        }

        /// <summary>
        /// 插入普通报表信息
        /// </summary>
        /// <returns></returns>
        public string AddReportList(string ReportName, string ReportCode, string ReportUrl)
        {
            var objParameters = new object[4];
            objParameters[1] = ReportName;
            objParameters[2] = ReportCode;
            // No ID exists yet, so the description names the report. Edit and delete log the ID
            // instead.
            objParameters[3] = ReportUrl; var strLogMesg = "   操作时间：" + System.DateTime.Now + "。";
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId + "。";
            strLogMesg = strLogMesg + "(报表中心报表)名称：" + ReportName + "。";
            var strMessage = oracleDataAccess.ExecuteNonQuery("UP_ReportList_Insert",
                "新增报表中心报表" + strLogMesg, "rMessage", objParameters);
            return strMessage.ToString();
        }

        /// <summary>
        /// 更新普通报表信息
        /// </summary>
        /// <returns></returns>
        public string EditReportList(string ReportName, string ReportCode, string ReportUrl, string ReportID)
        {
            var objParameters = new object[5];
            objParameters[1] = ReportName;
            objParameters[2] = ReportCode;
            objParameters[3] = ReportUrl;
            // ReportID goes last, at index 4, after the three fields being changed.
            objParameters[4] = ReportID;
            var strLogMesg = "   操作时间：" + System.DateTime.Now + "。";
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId + "。";
            strLogMesg = strLogMesg + "(报表中心报表)ID：" + ReportID + "。";
            var strMessage = oracleDataAccess.ExecuteNonQuery("UP_ReportList_Edit",
                "修改报表中心报表" + strLogMesg, "rMessage", objParameters);
            return strMessage.ToString();
        }

        /// <summary>
        /// 删除普通报表信息
        /// </summary>
        /// <returns></returns>
        public string DeleteReportList(string ReportID)
        {
            var objParameters = new object[2];
            objParameters[1] = ReportID;
            var strLogMesg = "   操作时间：" + System.DateTime.Now + "。";
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId + "。";
            strLogMesg = strLogMesg + "(报表中心报表)ID：" + ReportID + "。";
            var strMessage = oracleDataAccess.ExecuteNonQuery("UP_ReportList_Delete",
                "删除报表中心报表" + strLogMesg, "rMessage", objParameters);
            return strMessage.ToString();
        }


        /// <summary>
        /// 得到报表中心报表权限信息
        /// </summary>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询条件- 传入空 为全查</param>
        /// <returns></returns>
        public DataTable GetReportPopedom(int PageIndex, string strWhereCondition)
        {
            // The total count is filled in but dropped, so callers get only the rows. A page holds
            // up to 1000 rows with no sort field.
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = new DataTable();
            objData = iPageDataHandle.GetDataObject("XT_REPORTLIST_POPEDOM", ref inoutcount, PageIndex, strWhereCondition, "", "", "通过报表ID获取报表权限", 1000);
            return objData;
        }
        #endregion

        /// <summary>
        /// 获取报表中心报表树信息
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetReportListForTreeData(string where)
        {
            var strSql = new StringBuilder();

            // The inner select is wrapped as "select * from (...)". The where text is appended
            // right after the closing bracket with no space added, so it must begin with its own
            // spacing. For example, " where reportcode like 'A%'" gives "select * from (...) where
            // reportcode like 'A%'". distinct removes repeats when a report is linked to the user
            // more than once, and a fixed set of report IDs is left out.
            strSql.Append(@"select * from (select distinct reportList.reportname,reportList.reportid,reportList.reportcode,
                    reportList.reporturl from xt_reportlist reportList inner join xt_reportanduser reportUser
                    on reportList.reportId = reportUser.reportId where USERID=:UserId and RENTID=:RentId and CHAINID=:ChainId 
                    and reportList.reportid not  in(1,4,7,10,18,27,40,49,53,132,151))");
            strSql.Append(where);

            // The session values are bound by name, so these names must match :UserId, :RentId and
            // :ChainId in the SQL above.
            var paramters = new List<OracleParameter>
            {
                new OracleParameter(":UserId", (object)LoginHelper.UserId),
                new OracleParameter(":RentId", (object)LoginHelper.RentID),
                new OracleParameter(":ChainId", (object)LoginHelper.ChainId)
            };

            return oracleDataAccess.ExecuteDataSet(strSql.ToString(), paramters.ToArray()).Tables[0];
        }
    }
}
