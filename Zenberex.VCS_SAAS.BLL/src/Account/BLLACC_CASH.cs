/*
 * Queries settlement rows from the v_getcash view and runs two cashier stored procedures,
 * up_Settlement_Cash and Up_ACCOther_Convert. The query methods use the paged GetDataObject call
 * of DataHandleHelper and add a paymentFlag filter that depends on the current tenant. The
 * procedure methods fill positional parameter arrays with tenant, chain and user values from
 * LoginHelper, run inside a transaction supplied by the caller, and return the procedure result as
 * a string.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Basis;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 功能描述：出纳(收银)业务逻辑层
    /// </summary>
    public class BLLACC_CASH
    {
        #region "构造函数"
        /// <summary>
        /// A single data-access instance is created per BLLACC_CASH object and shared by both
        /// procedure calls.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 查询主表信息

        /// <summary>
        /// 功能描述：查询结算中心信息
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序类型</param>
        /// <param name="sortDirectory">升序降序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory,int pagesize)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // The filter text is appended after strWhereCondition with a leading " and ", so the
            // caller's condition must be one that an "and" can follow. For example, "1=1" becomes
            // "1=1 and paymentFlag=1", or "1=1 and (paymentFlag=1 or paymentFlag=3)" when RentID
            // equals CommonStaticUtil.RentIDPT. Sorting here is fixed to tlamt ascending.
            DataTable dt = iDataHandle.GetDataObject("v_getcash ", ref iPageCount, pageIndex,
                                                    strWhereCondition + (LoginHelper.RentID == CommonStaticUtil.RentIDPT ? " and (paymentFlag=1 or paymentFlag=3)" : " and paymentFlag=1"),"tlamt","asc", LoginHelper.UserId, "查询采购结算信息", pagesize);
            // The page count filled in by GetDataObject is handed back to the caller as a string
            // through the ref parameter.
            pageCount = iPageCount.ToString();
            return dt;
        }

        public DataTable GetMasterInFoManage(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // This builds the same tenant-dependent filter as GetMasterInFo, but passes the
            // caller's sortField and sortDirectory through.
            DataTable dt = iDataHandle.GetDataObject("v_getcash ", ref iPageCount, pageIndex,
                                                    strWhereCondition + (LoginHelper.RentID == CommonStaticUtil.RentIDPT ? " and (paymentFlag=1 or paymentFlag=3)" : " and paymentFlag=1"), sortField, sortDirectory, LoginHelper.UserId, "查询采购结算信息", pagesize);
            pageCount = iPageCount.ToString();
            return dt;
        }


        public DataTable GetMasterInFo(string strWhereCondition, string sortField)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Asking for page 1 with a page size of 9999999 returns up to that many matching rows
            // in one table. No page count is handed back.
            DataTable dt = iDataHandle.GetDataObject("v_getcash", ref iPageCount, 1,
                                                    strWhereCondition + (LoginHelper.RentID == CommonStaticUtil.RentIDPT ? " and (paymentFlag=1 or paymentFlag=3)" : " and paymentFlag=1"), "tlamt", "asc", LoginHelper.UserId, "查询销售结算信息", 9999999);
            return dt;
        }

        #endregion

        #region 收银
        /// <summary>
        /// 收银 (收银实际上是在做预收)
        /// </summary>
        /// <param name="id">结算id</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="payTypeid">付款方式</param>
        /// <param name="amt">金额</param>
        /// <param name="accountid">出纳账户ID</param>
        /// <returns></returns>
        public string Cash(System.Data.Common.DbTransaction tra, string id, string billtype, string payTypeid, decimal amt, string accountid, string arid)
        {
            object[] param = new object[11];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = id;
            param[4] = billtype;
            param[5] = payTypeid;
            param[6] = accountid;
            param[7] = amt;//金额
            param[8] = LoginHelper.UserId;
            // The user name is fetched through a new BLLUser on every call.
            param[9] = new BLLUser().GetUserName();
            param[10] = arid;

            // The procedure runs under the caller's transaction, so the caller decides whether to
            // commit or roll back. The description text includes id, billtype, amt, payTypeid and
            // accountid, but not arid.
            string a = _oracleDataAccess.ExecuteNonQuery(tra, "up_Settlement_Cash",
                        "收银操作：id=[" + id + "] billtype=[" + billtype + "] amt=[" + amt + "] payTypeid=[" + payTypeid + "] accountid=[" + accountid + "]", "aMessage", param).ToString();

            return a;
        }
        /// <summary>
        /// 结算中心，现金付款减收部分转单到其他收入
        /// </summary>
        /// <param name="tra"></param>
        /// <param name="payTypeid"></param>
        /// <param name="amt"></param>
        /// <param name="accountid"></param>
        /// <param name="strDocno"></param>
        /// <param name="strCustomerId"></param>
        /// <returns></returns>
        public string SettleDiscount(System.Data.Common.DbTransaction tra, string payTypeid, decimal amt, string accountid, string strDocno, string strCustomerId)
        {
            object[] param = new object[14];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = amt;
            // Slot 4 is always the constant 3, and slots 5 and 6 are always empty strings.
            param[4] = 3;
            param[5] ="";
            param[6] ="";
            param[7] = LoginHelper.UserId;
            param[8] = accountid;
            param[9] = payTypeid;

            param[11] = strDocno;
            param[13] = strCustomerId;

            // Like Cash, this joins the caller's transaction and converts the call's result to the
            // returned string.
            string a = _oracleDataAccess.ExecuteNonQuery(tra, "Up_ACCOther_Convert",
                        "现金付款减收部分转单到其他收入", "rMessage", param).ToString();
            return a;
        }
        #endregion
    }
}
