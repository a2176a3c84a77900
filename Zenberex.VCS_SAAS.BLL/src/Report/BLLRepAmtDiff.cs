/*
 * Provides one paged query of the v_report_amtdiff view. The caller's page index, page size,
 * filter, sort expression and direction, aggregate and group-by strings go unchanged to a
 * DataHandleHelper created for each call, and its DataSet is returned as it comes back.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 关键指标报表
    /// </summary>
    public class BLLRepAmtDiff
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 获取查询列表
        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection,
            string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();

            DataSet ds = new DataSet();

            // intRecordCount is passed on by ref, so any total the call writes reaches the
            // caller's variable directly; the empty DataSet created above is simply replaced by
            // the call's result.
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_amtdiff",
                intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }
        #endregion
    }
}
