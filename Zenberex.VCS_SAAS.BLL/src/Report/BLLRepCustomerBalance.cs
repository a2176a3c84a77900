/*
 * Serves the customer and vendor balance reports and the customer collection rate report. The two
 * balance lists page v_report_cusbalance and v_report_vendorbalance through the DataSet overload
 * of GetDataObject, which also takes aggregate and group-by text. The Excel export passes a table
 * name and filter to PRO_QUERY_Excel. The collection rate report calls up_CustomerAr_GetInFo and
 * reads its count from the second result table.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 客户往来余额价表
    /// </summary>
	public class BLLRepCustomerBalance
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取客户往来余额价表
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
        public DataSet GetCusBalanceListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Returns the whole DataSet from GetDataObject rather than one table; intRecordCount
            // is written directly by GetDataObject through ref.
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataSet ds = new DataSet();
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_cusbalance", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }


        /// <summary>
        /// 获取供应商往来余额价表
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
        public DataSet GetVendorBalanceListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Works the same as the customer list but against the vendor balance view. This
            // overload puts the count first and the view name second, the reverse of the DataTable
            // overload used elsewhere.
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataSet ds = new DataSet();
            ds = dataHandle.GetDataObject(ref intRecordCount, "v_report_vendorbalance", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 导出为Excel报表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhereCondition"></param>
        public DataTable OutCusBalanceListExcel(string tableName, string strWhereCondition)
        {
            // The table name and filter are passed to the procedure as parameter values, not built
            // into SQL here, and the third slot is null. Only the first result table is returned.
            object[] objParam ={
                    tableName,
                    strWhereCondition,
                    null
                };
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", objParam).Tables[0];
        }


        /// <summary>
        /// 客户回款率报表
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
        public DataSet GetReportListInFo(string beginDate, string endDate, ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // After "Rcode" come beginDate, endDate, the filter, the tenant ids, the paging values
            // and strGroupBy, with a final null slot. This order must match up_CustomerAr_GetInFo.
            object[] objArrPara = new object[]
                                      { 
                                          "Rcode",
                                          beginDate,
                                          endDate,
                                          strWhereCondition,
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          intPageIndex,
                                          pageSize,
                                          strGroupBy,
                                          null
                                      };
            DataSet result = null;
            result = oracleDataAccess.ExecuteDataSet("up_CustomerAr_GetInFo", "获取客户回款率", objArrPara);
            // The count is taken from the first cell of the second table, and a non-numeric value
            // there makes Convert.ToInt32 throw. The returned DataSet still contains that count
            // table alongside the data.
            intRecordCount = Convert.ToInt32(result.Tables[1].Rows[0][0].ToString());
            return result;
        }
    }
}
