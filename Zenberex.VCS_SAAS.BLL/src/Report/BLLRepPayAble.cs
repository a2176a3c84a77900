/*
 * Serves the payable reports. Two paged queries return a DataSet from views using a caller-given
 * page size, aggregate and group-by text, and one paged query returns a DataTable with the row
 * total as text. An export call hands a table name and filter to a stored procedure for Excel
 * output. Paging goes through DataHandleHelper, and only the export uses the data-access field.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;



namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepPayAble
    {

        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataSet GetPayAbleListDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            // The total matching row count comes back through the ref intRecordCount.
            dataSource = page.GetDataObject(ref intRecordCount, "v_getpayableinfoview", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }
        public DataSet GetPayAbleDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            dataSource = page.GetDataObject(ref intRecordCount, "v_report_paydetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }

        /// <summary>
        /// excel
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable OutPayAbleListDetailExcel(string tableName, string strWhereCondition)
        {
            // Positional values: table name, filter and a null third slot. Only the first table of
            // the returned DataSet is handed back.
            object[] parmValue = new object[] {
                tableName,
                strWhereCondition,
                null
            };
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", parmValue).Tables[0];
        }
        public DataTable GetPayAbleListInFo(ref string PageCount, int PageIndex, string strWhereCondition, String SortField, String SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle page = (new DataHandleHelper());
            DataTable _dataSource = new DataTable();
            // This overload takes no page size. The record total comes back through intRecordCount
            // and is passed out as text.
            _dataSource = page.GetDataObject("v_report_payable", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询库存余额汇总报表信息");
            PageCount = intRecordCount.ToString();
            return _dataSource;
        }

    }
}
