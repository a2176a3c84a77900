/*
 * Report reads for the stock in/out detail list. A paged, aggregatable query picks its source view
 * from the login's SystemFlag, and an export fetches rows through the PRO_QUERY_Excel procedure
 * for a caller-named table and filter.
 */
using System.Data;
using System.Data.OracleClient;

using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;


using Zenberex.VCS_SAAS.BLL.Purchase;
using Zenberex.VCS_SAAS.BLL.MainTain;

namespace Zenberex.VCS_SAAS.BLL.Report 
{
    public class BLLRepCheckDetail
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//多租户分开
        
        //获取出入库明细信息:分页查询
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize
                                    , string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataSet returnDataSet = new DataSet();
            // Only a SystemFlag of exactly "1" selects the _vendor view. Any other value,
            // including null, uses the general view, so the same filter and sort text must be
            // valid for both views.
            if (LoginHelper.SystemFlag != "1")
            {
                returnDataSet = iPageDataHandle.GetDataObject(ref intRecordCount, "v_report_checkdetail", intPageIndex, pageSize
                                               , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            else
            {
                returnDataSet = iPageDataHandle.GetDataObject(ref intRecordCount, "v_report_checkdetail_vendor", intPageIndex, pageSize
                                               , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            return returnDataSet;
        }
        
        //将出入库明细信息导出Excel表
        public DataTable OutReportListExcel(string tableName, string strWhereCondition)
        {
            // The array has three slots, with tableName in slot 0 and the filter in slot 1. Slot 2
            // is left null, and only the first table of the result is returned.
            object[] objMyParam = new object[3];
            objMyParam[0] = tableName;
            objMyParam[1] = strWhereCondition;
            DataTable myDataTable = this.oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", objMyParam).Tables[0];
            ;
            return myDataTable;
        }
    }
}
