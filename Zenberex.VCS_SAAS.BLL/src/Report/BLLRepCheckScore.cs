/*
 * Fetches one page of a caller-named view as a DataSet through the paging helper, with filter,
 * sort, aggregate and group-by strings passed through unchanged.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.MainTain;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 结算效率分析报表
    /// </summary>
    public class BLLRepCheckScore
    {
        #region 获取联立视图的报表数据
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// viewName goes to the helper as given, so the caller picks the source. The record count
        /// returns through intRecordCount, and the DataSet built just before the call is replaced
        /// by the helper's result.
        /// </summary>
        public DataSet GetReportListInFo(ref int intRecordCount,
            string viewName,
            int intPageIndex,
            int pageSize,
            string strWhereCondition,
            string strSortExpression,
            string strSortDirection,
            string strAggregate,
            string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataSet ds = new DataSet();
            // 获取根节点的分页内容明细
            ds = dataHandle.GetDataObject(ref intRecordCount,
                viewName,
                intPageIndex,
                pageSize,
                strWhereCondition,
                strSortExpression,
                strSortDirection,
                strAggregate,
                strGroupBy);
            return ds;
        }
        #endregion
    }
}
