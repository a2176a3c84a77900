/*
 * Wraps repair dispatch records in a thin business layer. Paged lists go through
 * IPageDataHandle.GetDataObject against the views v_GetRepairArrageInfo and v_getrepairinfo.
 * Lookups, inserts, edits and deletes call Oracle stored procedures through the single
 * OracleDataAccess field. Each procedure call builds a positional object array whose first slot is
 * either an empty string or the name "rMessage", and the writes pass that same name to
 * ExecuteNonQuery and return its result as a string. Write calls add the current time and
 * LoginHelper.UserId to their log text.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修派工信息处理BLL
    /// </summary>
	public class BLLRepairArrage
    {
        /// <summary>
        /// Created once per instance and used by every stored-procedure call in this class; the
        /// paged list methods do not use it and create their own DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取维修派工信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairArrageInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // PageCount receives whatever count GetDataObject writes into recordCount, as text, so
            // it is a row count and not a page count; if the call leaves recordCount untouched,
            // the caller gets "0".
            int recordCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // SortField and SortDirectory are handed to GetDataObject unchanged, as is
            // strWhereCondition. This method adds no RentID or ChainId filter of its own, unlike
            // the procedure-based lookups below.
            dt = dataHandle.GetDataObject("v_GetRepairArrageInfo", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询维修项目信息", pageSize);
            PageCount = recordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取维修派工单查询耗材信息
        /// </summary>
        /// <param name="intID"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetRepairArrageInfo(int intID, string strOperateLog, int intFlag)
        {
            // The array is positional: an empty first slot, the record id, the logged-in RentID
            // and ChainId after XFrame.Util._c.ToInt, then intFlag as given. Reordering the slots
            // changes what up_repairarrage_GetInFo receives.
            object[] objArrPara ={
                                    "",
                                    intID,
                                    XFrame.Util._c.ToInt(LoginHelper.RentID),
                                    XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                    intFlag                                     
                                 };
            // Only the first table of the returned DataSet is given back, and the caller's
            // strOperateLog is used as the log text as is, with no time or user appended.
            return oracleDataAccess.ExecuteDataSet("up_repairarrage_GetInFo", strOperateLog, objArrPara).Tables[0];
        }

        /// <summary>
        /// 添加维修派工从表明细信息
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string AddRepairArrageInfo(SER_REPAIRARRAGEEntity objEntity)
        {
            // The slot order must match up_repairarrage_Insert: the output name, the tenant ids,
            // then the entity fields ending with MID and FAMT. No ID is sent, and MID appears only
            // in this insert, not in either edit.
            object[] objArrPara ={
                                    "rMessage",
                                    XFrame.Util._c.ToInt(LoginHelper.RentID),
                                    XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                    objEntity.PROJECTCODE,
                                    objEntity.PROJECTNAME,
                                    objEntity.PROJECTID,
                                    objEntity.WORKTYPEID,
                                    objEntity.BALANCETYPEID,
                                    objEntity.FLAGID,
                                    objEntity.WORKTIME,
                                    objEntity.WORKPRICE,
                                    objEntity.AMT,
                                    objEntity.EMPID,
                                    objEntity.EMPNAME,
                                    objEntity.ORGANIZEID,
                                    objEntity.REPAIRMANID,
                                    objEntity.REPAIRMANNAME,
                                    objEntity.MID,
                                    objEntity.FAMT
                                 };
            // The log suffix is built from the local time and LoginHelper.UserId at the moment of
            // the call and is appended to the fixed action text passed below.
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // ExecuteNonQuery receives the procedure name, the log text, the name "rMessage" that
            // also fills the array's first slot, and the values. Its return value is converted to
            // a string and passed back unchanged.
            string result = oracleDataAccess.ExecuteNonQuery("up_repairarrage_Insert", "添加维修派工信息" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 编辑维修工时表信息
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditRepairArrageInfo(SER_REPAIRARRAGEEntity objEntity)
        {
            // The detail edit identifies the row by objEntity.ID and sends no RentID or ChainId.
            // Its field list is the insert's without MID, so a field added to one array must be
            // placed to match each procedure separately.
            object[] objArrPara ={
                                    "rMessage",
                                    objEntity.ID,
                                    objEntity.PROJECTCODE,
                                    objEntity.PROJECTNAME,
                                    objEntity.PROJECTID,
                                    objEntity.WORKTYPEID,
                                    objEntity.BALANCETYPEID,
                                    objEntity.FLAGID,
                                    objEntity.WORKTIME,
                                    objEntity.WORKPRICE,
                                    objEntity.AMT,
                                    objEntity.EMPID,
                                    objEntity.EMPNAME,
                                    objEntity.ORGANIZEID,
                                    objEntity.REPAIRMANID,
                                    objEntity.REPAIRMANNAME,
                                    objEntity.FAMT
                                 };
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // The log text reuses the action description of the main-record edit, so entries from
            // this method and EditRepairArrageMainInfo differ only in the procedure called.
            string result = oracleDataAccess.ExecuteNonQuery("up_repairarrage_Edit", "编辑维修派工信息" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 编辑维修委派单信息
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditRepairArrageMainInfo(SER_REPAIRARRAGEEntity objEntity)
        {
            // Keyed by ID, the main-record edit sends only STATE, BEGINDATE, ENDDATE, ORGANIZEID,
            // REPAIRMANID, REPAIRMANNAME and REMARK. The work-item fields on the same entity are
            // ignored here.
            object[] objArrPara ={
                                    "rMessage",
                                    objEntity.ID,
                                    objEntity.STATE,
                                    objEntity.BEGINDATE,
                                    objEntity.ENDDATE,
                                    objEntity.ORGANIZEID,
                                    objEntity.REPAIRMANID,
                                    objEntity.REPAIRMANNAME,
                                    objEntity.REMARK
                                 };
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // Calls up_repairarrageByID_Edit, which is distinct from the up_repairarrage_Edit
            // procedure used by EditRepairArrageInfo.
            string result = oracleDataAccess.ExecuteNonQuery("up_repairarrageByID_Edit", "编辑维修派工信息" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 删除维修派工信息
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public string DeleteRepairArrageInf(int intID)
        {
            // The delete sends only the output name and the id. For example, intID 42 produces log
            // text containing '42' in quotes, followed by the time and operator suffix.
            object[] objArrPara ={
                                    "rMessage",
                                    intID
                                 };
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string result = oracleDataAccess.ExecuteNonQuery("up_repairarrage_Delete", "删除维修派工ID为'" + intID + "'的信息" + strOperateLog, "rMessage", objArrPara).ToString();

            return result;
        }

        /// <summary>
        /// 获取维修派工单查询明细
        /// </summary>
        /// <param name="intID"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intTypeID"></param>
        /// <returns></returns>
        public DataTable GetProjectdetailByMid(int intID, string strOperateLog, int intTypeID)
        {
            // The slot order differs from GetRepairArrageInfo: here intTypeID comes right after
            // intID and the tenant ids come last.
            object[] objArrPara ={
                                    "",
                                    intID,
                                    intTypeID,
                                    XFrame.Util._c.ToInt(LoginHelper.RentID),
                                    XFrame.Util._c.ToInt(LoginHelper.ChainId)
                                 };
            // Returns only the first result table; strOperateLog is passed through unchanged.
            return oracleDataAccess.ExecuteDataSet("up_ProjectdetailByMid_GetInFo", strOperateLog, objArrPara).Tables[0];
        }

        /// <summary>
        /// 获取维修单项目列表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // Follows the same paging pattern as the first GetRepairArrageInfo overload, but
            // against v_getrepairinfo. PageCount again carries the count written by GetDataObject,
            // as text.
            int recordCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = dataHandle.GetDataObject("v_getrepairinfo", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取维修单列表信息", pageSize);
            PageCount = recordCount.ToString();
            return dt;
        }
    }
}
