/*
 * Adds and removes a user's function rights and data rights through Oracle stored procedures. Each
 * is scoped to the RentID and ChainId of the current login, unless a chain ID is passed in. Each
 * method fills a positional object array from index 1, leaving slot 0 unset, then calls
 * ExecuteNonQuery with a procedure name and a log text and returns its integer result unchanged.
 * The user-right insert and delete run inside the caller's DbTransaction, so they commit or roll
 * back with the rest of that transaction. The data-right insert and delete are called without one.
 */
using System;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Data.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 描述：用户权限BLL类
    /// 功能说明：实现用户权限的增加与删除
    /// </summary>
    public class BLLUserRightSet
    {
        /// <summary>
        /// One data access object per instance; every method below sends its procedure call through
        /// it.
        /// </summary>
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        # region 插入数据

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="strRightID">权限字符串</param>
        /// <param name="dbTransaction">事务</param>
        /// <returns>执行结果</returns>
        public int AddUserRight(string strRightID, int intUserID, string strRemark, string strGreater, DbTransaction dbTransaction)
        {
            // Slot 0 stays unset. Slots 1 to 6 carry the right string, user ID, remark,
            // strGreater, and the login's RentID and ChainId, in the order up_userright_Insert
            // receives them.
            object[] objValue = new object[7];
            objValue[1] = strRightID;
            objValue[2] = intUserID;
            objValue[3] = strRemark;
            objValue[4] = strGreater;
            objValue[5] = LoginHelper.RentID;
            objValue[6] = LoginHelper.ChainId;

            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + intUserID + "。";

            // Runs inside dbTransaction with a fixed log text; the integer from ExecuteNonQuery is
            // returned as is.
            int strInfo = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_userright_Insert", "[用户权限模块] 添加用户权限", objValue);

            return strInfo;
        }
        #endregion


        # region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="intUserID">用户代码</param>
        /// <param name="dbTransaction">事务</param>
        /// <returns>执行结果</returns>
        public int DeleteUserRight(Int32 intUserID, DbTransaction dbTransaction)
        {

            // The delete is keyed by user ID, RentID and ChainId only. The last two come from the
            // login and pass through _c.ToDecimal before being sent.
            object[] objValue = new object[4];
            objValue[1] = Convert.ToDecimal (intUserID);
            objValue[2] = _c.ToDecimal(LoginHelper.RentID);
            objValue[3] = _c.ToDecimal(LoginHelper.ChainId);

            // The audit text holds the time, the operator and the target user, and is appended to
            // the log message. For example, operator 5 removing user 12 yields "...
            // 操作者ID：5。用户ID：12。".
            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + intUserID + "。";

            int strInfo = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_userright_Delete", "[用户列表权限模块] 删除用户列表表权限" + strOp, objValue);

            return strInfo;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="intUserID"></param>
        /// <param name="dbTransaction"></param>
        /// <param name="intchainid">分公司id</param>
        /// <returns></returns>
        public int DeleteUserRight(Int32 intUserID, DbTransaction dbTransaction,int intchainid)
        {

            // Same call as the overload above, except that slot 3 takes intchainid as a plain int
            // instead of the login's ChainId. This lets a user's rights be cleared for a chain
            // other than the logged-in one.
            object[] objValue = new object[4];
            objValue[1] = Convert.ToDecimal(intUserID);
            objValue[2] = _c.ToDecimal(LoginHelper.RentID);
            objValue[3] = intchainid;

            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + intUserID + "。";

            int strInfo = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_userright_Delete", "[用户列表权限模块] 删除用户列表表权限" + strOp, objValue);

            return strInfo;
        }

        /// <summary>
        /// 删除数据权限列表
        /// </summary>
        /// <param name="USERID">用户ID</param>
        /// <returns></returns>
        public int DeleteDataRight(Int32 USERID)
        {
            // The order differs from the user-right delete: RentID and ChainId come first, and the
            // user ID goes last in slot 3.
            object[] objValue = new object[4];
            objValue[1] = _c.ToDecimal(LoginHelper.RentID);
            objValue[2] = _c.ToDecimal(LoginHelper.ChainId);
            objValue[3] = USERID;

            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + "。";

            // No transaction argument is passed, so this delete is not part of any DbTransaction
            // the caller holds.
            int strInfo = oracleDataAccess.ExecuteNonQuery("up_dataright_Delete", "[用户列表权限模块] 删除数据权限列表" + strOp, objValue);
            return strInfo;
        }

       
        #endregion
        

        # region 增加数据权限列表
        /// <summary>
        /// 增加数据权限列表
        /// </summary>
        /// <param name="DEPARTMENTID">部门ID</param>
        /// <param name="USERID">用户ID</param>
        /// <returns></returns>
        public int AddDataRight(Int32 DEPARTMENTID, Int32 USERID)
        {
            // Department and user follow RentID and ChainId. Here the login values are sent
            // without the _c.ToDecimal step used in the deletes.
            object[] objValue = new object[5];
            objValue[1] = LoginHelper.RentID;
            objValue[2] =LoginHelper.ChainId;
            objValue[3] = DEPARTMENTID;
            objValue[4] = USERID;

            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + "。";

            // Like DeleteDataRight, this runs without a transaction argument.
            int strInfo = oracleDataAccess.ExecuteNonQuery("up_dataright_Insert", "[用户权限模块] 添加数据权限列表",  objValue);

            return strInfo;

        }

        # endregion

        # region 插入数据

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="strRightID">权限字符串</param>
        /// <param name="dbTransaction">事务</param>
        /// <returns>执行结果</returns>
        public int AddUserRight(string strRightID, int intUserID, string strRemark, string strGreater, DbTransaction dbTransaction, int intchainid)
        {
            // Identical to the first AddUserRight, except that slot 6 takes intchainid instead of
            // the login's ChainId.
            object[] objValue = new object[7];
            objValue[1] = strRightID;
            objValue[2] = intUserID;
            objValue[3] = strRemark;
            objValue[4] = strGreater;
            objValue[5] = LoginHelper.RentID;
            objValue[6] = intchainid;

            string strOp = "   操作时间：" + System.DateTime.Now + "。";
            strOp += "操作者ID：" + LoginHelper.UserId + "。";
            strOp += "用户ID：" + intUserID + "。";

            int strInfo = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_userright_Insert", "[用户权限模块] 添加用户权限", objValue);

            return strInfo;
        }
        #endregion
    }
}
