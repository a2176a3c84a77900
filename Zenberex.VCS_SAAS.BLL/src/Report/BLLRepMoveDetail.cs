/*
 * Movement-detail report over the view v_report_movedetail. One overload uses the helper's
 * table-returning paging, with the log text and its own page size; the other uses the DataSet
 * overload with an explicit page size, aggregate and group-by. A separate method exports any named
 * table with a where clause through PRO_QUERY_Excel.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.OracleClient;


namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepMoveDetail
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// <para>描述: 获取分页信息.</para>
        /// <para>日期: 2014年11月14日</para> 
        /// </summary>
        public DataTable GetReportListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            // Seven-argument helper overload with no page-size argument, so the number of rows per
            // page is decided inside the helper.
            dataTable = pageHandle.GetDataObject("v_report_movedetail", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询进出口汇总报表信息");
            PageCount = intRecordCount.ToString();

            return dataTable;
        }

        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle objPage = new DataHandleHelper();
            DataSet ds = new DataSet();
            ds = objPage.GetDataObject(ref intRecordCount, "v_report_movedetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 根据库名查询Excel导出表的DataTable
        /// </summary>
        public DataTable OutReportListExcel(string tableName, string strWhereCondition)
        {
            // Here the null sits last rather than first, matching PRO_QUERY_Excel's parameter
            // order of table name, where text, then the result slot.
            object[] os ={ tableName, strWhereCondition, null };
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", os).Tables[0];

            return dataTable;
        }

    }
}
