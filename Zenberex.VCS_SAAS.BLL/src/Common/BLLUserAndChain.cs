/*
 * Reads and writes the links between users and chains by calling Oracle stored procedures through
 * one data-access object held per instance. The two writes run inside a DbTransaction supplied by
 * the caller, so committing or rolling back is left to the caller. All three reads call the same
 * procedure with a tenant ID, a user ID and a flag, and differ only in where the tenant ID and
 * user ID come from. Where no tenant or operator is passed in, the values are taken from
 * LoginHelper.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// BLLUserAndChain 的摘要说明
    /// </summary>
    public class BLLUserAndChain
    {
        /// <summary>
        /// Created through the factory when the instance is built; every method sends its procedure
        /// call through this object.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public BLLUserAndChain()
        {
        }

        #region Insert方法
        /// <summary>
        /// 添加用户和连锁的关联关系
        /// </summary>
        /// <param name="strChain"></param>
        /// <param name="strUserId"></param>
        /// <param name="objDbTransaction"></param>
        public int SetUserAndChain(string strChain, string strUserId, DbTransaction objDbTransaction)
        {
            string strCheck = "   操作时间：" + DateTime.Now + "。";
            strCheck += "操作者ID：" + LoginHelper.UserId + "。";
            strCheck += "(用户)ID：" + strUserId + "。";
            strCheck += "连锁：" + strChain + "。";
            // Arguments go in the order user ID, tenant ID from LoginHelper, then the chain value
            // as given. The call runs in objDbTransaction, and its integer result is returned
            // unchanged.
            int intResult = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "up_userAndChain_Insert", "设置用户所属连锁信息",
                                                             _c.ToInt(strUserId),
                                                             _c.ToInt(LoginHelper.RentID),
                                                             strChain);

            return intResult;
        }
        #endregion

        #region Select方法
        /// <summary>
        /// 根据UserID获取连锁关系
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        public DataTable GetUserAndChainInFo(string strUserID, int intFlag)
        {
            // Audit text made of the current time, the operator from LoginHelper and the target
            // user.
            string strCheck = "   操作时间：" + DateTime.Now + "。";
            strCheck += "操作者ID：" + LoginHelper.UserId + "。";
            strCheck += "(用户)ID：" + strUserID + "。";
            // The procedure takes tenant, user and flag in that order, and this overload uses the
            // logged-in tenant. The audit text is appended to the call's description, and only the
            // first table of the result set is returned.
            DataTable dtReturn = oracleDataAccess.ExecuteDataSet("up_Userandchain_GetInFo", "获取用户所属连锁。" + strCheck,
                                                                 LoginHelper.RentID,
                                                                 strUserID,
                                                                 intFlag).Tables[0];
            return dtReturn;
        }

        /// <summary>
        /// 根据UserID获取连锁关系
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strRentID"></param>
        /// <param name="strChainID"></param>
        /// <returns></returns>
        public DataTable GetUserAndChainInFo(string strUserID, int intFlag, string strRentID, string strChainID)
        {
            string strCheck = "   操作时间：" + DateTime.Now + "。";
            strCheck += "操作者ID：" + LoginHelper.UserId + "。";
            strCheck += "(用户)ID：" + strUserID + "。";
            // Same procedure and argument order as the overload above, but the tenant comes from
            // strRentID instead of LoginHelper, so a caller can query a user under a tenant it
            // names.
            DataTable dtReturn = oracleDataAccess.ExecuteDataSet("up_Userandchain_GetInFo", "获取用户所属连锁。" + strCheck,
                                                                 strRentID,
                                                                 strUserID,
                                                                 intFlag).Tables[0];
            return dtReturn;
        }

        /// <summary>
        /// 根椐租户获取租户下所有连锁信息
        /// </summary>
        /// <param name="strRentID"></param>
        /// <returns></returns>
        public DataTable GetRentAndChainInFo(string strRentID, int intFlag)
        {
            string strCheck = "   操作时间：" + DateTime.Now + "。";
            strCheck += "操作者ID：" + LoginHelper.UserId + "。";

            // The user slot is filled with the logged-in operator's ID while the tenant is
            // supplied. What intFlag selects is decided by the procedure itself.
            DataTable dtReturn = oracleDataAccess.ExecuteDataSet("up_Userandchain_GetInFo", "通过租户获取所属连锁。" + strCheck,
                                                                 strRentID,
                                                                 LoginHelper.UserId,
                                                                 intFlag).Tables[0];

            return dtReturn;
        }
        #endregion


        #region Update方法
        /// <summary>
        /// 修改用户所属连锁，可修改默认连锁ID
        /// </summary>
        /// <param name="ChainId"></param>
        /// <param name="strUserId"></param>
        /// <param name="objDbTransaction"></param>
        /// <returns></returns>
        public int SetUserAndChainDefault(int ChainId, string strUserId, DbTransaction objDbTransaction)
        {
            string strCheck = "   操作时间：" + DateTime.Now + "。";
            strCheck += "操作者ID：" + LoginHelper.UserId + "。";
            strCheck += "(用户)ID：" + strUserId + "。";
            strCheck += "连锁：" + ChainId + "。"; 
            // Mirrors the insert's argument order: user ID, tenant ID from LoginHelper, then
            // ChainId, which is already an int and is passed as is. The result goes back to the
            // caller, who owns the transaction.
            int intResult = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "up_userAndChain_Edit", "设置用户所属连锁的默认值",
                                                             _c.ToInt(strUserId),
                                                             _c.ToInt(LoginHelper.RentID),ChainId);
            return intResult;
        }
        #endregion



    }
}
