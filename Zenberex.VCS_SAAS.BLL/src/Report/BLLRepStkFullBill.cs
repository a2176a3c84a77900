/*
 * Stock-flow detail report: pages over the view v_report_fullbill through the helper, returning
 * the total count as text, and exports a named table through PRO_QUERY_Excel for Excel output.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepStkFullBill
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// <para>描述: 获取分页信息.</para>
        /// <para>日期: 2014/2/26</para> 
        /// </summary>
        public DataTable GetFullBillListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable dataTable = new DataTable();
            // Where text and sort arguments are passed straight to the helper, with the page size
            // left to the helper.
            dataTable = pageHandle.GetDataObject("v_report_fullbill", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询库存流水明细报表信息");
            PageCount = intRecordCount.ToString();

            return dataTable;
        }



        /// <summary>
        /// 根据库名查询Excel导出表的DataTable
        /// </summary>
        public DataTable OutFullBillExcel(string tableName, string strWhereCondition)
        {
            // The same export procedure and argument order as the movement-detail export, so any
            // table name accepted there works here too.
            object[] os ={ tableName, strWhereCondition, null };
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", os).Tables[0];

            return dataTable;
        }

    }
}
