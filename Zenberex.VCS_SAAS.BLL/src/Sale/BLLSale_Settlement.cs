/*
 * Provides the business methods for sales settlement. It reads the v_getSettlement view through
 * IPageDataHandle, with or without paging, and posts cashier operations through stored procedures
 * on a caller-supplied DbTransaction. It also writes customer opening balances and runs scalar
 * counts that tell whether a customer or vendor has an opening-balance record. Settle and
 * SettleDiscount run on the transaction they are given, so several calls can share it and
 * committing or rolling back belongs to the caller. The write methods take tenant, chain and user
 * from LoginHelper.
 */
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System;
using System.Data;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale 
{
    ///<summary>
    /// 业务逻辑类
    ///</summary>
    public class BLLSale_Settlement 
    {
        /// <summary>
        /// Read-only data-access instance shared by every method of this object.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        
        #region 销售结算 业务

        /// <summary>
        /// 获取销售结算单信息。
        /// </summary>
        /// <param name="pageCount">分页信息</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>销售结算单信息。</returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            // Sorts by the dates column, descending.
            DataTable dtTemp = dataHandle.GetDataObject("v_getSettlement", ref intPageCount, pageIndex, strWhereCondition, "dates", "desc", "查询销售结算信息");
            pageCount = intPageCount.ToString();
            return dtTemp;
        }

        /// <summary>
        /// 获取销售结算单信息。
        /// </summary>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>销售结算单信息。</returns>
        public DataTable GetMasterInFo(string strWhereCondition, string sortField)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            // Requests page 1 and passes 9999999 as the last GetDataObject argument, with an empty
            // sort direction; the page count is discarded.
            DataTable dtTemp = dataHandle.GetDataObject("v_getSettlement", ref intPageCount, 1, strWhereCondition, sortField, "", "查询销售结算信息", 9999999);
            return dtTemp;
        }


        /// <summary>
        /// 获取销售结算单信息。
        /// </summary>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>销售结算单信息。</returns>
        public DataTable GetMasterInFo(string strWhereCondition, string sortField, string sortDirectory)
        {
            int intPageCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            // Same single call as above, but the caller supplies the sort direction.
            DataTable dtTemp = dataHandle.GetDataObject("v_getSettlement", ref intPageCount, 1, strWhereCondition, sortField, sortDirectory, "查询销售结算信息", 9999999);
            return dtTemp;
        }
        #endregion 




        public string Settle(DbTransaction tra, string id, string billtype, string payTypeid, decimal amt, string accountid, string arid)
        {
            // Parameter order must match up_Settlement_Settle.
            object[] objParams = new object[] { null, LoginHelper.RentID, LoginHelper.ChainId, id, billtype, payTypeid, accountid, amt, LoginHelper.UserId, new BLLUser().GetUserName(), arid };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Runs on the caller's transaction and reads the procedure's output named aMessage,
            // not the rMessage used elsewhere, returning it as a string.
            string jsonStr = _oracleDataAccess.ExecuteNonQuery(tra, "up_Settlement_Settle", "收银操作：id=[" + id + "] billtype=[" + billtype + "] amt=[" + amt + "] payTypeid=[" + payTypeid + "] accountid=[" + accountid + "]" + countLog, "aMessage", objParams).ToString();
            return jsonStr;
        }

        public string SettleDiscount(DbTransaction tra, string payTypeid, decimal amt, string accountid, string strDocno,string strCustomerId)
        {
            // Here tenant, chain and customer id are converted to decimal and the account id to
            // int. The slots in between hold the amount, the constant 2, two empty strings, the
            // user, the account, the pay type, a null, the document number and another null.
            object[] objParams2 = new object[] { null, XFrame.Util._c.ToDecimal(LoginHelper.RentID), 
                XFrame.Util._c.ToDecimal(LoginHelper.ChainId), 
                amt, 
                2, 
                "", 
                "", 
                LoginHelper.UserId, 
                XFrame.Util._c.ToInt(accountid), 
                payTypeid, 
                null, 
                strDocno, 
                null, 
                XFrame.Util._c.ToDecimal(strCustomerId) };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = _oracleDataAccess.ExecuteNonQuery(tra, "Up_ACCOther_Convert", "现金收银减收部分转单到费用支出" + countLog, "rMessage", objParams2).ToString();
            return strResult;
        }

        /// <summary>
        /// 客户账务信息。
        /// </summary>
        /// <param name="v_customerid">客户标识。</param>
        /// <param name="v_CREDITAMT">金额。</param>
        /// <param name="v_remarks">备注。</param>
        /// <param name="flag">标志。</param>
        /// <returns>0 失败；1 成功。</returns>
        public string customerBalanceOpen(string v_customerid, float v_CREDITAMT, string v_remarks,string flag)
        {
            // v_CREDITAMT is passed as a float and flag fills the last slot, after the user name.
            object[] objParams = new object[] { 
                null, 
                LoginHelper.RentID, 
                LoginHelper.ChainId, 
                v_customerid, 
                v_CREDITAMT, 
                v_remarks, 
                LoginHelper.UserId, 
                new BLLUser().GetUserName(),
                flag
            };
            string countLog = "   操作时间：" + DateTime.Now + "。";
            countLog += "操作者ID：" + LoginHelper.UserId + "。";
            string jsonStr = _oracleDataAccess.ExecuteNonQuery("up_customerbalance_insert", "开账操作：v_customerid=[" + v_customerid + "] v_CREDITAMT=[" + v_CREDITAMT + "] v_remarks=[" + v_remarks + "]" + countLog, "aMessage", objParams).ToString();
            return jsonStr;
        }

        /// <summary>
        /// 客户是否期初
        /// </summary>
        /// <param name="customerid">客户标识</param>
        /// <returns>是否</returns>
        public bool customerBalanceIsOpen(string customerid)
        {
            long lngCustomerId;
            // A customerid that does not parse as a long returns false without a query, so an
            // empty or non-numeric id counts as not opened.
            if (!long.TryParse(customerid, out lngCustomerId))
            {
                return false;
            }
            int count = XFrame.Util._c.ToInt(_oracleDataAccess.ExecuteScalar(
                "select count(customerid) as cnt from acc_customerbalance ac where ac.customerid=" + lngCustomerId));
            // Only a count of exactly one counts as opened, so zero rows or several rows both give
            // false.
            return count == 1;
        }

        /// <summary>
        /// 供应商是否期初
        /// </summary>
        /// <param name="customerid">供应商标识</param>
        /// <returns>是否</returns>
        public bool VendorBalanceIsOpen(string customerid)
        {
            long lngVendorId;
            // Same parse guard and exactly-one count check, against acc_vendorbalance.
            if (!long.TryParse(customerid, out lngVendorId))
            {
                return false;
            }
            int count = XFrame.Util._c.ToInt(_oracleDataAccess.ExecuteScalar(
                "select count(vendorid) as cnt from acc_vendorbalance ac where ac.vendorid=" + lngVendorId));
            return count == 1;
        }
    }
}
