/*
 * Business layer for workflow templates. It offers a paged template list, add, edit, delete and
 * enable through stored procedures, lookup by id, a drop-down of bill modules, and execution of a
 * caller-built SQL statement during approval. The write calls pass a log text made of a fixed
 * phrase, the template id where there is one, the current time and the user id. Add and edit fill
 * the same fourteen positions in the same order, and edit appends the template id at index 15. All
 * calls go through one data-access field created with the instance.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// 功能描述：工作流基本信息
    /// </summary>
    public class BLLTempBaseInfo
    {
        #region "构造函数"
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 获取工作流基础信息
        /// <summary>
        /// 功能描述：获取工作流基础信息
        /// </summary> 
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">查询字段</param>
        /// <param name="SortDirectory">升序降序</param> 
        /// <returns>工作流基础信息表</returns>
        public DataTable GetTempBaseInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // This empty table is replaced by the helper's result on the next line.
            DataTable dt = new DataTable();
            
                // This helper overload takes the caller's page size and no user id. The page count
                // it writes to iPageCount is handed back as text.
                dt = iDataHandle.GetDataObject("v_GetTempBaseInfo", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            
           

            PageCount = iPageCount.ToString();
            return dt;
        }
        #endregion

        #region 添加工作流基础信息
        /// <summary>
        /// 功能描述：添加工作流基础信息
        /// </summary> 
        /// <param name="obj"></param>
        /// <returns>返回提示信息</returns>
        public string AddTempBaseInfo(Entity.WF_TEMPBASEINFOEntity obj)
        {
            object[] param = new object[15];
            // Tenant, store and user id go through _c.ToInt, and the operator name comes from a
            // new BLLUser.
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = obj.NAME;//工作流名称
            param[4] = obj.FLAG;//启用标识
            param[5] = obj.BILLID;//单据类型ID
            param[6] = obj.MANAGERID;//管理员ID
            param[7] = obj.STATE;//状态
            param[8] = _c.ToInt(LoginHelper.UserId);//操作用户ID
            param[9] = new BLLUser().GetUserName();//操作员姓名
            param[10] = obj.NOTE_STARTER;//发起人消息
            param[11] = obj.NOTE_ALLUSER; ;//审核人消息
            param[12] = obj.NOTE_MANAGER;//管理员消息 
            param[13] = obj.NOTE_APPOINT;//指定人消息 
            param[14] = obj.REMARK;//备注

            // The text is '   操作时间：' plus the current time in the current culture's format, then
            // '操作者ID：' and the user id, with no separator between the time and that label.
            string strPara = "   操作时间：";
            strPara += System.DateTime.Now;
            strPara += "操作者ID：" + LoginHelper.UserId;
            
            // The log description is the fixed phrase followed by that text, and the result name
            // here is lower-case rmessage.
            string message = oracleDataAccess.ExecuteNonQuery("UP_TempBaseInfo_Insert", "添加工作流基础表" + strPara, "rmessage", param).ToString();

            return message;
        }

        #endregion

        #region 编辑工作流基础信息
        /// <summary>
        /// 功能描述：编辑工作流基础信息
        /// </summary> 
        /// <param name="obj"></param>
        /// <returns>返回提示信息</returns>
        public string EditTempBaseInfo(Entity.WF_TEMPBASEINFOEntity obj)
        {
            // Sixteen slots: 1 to 14 match AddTempBaseInfo exactly and the template id is added at
            // 15, so a change to one list must be mirrored in the other.
            object[] param = new object[16];
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = obj.NAME;//工作流名称
            param[4] = obj.FLAG;//启用标识
            param[5] = obj.BILLID;//单据类型ID
            param[6] = obj.MANAGERID;//管理员ID
            param[7] = obj.STATE;//状态
            param[8] = _c.ToInt(LoginHelper.UserId);//操作用户ID
            param[9] = new BLLUser().GetUserName();//操作员姓名
            param[10] = obj.NOTE_STARTER;//发起人消息
            param[11] = obj.NOTE_ALLUSER; ;//审核人消息
            param[12] = obj.NOTE_MANAGER;//管理员消息 
            param[13] = obj.NOTE_APPOINT;//指定人消息 
            param[14] = obj.REMARK;//备注
            param[15] = obj.ID;

            string strPara = "   操作时间：";
            strPara += System.DateTime.Now;
            strPara += "操作者ID：" + LoginHelper.UserId;
            
            // The id is quoted inside the log text; for example, id 7 gives '编辑工作流基础表'7'的信息'
            // followed by the time and user.
            string message = oracleDataAccess.ExecuteNonQuery("UP_TempBaseInfo_Edit", "编辑工作流基础表'"+obj.ID.ToString() +"'的信息" + strPara, "rmessage", param).ToString();

            return message;
        }
        #endregion

        #region 删除工作流基础信息
        /// <summary>
        /// 功能描述：删除工作流基础信息
        /// </summary> 
        /// <param name="ID">ID</param>
        /// <returns>返回提示信息</returns>
        public string DeleteTempBaseInfo(int ID)
        {
            object[] param = new object[2];
            // Only the id is sent to the procedure, and the same id is also quoted into the log
            // text.
            param[1] = ID;

            string strPara = "   操作时间：";
            strPara += System.DateTime.Now;
            strPara += "操作者ID：" + LoginHelper.UserId;
            
            string message = oracleDataAccess.ExecuteNonQuery("UP_TempBaseInfo_Delete", "删除工作流基础表ID为'"+ID.ToString()+"'的信息" + strPara, "rmessage", param).ToString();

            return message;
        }
        #endregion

        #region 工作流基础表修改启用标识
        /// <summary>
        /// 功能描述：工作流基础表修改启用标识
        /// </summary> 
        /// <param name="ID">ID</param>
        /// <param name="State">启用标识</param>
        /// <returns>返回提示信息</returns>
        public string EnableTempBaseInfo(int ID,int State)
        {
            object[] param = new object[3];
            // The template id goes at index 1 and the new enable value at index 2, both as given.
            param[1] = ID;
            param[2] = State;

            string strPara = "   操作时间：";
            strPara += System.DateTime.Now;
            strPara += "操作者ID：" + LoginHelper.UserId;
            
            string message = oracleDataAccess.ExecuteNonQuery("UP_TempBaseInfo_Enable", "删除工作流基础表ID为'" + ID.ToString() + "'的信息" + strPara, "rmessage", param).ToString();

            return message;
        }
        #endregion

        #region 获得工作流基本表信息
        /// <summary>
        /// 功能描述：获得工作流基本表信息
        /// </summary> 
        /// <param name="strID">工作流ID</param>
        /// <param name="intFlag">查询标志</param>
        /// <returns>返回工作流基本表信息</returns>
        public DataTable GetTempBaseInfoByID(string strID, int intFlag)
        {
            object[] param = new object[3];
            param[1] = strID;
            param[2] = intFlag;
            // Uses the ExecuteDataSet overload without a description argument and returns only the
            // first table.
            return oracleDataAccess.ExecuteDataSet("UP_TempBaseInfo_GetInfo", param).Tables[0];
        }
        #endregion

        #region 绑定单据类型ID

        /// <summary>
        /// 功能描述：绑定单据类型ID
        /// </summary> 
        /// <param name="ddl">下拉列表</param>
        public void BindDropList(ref System.Web.UI.WebControls.DropDownList ddl)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Requests page 1 of v_GetModuleidInfo with no filter or sort and a page size of 1000.
            DataTable dt = dt = iDataHandle.GetDataObject("v_GetModuleidInfo", ref iPageCount, 1, "", "", "", "获取单据模块ID及名称", 1000);
            ddl.DataSource = dt;
            // Rows need modulename and moduleid columns: the name is shown and the id is
            // submitted.
            ddl.DataTextField = "modulename";
            ddl.DataValueField = "moduleid";
            ddl.DataBind();
        }
        #endregion

        #region   审核时修改状态

        /// <summary>
        /// 功能描述： 审核时修改状态
        /// </summary> 
        public void UpdateBillState(string strSql)
        {
            // Passes the caller's statement text unchanged to the data layer and discards the
            // result, so the caller must supply a complete statement.
            oracleDataAccess.ExecuteNonQuery(strSql); 
        }
       
        #endregion
    }
}
