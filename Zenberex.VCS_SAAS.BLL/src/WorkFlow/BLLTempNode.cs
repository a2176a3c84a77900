/*
 * Adds, edits, deletes and reads workflow node templates. Two paged readers return one page from a
 * view and give the total count back as text. The writers fill positional arrays whose slots 1 to
 * 12 follow one layout, with the edit adding the node id in slot 13. Each writer passes a
 * description built from the time and the operator id. The other GetTempNodeInfo overload reads by
 * id, flag and an extra id, and returns the first table of the procedure result.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    ///Wf_tempnode的所有操作
    ///</summary>
    public class BLLTempNode
    {
        /// <summary>
        /// Shared by the write methods and the procedure-based reader of each instance.
        /// </summary>
        Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        #region 获取工作流程表-环节信息

        /// <summary>
        /// 获取工作流程表-环节信息
        /// </summary>
        /// <param name="PageCount">返回总记录数</param>
        /// <param name="PageIndex">页面索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升降序</param>
        /// <returns></returns>
        public DataTable GetTempNodeInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDT = new DataTable();
			// Page of v_gettempNOdeinfo. _count comes back through ref and is returned in
			// PageCount as text.
			objDT = handle.GetDataObject("v_gettempNOdeinfo", ref _count,
                PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = _count.ToString();
            return objDT;
        }
        #endregion

        #region 获取当前待办人信息

        /// <summary>
        /// 获取当前待办人信息
        /// </summary>
        /// <param name="PageCount">返回总记录数</param>
        /// <param name="PageIndex">页面索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升降序</param>
        /// <returns></returns>
        public DataTable GetNowNodeInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int _count = 0;
			Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable objDT = new DataTable();
			// Same pattern on v_getNowNOdeinfo, with its own description text.
			objDT = handle.GetDataObject("v_getNowNOdeinfo", ref _count,
                PageIndex, strWhereCondition, SortField, SortDirectory, "获取当前未办理环节", pageSize);
            PageCount = _count.ToString();
            return objDT;
        }
        #endregion

        #region 添加工作流程表-环节信息

        /// <summary>
        /// 添加工作流程表-环节信息
        /// </summary>
        /// <param name="obj">信息实体类</param>
        /// <returns></returns>
        public string AddTempNodeInfo(WF_TEMPNODEEntity obj)
        {
            // Slots 1 to 12 hold the rent and chain ids, the entity's fields in order, then the
            // user id and user name. The rent, chain and user ids pass through
            // XFrame.Util._c.ToInt, and the name comes from a new BLLUser.
            object[] myPara = new object[13];
            myPara[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            myPara[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            myPara[3] = obj.NAME;
            myPara[4] = obj.TYPEID;
            myPara[5] = obj.FLOWID;
            myPara[6] = obj.SOLVETYPEID;
            myPara[7] = obj.SOLVEDEPARTMENTID;
            myPara[8] = obj.SORTID;
            myPara[9] = obj.PRESS_DAY;
            myPara[10] = obj.REMARK;
            myPara[11] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            myPara[12] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();

            // The time and operator id are appended to the description sent with the call.
            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId; 

            string msg = oracleDataAccess.ExecuteNonQuery("UP_TempNode_Insert", "添加工作流程-环节" + colinfo, "rmessage", myPara).ToString();

            return msg;
        }
        #endregion

        #region 修改工作流程表-环节信息

        /// <summary>
        /// 修改工作流程表-环节信息
        /// </summary>
        /// <param name="obj">信息实体类</param>
        /// <returns></returns>
        public string EditTempNodeInfo(WF_TEMPNODEEntity obj)
        {
            // Same slots 1 to 12 as AddTempNodeInfo, with the node id added in slot 13.
            object[] myPara = new object[14];
            myPara[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            myPara[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            myPara[3] = obj.NAME;
            myPara[4] = obj.TYPEID;
            myPara[5] = obj.FLOWID;
            myPara[6] = obj.SOLVETYPEID;
            myPara[7] = obj.SOLVEDEPARTMENTID;
            myPara[8] = obj.SORTID;
            myPara[9] = obj.PRESS_DAY;
            myPara[10] = obj.REMARK;
            myPara[11] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            myPara[12] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();
            myPara[13] = obj.ID;

            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId; 

            // Besides the time and operator, the description names the id of the edited node.
            string msg = oracleDataAccess.ExecuteNonQuery("UP_TempNode_Edit", "编辑工作流程-环节'" + obj.ID.ToString() + "'的信息" + colinfo,  "rmessage", myPara).ToString();

            return msg;
        }
        #endregion

        #region 删除工作流程表-环节信息

        /// <summary>
        /// 删除工作流程表-环节信息
        /// </summary>
        /// <param name="ID">信息编号</param>
        /// <returns></returns>
        public string DeleteTempNodeInfo(int ID)
        {
            // Only the node id is sent, in slot 1.
            object[] myPara = new object[2];
            myPara[1] = ID;
            string colinfo = "   操作时间：";
            colinfo = colinfo + System.DateTime.Now; //操作日期
            colinfo = colinfo + "操作者ID：" + LoginHelper.UserId; 

            string msg = oracleDataAccess.ExecuteNonQuery("UP_TempNode_Delete", "删除工作流程-环节ID为'" + ID + "'的信息" + colinfo, "rmessage", myPara).ToString();

            return msg;
        }
        #endregion

        #region 获取工作流程表-环节的信息
        /// <summary>
        /// 获取工作流程表-环节的信息
        /// </summary>
        /// <param name="strID">ID</param>
        /// <param name="intFlag">获取标识</param>
        /// <param name="strMid">附加ID</param>
        /// <returns></returns>
        public DataTable GetTempNodeInfo(string strID, int intFlag, string strMid)
        {
            // Reads by id rather than by page. strID, intFlag and strMid fill slots 1 to 3.
            object[] myPara = new object[4];
            myPara[1] = strID;
            myPara[2] = intFlag;
            myPara[3] = strMid;
            // Only the first returned table is kept; this throws IndexOutOfRangeException if the
            // procedure returns no table.
            DataTable objDT = oracleDataAccess.ExecuteDataSet("UP_TempNode_GetInfo", myPara).Tables[0];
            return objDT;
        }
        #endregion
    }
}
