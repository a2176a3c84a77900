/*
 * Returns one page of the stock balance summary from the v_getstkbalanceaboutprice view through
 * DataHandleHelper, using the caller's filter, sort, aggregate and group-by text, and passes the
 * total row count back through intRecordCount.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 报表中心->库存余额汇总表
    /// </summary>
    public class BLLRepStkbalanceAboutPrice
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询 库存余额汇总表信息
        /// </summary>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            dataSource = page.GetDataObject(ref intRecordCount, "v_getstkbalanceaboutprice", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }
    }
}
