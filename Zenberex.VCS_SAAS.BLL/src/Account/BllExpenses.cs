/*
 * Manages expense records. It offers a paged list through the v_getExpensesInfo view, plus add,
 * edit, delete, fetch-by-id and state-change calls against Up_ACCEXPENSES_ stored procedures. Each
 * call builds a positional object array with slot 0 left null, fills tenant, chain and operator
 * fields from LoginHelper and BLLUser, and returns the procedure's message as a string or its
 * first result table. Add, edit and delete also append the current time and operator id to the
 * description passed with the call.
 */
using System;
using XFrame.Util;
using XFrame.SmartDAO;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Maintenance;
using System.Data;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BllExpenses
    {
        /// <summary>
        /// Shared by every method except the paged list, which uses its own DataHandleHelper.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取费用信息，提供分页
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetExpensesInFo(ref string PageCount, int PageIndex, string strWhereCondition,
            string SortField, string SortDirectory, int pageSize)
        {
            int iTotalRecords = 0;
            IPageDataHandle _dataHandleHelper = new DataHandleHelper();
            // Unlike GetAccTaskInFo, the caller's sort field and direction are passed through;
            // PageCount receives the total record count as a string, not a page count.
            DataTable data = _dataHandleHelper.GetDataObject("v_getExpensesInfo", ref iTotalRecords, PageIndex, strWhereCondition, SortField, SortDirectory, "获取费用信息", pageSize);
            PageCount = iTotalRecords.ToString();
            return data;
        }
        /// <summary>
        /// 添加费用信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddExpensesInfo(ACC_EXPENSESEntity obj)
        {
            // Eleven slots: 1 and 2 are tenant and chain through _c.ToInt, 3 to 5 are remarks and
            // employee, 6 and 7 are operator id and name, 8 is the type, and 9 and 10 are the
            // department. EditExpensesInfo uses a different layout, so positions must not be
            // copied between the two.
            object[] objArray = new object[11];
            objArray[1] = _c.ToInt(LoginHelper.RentID);
            objArray[2] = _c.ToInt(LoginHelper.ChainId);
            objArray[3] = obj.REMARKS;
            objArray[4] = obj.EMPID;
            objArray[5] = obj.EMPNAME;
            objArray[6] = LoginHelper.UserId;
            // A new BLLUser is created just to read the current user's name for the record.
            objArray[7] = new BLL.Common.BLLUser().GetUserName();
            objArray[8] = obj.FTYPE;
            objArray[9] = obj.DEPARMENTID;
            objArray[10] = obj.DEPARMENTNAME;

            // The suffix reflects the moment of the call and is built the same way in add, edit
            // and delete; it travels only in the description argument, never in objArray.
            string W_strDescription = "   操作时间：";
            W_strDescription = W_strDescription + DateTime.Now;
            W_strDescription = W_strDescription + "操作者ID：" + LoginHelper.UserId;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSES_Insert", "添加附加项目信息" + W_strDescription, "rmessage", objArray).ToString();
            return rMessage;
        }
        /// <summary>
        /// 编辑费用信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string EditExpensesInfo(ACC_EXPENSESEntity obj)
        {
            // Twelve slots, matching AddExpensesInfo through slot 8; then the record id goes in
            // slot 9 and the department pair shifts to slots 10 and 11.
            object[] objArray = new object[12];
            objArray[1] = _c.ToInt(LoginHelper.RentID);
            objArray[2] = _c.ToInt(LoginHelper.ChainId);
            objArray[3] = obj.REMARKS;
            objArray[4] = obj.EMPID;
            objArray[5] = obj.EMPNAME;
            objArray[6] = LoginHelper.UserId;
            objArray[7] = new BLL.Common.BLLUser().GetUserName();
            objArray[8] = obj.FTYPE;
            objArray[9] = obj.ID;
            objArray[10] = obj.DEPARMENTID;
            objArray[11] = obj.DEPARMENTNAME;
            string W_strDescription = "   操作时间：";
            W_strDescription = W_strDescription + DateTime.Now;
            W_strDescription = W_strDescription + "操作者ID：" + LoginHelper.UserId;
            // obj.ID is embedded in the description so the text names the edited record.
            string rMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSES_Edit", "编辑报销费用信息'" + obj.ID.ToString() + "'的信息" + W_strDescription, "rmessage", objArray).ToString();
            return rMessage;
        }
        /// <summary>
        /// 删除费用信息
        /// </summary>
        /// <param name="ID">要删除项目id</param>
        /// <returns></returns>
        public string DeleteExpensesInfo(int ID)
        {
            // Only the id is sent; unlike add and edit, no tenant or chain value is added.
            object[] objArray = new object[2];
            objArray[1] = ID;
            string W_strDescription = "   操作时间：";
            W_strDescription = W_strDescription + DateTime.Now;
            W_strDescription = W_strDescription + "操作者ID：" + LoginHelper.UserId;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSES_Delete", "删除费用信息主表ID为'" + ID + "'的信息" + W_strDescription, "rmessage", objArray).ToString();
            return rMessage;
        }
        /// <summary>
        /// 根据ID取得费用信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag">='2'时,表示取得收款申请使用,有"签收"功能的信息</param>
        /// <returns></returns>
        public DataTable GetExpensesInFoByID(string strID, int intFlag)
        {
            // Slots 1 to 4 hold flag, id, tenant and chain in that order. Only the first table of
            // the returned DataSet is used, so any further result sets are dropped.
            object[] objArray = new object[5];
            objArray[1] = intFlag;
            objArray[2] = strID;
            objArray[3] = LoginHelper.RentID;
            objArray[4] = LoginHelper.ChainId;
            return _oracleDataAccess.ExecuteDataSet("Up_ACCEXPENSES_GETINFO", objArray).Tables[0];
        }
        /// <summary>
        /// 修改报销费用是否生成单据状态
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public string EditStateExpensesInFoByID(string strID,int State)
        {
            // Sends the id, the new state, the operator id and the operator name. The description
            // names the id but, unlike the other writes, carries no time suffix.
            object[] objArray = new object[5];
            objArray[1] =strID;
            objArray[2] =State;
            objArray[3] = LoginHelper.UserId;
            objArray[4] = new BLL.Common.BLLUser().GetUserName();
            string rMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSES_EditState", "修改报销费用状态ID为'" + strID + "'的信息", "rmessage", objArray).ToString();
            return rMessage;
        }
    }
}
