/*
 * Records runtime errors in the database and pages back through the stored ones. Both
 * AddExceptionInFo overloads fill a ten-slot array from slot 1 onward with the message, link,
 * source, method, operator, tenant and chain ids and client address. They pass it to the
 * up_Exception_Insert procedure. Any failure while doing so is swallowed and reported as 0, so
 * logging an error never raises a second one. GetExceptionInFo hands paging to DataHandleHelper
 * over the v_getexceptioninfo view.
 */
namespace Zenberex.VCS_SAAS.BLL.Common
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Zenberex.VCS_SAAS.Interface.Common;
    using Util = XFrame.Util;

    /// <summary>系统模块业务逻辑层（BLL）。
    /// </summary>
    public class BLLException
    {
        /// <summary>
        /// One data-access object per instance, shared by all three methods.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>新增系统异常信息
        /// </summary>
        /// <param name="objException">系统异常信息实体类</param>
        /// <returns></returns>
        public int AddExceptionInFo(XT_EXCEPTIONEntity objException)
        {
            try
            {
                // Slot 0 stays null and values go in by position from slot 1, with slot 1 always
                // an empty string.
                object[] parms = new object[10];
                parms[1] = "";
                parms[2] = objException.MESSAGE;
                parms[3] = objException.HELP_LINK;
                parms[4] = objException.SOURCE;
                parms[5] = objException.TARGET_SITE;
                parms[6] = new BLLUser().GetUserName();
                // An empty RentID or ChainId is replaced with "0" before conversion, so a request
                // with no login stores 0 for tenant and chain.
                parms[7] = Util._c.ToInt(LoginHelper.RentID == "" ? "0" : LoginHelper.RentID);
                parms[8] = Util._c.ToInt(LoginHelper.ChainId == "" ? "0" : LoginHelper.ChainId);
                parms[9] = objException.UserHostAddress;

                int intResult = oracleDataAccess.ExecuteNonQuery("up_Exception_Insert", parms);
                return intResult;
            }
            catch
            {
                // Any exception, including one from the database call, yields 0 instead of
                // propagating.
                return 0;
            }
        }

        /// <summary>新增系统异常信息
        /// </summary>
        /// <param name="e">系统异常信息实体类</param>
        /// <returns></returns>
        public int AddExceptionInFo(Exception e)
        {
            try
            {
                // The exception's own HelpLink is only the fallback. Inside a web request it is
                // replaced by the request's path and query, for example /a/b.aspx?id=3, and the
                // client address is read from the request; without a request IP stays empty.
                string strLinks = e.HelpLink;
                string IP = "";
                if (System.Web.HttpContext.Current != null)
                {
                    strLinks = System.Web.HttpContext.Current.Request.Url.PathAndQuery;
                    IP = System.Web.HttpContext.Current.Request.UserHostAddress;
                }

                object[] parms = new object[10];
                parms[1] = "";
                parms[2] = e.Message;
                parms[3] = strLinks;
                parms[4] = e.Source;
                // TargetSite is null for an exception that was created but never thrown, so it
                // becomes an empty string instead.
                parms[5] = e.TargetSite == null ? "" : e.TargetSite.ToString();
                parms[6] = LoginHelper.UserId;
                // Unlike the entity overload, no empty-to-"0" substitution is done here, and slot
                // 6 holds the user id rather than the user name.
                parms[7] = Util._c.ToInt(LoginHelper.RentID);
                parms[8] = Util._c.ToInt(LoginHelper.ChainId);
                parms[9] = IP;

                int intResult = oracleDataAccess.ExecuteNonQuery("up_Exception_Insert", parms);
                return intResult;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>查询异常信息
        /// </summary>
        /// <param name="PageCount">页数（返回）</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetExceptionInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The pager reports the total page count through an int ref, which is copied back to
            // the caller's string parameter after the call.
            int tempPageCount = 0;
            IPageDataHandle pagedata = new DataHandleHelper();
            DataTable rdt = new DataTable();
            rdt = pagedata.GetDataObject("v_getexceptioninfo", ref tempPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询异常信息");
            PageCount = tempPageCount.ToString();

            return rdt;
        }
    }
}
