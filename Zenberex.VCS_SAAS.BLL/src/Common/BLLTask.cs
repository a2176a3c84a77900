/*
 * Reads, adds, edits and deletes system task records through up_Task_* stored procedures, and
 * fills a drop-down list with task names. Each writer builds a positional array with slot 0 unset,
 * adds an operator log of the time and user id, and returns the ExecuteNonQuery result as a
 * string. BindsDropDownList gets its rows from GetTaskInFo, called with id 0 and flag 1.
 */
using System;
using XFrame.Data;
using XFrame.Logging;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 系统任务信息
    /// </summary>
    public class BLLTask
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取系统任务信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetTaskInFo(int id, string strOperateLog, int flag)
        {
            // id and flag go in slots 1 and 2. Tables[0] expects the procedure to return at least
            // one result set; if it returns none, the indexing throws.
            object[] objTemp = new object[3];
            objTemp[1] = id;
            objTemp[2] = flag;
            return oracleDataAccess.ExecuteDataSet("up_Task_GetInFo", strOperateLog, objTemp).Tables[0];
        }

        /// <summary>
        /// 新增系统任务
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string AddTaskInfo(XT_TASKEntity objEntity)
        {
            // Only the name and PRODUCENAME come from the entity. The creator is the session user
            // id in slot 3.
            object[] objTemp = new object[4];
            objTemp[1] = objEntity.NAME;
            objTemp[2] = objEntity.PRODUCENAME;
            objTemp[3] = LoginHelper.UserId;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "";
            //返回值
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Task_Insert", "添加系统任务信息" + strOperateLog, objTemp).ToString();
            return strResult;
        }
        /// <summary>
        /// 修改系统任务
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditTaskInfo(XT_TASKEntity objEntity)
        {
            // The task id leads in slot 1. No session user is sent to the procedure, so the
            // operator appears only in the log text.
            object[] objTemp = new object[4];
            objTemp[1] = objEntity.ID;
            objTemp[2] = objEntity.NAME;
            objTemp[3] = objEntity.PRODUCENAME;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "";
            //返回值
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Task_Edit", "修改系统任务ID为'" + objEntity.ID + "'的信息" + strOperateLog, objTemp).ToString();
            return strResult;
        }
        /// <summary>
        /// 删除系统任务
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteTaskInfo(int id)
        {
            object[] objTemp = new object[2];
            objTemp[1] = id;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "";
            //返回值
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Task_Delete", "删除系统任务ID为'" + id + "'的信息" + strOperateLog, objTemp).ToString();
            return strResult;
        }

        /// <summary>
        /// 绑定DropDownList控件
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Id 0 with flag 1 is the combination used here to fetch the list, with an empty log
            // string.
            dt = GetTaskInFo(0, "", 1);
            ddl.DataSource = dt;
            ddl.DataTextField = "NAME";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // This must come after DataBind, because binding replaces the existing items unless
            // AppendDataBoundItems is set. The blank entry with value "0" sits at the top as the
            // no-choice option.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

       
    }
}
