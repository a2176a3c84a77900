/*
 * Maintains the links between roles and modules through three stored procedures: one inserts a
 * single role–module pair, one removes links by role ID, and one reads links selected by a flag.
 * The insert and the delete take the caller's DbTransaction, so a role's permissions can be
 * rewritten inside one transaction, and BLLRole.DeleteRole accepts a transaction in the same way.
 * Each call fills a parameter array from slot 1, leaves slot 0 null, and adds the current login's
 * LoginHelper values.
 */
using System;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 说明：角色等模块业务逻辑实体
    /// </summary>
   public class BLLModuleAndRole
   {
       /// <summary>
       /// Created once per instance through the factory and used by all three database calls below.
       /// </summary>
       private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
       
        /// <summary>
       /// 新增角色模块对应
       /// </summary>
       /// <param name="objModuleAndRole">角色实体对象</param>
       /// <param name="dbTransaction">SqlTransaction</param>
       /// <returns>返回影响行数</returns>
        public int AddModuleAndRole(XT_MODULE_ROLEEntity objModuleAndRole, DbTransaction dbTransaction)
        {
            // Six slots: slot 0 stays null, and ROLEID, MODULEID and the login's UserId, ChainId
            // and RentID fill slots 1 to 5. The array is handed to the procedure as built, so the
            // slot each value sits in is part of the call.
            object[] arrParam = new object[6];

            arrParam[1] = objModuleAndRole.ROLEID;
            arrParam[2] = objModuleAndRole.MODULEID;
            arrParam[3] = LoginHelper.UserId;
            arrParam[4] = LoginHelper.ChainId;
            arrParam[5] = LoginHelper.RentID;
           
            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "模块ID：" + objModuleAndRole.MODULEID;
            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_moduleandrole_insert", "设置角色所对应的权限", arrParam);

        }

        /// <summary>
        /// 根据角色ID删除角色模块对应表里的相关信息
        /// </summary>
        /// <param name="strRoleId">角色ID</param>
        /// <param name="dbTransaction">SqlTransaction</param>
        /// <returns>返回影响行数</returns>
        public int DeleteModuleAndRoleInFo(string strRoleId, DbTransaction dbTransaction)
        {
            object[] arrParam = new object[4];
            // Role, chain and rent IDs go through _c.ToInt here, while AddModuleAndRole passes the
            // login values as they are.
            arrParam[1] = _c.ToInt(strRoleId);
            arrParam[2] = _c.ToInt(LoginHelper.ChainId);
            arrParam[3] = _c.ToInt(LoginHelper.RentID);
        
            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "角色权限ID：" + strRoleId;

            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_ModuleAndRole_Delete", "", arrParam);
        }
      
        /// <summary>
        /// 根据角色ID查询角色模块对应表里的相关信息
        /// </summary>
        /// <param name="strRoleId">角色ID</param>
        /// <returns>返回查询到的表</returns>
        public DataTable GetModuleAndRoleByRoleId(string strRoleID)
        {
            // Fixed to flag 1 with an empty log description, so callers only supply the role ID.
            return GetModuleAndRoleInFo(strRoleID, 1, "");
        }

        /// <summary>
        /// 根据角色ID查询角色模块对应表里的相关信息
        /// </summary>
        /// <param name="strRoleID">角色ID</param>
        /// <param name="intFlag">查询标识 1:根据角色Id查询，2:根据模块Id查询，9:查询所有信息</param>
        /// <param name="strOperateLog">用户操作说明</param>
        /// <returns>返回查询到的表</returns>
        public DataTable GetModuleAndRoleInFo(string strRoleID, int intFlag, string strOperateLog)
        {
            object[] arrParam = new object[5];
            arrParam[1] = strRoleID;
            arrParam[2] = intFlag;
            arrParam[3] = LoginHelper.RentID;
            arrParam[4] = LoginHelper.ChainId;
            
            // Only the first table of the returned DataSet is kept; if no table comes back,
            // Tables[0] throws instead of yielding null.
            DataTable dtbModuleAndRole = oracleDataAccess.ExecuteDataSet("up_RoleAndModule_GetInFo",
                strOperateLog, arrParam).Tables[0];
            return dtbModuleAndRole;
        }
   }
}
