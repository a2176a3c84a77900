/*
 * Manages which users may use which reports and report functions, per tenant and branch. Grants
 * and revocations run up_reportanduser_Insert and up_reportanduser_Delete inside a transaction the
 * caller supplies, so committing or rolling back stays with the caller. Checks either query
 * Up_ReportAndUser_GETINFO directly or read the user's rights list, which GetReportRightsById(int)
 * keeps in the ASP.NET cache. ReportRightPopedom filters that cached list, and
 * ReportRightPopedomBtn turns the answer into button visibility. Overloads that take a chain ID
 * use that branch instead of LoginHelper.ChainId and do not touch the cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLReportRightSet
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 添加报表权限
        /// <summary>
        /// 用户添加报表权限
        /// </summary>
        /// <param name="intReportID">报表ID</param>
        /// <param name="intUserID">用户ID</param>
        /// <param name="dbTransaction">处理事务</param>
        /// <returns>返回结果</returns>
        public int AddReportRight(int intReportID, int intUserID, DbTransaction dbTransaction)
        {
            // Slot 0 is unset; slots 1 to 4 hold the report ID, the user ID, and the session's
            // tenant and branch. The seven-argument overload below calls the same procedure with
            // three more slots.
            object[] objParameters = new Object[4 + 1];
            objParameters[1] = intReportID;
            objParameters[2] = intUserID;
            objParameters[3] = LoginHelper.RentID;
            objParameters[4] = LoginHelper.ChainId;
            //插入操作日志
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            // Runs within dbTransaction and returns the integer from ExecuteNonQuery; nothing is
            // committed here.
            return this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_reportanduser_Insert", "[报表权限模块] 添加报表权限" + strLogInfo, objParameters);
        }
        #endregion

        #region 删除指定报表权限
        /// <summary>
        /// 删除用户权限
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <param name="dbTransaction">处理事务</param>
        /// <returns>返回结果</returns>
        public int DeleteReportRight(int intUserID, DbTransaction dbTransaction)
        {
            // No report ID is passed, so the procedure receives only the user, the tenant and the
            // session's branch.
            object[] objParameters = new Object[3 + 1];

            objParameters[1] = intUserID;
            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = LoginHelper.ChainId;

            //插入操作日志
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "(用户ID)：" + intUserID + "。";
            return this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_reportanduser_Delete", "[报表权限模块] 删除报表权限" + strLogInfo, objParameters);
        }
        #endregion

        #region 验证权限
        /// <summary>
        /// 验证权限
        /// </summary>
        /// <param name="strReportId">报表ID</param>
        /// <param name="intFlagID">权限</param>
        /// <returns>返回结果</returns>
        public bool CheckUserRight(string strReportId, int intFlagID)
        {
            // The argument order is flag, report ID, tenant, branch, user. The permission counts
            // as granted when the procedure's first result table has at least one row.
            object[] objParameters = new Object[5 + 1];
            objParameters[1] = intFlagID;
            objParameters[2] = strReportId;

            objParameters[3] = LoginHelper.RentID;
            objParameters[4] = LoginHelper.ChainId;
            objParameters[5] = LoginHelper.UserId;
            if (this.oracleDataAccess.ExecuteDataSet("Up_ReportAndUser_GETINFO", "", objParameters).Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion

        #region 获取用户权限
        /// <summary>
        /// 获取权限-判断缓存、加载缓存
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>返回结果</returns>
        public DataTable GetReportRightsById(int userid)
        {
            object[] objParameters = new Object[3 + 1];

            objParameters[1] = userid;

            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = LoginHelper.ChainId;

            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "(用户ID)：" + userid + "。";

            // The cache key joins the session's tenant, branch and user IDs with
            // "ReportRightList"; for example tenant 3, branch 1 and user 42 give
            // "3_1_42_ReportRightList". On a miss, the procedure result is stored through the
            // Cache indexer with no expiry. On a hit the database is not queried, so later rights
            // changes are not seen until the entry is removed.
            if (HttpContext.Current.Cache[LoginHelper.RentID + "_" + LoginHelper.ChainId + "_" + LoginHelper.UserId + "_" + "ReportRightList"] == null)
                HttpContext.Current.Cache[LoginHelper.RentID + "_" + LoginHelper.ChainId + "_" + LoginHelper.UserId + "_" + "ReportRightList"] =
                    this.oracleDataAccess.ExecuteDataSet("Up_ReportRightList_GETINFO ", "根据ID获取用户权限" + strLogInfo, objParameters).Tables[0];
            return (DataTable)HttpContext.Current.Cache[LoginHelper.RentID + "_" + LoginHelper.ChainId + "_" + LoginHelper.UserId + "_" + "ReportRightList"];
        }
        #endregion

        #region 获取页面权限
        public bool ReportRightPopedom(string ReportModuleID, string PopedomCode)
        {
            // Rights always come from the cached list for the logged-in user.
            DataTable dt = GetReportRightsById(LoginHelper.UserId.ToInt());
            if (dt.Rows.Count > 0)
            {
                // ReportModuleID goes into the DataTable filter unquoted, as a number, and
                // PopedomCode goes in quoted. For example "12" and "ADD" give REPORTID=12 and
                // POPEDOMCODE='ADD'. Any matching row grants the right, and an empty list returns
                // false without filtering.
                DataRow[] Rows = dt.Select("REPORTID=" + ReportModuleID + " and POPEDOMCODE='" + PopedomCode + "'");
                if (Rows.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region 设置页面按钮是否可见
        /// <summary>
        /// 设置页面按钮是否可见
        /// </summary>
        /// <param name="Btn">按钮</param>
        /// <param name="PopedomCode">权限代码</param>
        /// <param name="ReportModuleID">报表ID</param>
        public void ReportRightPopedomBtn(ref System.Web.UI.WebControls.Button Btn, string PopedomCode, string ReportModuleID)
        {
            // Only the button's Visible property changes: it is hidden when the right is missing.
            Btn.Visible = ReportRightPopedom(ReportModuleID, PopedomCode);
        }
        #endregion



        #region 删除指定分店报表权限
        /// <summary>
        /// 删除用户在指定分店的报表权限
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <param name="dbTransaction">处理事务</param>
        /// <param name="intchainID">分店ID</param>
        /// <returns>返回结果</returns>
        public int DeleteReportRight(int intUserID, DbTransaction dbTransaction,int intchainID)
        {
            // Uses the same procedure as the two-argument DeleteReportRight, but takes the branch
            // from intchainID, so rights can be cleared in a branch other than the session's.
            object[] objParameters = new Object[3 + 1];

            objParameters[1] = intUserID;
            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = intchainID;

            //插入操作日志
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "(用户ID)：" + intUserID + "。";
            return this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_reportanduser_Delete", "[报表权限模块] 删除报表权限" + strLogInfo, objParameters);
        }
        #endregion

        #region 获取用户权限
        /// <summary>
        /// 获取所有权限
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <returns>返回结果</returns>
        public DataTable GetReportRightsById(int userid,int chainid)
        {
            object[] objParameters = new Object[3 + 1];

            objParameters[1] = userid;

            objParameters[2] = LoginHelper.RentID;
            objParameters[3] = chainid;

            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strLogInfo = strLogInfo + "(用户ID)：" + userid + "。";

            // Queries the database on every call with the given branch, and never reads or writes
            // the cache used by GetReportRightsById(int).
            return this.oracleDataAccess.ExecuteDataSet("Up_ReportRightList_GETINFO ", "根据ID获取用户权限" + strLogInfo, objParameters).Tables[0];
        }
        #endregion

        #region 添加报表权限
        /// <summary>
        /// 用户添加报表权限
        /// </summary>
        /// <param name="intReportID">报表ID</param>
        /// <param name="intUserID">用户ID</param>
        /// <param name="dbTransaction">处理事务</param>
        /// <returns>返回结果</returns>
        public int AddReportRight(int intReportID, int intUserID, DbTransaction dbTransaction,int intchainid, string strPOPEDOMCODE, string strPOPEDOMNAME)
        {
            // Eight slots, with 1 to 7 used. Slot 5 is always an empty string, and slots 6 and 7
            // add the right's code and name to the report, user, tenant and branch of the shorter
            // overload.
            object[] objParameters = new Object[7 + 1];
            objParameters[1] = intReportID;
            objParameters[2] = intUserID;
            objParameters[3] = LoginHelper.RentID;
            objParameters[4] = intchainid;
            objParameters[5] = "";
            objParameters[6] = strPOPEDOMCODE;
            objParameters[7] = strPOPEDOMNAME;
            //插入操作日志
            string strLogInfo = "   操作时间：" + System.DateTime.Now + "。";
            strLogInfo = strLogInfo + "操作者ID：" + LoginHelper.UserId + "。";
            return this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_reportanduser_Insert", "[报表权限模块] 添加报表权限" + strLogInfo, objParameters);
        }
        #endregion


    }
}
