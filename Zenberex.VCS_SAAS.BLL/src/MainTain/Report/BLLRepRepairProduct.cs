/*
 * Reads the main-business output detail report page by page. The caller's page, filter, sort,
 * aggregate and group-by text are handed to DataHandleHelper over the v_report_repairproduct view,
 * and the resulting DataSet is returned with the total count set through intRecordCount.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 主营产指业务逻辑
    /// </summary>
    public class BLLRepRepairProduct
    {
        //声明变量
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 主营产值明细信息
        /// <summary>
        /// 查找主营产值明细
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
        public DataSet GetRepairProductInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition,
            string strSortExpression,string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle PageData = new DataHandleHelper();
            // Replaced by the helper's result on the next statement.
            DataSet ds = new DataSet();

            // intRecordCount goes by ref, so after the call the caller's variable holds the count;
            // aggregate and group-by text pass through unchanged.
            ds = PageData.GetDataObject(ref intRecordCount, "v_report_repairproduct", intPageIndex, pageSize,
                strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }
        #endregion
    }
}
