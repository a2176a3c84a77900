/*
 * Serves the repair settlement report. Its one method reads a page of v_report_repairbalance
 * through the paged DataSet reader. It passes the caller's filter, sort, aggregate and grouping
 * text unchanged, and the reader returns the total record count through the ref parameter.
 */
using System.Data;
using SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 维修结算报表定义
    /// </summary>
    public class BLLRepRepairBalance
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取维修结算记录
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        public DataSet GetRepairBalanceInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // The DataSet created on the line above is replaced by the one the reader returns;
            // intRecordCount receives the total count, not the count on this page.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_repairbalance", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }

    }
}
