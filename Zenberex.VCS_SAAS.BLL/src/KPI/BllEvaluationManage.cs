/*
 * Manages KPI assessment projects and the employees assigned to them. Paged lists come from
 * v_getkpicheckinfo and v_EvaluationManageNogradeInfo through DataHandleHelper. Writes and
 * single-project reads go to up_kpicheck* procedures, using positional arrays whose slot 0 is
 * unset. Form strings are converted here first, dates through Convert.ToDateTime and numeric
 * fields through _c.ToInt, and then tenant, chain and user from LoginHelper are added.
 * BindsDropDownList uses the three-argument getEvaluationManageInfo overload, not the paged one.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Web.UI.WebControls;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.KPI
{
    public class BllEvaluationManage
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        //获取考核项目信息
       public  DataTable getEvaluationManageInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
       {
           int PageIndexCount = 0;
           IPageDataHandle objDataHandle = new DataHandleHelper();
           DataTable objDataTable = new DataTable();
           // The caller sets filter, sort field and direction. The ref count becomes the returned
           // PageCount string.
           objDataTable = objDataHandle.GetDataObject("v_getkpicheckinfo", ref PageIndexCount, PageIndex,
               strWhereCondition, SortField, SortDirectory, "[考核管理] 获取考核项目信息");
           PageCount = PageIndexCount.ToString();
           return objDataTable;
       } 

       //新增
       public string AddEvaluationManage(string name, string opendate, string enddate, string rate, string depid, string isflag, string remark)
       {
           // Slots 1 to 10 hold name, start date, end date, rate, department, flag, remark, then
           // tenant, chain and the creator's user id.
           object[] objTemp = new object[11];
           objTemp[1] = name;
           // Convert.ToDateTime throws FormatException on text it cannot parse and returns
           // DateTime.MinValue for null. A bad date therefore fails before the procedure is
           // called.
           objTemp[2] = Convert.ToDateTime(opendate);
           objTemp[3] = Convert.ToDateTime(enddate);
           objTemp[4] = _c.ToInt(rate);
           objTemp[5] = _c.ToInt(depid);
           objTemp[6] = _c.ToInt(isflag); 
           objTemp[7] = remark;
           objTemp[8] = LoginHelper.RentID;
           objTemp[9] = LoginHelper.ChainId;
           objTemp[10] = LoginHelper.UserId;//创建人
           //日志
           string strOperateLog = "   操作时间：";
           strOperateLog = strOperateLog + System.DateTime.Now + "。";
           strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
           string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheck_Insert", "添加考核项目管理" + strOperateLog, "rmessage", objTemp).ToString();
           return strResult;
       }
       //删除
       public string DeleteEvaluationManage(string id)
       {
           object[] objTemp = new object[2];
           objTemp[1] = _c.ToInt(id);
           //日志
           string strOperateLog = "   操作时间：";
           strOperateLog = strOperateLog + System.DateTime.Now + "。";
           strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
           // Delete passes "aMessage" where insert and edit pass "rmessage".
           string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheck_Delete", "删除考核管理项目" + strOperateLog, "aMessage", objTemp).ToString();
           return strResult;
       }
       //修改
        public string EditEvaluationManage(string mid, string name, string opendate, string enddate, string rate, string depid, string isflag, string remark)
        {
            // Same field order as AddEvaluationManage, moved up one slot by the project id in slot
            // 1, so the session values land in slots 9 to 11.
            object[] objTemp = new object[12];
            objTemp[1] = _c.ToInt(mid); 
            objTemp[2] = name;
            objTemp[3] = Convert.ToDateTime(opendate);
            objTemp[4] = Convert.ToDateTime(enddate);
            objTemp[5] = _c.ToInt(rate);
            objTemp[6] = _c.ToInt(depid);
            objTemp[7] = _c.ToInt(isflag);
            objTemp[8] = remark; 
            objTemp[9] = LoginHelper.RentID;
            objTemp[10] = LoginHelper.ChainId;
            objTemp[11] = LoginHelper.UserId;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheck_Edit", "修改考核项目管理" + strOperateLog, "rmessage", objTemp).ToString();
            return strResult; 

        }
         //终止项目
        public string EditEvaluationManageRun(string mid)
        {
            // Ending a project sends only the id, tenant and chain. Its log label is the same as
            // EditEvaluationManage's, so the log does not tell the two apart.
            object[] objTemp = new object[4];
            objTemp[1] = _c.ToInt(mid);
            objTemp[2] = LoginHelper.RentID;
            objTemp[3] = LoginHelper.ChainId; 
            
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheckRun_Edit", "修改考核项目管理" + strOperateLog, "rmessage", objTemp).ToString();
            return strResult;

        }

       //添加用户
        public string AddEvaluationuser(string mid,string userid)
        {
            // Project id and user id are both converted with _c.ToInt and placed in slots 1 and 2
            // to link the employee to the project.
            object[] objTemp = new object[3];
            objTemp[1] = _c.ToInt(mid);
            objTemp[2] = _c.ToInt(userid); 
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheckuser_Insert", "新增考核评分" + strOperateLog, "rmessage", objTemp).ToString();
            return strResult;
        }


        public DataTable getEvaluationManageNogradeInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirector)
        {
           int PageIndexCount = 0;
           IPageDataHandle objDataHandle = new DataHandleHelper();
           DataTable objDataTable = new DataTable();
           // Same paging as getEvaluationManageInfo, over the v_EvaluationManageNogradeInfo view,
           // with the same log label.
           objDataTable = objDataHandle.GetDataObject("v_EvaluationManageNogradeInfo", ref PageIndexCount, PageIndex,
                               strWhereCondition, SortField, SortDirector, "[考核管理] 获取考核项目信息");
           PageCount = PageIndexCount.ToString();
           return objDataTable;
        }

        //获取（该员工参与）考核信息（新增）
        public DataTable GetEvaluationuserid(string mid)
        {
           // The project id is paired with the session user, so the result is limited to the
           // logged-in employee. An empty log text is passed.
           object[] objTemp = new object[3];
           objTemp[1] = _c.ToInt(mid); 
           objTemp[2] = LoginHelper.UserId;
 
           DataTable dtEvate = new DataTable();
           dtEvate = oracleDataAccess.ExecuteDataSet("up_kpicheckuserid_info", "", objTemp).Tables[0];
           return dtEvate;
        }

        //获取单个员工的考核信息（新增）
        public DataTable GetEvaluationuserids(string mid)
        {
            // Sends only the project id, with no session user.
            object[] objTemp = new object[2];
            objTemp[1] = _c.ToInt(mid); 

            DataTable dtEvate = new DataTable(); 
            dtEvate = oracleDataAccess.ExecuteDataSet("up_kpicheckuserids_info", "", objTemp).Tables[0];
            return dtEvate;
        }   
        //删除
       public string DeleteEvaluationManageUserid(string mid)
       {
           object[] objTemp = new object[2];
           // The id is converted to int and deleted through up_kpicheckuserid_Delete, with
           // "aMessage" after the log text.
           objTemp[1] = _c.ToInt(mid); 
           //日志
           string strOperateLog = "   操作时间：";
           strOperateLog = strOperateLog + System.DateTime.Now + "。";
           strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
           string strResult = oracleDataAccess.ExecuteNonQuery("up_kpicheckuserid_Delete", "删除员工考核" + strOperateLog, "aMessage", objTemp).ToString();
           return strResult;
       }


        /// <summary>
        /// 绑定DropDownList控件
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // With arguments (int, string, int), C# picks the non-paged overload below: intFlag 2,
            // an empty log and intId 0. No blank item is inserted, so the first project shows as
            // selected.
            dt = getEvaluationManageInfo(2, "", 0);
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

       /// <summary>
       /// 根据条件查询考核管理
       /// </summary>
       /// <param name="intFlag"></param>
       /// <param name="strOperateLog"></param>
       /// <param name="intId"></param>
       /// <returns></returns>
            public DataTable getEvaluationManageInfo(int intFlag, string strOperateLog, int intId)
        {
            // Tenant and chain are converted with _c.ToInt here, while the other methods in this
            // class pass them as they are. intId is in slot 3 and intFlag in slot 4.
            object[] objTemp = new object[5];
            objTemp[1] = _c.ToInt(LoginHelper.RentID);
            objTemp[2] = _c.ToInt(LoginHelper.ChainId);
            objTemp[3] = intId;
            objTemp[4] = intFlag;
            // Tables[0] throws if the procedure returns no result set.
            return oracleDataAccess.ExecuteDataSet("up_kpicheckuserid_GetInFo", strOperateLog, objTemp).Tables[0];
        }
    }
}
