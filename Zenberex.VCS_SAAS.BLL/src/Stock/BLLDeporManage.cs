/*
 * Wraps depot management records in Oracle stored-procedure calls and paged view queries. Add,
 * edit and delete each build a positional argument array and pass it to a named procedure, then
 * return the call's result as a string. Each array combines the tenant, chain and user ids from
 * LoginHelper with the entity's fields. Reads take one of two paths. One is a procedure keyed by
 * id and flag; the other is DataHandleHelper paging over v_getdepotmanageinfo or one of two
 * balance report views. A single OracleDataAccess per instance serves every procedure call.
 */
namespace Zenberex.VCS_SAAS.BLL.Stock
{
    using System.Data;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Zenberex.VCS_SAAS.Interface.Common;
    using XFrame.Util;

    public class BLLDeporManage
    {
        /// <summary>
        /// Created once per instance with the no-argument CreateDataAccess, unlike the rent-scoped
        /// constructor used for online store details.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public string AddDeporManageInFo(STK_DEPOTMANAGEEntity objEntity)
        {
            // Arguments are positional and must match the procedure's parameter order. The leading
            // slot is left null, and tenant, chain and user come from LoginHelper rather than from
            // the entity.
            object[] objArray1 = new object[] { null, LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, objEntity.CUSTOMERID, objEntity.CUSTOMERNAME, objEntity.TYPEID, objEntity.TOTALQTY, objEntity.REMARK };
            string str = this._oracleDataAccess.ExecuteNonQuery("up_Depotmanage_Insert", "添加仓库管理主表信息", "rMessage", objArray1).ToString();
            return str;
        }

        public string DeleteDeporManageInFo(string id)
        {
            // The record id is sent together with the current rent and chain ids from LoginHelper.
            object[] objArray1 = new object[] { null, id, LoginHelper.RentID, LoginHelper.ChainId };
            string str = this._oracleDataAccess.ExecuteNonQuery("up_Depotmanage_Delete", "删除仓库管理主表信息", "rMessage", objArray1).ToString();
            return str;
        }

        public string EditDeporManageInFo(STK_DEPOTMANAGEEntity objEntity)
        {
            // Matches the insert array position for position, with the entity's ID appended as the
            // final argument.
            object[] objArray1 = new object[] { null, LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, objEntity.CUSTOMERID, objEntity.CUSTOMERNAME, objEntity.TYPEID, objEntity.TOTALQTY, objEntity.REMARK, objEntity.ID };
            string str = this._oracleDataAccess.ExecuteNonQuery("up_Depotmanage_Edit", "修改仓库管理主表信息", "rMessage", objArray1).ToString();
            return str;
        }

        public DataTable GetDeporManageInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // The helper reports the total through the int num, and the caller receives it as a
            // string through pageCount, so 42 becomes "42".
            int num = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable table = objDataHandle.GetDataObject("v_getdepotmanageinfo", ref num, pageIndex, strWhereCondition, sortField, sortDirectory, "查询仓库管理信息");
            pageCount = num.ToString();
            return table;
        }

        public DataTable GetDeporManageInFo(string id, int flag)
        {
            // Only the first table of the resulting DataSet is returned, and flag is passed
            // through unchanged as the last argument.
            object[] objArray1 = new object[] { null, _c.ToInt(id), flag };
            return this._oracleDataAccess.ExecuteDataSet("Up_Depotmanage_GETINFO", "通过ID号获得仓库管理信息", objArray1).Tables[0];
        }

        public DataSet GetDeporManageInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Unlike the overload above, the record count stays an int, and the caller supplies
            // the page size, aggregate and group-by.
            DataSet dataObject = objDataHandle.GetDataObject(ref intRecordCount, "v_getdepotmanageinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataObject;
        }

        public DataSet GetDeporBalance(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Same paging call as GetDeporManageInFo, but over the depot balance report view.
            DataSet dataObject = objDataHandle.GetDataObject(ref intRecordCount, "v_report_stkdeportbalance", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataObject;
        }

        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Reads the balance detail report view with the same paging arguments.
            DataSet dataObject = objDataHandle.GetDataObject(ref intRecordCount, "v_report_deportbalancedetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataObject;
        }
    }
}
