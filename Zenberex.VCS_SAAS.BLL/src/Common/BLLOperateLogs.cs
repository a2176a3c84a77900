/*
 * Writes audit entries and reads paged audit history for the logged-in tenant. Both AddOperateLog
 * overloads take the tenant, chain and user IDs from LoginHelper and the client address from the
 * current HTTP request, and pass them with the text to up_OperateLogs_Insert. One overload runs
 * the insert on its own and the other inside a caller's transaction, and both catch and discard
 * any failure. Each Get method passes its arguments unchanged to a new DataHandleHelper, which
 * pages one view or table and returns the total page count through the ref string.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using System.Web;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// The class has no fields, and each call creates its own data access objects.
    /// </summary>
    public class BLLOperateLogs
    {
        /// <summary>
        /// 添加操作记录
        /// </summary>
        /// <param name="strOperateLogs"></param>
        public void AddOperateLog(string strOperateLogs)
        {
            // Every exception in this block is caught and dropped, including a missing HttpContext
            // outside a web request or a failed insert, so the caller gets no sign that the entry
            // was not written.
            try
            {
                // Nothing is written for a null or empty message, or when the login's RentID does
                // not convert to a positive integer.
                if (!string.IsNullOrEmpty(strOperateLogs) && _c.ToInt(LoginHelper.RentID) > 0)
                {
                    // Values are positional for up_OperateLogs_Insert: a null slot, then RentID,
                    // ChainId and UserId converted to integers, then the message and the client IP
                    // address, then a null, an empty string and a zero passed as they stand.
                    object[] arrPara = { null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), _c.ToInt(LoginHelper.UserId), strOperateLogs, HttpContext.Current.Request.UserHostAddress, null, "", 0 };
                    // Runs the insert on its own, outside any transaction the caller may hold.
                    OracleDataAccess.CreateDataAccess().ExecuteNonQuery("up_OperateLogs_Insert", arrPara);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 添加操作记录
        /// </summary>
        /// <param name="strOperateLogs"></param>
        public void AddOperateLog(string strOperateLogs, DbTransaction transaction)
        {
            // As in the overload above, any exception is swallowed, so a failed insert leaves the
            // caller's transaction to be committed or rolled back as if logging had succeeded.
            try
            {
                if (!string.IsNullOrEmpty(strOperateLogs) && _c.ToInt(LoginHelper.RentID) > 0)
                {
                    // Same positional values as the other overload.
                    object[] arrPara = { null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), _c.ToInt(LoginHelper.UserId), strOperateLogs, HttpContext.Current.Request.UserHostAddress, null, "", 0 };
                    // Passing the caller's transaction makes the log row commit or roll back
                    // together with the caller's own changes.
                    OracleDataAccess.CreateDataAccess().ExecuteNonQuery(transaction, "up_OperateLogs_Insert", arrPara);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取操作记录
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetOperateLogsInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {

            // Starts at zero and is filled in by GetDataObject through ref.
            int vPageCount = 0;
            // A new helper is made per call. GetDataObject takes, in order, the source name, the
            // ref page count, the page index, a raw WHERE fragment, the sort field, the sort
            // direction and a text describing the query.
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Reads one page of v_getoperateLOGSinfo. strWhereCondition, SortField and
            // SortDirectory go through untouched, so the caller must supply a valid fragment and
            // sort column, and an empty sort field is not replaced with a default here.
            dt = dhlp.GetDataObject("v_getoperateLOGSinfo", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            // The total page count comes back as text, so 3 pages becomes "3". The incoming value
            // of PageCount is ignored.
            PageCount = vPageCount.ToString();  //总页数
            return dt;
        }

        /// <summary>
        /// 获取价格修改操作日志
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProdPriceLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Same paging as GetOperateLogsInFo but over v_baspriceloginfo. Every getter in this
            // class passes the same description text.
            dt = dhlp.GetDataObject("v_baspriceloginfo", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;

        }

        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProdCodeLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Pages v_basproductmodify the same way.
            dt = dhlp.GetDataObject("v_basproductmodify", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;

        }
        /// <summary>
        /// 获取客户，往来单位，账户修改操作限制信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetEditPayMentLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Pages v_geteditpaymentlog the same way.
            dt = dhlp.GetDataObject("v_geteditpaymentlog", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;

        }

        /// <summary>
        /// 查询条码合并纪录
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductMergeLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Reads the BAS_PRODUCTMERGELOGS table directly rather than a v_ view, with the same
            // paging.
            dt = dhlp.GetDataObject("BAS_PRODUCTMERGELOGS", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;
        }

        /// <summary>
        /// 查询库存能力合并日志
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetSTKIDLOGMergeLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Pages v_getSTKIDLOG the same way.
            dt = dhlp.GetDataObject("v_getSTKIDLOG", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;
        }

        /// <summary>
        /// 查询客户合并日志
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetCustomerMergeLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Reads BAS_CUSTOMERMERGELOGS directly, with the same paging.
            dt = dhlp.GetDataObject("BAS_CUSTOMERMERGELOGS", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;
        }
        /// <summary>
        /// 查询往来单位修改名称日志
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetEdiVendorNameLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();
            //数据库名,[返回]总页数,当前索引,[按ID降序]
            DataTable dt = new DataTable();
            // Pages v_getvendorloginfo the same way.
            dt = dhlp.GetDataObject("v_getvendorloginfo", ref vPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询所有历史操作记录");

            PageCount = vPageCount.ToString();  //总页数
            return dt;

        }
    }
}
