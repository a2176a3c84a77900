/*
 * Maintains which warehouses each employee may operate on. Adding inserts one user-warehouse pair,
 * and deleting passes only a user ID to the delete procedure. Two reads query the
 * v_getUserStoreinfo view: one with the caller's condition, the other fixed to the signed-in user
 * and IsReadUserStore='1'. Writes record the current time and operator ID in the operation
 * description.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUserStore
    {
        #region OracleDataAccess对象
        /// <summary>
        /// Used by the add and delete methods; the reads create their own DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region AddUserStoreInFo(添加员工可操作仓库信息)
        /// <summary>
        /// 添加员工可操作仓库信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="WhID"></param>
        /// <param name="strRentID"></param>
        /// <param name="strChainID"></param>
        /// <returns></returns>
        public string AddUserStoreInFo(string UserID, string WhID, string strRentID, string strChainID)
        {
            string result = "";
            object[] objValue = new object[5];
            // Tenant and chain are taken from the arguments rather than LoginHelper; the signed-in
            // user ID appears only in the log text.
            objValue[1] = _c.ToInt(strRentID);
            objValue[2] = _c.ToInt(strChainID);
            objValue[3] = _c.ToInt(UserID);
            objValue[4] = _c.ToInt(WhID);
            string strdate = "   操作时间：" + DateTime.Now + "。";
            strdate += "操作者ID：" + LoginHelper.UserId + "。";
            result = oracleDataAccess.ExecuteNonQuery("UP_BasUserStore_INSERT", "添加员工可操作仓库" + strdate, "rMessage", objValue).ToString();
            return result;
        }
        #endregion

        #region DeleteUserStoreInFo(删除用户控制的可操作仓库信息)
        /// <summary>
        /// 删除用户控制的可操作仓库信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public string DeleteUserStoreInFo(string UserID)
        {
            string result = "";
            object[] objValue = new object[2];
            // UserID is sent as the raw, unconverted string and is the only argument the procedure
            // receives.
            objValue[1] = UserID;
            string strdate = "   操作时间：" + DateTime.Now + "。";
            strdate += "操作者ID：" + LoginHelper.UserId + "。";
            result = oracleDataAccess.ExecuteNonQuery("UP_BasUserStore_Delete", "删除员工可操作仓库" + strdate, "rMessage", objValue).ToString();
            return result;
        }
        #endregion

        #region GetUserStoreInFo (传入可操作仓库名称获取可操作仓库信息)
        /// <summary>
        /// 传入可操作仓库名称获取可操作仓库信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetUserStoreInFo(ref string PageCount, string strWhereCondition, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Always reads page 1 with pageSize rows; PageCount receives the total matches, so a
            // caller can tell when more rows exist than were returned.
            dt = ipdh.GetDataObject("v_getUserStoreinfo", ref recordCount, 1, strWhereCondition, "", "", "获取可操作信息", pageSize);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion

        #region GetUserStoreInFoBySelf (传入账号获取用户可操作信息)
        /// <summary>
        /// 传入账号获取用户可采购仓库
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserStoreInFoBySelf()
        {
            DataTable dt = new DataTable();
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            // Filters on the session's tenant, chain and user, and keeps only rows with
            // IsReadUserStore='1'.
            string strWhereCondition = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId + " and USERID=" + LoginHelper.UserId + " and IsReadUserStore='1' ";
            // Page 1 with a page size of 9999999, so one call returns up to that many rows; the
            // total count is not reported.
            dt = ipdh.GetDataObject("v_getUserStoreinfo", ref recordCount,  1, strWhereCondition, "", "", "获取可操作信息",9999999);
            return dt;
        }
        #endregion
    }
}
