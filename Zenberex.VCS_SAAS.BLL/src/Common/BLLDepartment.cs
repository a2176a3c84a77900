/*
 * Maintains department records and fills a department drop-down. Adds, edits and the single-record
 * lookup go through stored procedures. Deletion runs a direct DELETE with the ID quoted by
 * ToSqlLiteral, and the paged listing reads the v_getdepartmentinfo view through the paging
 * helper. BindsDepartmentInFo builds on the single-record lookup, called with ID "0" and flag 2,
 * and binds the returned rows by their name and id columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLDepartment
    {
        /// <summary>
        /// 数据库访问
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 添加部门信息
        /// </summary>
        /// <param name="objDepartment"></param>
        /// <returns></returns>
        public int AddDepartmentInFo(XT_DEPARTMENTEntity objDepartment)
        {
            // Slots 1 to 6 hold name, code, remark, tenant, chain and creator name; slot 0 is left
            // unset. The creator name comes from a new BLLUser on each call.
            object[] objParas = new object[7];
            objParas[1] = objDepartment.NAME;
            objParas[2] = objDepartment.CODE;
            objParas[3] = objDepartment.REMARK;
            objParas[4] = _c.ToInt(LoginHelper.RentID);
            objParas[5] = _c.ToInt(LoginHelper.ChainId);
            objParas[6] = new BLLUser().GetUserName();
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteNonQuery("up_Department_Insert", "添加部门信息。" + strLog, objParas);
        }
        /// <summary>
        /// 修改部门信息
        /// </summary>
        /// <param name="objDepartment"></param>
        /// <returns></returns>
        public int EditDepartmentInFo(XT_DEPARTMENTEntity objDepartment)
        {
            // Edit passes no tenant or chain; the department is selected only by the ID in slot 4.
            object[] objParas = new object[5];
            objParas[1] = objDepartment.NAME;
            objParas[2] = objDepartment.CODE;
            objParas[3] = objDepartment.REMARK;
            objParas[4] = objDepartment.ID;
            string strLog = "   操作时间：" + System.DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "部门ID：" + objDepartment.ID;
            return oracleDataAccess.ExecuteNonQuery("up_Department_Edit", "编辑部门信息" + strLog, objParas);
        }
        /// <summary>
        /// 删除部门信息
        /// </summary>
        /// <param name="strDepID"></param>
        /// <returns></returns>
        public int DeleteDepartmentInFo(string strDepID)
        {
            // ToSqlLiteral wraps the ID in quotes and doubles any inner quote. For example, 12
            // becomes '12', so the statement compares Id with a text literal.
            return oracleDataAccess.ExecuteNonQuery("Delete From xt_department where Id=" + ToSqlLiteral(strDepID), "删除部门信息ID：" + strDepID);
        }
        /// <summary>
        /// 查询部门信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetDepartmentInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The count that the paging helper writes into intRecordCount is handed back through
            // PageCount as text.
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dtResult = new DataTable();
            dtResult = pageDataHandle.GetDataObject("v_getdepartmentinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "浏览部门信息");

            PageCount = intRecordCount.ToString();
            return dtResult;
        }
        /// <summary>
        /// 获得单个部门信息
        /// </summary>
        /// <param name="strDepId"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetDepartmentInFo(string strDepId, int intFlag, string strOperateLog)
        {
            object[] objParas = new object[4];
            // This lookup sends tenant, department ID and flag, but no chain. The log text is
            // supplied by the caller.
            objParas[1] = _c.ToInt(LoginHelper.RentID);
            objParas[2] = _c.ToInt(strDepId);
            objParas[3] = intFlag;
            return oracleDataAccess.ExecuteDataSet("up_Department_GetInFo", strOperateLog, objParas).Tables[0];
        }
        /// <summary>
        /// 绑定部门信息
        /// </summary>
        /// <param name="ddlDepartment"></param>
        public void BindsDepartmentInFo(DropDownList ddlDepartment)
        {
            DataTable dall = new DataTable();
            // Passes ID "0", flag 2 and an empty log text. The rows returned must carry name and
            // id columns for the binding below.
            dall = GetDepartmentInFo("0", 2,"");
            ddlDepartment.DataSource = dall;
            ddlDepartment.DataTextField = "name";
            ddlDepartment.DataValueField = "id";
            ddlDepartment.DataBind();
            // DataBind replaces the items. The empty item with value "0" is added only when the
            // query returned no rows, so the list always ends up with at least one entry.
            if (ddlDepartment.Items.Count == 0)
            {
                ddlDepartment.Items.Insert(0, new ListItem("", "0"));
            }
        }
        /// <summary>
        /// 转为带引号的SQL字符串常量
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            // A null value becomes '' (two quotes), and each ' inside the value is doubled; for
            // example, a'b becomes 'a''b'.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
