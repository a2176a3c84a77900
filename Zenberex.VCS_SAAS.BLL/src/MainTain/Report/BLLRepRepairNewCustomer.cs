/*
 * Provides the new repair customer report in two forms: a generic paged DataSet over view
 * v_report_repairnewcustomer, and a stored procedure that does its own paging for a date range. In
 * the procedure form, the first returned table holds the page and the second holds the total count
 * in its first cell. One procedure overload takes RentID and ChainId from LoginHelper; the other
 * takes them from the caller.
 */
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    public class BLLRepRepairNewCustomer
    {

        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询语句 带分页
        /// </summary>
        public DataSet GetRepairNewCustomerInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet returnValue = new DataSet();
            // This GetDataObject overload returns a DataSet and also takes aggregate and group-by
            // text; intRecordCount is passed straight through by ref.
            returnValue = pageDataHandle.GetDataObject(ref intRecordCount, "v_report_repairnewcustomer", intPageIndex, pageSize,
            strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnValue;
        }
        /// <summary>
        /// 查询新增维修客户统计
        /// </summary>
        public DataTable GetRepairNewCustomerInFo(ref string PageCount, int PageIndex
            , int Pagesize, string vdates1, string vdates2)
        {
            // Slots 0 and 1 stay null; the two dates, page index and size, RentID and ChainId fill
            // slots 2 to 7.
            object[] arrparam = new object[8];
            arrparam[2] = vdates1;
            arrparam[3] = vdates2;
            arrparam[4] = PageIndex;
            arrparam[5] = Pagesize;
            arrparam[6] = LoginHelper.RentID;
            arrparam[7] = LoginHelper.ChainId;
            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_repairnewcustomer", "获取新增维修客户统计", arrparam);
            // Needs at least two result tables with a row in the second; otherwise the indexers
            // throw before anything is returned.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// Same procedure and slot layout as the overload above, with RentID and ChainID taken from
        /// the arguments instead of LoginHelper.
        /// </summary>
        public DataTable GetRepairNewCustomerInFo(ref string PageCount, int PageIndex
            , int Pagesize, string vdates1, string vdates2,string RentID,string ChainID)
        {
            object[] arrparam = new object[8];
            arrparam[2] = vdates1;
            arrparam[3] = vdates2;
            arrparam[4] = PageIndex;
            arrparam[5] = Pagesize;
            arrparam[6] = RentID;
            arrparam[7] = ChainID;
            DataSet ds = oracleDataAccess.ExecuteDataSet("up_report_repairnewcustomer", "获取新增维修客户统计", arrparam);
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
    }
}
