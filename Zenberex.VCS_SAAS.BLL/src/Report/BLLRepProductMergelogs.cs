/*
 * Reads the merge statistics report by passing paging, filter, sort, aggregate and group-by
 * arguments straight to the shared paging helper over v_report_productmergelogs. It returns the
 * helper's DataSet, and the helper sets the total count through intRecordCount.
 */
using System.Data;

using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;


namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepProductMergelogs
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        //查询合并统计表的信息
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize
                                        , string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataSet returnDataSet = new DataSet();
            returnDataSet = iPageDataHandle.GetDataObject(ref intRecordCount, "v_report_productmergelogs", intPageIndex, pageSize
                                               , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnDataSet;
        }
        //-------------------------报表结束--------------------------
    }
}
