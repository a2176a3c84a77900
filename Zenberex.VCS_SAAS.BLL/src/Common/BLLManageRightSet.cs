/*
 * Adds, removes, checks and lists a user's business-operation rights through stored procedures on
 * a per-instance OracleDataAccess, scoped by the session RentID and ChainId. Add and delete run
 * inside a DbTransaction supplied by the caller, who owns commit and rollback, so removing a
 * user's rights and adding new ones can be grouped in one unit. The check reports whether the
 * lookup procedure returns any row.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 经营业务权限设置
    /// </summary>

    public class BLLManageRightSet
    {
        #region 数据库访问对象
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 添加经营权限
        /// <summary>
        /// 添加经营权限
        /// </summary>
        public int AddManageRight(int intManageID, int intUserID, DbTransaction dbTransaction)
        {
            // One call adds one right for one user, so granting several rights takes one call per
            // intManageID within the same transaction.
            Object[] objs = new Object[]{
	            null ,
				intManageID,
                intUserID,
                LoginHelper.RentID,		
                LoginHelper.ChainId
	        };
            
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";

            // This overload returns the int result of ExecuteNonQuery directly, unlike the string
            // results elsewhere.
            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_ManageAndUser_Insert", "[经营设置模块] 添加经营设置" + strLog, objs);
        }

        #endregion

        #region 删除经营权限信息
        /// <summary>
        /// 删除经营权限信息
        /// </summary>
        public int DeleteManageRight(int intUserID, DbTransaction dbTransaction)
        {
            // Only the user id and the session scope are sent, so the procedure receives no
            // specific right to remove.
            Object[] objs = new Object[]{
	            null ,
				intUserID,
                LoginHelper.RentID,		
                LoginHelper.ChainId
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";               
            strLog += "用户ID：" + LoginHelper.UserId ;
            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_ManageAndUser_Delete", "[经营设置模块] 删除经营设置" + strLog, objs);
        }

        #endregion

        #region 用户是否拥有经营业务的权限
        /// <summary>
        /// 用户是否拥有经营业务的权限
        /// </summary>
        public bool CheckUserRight(string strManageId, int intFlagID)
        {
            // The flag comes before the manage id, followed by RentID, ChainId and UserId from the
            // session.
            Object[] objs = {
	            null ,
                intFlagID,
                strManageId,   
				LoginHelper.RentID,		
                LoginHelper.ChainId,
                LoginHelper.UserId
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "用户ID：" + LoginHelper.UserId ;
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_ManageAndUser_GETINFO", strLog, objs);
            // Any row in the first result set counts as having the right, and an empty result
            // gives false. Tables[0] assumes a result set is returned.
            if (dsTmp.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        #endregion

        #region 查询经营权限列表
        /// <summary>
        /// 查询经营权限列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataTable GetManageRightsById(int userid)
        {
            // The user is given as a parameter, while RentID and ChainId come from the login.
            Object[] objs = new Object[]{ 
	          null ,
              userid,
              LoginHelper.RentID,
              LoginHelper.ChainId
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "用户ID：" + LoginHelper.UserId;        
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_ManageRightList_GETINFO ", "根据ID获取经营模块信息" + strLog, objs);
            return dsTmp.Tables[0];
        }
        #endregion
    }
}
