/*
 * Assigns roles to users and lists user-role links through the stored procedures
 * up_userAndrole_Insert, up_Userandrole_GetInFo and up_OrleandUser_GetInFo, plus a paged view.
 * Each method fills a positional object array starting at index 1 and passes it, with a log label,
 * to this instance's OracleDataAccess. Tenant and chain come either from the LoginHelper session
 * or from explicit string arguments, depending on the overload. The SetUserAndRole overload that
 * takes a DbTransaction runs on the caller's transaction, so commit or rollback stays with the
 * caller; the other methods run on their own.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common ;
using Zenberex.VCS_SAAS.DAL ;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUserAndRole
    { 
        /// <summary>
        /// One data-access object per instance, used by all the methods below.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 【用户角色界面】 设置用户属于哪些角色
        /// </summary>
        /// <param name="strRoleIds"></param>
        /// <param name="strUserId"></param>
        /// <param name="objDbTransaction"></param>
        /// <returns></returns>
        public int SetUserAndRole(string strRoleIds, string strUserId, DbTransaction objDbTransaction)
        {
            object[] objArrayParam = new object[5];
            // The role ids travel unchanged as one string in slot 4. This overload puts 0 in the
            // chain slot and takes the tenant from the login session through _c.ToInt.
            objArrayParam[1] = _c.ToInt(strUserId);
            objArrayParam[2] = 0;
            objArrayParam[3] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[4] = strRoleIds;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "用户ID：" + strUserId + "。";
            // Runs on objDbTransaction, so the insert commits or rolls back together with the
            // caller's other work on that transaction.
            int intResult = oracleDataAccess.ExecuteNonQuery(objDbTransaction, "up_userAndrole_Insert", "设置用户所属角色" + strOperateLog, objArrayParam);
            return intResult;
        }

        /// <summary>
        /// 设置用户角色
        /// </summary>
        /// <param name="strRoleIds"></param>
        /// <param name="strUserId"></param>
        /// <param name="strRentID"></param>
        /// <param name="strChainID"></param>
        /// <returns></returns>
        public int SetUserAndRole(string strRoleIds, string strUserId, string strRentID, string strChainID)
        {
            // Same slot layout as the transaction overload, but chain and tenant come from the
            // arguments, both converted with _c.ToInt, and the call runs without a transaction.
            object[] objArrayParam = new object[5];
            objArrayParam[1] = _c.ToInt(strUserId);
            objArrayParam[2] = _c.ToInt(strChainID);
            objArrayParam[3] = _c.ToInt(strRentID);
            objArrayParam[4] = strRoleIds;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "用户ID：" + strUserId + "。";
            int intResult = oracleDataAccess.ExecuteNonQuery("up_userAndrole_Insert", "设置用户所属角色" + strOperateLog, objArrayParam);
            return intResult;
        }

        /// <summary>
        /// [用户角色界面] 【]根据用户Id查询角色JOSN数据] 【绑定角色列表】
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <param name="intFlag">1、获取已分配的角色 0、获取未分配的角色</param>
        /// <param name="strSystemTypeID">系统类型ID</param>
        /// <returns></returns>
        public DataTable GetUserAndRole(string strUserID, int intFlag, string strSystemTypeID)
        {
            object[] objArrayParam = new object[6];
            // Tenant and chain are read from LoginHelper as they are, without _c.ToInt, and placed
            // in slots 1 and 5 around the user, flag and system type.
            objArrayParam[1] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            objArrayParam[2] = strUserID;
            objArrayParam[3] = intFlag;
            objArrayParam[4] = strSystemTypeID;
            objArrayParam[5] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "用户ID：" + strUserID + "。";
            // Only the first table of the procedure's result is returned.
            DataTable dtUserAndRole = oracleDataAccess.ExecuteDataSet("up_Userandrole_GetInFo", "获取用户所属角色。", objArrayParam).Tables[0];
            return dtUserAndRole;
        }



        /// <summary>
        /// 【角色设置界面】根据用户Id查询角色JOSN数据
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <param name="intFlag">1、获取已分配的角色 0、获取未分配的角色</param>
        /// <param name="strSystemTypeID">系统类型ID</param>
        /// <returns></returns>
        public DataTable GetUserAndRole(string strUserID, int intFlag, string strSystemTypeID,string strRentID,string strChainID)
        {
            // Slot layout matches the session-based overload, so both reach up_Userandrole_GetInFo
            // the same way; here the tenant and chain come from the caller instead of LoginHelper.
            object[] objArrayParam = new object[6];
            objArrayParam[1] = strRentID;
            objArrayParam[2] = strUserID;
            objArrayParam[3] = intFlag;
            objArrayParam[4] = strSystemTypeID;
            objArrayParam[5] = strChainID;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "用户ID：" + strUserID + "。";
            DataTable dtUserAndRole = oracleDataAccess.ExecuteDataSet("up_Userandrole_GetInFo", "获取用户所属角色。", objArrayParam).Tables[0];
            return dtUserAndRole;
        }

        /// <summary>
        /// 【角色设置界面】 角色设置用户
        /// </summary>
        /// <param name="strRentID"></param>
        /// <param name="strChainID"></param>
        /// <param name="strRoleID">角色ID</param>
        /// <returns></returns>
        public DataTable GetRoleAndUser(string strRentID, string strChainID, string strRoleID)
        {
            // Works from the role side: tenant, chain and strRoleID are passed so that
            // up_OrleandUser_GetInFo lists the users linked to that role.
            object[] objArrayParam = new object[4];
            objArrayParam[1] = strRentID;
            objArrayParam[2] = strChainID;
            objArrayParam[3] = strRoleID;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "用户ID：" + strRentID + "。";
            // Only the first table of the result is returned.
            DataTable dtUserAndRole = oracleDataAccess.ExecuteDataSet("up_OrleandUser_GetInFo", "获取角色下的用户。", objArrayParam).Tables[0];
            return dtUserAndRole;
        }

        /// <summary>
        /// 3.获取系统用户信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetUserInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // pageCount1 is filled by GetDataObject through ref over the v_roleAndUser view and
            // handed back as a string.
            int pageCount1 = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable tmpDataTable = new DataTable();
            tmpDataTable = iPageDataHandle.GetDataObject("v_roleAndUser", ref pageCount1, PageIndex,
                strWhereCondition, SortField, SortDirectory, "查询用户信息");
            PageCount = pageCount1.ToString();
            return tmpDataTable;
        }

    }
}
