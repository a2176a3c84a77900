/*
 * Reads, checks and maintains user rights, group menu rights and role lists through stored
 * procedures on a per-instance OracleDataAccess. Queries return the first table of the procedure's
 * result, and most of them are scoped by the session RentID and ChainId. ValidateUserRights turns
 * a lookup into a yes or no, and the list add, edit and delete calls return the procedure's result
 * as a string. Most calls build an audit text from the time, the logged-in user and the affected
 * id.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 用户权限批量设置——查询用户权限列表
    /// </summary>
    public class BLLUserRightList
    {

        #region 成员变量

        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 构造函数

        #endregion

        #region 方法

        #region 查询用户权限列表
        /// <summary>
        /// 查询用户权限列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserRightList()
        {
            // Only the leading null is sent, so the list is not filtered by session scope, and an
            // empty log text is passed.
            Object[] objs = new Object[]{ 
	          null
	        };
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_UserRightList_GETINFO", "", objs);
            return dsTmp.Tables[0];
        }
        /// <summary>
        /// 集团用户权限设置
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DataTable GetmultiplemenuRightList(string UserID)
        {
            // UserID is passed as the caller's string, followed by the session RentID and ChainId.
            Object[] objs = new Object[]{ 
	          null ,
                UserID,
              LoginHelper.RentID,
              LoginHelper.ChainId
	        };
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_multiplemenuGETINFO", "", objs);
            return dsTmp.Tables[0];
        }
        /// <summary>
        /// 集团同步界面
        /// </summary>
        /// <returns></returns>
        public DataTable GetmultiplemenuBingRightList()
        {
            // Scoped only by the session RentID and ChainId.
            Object[] objs = new Object[]{ 
	          null ,
                 LoginHelper.RentID,
              LoginHelper.ChainId
	        };
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_multiplemenuBindGETINFO", "", objs);
            return dsTmp.Tables[0];
        }

        #endregion

        #region 查询角色列表
        /// <summary>
        /// 查询角色列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataTable GetUserRightsById(int userid)
        {
            // Reads the given user's rights in the session chain; the two-argument overload lets
            // the caller pick the chain instead.
            Object[] objs = new Object[]{ 
	          null ,
              userid,
              LoginHelper.RentID,
              LoginHelper.ChainId
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "用户ID：" + userid + "。";
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_UserRightByID_GETINFO", "根据id获取用户权限" + strLog, objs);
            return dsTmp.Tables[0];
        }
        #endregion

        #region 验证用户权限
        public bool ValidateUserRights(string strCode)
        {
            // The right code comes last, after the session RentID, ChainId and UserId, so the
            // check always concerns the logged-in user.
            Object[] objs = new Object[]{ 
	          null ,
              LoginHelper.RentID,
              LoginHelper.ChainId,
              LoginHelper.UserId,
              strCode         
	        };
            DataTable dt = new DataTable();
            DataView dv = new DataView();
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "用户ID：" + LoginHelper.UserId + "。";
            dt = oracleDataAccess.ExecuteDataSet("Up_UserRight_GETINFO", " 验证是否有权限" + strLog, objs).Tables[0];
            dv = dt.DefaultView;
            // DefaultView has no filter set here, so its Count equals the number of rows returned.
            // Any row means the right is granted, and no rows means false.
            if (dv.Count > 0)
            {
                return true;
            }
            else
                return false;
        }
        #endregion
        #region 删除用户权限列表
        /// <summary>
        /// 删除用户权限列表
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public string DeleteUserRightList(string strID)
        {

            // strID is sent as given, and "权限ID：" plus strID goes into the log.
            Object[] objs = new Object[]{ 
	          null ,
			  strID	        
	        };

            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "权限ID：" + strID + "。";
            return oracleDataAccess.ExecuteNonQuery("UP_UserRightList_Delete", "删除用户权限ID" + strLog, "rMessage", objs).ToString();

        }
        #endregion

        #region 添加用户权限列表
        /// <summary>
        /// 添加用户权限列表
        /// </summary>
        /// <param name="UserRightID"></param>
        /// <param name="UserRightRemarks"></param>
        /// <returns></returns>
        public string AddUserRightList(string UserRightID, string UserRightRemarks)
        {

            // UserRightID and its remarks follow the leading null, and the call's return value is
            // handed back as a string.
            Object[] objs = new Object[]{ 
	          null ,
			  UserRightID,   
			  UserRightRemarks
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "权限ID：" + UserRightID + "。";
            return oracleDataAccess.ExecuteNonQuery("UP_UserRightList_Insert", "新增用户权限" + strLog, "rMessage", objs).ToString();

        }
        #endregion

        #region 修改用户权限列表
        /// <summary>
        /// 修改用户权限列表
        /// </summary>
        /// <param name="UserRightID"></param>
        /// <param name="UserRightRemarks"></param>
        /// <returns></returns>
        public string EditUserRightList(string UserRightID, string UserRightRemarks)
        {

            // Sends the same two values as AddUserRightList, this time to the edit procedure.
            Object[] objs = new Object[]{ 
	          null ,
			  UserRightID,
			  UserRightRemarks
	        };

            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "权限ID：" + UserRightID + "。";
            return oracleDataAccess.ExecuteNonQuery("UP_UserRightList_Edit", "修改用户权限" + strLog, "rMessage", objs).ToString();
        }
        #endregion

        #region 查询角色列表
        /// <summary>
        /// 查询角色列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataTable GetUserRightsById(int userid, int intchainid)
        {
            // Uses the same procedure as the single-argument GetUserRightsById, but the chain id
            // comes from intchainid instead of the login. This allows rights for another chain
            // under the same RentID to be read.
            Object[] objs = new Object[]{ 
	          null ,
              userid,
              LoginHelper.RentID,
              intchainid
	        };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "用户ID：" + userid + "。";
            DataSet dsTmp = oracleDataAccess.ExecuteDataSet("Up_UserRightByID_GETINFO", "根据id获取用户权限" + strLog, objs);
            return dsTmp.Tables[0];
        }
        #endregion
        #endregion
    }
}
