/*
 * Runs paged report queries for the purchase plan achievement report, one against
 * v_report_plandetailInfo and one against v_getPlanAccountPay. Both go through DataHandleHelper
 * with the caller's page size, filter, sort, aggregate and group-by text.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 报表->采购计划达成明细表
    /// </summary>
    public class BLLRepPlandetailInfo
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询 采购计划达成明细表
        /// </summary>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            // The paging helper writes the total matching row count into intRecordCount, which the
            // caller reads after the call, and returns the page in the DataSet.
            dataSource = page.GetDataObject(ref intRecordCount, "v_report_plandetailInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }

        /// <summary>
        /// 查询 采购计划达成明细表
        /// </summary>
        public DataSet GetReportAccountPlanInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            // Same call shape, but it reads the v_getPlanAccountPay view.
            dataSource = page.GetDataObject(ref intRecordCount, "v_getPlanAccountPay", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }
    }
}
