/*
 * Reads, adds, edits and deletes scheduled task settings through stored procedures on a
 * per-instance OracleDataAccess, and pages the task log through the paging helper. Each write
 * builds an audit text from the current time and the logged-in user id, passes it with the call,
 * and returns the procedure's result as a string.
 */
using System;
using System.Data;

using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLJob
    {
        #region 成员变量

        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 构造函数

        #endregion

        #region 方法

        #region 查询任务设置
        /// <summary>
        /// 查询任务设置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetJobInFo(int id, string strOperateLog, int flag)
        {
            // The caller supplies the log text and the flag. Tables[0] assumes at least one result
            // set comes back.
            Object[] objs = new Object[]{
	          null ,
              id,
              flag
	        };
            return oracleDataAccess.ExecuteDataSet("up_Job_GetInFo", strOperateLog, objs).Tables[0];
        }
        #endregion

        #region 添加任务设置
        public string AddJobInfo(XT_JOBEntity objEntity)
        {
            // RENTID and CHAINID are read from the entity, not from the login session, so the
            // caller decides which scope the task belongs to.
            Object[] objs = new Object[]{
	          null ,
	          objEntity.TASKID ,
	          objEntity.RENTID ,
	          objEntity.CHAINID ,
	          objEntity.PARAMETERS ,
	          objEntity.TYPEID   
	        };
            // Builds the audit suffix, for example "   操作时间：<now>操作者ID：15" for user 15, which is
            // appended to the operation label.
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            string reslut = oracleDataAccess.ExecuteNonQuery("up_Job_Insert", "添加任务设置信息" + strLog, objs).ToString();
            return reslut;
        }
        #endregion

        #region 修改任务设置
        /// <summary>
        /// 修改任务设置
        /// </summary>
        /// <returns>执行结果</returns>
        public string EditJobInfo(XT_JOBEntity objEntity)
        {
            // Same sequence as AddJobInfo, with the record ID inserted right after the leading
            // null.
            Object[] objs = new Object[]{
	          null ,
              objEntity.ID ,
              objEntity.TASKID ,
              objEntity.RENTID ,
              objEntity.CHAINID ,
              objEntity.PARAMETERS ,
              objEntity.TYPEID 
	        };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            string reslut = oracleDataAccess.ExecuteNonQuery("up_Job_Edit", "修改任务设置ID为'" + objEntity.ID + "'的信息" + strLog, objs).ToString();
            return reslut;
        }
        #endregion

        #region 删除任务设置
        /// <summary>
        /// 删除任务设置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteJobInfo(int id)
        {
            Object[] objs = new Object[]{
	          null ,
			  id	        
	        };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;

            // The log embeds the id in quotes: id 7 yields "删除任务设置ID为'7'的信息" followed by the audit
            // suffix.
            string reslut = oracleDataAccess.ExecuteNonQuery("up_Job_Delete", "删除任务设置ID为'" + id + "'的信息" + strLog, objs).ToString();
            return reslut;
        }
        public DataTable GetJobLogInFo(ref string PageCount, int PageIndex,
            string strWhereCondition, string SortField, string SortDirectory)
        {

            int RecordCount = 0;
            IPageDataHandle pagehandle = new DataHandleHelper();

            DataTable _dt = new DataTable();
            // The page size is fixed at 14, and empty sort and log arguments are given to the
            // helper. PageCount receives the total record count as text.
            _dt = pagehandle.GetDataObject("v_getjobloginfo", ref RecordCount, PageIndex, strWhereCondition, "", "", "", 14);
            PageCount = RecordCount.ToString();
            return _dt;
        }
        #endregion
        #endregion
    }
}
