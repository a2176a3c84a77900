/*
 * Fetches one page of the repair work-time report from the v_report_repairbyworktime view through
 * a new DataHandleHelper. The caller's filter, sort, aggregate and group-by text are passed
 * through unchanged, and the result comes back as a DataSet. The helper's out parameter writes the
 * total record count straight into the caller's ref variable.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    ///Report  维修工时明细表报表查询
    /// </summary>
    public class BLLRepRepairWorkTime
    {
       /// <summary>
        /// 报表查询
       /// </summary>
        public DataSet GetRepairWorkTimeInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition,
                                        string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            Interface.Common.IPageDataHandle PageHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataSet dsReturn = new DataSet();
            dsReturn = PageHandle.GetDataObject(out intRecordCount, "v_report_repairbyworktime", intPageIndex, pageSize, strWhereCondition, strSortExpression,
                                                          strSortDirection, strAggregate, strGroupBy);
            return dsReturn;
        }
    }
}
