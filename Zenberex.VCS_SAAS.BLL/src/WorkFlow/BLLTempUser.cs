/*
 * Maintains workflow user authorizations, which tie a user and role to a flow node with a type id,
 * through the UP_TempUser procedures and the v_GetTempUserInfo source. The paged list goes through
 * DataHandleHelper. Add and delete send the same positional values, with the login's rent and
 * chain ids, and return the rmessage value as a string. The lookup returns the first table for an
 * id and flag.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    public class BLLTempUser
    {
        /// <summary>
        /// One data-access instance per BLL object, shared by all calls below.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 得到工作流程授权－－设置用户的列表
        /// <summary>
        /// 得到工作流程授权－－设置用户的列表
        /// </summary>
        /// <returns></returns>

        public DataTable GetTempUserInfo(
            ref string PageCount,int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            // recordCount receives the total through ref and goes back to the caller as text in
            // PageCount.
            int recordCount = 0;
            IPageDataHandle pageHandler = new DataHandleHelper();
            // This empty table is replaced by the GetDataObject result below.
            DataTable dt = new DataTable();

            dt = pageHandler.GetDataObject("v_GetTempUserInfo", ref recordCount,
                             PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = recordCount.ToString();
            return dt; 
        }

        /// <summary>
        /// 添加工作流基础表--用户
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddTempUserInfo(WF_TEMPUSEREntity obj)
        {
            // Values in order: rent, chain, user, role, flow, node, type; DeleteTempUserInfo sends
            // the same order.
            object[] objArray ={null,
                Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId),
                obj.USERID,
                obj.ROLEID,
                obj.FLOWID,
                obj.NODEID,     
                obj.TYPEID};
            // The time and operator id are appended directly after the description in the log
            // text.
            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;

            string strBackVal = oracleDataAccess.ExecuteNonQuery
                                 ("UP_TempUser_INSERT", "添加工作流基础表--用户" + strOperateLog, "rmessage", objArray) + "";
            return strBackVal;
        }
        #endregion 得到工作流程授权－－设置用户的列表


        #region 删除工作流基础表－－用户
        /// <summary>
        /// 删除工作流基础表－－用户
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string DeleteTempUserInfo(WF_TEMPUSEREntity obj)
        {
            // Delete sends the same seven values as AddTempUserInfo rather than a single id, so
            // the caller must fill every one of these entity fields.
            object[] objArray ={null,
                Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId),
                obj.USERID,
                obj.ROLEID,
                obj.FLOWID,
                obj.NODEID,     
                obj.TYPEID};
            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string strBackVal = oracleDataAccess.ExecuteNonQuery
                                 ("UP_TempUser_Delete", "删除工作流基础表--用户" + strOperateLog, "rmessage", objArray) + "";
            return strBackVal;
        }
        #endregion 删除工作流基础表－－用户


        #region 根据ID和标志位得到临时用户表基本信息
        /// <summary>
        /// 根据ID和标志位得到临时用户表基本信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetTempUserInfoByID(string strID, int intFlag)
        {
            object[] objArray ={null,strID,intFlag};
            // Uses the ExecuteDataSet overload without log text; strID and intFlag are forwarded
            // as given.
            DataTable dt = oracleDataAccess.ExecuteDataSet("Up_TempUser_GETINFO", objArray).Tables[0];
            return dt;
        }
        #endregion 根据ID和标志位得到临时用户表基本信息
    }
}
