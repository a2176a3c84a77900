/*
 * Manages scheduled jobs. AddJobSchedule and AddJobUser register a job and its users, and GetSql
 * fetches what a job runs. UpdateJobInFo and UpdateJobInFoOnFail record the outcome by writing
 * state 1 or 2 straight into xt_jobinfo, the same table that GetJobDataInFo pages through. Other
 * methods read schedule and page settings, bind a report dropdown, and save or delete settings
 * through stored procedures. AddJobSchedule, ADDInSertJobScheduleInFo and DeleteJobInFo append the
 * current time and LoginHelper's user ID to the description text sent with the call.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using XFrame;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Job
{
    /// <summary>
    /// 作业及调度业务处理类
    /// </summary>
    public class BLLJobSchedule
    {
        /// <summary>
        /// Shared by every stored-procedure and raw-SQL call in this class; the paged queries use
        /// DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 往作业信息表插入数据
        /// </summary>
        public string AddJobSchedule(string moduleID, string sqlWhere, string name, string Remark, string ProduceName,DateTime StartTime, DateTime EndTime, string Date, string Flag, string strUserName, string strSqlWhere1, string strSqlWhere2, string strConfigureID, string strConditionRemark)
        {
            // There are eighteen slots, with slot 0 left null. The order from slot 1 must match
            // up_SysJob_Insert's parameters. Rent, chain and creator IDs come from LoginHelper.
            object[] oParams = new object[18];
            oParams[1] = moduleID;
            oParams[2] = LoginHelper.RentID;
            oParams[3] = LoginHelper.ChainId;
            oParams[4] = sqlWhere;
            oParams[5] = name;
            oParams[6] = Remark;
            oParams[7] = ProduceName;
            oParams[8] = StartTime;
            oParams[9] = EndTime;
            // When Flag is "1", the run time is set to one minute from now: a call at 10:00 stores
            // 10:01, formatted by Convert.ToString in the current culture. Any other Flag sends
            // Date unchanged.
            oParams[10] = Flag == "1"?Convert.ToString(DateTime.Now.AddMinutes(1)):Date;
            oParams[11] = LoginHelper.UserId;
            oParams[12] = Flag;
            oParams[13] = strUserName;
            oParams[14] = strSqlWhere1;
            oParams[15] = strSqlWhere2;
            oParams[16] = strConfigureID;
            oParams[17] = strConditionRemark;
            

            // The time and user ID are appended to the description, each ending with "。", so the
            // log shows who made the change and when.
            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now+"。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            object strResult = oracleDataAccess.ExecuteNonQuery("up_SysJob_Insert", "添加任务设置信息" + strOperateLog, "rmessage", oParams);
            return strResult.ToString();

        }

        /// <summary>
        /// 添加作业与用户关系
        /// </summary>
        public string AddJobUser(string strMid, string strUserID)
        {
            object[] oParams = new object[3];
            oParams[1] = strMid;
            oParams[2] = strUserID;
            // Uses the overload with no description or output name; the result is converted to
            // text with ToString.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_SysJobUser_Insert", oParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 获取要执行的脚本信息
        /// </summary>
        public DataSet GetSql(string strJobID)
        {
            object[] oParams = new object[2];
            oParams[1] = strJobID;
            DataSet dataSet = new DataSet();
            // Passes an empty description and returns the whole DataSet, so the caller picks the
            // table that holds the script.
            dataSet = oracleDataAccess.ExecuteDataSet("up_SystemJob_Exec", "", oParams);
            return dataSet;
        }

        /// <summary>
        /// 将作业信息更新为执行成功
        /// </summary>
        public void UpdateJobInFo(string strJobID,string strBeginDate, string strDate, string strFileName)
        {
            // Builds SQL text directly instead of calling a procedure. It sets state 1 with the
            // success message, and fills FileName and costTime from strFileName and strDate. Each
            // value passes through EscapeSqlLiteral before it is placed between single quotes.
            string sql = "update xt_jobinfo xj set xj.state= 1,xj.message = '执行成功'," +
                "FileName='" + EscapeSqlLiteral(strFileName) + "' ,costTime='" + EscapeSqlLiteral(strDate) + "'"+
                "    where xj.id = '" + EscapeSqlLiteral(strJobID) + "'";
            oracleDataAccess.ExecuteNonQuery(sql);
        }
        public void UpdateJobInFoOnFail(string strJobID, string strBeginDate, string strDate, string strFileName)
        {
            // The same statement as UpdateJobInFo, but with state 2 and the failure message.
            // Column names in the two methods must stay in step.
            string sql = "update xt_jobinfo xj set xj.state= 2,xj.message = '执行失败'," +
                "FileName='" + EscapeSqlLiteral(strFileName) + "' ,costTime='" + EscapeSqlLiteral(strDate) + "'" +
                "    where xj.id = '" + EscapeSqlLiteral(strJobID) + "'";
            oracleDataAccess.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, e.g. it's
        /// becomes it''s. A null value becomes an empty string, which stores '' in that column.
        /// </summary>
        private static string EscapeSqlLiteral(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取任务调度表信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetJobScheduleInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {

            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = pageDataHandle.GetDataObject("v_JobSchedule_reportlist", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取调度报表信息", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        public void GetScheduleInFo(ref DropDownList DdlReportName)
        {
            DataTable dt = new DataTable();
            // Flag "1" selects the schedule rows that fill the list.
            dt = GetdtScheduleInFo("1");
            DdlReportName.DataSource = dt;
            DdlReportName.DataTextField = "reportname";
            DdlReportName.DataValueField = "reportid";
            DdlReportName.DataBind();
            // The blank item with value "0" is inserted after DataBind. Binding replaces the Items
            // collection by default, so an item added before DataBind would be lost.
            DdlReportName.Items.Insert(0, new ListItem("", "0"));

        }

        /// <summary>
        /// 获取任务调度表信息
        /// </summary>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetdtScheduleInFo(string intFlag)
        {
            object[] oParams = new object[2];
            oParams[1] = intFlag;
            DataTable dt = new DataTable();
            // Sends an empty description; only the first returned table is used.
            dt = oracleDataAccess.ExecuteDataSet("up_JobSchedule_GetInFo", "", oParams).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取调度表字段信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetjobfieldInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {

            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The same paging flow as GetJobScheduleInFo, run over the field view; PageCount
            // receives the total record count.
            dt = pageDataHandle.GetDataObject("v_jobfield_reportlist", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取调度报表信息", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 获取任务调度表信息
        /// </summary>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetdtJobScheduleInFo(string MODULEID)
        {
            object[] oParams = new object[2];
            oParams[1] = MODULEID;
            DataTable dt = new DataTable();
            dt = oracleDataAccess.ExecuteDataSet("up_JobSchedule_select", "", oParams).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取调度页面设置表
        /// </summary>
        public DataTable GetdtJobPageInFo(string MODULEID)
        {
            object[] oParams = new object[2];
            oParams[1] = MODULEID;
            DataTable dt = new DataTable();
            dt = oracleDataAccess.ExecuteDataSet("up_JobSetInFo_GetInFo", "", oParams).Tables[0];
            return dt;
        }

        /// <summary>
        /// 获取作业信息表信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetJobDataInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {

            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Pages the XT_JOBINFO table directly, so rows updated by UpdateJobInFo and
            // UpdateJobInFoOnFail appear here with state 1 or 2.
            dt = pageDataHandle.GetDataObject("XT_JOBINFO", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取作业信息表信息", pageSize);
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 往调度报表里插入信息
        /// </summary>
        public string ADDInSertJobScheduleInFo(string MODULEID, string fields, string datafield, string pagename)
        {
            object[] oParams = new object[5];
            oParams[1] = MODULEID;
            oParams[2] = fields;
            oParams[3] = datafield;
            oParams[4] = pagename;

            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Calls up_JobSchedule_update with module, fields, data field and page name, in that
            // order.
            object strResult = oracleDataAccess.ExecuteNonQuery("up_JobSchedule_update", "插入调度报表信息" + strOperateLog, "rmessage", oParams);
            return strResult.ToString();
        }


        /// <summary>
        /// 删除作业信息
        /// </summary>
        public string DeleteJobInFo(string strID,string strFlag)
        {
            object[] oParams = new object[3];
            oParams[1] = strID;
            // strFlag is passed to up_SysJob_Delete together with the ID; this class does not
            // interpret it.
            oParams[2] = strFlag;
            string strOperateLog = "   操作时间：";
            strOperateLog += System.DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            object strResult = oracleDataAccess.ExecuteNonQuery("up_SysJob_Delete", "删除作业信息" + strOperateLog, "rmessage", oParams);
            return strResult.ToString();

        }
        #region 接口层调用

        /// <summary>
        /// 查询作业信息表信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetJobInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // No page size is passed here, unlike the other paged methods in this class.
            dt = pageDataHandle.GetDataObject("v_getJobInfo", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询作业信息");
            PageCount = totalRecordCount.ToString();
            return dt;
        }
        #endregion
    }
}
