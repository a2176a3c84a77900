/*
 * Backs the sales detail report. GetReportListInFo reads a page of v_report_fullbilldetail through
 * the paged DataSet reader with the caller's filter, sort, aggregate and grouping, returning the
 * total record count by reference. OutReportListExcel gets export data by sending a table name and
 * condition to PRO_QUERY_Excel.
 */
using SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepFullBillDetail
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取销售明细报表
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // intRecordCount receives the total record count from the reader; the DataSet created
            // just above is replaced by the returned one.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_fullbilldetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }

        /// <summary>
        /// 导出销售明细报表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回导出数据</returns>
        public System.Data.DataTable OutReportListExcel(string tableName, string strWhereCondition)
        {
            // Unlike the other procedure calls here, slot 0 is used: the table name goes in slot
            // 0, the condition in slot 1, and slot 2 stays null. Only the first result table is
            // returned.
            var obj = new object[3];
            obj[0] = tableName;
            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", obj).Tables[0];
        }
    }
}
