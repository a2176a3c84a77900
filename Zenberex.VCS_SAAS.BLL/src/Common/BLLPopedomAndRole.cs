/*
 * Reads and writes the links between roles and permissions through three Oracle stored procedures.
 * Each call gets a positional argument array that starts with null and carries the signed-in
 * user's context from LoginHelper. Insert and delete take a caller-supplied transaction, so a
 * caller can group them into one unit of work. The query runs on its own and returns its first
 * result table.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPopedomAndRole
    {
        /// <summary>
        /// Created once per instance and shared by all three methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 设置角色所对应的权限方法
        /// </summary>
        /// <param name="objPopedomRole">权限entity</param>
        /// <returns>影响行数</returns>
        public int AddPopedomAndRoleInFo(XT_POPEDOM_ROLEEntity objPopedomRole, System.Data.Common.DbTransaction dbTransaction)
        {
            // Values are bound by position, so their order must match the procedure's parameters.
            // The user, chain and rent IDs come from the current login rather than from the
            // entity.
            object[] objKeys = 
            { 
                null
                ,objPopedomRole.ROLEID,objPopedomRole.POPEDOMID
                ,LoginHelper.UserId,LoginHelper.ChainId,LoginHelper.RentID
            };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
                   operateLog += "操作者ID：" + LoginHelper.UserId + "。";
                   operateLog+= "(设置角色所对应的权限)角色ID：" + objPopedomRole.ROLEID + "。";
                   operateLog+= "(设置角色所对应的权限)权限ID：" + objPopedomRole.POPEDOMID;
                                   
            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PopedomAndRole_Insert", "设置角色所对应的权限", objKeys);
        }
        /// <summary>
        /// 删除角色对应的权限
        /// </summary>
        /// <param name="strRoleId">角色ID</param>
        /// <returns>影响行数</returns>
        public int DeletePopedomAndRoleInFo(string strRoleId, System.Data.Common.DbTransaction dbTransaction)
        {
            // Here the IDs are converted with _c.ToInt, and chain ID comes before rent ID, unlike
            // the query, which passes rent ID before chain ID.
            object[] objKeys = { null, _c.ToInt(strRoleId), _c.ToInt(LoginHelper.ChainId), _c.ToInt(LoginHelper.RentID) };
            
            string operateLog = "   操作时间：" + DateTime.Now + "。";
                   operateLog += "操作者ID：" + LoginHelper.UserId + "。";
                   operateLog += "(删除角色所对应的权限)角色ID：" + strRoleId + "。";

            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PopedomAndRole_Delete", "", objKeys);
        }
        /// <summary>
        /// 获取角色对应的权限方法
        /// </summary>
        /// <param name="strRoleID">角色ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetPopedomAndRoleByRoleId(string strRoleID)
        {
            // Uses relationship flag 1 and an empty log prefix.
            return GetPopedomAndRoleInFo(strRoleID, 1, "");
        }
        /// <summary>
        /// 获取角色对应的权限
        /// </summary>
        /// <param name="strRoleID">角色ID</param>
        /// <param name="intFlag">角色和权限对应关系</param>
        /// <param name="strOperateLog">日志</param>
        /// <returns>DataTable</returns>
        public DataTable GetPopedomAndRoleInFo(string strRoleID, int intFlag, string strOperateLog)
        {
            object[] objKeys = { null, strRoleID, intFlag, LoginHelper.RentID, LoginHelper.ChainId };

            string operateLog = "   操作时间：" + DateTime.Now + "。";
                   operateLog += "操作者ID：" + LoginHelper.UserId + "。";
                   operateLog += "(获取角色所对应的权限)角色ID：" + strRoleID + "。";

            // The caller's log text is placed before the generated one, and only the first table
            // of the returned data set is handed back.
            return oracleDataAccess.ExecuteDataSet("up_RoleAndPopedom_GetInFo", strOperateLog + operateLog, objKeys).Tables[0];
        }
    }
}
