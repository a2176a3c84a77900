/*
 * Runs the repair-arrangement report view v_report_repairarrage through the generic paging helper.
 * The caller's page index and size, filter, sort field and direction, aggregate text and group-by
 * text are all handed to the helper unchanged. The count comes back through the ref parameter, and
 * the DataSet is returned as the helper produced it.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    public class BLLRepRepairArrage
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//数据库操作链接对象

        /// <summary>
        /// 维修计划表统计
        /// </summary>
        /// <param name="intRecordCount">记录数</param>
        /// <param name="intPageIndex">当前页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">Order字段</param>
        /// <param name="strSortDirection">排序方式</param>
        /// <param name="strAggregate">聚合返回条件</param>
        /// <param name="strGroupBy">GroupBy条件</param>
        /// <returns>维修工位表统计</returns>
        public DataSet GetRepairArrageInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                           string strWhereCondition, string strSortExpression, string strSortDirection,
                                           string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // This empty DataSet is replaced by the helper's result.
            DataSet objInfo = new DataSet();

            // This overload takes the out count first and the view name second, unlike the
            // DataTable overload used by the other classes.
            objInfo = iPageDataHandle.GetDataObject(out intRecordCount, "v_report_repairarrage", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return objInfo;
        }
    }
}
