/*
 * Gives workflow pages their data access. Paged reads of logs, notification nodes, condition
 * templates and module conditions all go through DataHandleHelper.GetDataObject with an explicit
 * page size and return the row count through a ref string. BLLTempCondition adds and removes
 * workflow conditions through stored procedures, scoped by the logged-in tenant and chain.
 * BLLModuleCondition can also load any named table into a DropDownList.
 */
using System;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Jd = XFrame;

namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// Read-only access to the workflow log and notification-node views.
    /// </summary>
    public class BLLTempLogs
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 操作日志表.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetTempLogsInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable odt = new DataTable();
            // The empty DataTable created above is replaced by the helper's result.
            odt = Handle.GetDataObject(DBTables.v_gettempLogsinfo, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = cout.ToString();
            return odt;
        }



         /// <summary>
        /// 通知节点信息表.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetNodeInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable odt = new DataTable();
            // Same paging call as the log read, but against v_getNodeinfo.
            odt = Handle.GetDataObject(DBTables.v_getNodeinfo, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = cout.ToString();
            return odt;
        }

    }

    /// <summary>
    /// Reads, inserts and deletes rows of the workflow condition table.
    /// </summary>
    public class BLLTempCondition
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetTempConditionInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable odt = new DataTable();
            // Reads the WF_TEMPCONDITION table directly, rather than through a view.
            odt = Handle.GetDataObject(DBTables.WF_TEMPCONDITION, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "工作流条件表", pageSize);
            PageCount = cout.ToString();
            return odt;
        }

        public string AddTempConditionInfo(WF_TEMPCONDITIONEntity obj,string strOPERATEFLAG)
        {
            // Tenant and chain are converted to int. Slots 3 to 6 name the module condition, the
            // value, the flow and the direction. The operate flag goes last, in slot 7.
            object[] param = new object[8];
            param[1] = Jd.Util._c.ToInt(LoginHelper.RentID);
            param[2] = Jd.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = obj.MODULECONDITIONID;
            param[4] = obj.VALUE;
            param[5] = obj.FLOWID;
            param[6] = obj.DIRECTIONID;
            param[7] = strOPERATEFLAG;
            string strInfo = "   操作时间：";
            // The description gets the current local time, in the culture's default format,
            // followed by the operator id.
            strInfo = strInfo + System.DateTime.Now;
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId;
            string strProName = "UP_TempConditionInfo_INSERT";
            return (oracleDataAccess.ExecuteNonQuery(strProName, "添加工作流条件表" + strInfo, "rMessage", param)).ToString();       
        
        }

        public string DeleteTempConditionInfo(WF_TEMPCONDITIONEntity obj)
        {
            // A condition is identified by module condition, flow and direction within the tenant
            // and chain. VALUE is not sent for a delete.
            object[] param = new object[6];
            param[1] = Jd.Util._c.ToInt(LoginHelper.RentID);
            param[2] = Jd.Util._c.ToInt(LoginHelper.ChainId);
            param[3] = obj.MODULECONDITIONID;
            param[4] = obj.FLOWID;
            param[5] = obj.DIRECTIONID;
            string strInfo = "   操作时间：";
            strInfo = strInfo + System.DateTime.Now;
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId;
            string strProName = "UP_TempConditionInfo_Delete";
            return (oracleDataAccess.ExecuteNonQuery(strProName, "删除工作条件表" + strInfo, "rMessage", param)).ToString();  

        }

    
    }





    /// <summary>
    /// Paged reads of module conditions, plus a general helper that fills a dropdown.
    /// </summary>
    public class BLLModuleCondition
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetModuleConditionInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable odt = new DataTable();
            odt = Handle.GetDataObject(DBTables.WF_MODULECONDITION, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "工作流条件", pageSize);
            PageCount = cout.ToString();
            return odt;
        }


        /// <summary>
        /// Loads page 1 of the named table with up to 10000 rows and no sort. The table must have
        /// "id" and "name" columns. Any rows beyond 10000 do not reach the list.
        /// </summary>
        public void BindDropListInfo(ref System.Web.UI.WebControls.DropDownList ddl,string TableName,string strWhere)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
        
            DataTable odt = new DataTable();

            odt = Handle.GetDataObject(TableName, out cout, 1, strWhere, "", "", "获取表数据加载到下拉框列表中", 10000);

            ddl.DataSource = odt;
            ddl.DataValueField = "id";
            ddl.DataTextField = "name";
            ddl.DataBind();
            
        }

       
    }









}
