/*
 * Queries the cashier's account statement data from the view v_report_ACCFULLBILL for display and
 * export. The two paged reads use the shared paging helper, one returning a DataSet with
 * aggregates and the other a DataTable with a fixed page size. The export passes a table name and
 * a condition to the procedure PRO_QUERY_Excel and returns its first table.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 出纳账户明细查询的业务逻辑实现类
    /// </summary>
    public class BLLRepAccFullBill
    {
        /// <summary>
        /// Used only by the export; the paged reads go through DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// The caller controls page size, sorting, aggregate and group-by expressions; the total
        /// comes back through intRecordCount.
        /// </summary>
        public DataSet GetBalanceDetailListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {

            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataSet ds = new DataSet();
            ds = objIPageDataHandle.GetDataObject(ref intRecordCount, "v_report_ACCFULLBILL", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return ds;
        }

        /// <summary>
        /// 获取现金银行帐户流水表报表页面信息
        /// </summary>
        /// <param name="PageCount">返回总页数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns></returns>
        public DataTable GetBalanceListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The count reported by the helper is converted to text and written into PageCount.
            int intCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The page size is fixed at 20 here, unlike the DataSet variant, where the caller
            // picks it.
            dt = objIPageDataHandle.GetDataObject("v_report_ACCFULLBILL", ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询现金银行帐户流水报表信息", 20);
            PageCount = intCount.ToString();
            return dt;
        }

        /// <summary>
        /// 出纳账户导出为Excel报表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable OutBalanceExcel(string tableName, string strWhereCondition)
        {
            // Unlike most calls in this program, this array is filled from index 0: the table name
            // goes in slot 0, the condition in slot 1, and slot 2 is left null.
            object[] objParameter = new object[3];
            objParameter[0] = tableName;
            objParameter[1] = strWhereCondition;



            // Only the first table of the result is returned, under the export's log label.
            DataTable dt = oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "出纳账户导出为Excel报表", objParameter).Tables[0];
            return dt;
        }
    }
}
