/*
 * Runs a service-process workflow in three regions: planning, approval and execution. Add and edit
 * methods copy a CRM_ServiceProcessEntity into an array by index, together with the LoginHelper
 * tenant, chain and user. The edit forms put the record id first, which shifts every later slot by
 * one. State-change methods pass a record id and a new state, mostly with the current user's id
 * and a name from a new BLLUser. Log methods read only remarks and mid from the entity. Listings
 * go through DataHandleHelper with a sort the caller chooses.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
 
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;


namespace Zenberex.VCS_SAAS.BLL.CRM
{
    public class BLLShareContract
    {
        
        /// <summary>
        /// Oracle数据库操作类实例
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        #region 策划

        /// <summary>
        /// 删除
        /// </summary>
        public string delete(string id)
        {
            // The id goes into slot 1 as the raw string, without the _c.ToInt that the
            // state-change methods apply.
            object[] paraValue = new object[2];
            paraValue[1] = id;
            string strNowTime = "操作时间：";
            // The time follows its label with no separator, and the whole piece follows the user
            // id directly. For user 7 deleting "15", the log reads 区：'15'的信息。删除人ID：7操作时间： followed
            // by the time.
            strNowTime = strNowTime +System.DateTime.Now ;
            string result = oracleDataAccess.ExecuteNonQuery("up_ServerProcess_Delete", "区：'" + id + "'的信息。删除人ID：" + LoginHelper.UserId + strNowTime, "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="RowCount">记录数量（传址）</param>
        public DataTable GetServiceProcessInFo(ref string RowCount, int pageIndex, string StrWhere, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // The sort field and direction come straight from the caller and are passed on as
            // given.
            dtbl = iDataHandle.GetDataObject("v_getServerProcessinfo", ref iPageCount, pageIndex, StrWhere, SortField, SortDirectory, "浏览假删除字典表信息");
            RowCount = iPageCount.ToString();
            return dtbl;
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="ID">ID</param>
        public DataTable GetShareContractView(string ID)
        {
            object[] paraValue = new object[2];
            // The ID string is passed unconverted with an empty log text, and only the first
            // result table is returned.
            paraValue[1] = ID;
            DataTable dtbl = new DataTable();
            //存储过程的名称
            dtbl = oracleDataAccess.ExecuteDataSet("up_serverprocess_view", "", paraValue).Tables[0];
            return dtbl;
        }

        /// <summary>
        /// 添加合同字典
        /// </summary>
        /// <param name="objServerProcess">合同字典实体类</param>
        public string AddContractInFo(CRM_ServiceProcessEntity objServerProcess)
        {
            object[] paraValue = new object[12];
            // Entity fields fill slots 1 to 7. Tenant and chain follow through _c.ToInt, then the
            // user id as LoginHelper holds it, with areaid last in slot 11.
            paraValue[1] = objServerProcess.customerid;
            paraValue[2] = objServerProcess.customername;
            paraValue[3] = objServerProcess.applicant;
            paraValue[4] = objServerProcess.explain;
            paraValue[5] = objServerProcess.content;
            paraValue[6] = objServerProcess.applicanttime;
            paraValue[7] = objServerProcess.relevantcustomername;
            paraValue[8] = _c.ToInt(LoginHelper.RentID);
            paraValue[9] = _c.ToInt(LoginHelper.ChainId);
            paraValue[10] = LoginHelper.UserId;
            paraValue[11] = objServerProcess.areaid;
            string result = oracleDataAccess.ExecuteNonQuery("up_ServerProcess_Insert", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 修改合同字典
        /// </summary>
        /// <param name="objServerProcess">合同字典实体类</param>
        public string EditContractInFo(CRM_ServiceProcessEntity objServerProcess)
        {
            object[] paraValue = new object[13];
            // Holds the same fields as AddContractInFo but puts id first, so every later value
            // sits one slot higher. For example, customerid moves from 1 to 2 and areaid from 11
            // to 12, which is why this array has 13 entries.
            paraValue[1] = objServerProcess.id;
            paraValue[2] = objServerProcess.customerid;
            paraValue[3] = objServerProcess.customername;
            paraValue[4] = objServerProcess.applicant;
            paraValue[5] = objServerProcess.explain;
            paraValue[6] = objServerProcess.content;
            paraValue[7] = objServerProcess.applicanttime;
            paraValue[8] = objServerProcess.relevantcustomername;
            paraValue[9] = _c.ToInt(LoginHelper.RentID);
            paraValue[10] = _c.ToInt(LoginHelper.ChainId);
            paraValue[11] = LoginHelper.UserId;
            paraValue[12] = objServerProcess.areaid;
            string result = oracleDataAccess.ExecuteNonQuery("up_ServerProcess_Edit", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        

        /// <summary>
        /// 更改状态
        /// </summary>
        public string UpdataState(int state, string id)
        {
            object[] paraValue = new object[7];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(id);
            paraValue[4] = state;
            paraValue[5] = _c.ToInt(LoginHelper.UserId);
            // A new BLLUser is created on every call to fetch the current user's name, which is
            // stored beside the user id.
            paraValue[6] = new BLL.Common.BLLUser().GetUserName();
            // Only tenant, chain, record id, state and the operator are sent; no other record data
            // goes through this call.
            string result = oracleDataAccess.ExecuteNonQuery("app_Serverprocesview_check", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 添加审批日志
        /// </summary>
        /// <param name="ServiceProcessEntity">实体</param>
        public string AddExaminLog(CRM_ServiceProcessEntity ServiceProcessEntity)
        {
            object[] paraValue = new object[7];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(LoginHelper.UserId);
            paraValue[4] = new BLL.Common.BLLUser().GetUserName();

            // Only remarks and mid are read from the entity; its other fields are ignored here.
            paraValue[5] = ServiceProcessEntity.remarks;
            paraValue[6] = ServiceProcessEntity.mid;
            string result = oracleDataAccess.ExecuteNonQuery("up_ExaminLog_Insert", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 得到审批日志数据
        /// </summary>
        /// <param name="RowCount">记录数量（传址）</param>
        public DataTable GetShareContractLogInFo(ref string RowCount, int pageIndex, string StrWhere, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // Uses the same log label as GetServiceProcessInFo, so that text alone cannot tell the
            // two listings apart in the log.
            dtbl = iDataHandle.GetDataObject("v_GetserverprocessLog", ref iPageCount, pageIndex, StrWhere, SortField, SortDirectory, "浏览假删除字典表信息");
            RowCount = iPageCount.ToString();
            return dtbl;
        }

        #endregion


        #region 审批

        /// <summary>
        /// 添加合同字典
        /// </summary>
        /// <param name="objServerProcess">合同字典实体类</param>
        public string AddPreservationInFo(CRM_ServiceProcessEntity objServerProcess)
        {
            // Same slot layout as AddContractInFo; only the procedure name differs.
            object[] paraValue = new object[12];
            paraValue[1] = objServerProcess.customerid;
            paraValue[2] = objServerProcess.customername;
            paraValue[3] = objServerProcess.applicant;
            paraValue[4] = objServerProcess.explain;
            paraValue[5] = objServerProcess.content;
            paraValue[6] = objServerProcess.applicanttime;
            paraValue[7] = objServerProcess.relevantcustomername;
            paraValue[8] = _c.ToInt(LoginHelper.RentID);
            paraValue[9] = _c.ToInt(LoginHelper.ChainId);
            paraValue[10] = LoginHelper.UserId;
            paraValue[11] = objServerProcess.areaid;
            string result = oracleDataAccess.ExecuteNonQuery("up_Preservation_Insert", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 修改合同字典
        /// </summary>
        /// <param name="objServerProcess">合同字典实体类</param>
        public string EditPreservationInFo(CRM_ServiceProcessEntity objServerProcess)
        {
            // Same 13-slot layout as EditContractInFo, with id first; only the procedure name
            // differs.
            object[] paraValue = new object[13];
            paraValue[1] = objServerProcess.id;
            paraValue[2] = objServerProcess.customerid;
            paraValue[3] = objServerProcess.customername;
            paraValue[4] = objServerProcess.applicant;
            paraValue[5] = objServerProcess.explain;
            paraValue[6] = objServerProcess.content;
            paraValue[7] = objServerProcess.applicanttime;
            paraValue[8] = objServerProcess.relevantcustomername;
            paraValue[9] = _c.ToInt(LoginHelper.RentID);
            paraValue[10] = _c.ToInt(LoginHelper.ChainId);
            paraValue[11] = LoginHelper.UserId;
            paraValue[12] = objServerProcess.areaid;
            string result = oracleDataAccess.ExecuteNonQuery("up_Preservation_Edit", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 审批
        /// </summary>
        public string UpdataExamin(int state, string id, string CheckUserID, string relevantcustomername)
        {
            object[] paraValue = new object[7];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(id);
            paraValue[4] = state;
            // Unlike UpdataState, the checker's id comes from the caller rather than LoginHelper,
            // and slot 6 carries relevantcustomername instead of the current user's name.
            paraValue[5] = _c.ToInt(CheckUserID);
            paraValue[6] = relevantcustomername;
            string result = oracleDataAccess.ExecuteNonQuery("app_Examinview_check", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 审批过-添加日志
        /// </summary>
        /// <param name="ServiceProcessEntity">实体</param>
        public string AddThroughLog(CRM_ServiceProcessEntity ServiceProcessEntity)
        {
            // Same slot order as AddExaminLog and AddNotThroughLog; the three differ only in the
            // procedure they call.
            object[] paraValue = new object[7];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(LoginHelper.UserId);
            paraValue[4] = new BLL.Common.BLLUser().GetUserName();
            paraValue[5] = ServiceProcessEntity.remarks;
            paraValue[6] = ServiceProcessEntity.mid;
            string result = oracleDataAccess.ExecuteNonQuery("up_ThroughLog_Insert", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 审批未过-添加日志
        /// </summary>
        /// <param name="ServiceProcessEntity">实体</param>
        public string AddNotThroughLog(CRM_ServiceProcessEntity ServiceProcessEntity)
        {
            object[] paraValue = new object[7];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(LoginHelper.UserId);
            paraValue[4] = new BLL.Common.BLLUser().GetUserName();
            paraValue[5] = ServiceProcessEntity.remarks;
            paraValue[6] = ServiceProcessEntity.mid;
            string result = oracleDataAccess.ExecuteNonQuery("up_NotThroughLog_Insert", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 转派
        /// </summary>
        public string UpdataThrough(int state, string id,string DdlRoute)
        {
            object[] paraValue = new object[8];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(id);
            paraValue[4] = state;
            paraValue[5] = _c.ToInt(LoginHelper.UserId);
            paraValue[6] = new BLL.Common.BLLUser().GetUserName();
            // Extends the UpdataState layout to 8 slots by appending DdlRoute last.
            paraValue[7] = DdlRoute;
            string result = oracleDataAccess.ExecuteNonQuery("app_Through_check", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }
        #endregion


        #region 执行

        /// <summary>
        /// 执行状态
        /// </summary>
        public string UpdataComplete(int state, string id,string Implementationcontent)
        {
            object[] paraValue = new object[8];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(id);
            paraValue[4] = state;
            paraValue[5] = _c.ToInt(LoginHelper.UserId);
            paraValue[6] = new BLL.Common.BLLUser().GetUserName();
            // Same 8-slot shape as UpdataThrough, with the execution text in the final slot.
            paraValue[7] = Implementationcontent;
            string result = oracleDataAccess.ExecuteNonQuery("app_Completeview_check", "保存信息", "rMessage", paraValue).ToString();
            return result;
        }

        #endregion

        
    }
}
