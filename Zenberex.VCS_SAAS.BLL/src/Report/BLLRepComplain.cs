/*
 * Reads the complaint statistics report by passing paging, filter, sort, aggregate and group-by
 * arguments unchanged to the shared paging helper over v_report_complain. It returns the helper's
 * DataSet, and the helper sets the total through intRecordCount.
 */
using System.Data;

using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepComplain
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//多租户分开
        //查询投诉统计报表信息
        public DataSet GetComplainInFo(ref int intRecordCount, int intPageIndex, int pageSize
                                      , string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataSet myDataSet = new DataSet();
            myDataSet = iPageDataHandle.GetDataObject(ref intRecordCount, "v_report_complain", intPageIndex, pageSize
                                                    , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return myDataSet;
        }
    }
}
