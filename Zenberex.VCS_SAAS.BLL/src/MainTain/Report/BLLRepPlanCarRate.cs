/*
 * Fetches one page of the v_report_repairbalanceDetail view as a DataSet through the paging
 * helper. The page index, page size, filter, sort, aggregate and group-by strings pass straight
 * through.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.MainTain;


namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 作业计划车辆完工率报表
    /// </summary>
    public class BLLRepPlanCarRate
    {
        #region 获取作业计划车辆完工率报表数据
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataSet GetPlanCarRateInFo(ref int intRecordCount, 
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
            // The total record count comes back through intRecordCount by reference, and the empty
            // DataSet created above is replaced by the helper's result.
            ds = dataHandle.GetDataObject(ref intRecordCount,
                "v_report_repairbalanceDetail",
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
