/*
 * Serves purchase and sales report data in three forms. Paged reads go through IPageDataHandle
 * over a named view, update the record count through a ref parameter, and pass aggregate and
 * group-by text straight on. Export reads call PRO_QUERY_Excel with a caller-chosen table name and
 * condition and return the first result table. One direct stored-procedure call does its own
 * paging and reads the page count from a second result table. The methods are independent and
 * share only the data access field.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepPurChaseModule
    {
        /// <summary>
        /// Used by the three export methods and the vendor in/out procedure call; the paged reads
        /// go through a new DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取采购入库报表
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">页面显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">排序（升序/降序）</param>
        /// <param name="strAggregate">合计</param>
        /// <param name="strGroupBy">分组</param>
        /// <returns>dataset结果集</returns>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                         string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy)
        {
            // A fresh handle per call; intRecordCount is set by the handle through ref, and the
            // empty DataSet made next is replaced by its result.
            IPageDataHandle handle = new DataHandleHelper();
            DataSet setReportInfo = new DataSet();
            setReportInfo = handle.GetDataObject(ref intRecordCount, "v_report_purchasedetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return setReportInfo;
        }

       


        /// <summary>
        /// 获取采购入库报表导出
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>DataTable结果集</returns>
        public DataTable OutReportListExcel(string tableName, string strWhereCondition)
        {
            // Three slots with only 0 and 1 set, so slot 2 stays null; the table or view to export
            // is whatever the caller names, not fixed by this method.
            var param = new object[3];
            param[0] = tableName;
            param[1] = strWhereCondition;
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", param).Tables[0];
        }


        /// <summary>
        /// 获取销售需求报表
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">页面显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">排序（升序/降序）</param>
        /// <param name="strAggregate">合计</param>
        /// <param name="strGroupBy">分组</param>
        /// <returns>dataset结果集</returns>
        public DataSet GetRuquiresReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                         string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle handle = new DataHandleHelper();
            DataSet setReportInfo = new DataSet();
            // Same call shape as the purchase report above, differing only in the view name
            // v_report_salerequire.
            setReportInfo = handle.GetDataObject(ref intRecordCount, "v_report_salerequire", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return setReportInfo;
        }
        /// <summary>
        /// (供应商出退库统计，分页)
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页</param>  
        /// <param name="Pagesize">页面尺寸</param>    
        /// <returns>结果集</returns>
        public DataSet GetVendorInOutListInFoUp(ref string PageCount, int PageIndex, int Pagesize, string vdates1,  string vdates2, string vendorid , string RentID , string ChainId  ,string StrWhere)
        {
            // Eleven slots: 0, 1 and 10 stay null and 2 to 9 carry the dates, vendor, condition,
            // paging and tenant/chain in that order; tenant and chain come from the caller as
            // strings rather than from LoginHelper.
            var param = new object[11];
            param[2]=vdates1;
            param[3]=vdates2;
            param[4]=vendorid;
            param[5]=StrWhere;
            param[6]=PageIndex;
            param[7]=Pagesize;
            param[8]=RentID;
            param[9]=ChainId;
            DataSet set = oracleDataAccess.ExecuteDataSet("up_Report_SaleRequire", "获取库存警戒报表", param);
            // The page count is the first column of the first row of the second result table, so
            // the procedure must return at least two tables and that table at least one row, or
            // the indexing throws.
            PageCount = set.Tables[1].Rows[0][0].ToString();

            return set;
        }
        /// <summary>
        /// 获取销售需求报表导出
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>DataTable结果集</returns>
        public DataTable OutRuquiresReportListExcel(string tableName, string strWhereCondition)
        {
            var param = new object[3];
            param[0] = tableName;
            param[1] = strWhereCondition;
            // Same procedure and argument layout as OutReportListExcel; only the description text
            // differs.
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "库存警戒报表导出为Excel报表", param).Tables[0];
        }
        /// <summary>
        /// 获取统计-采购结算统计
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">页面显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">排序（升序/降序）</param>
        /// <param name="strAggregate">合计</param>
        /// <param name="strGroupBy">分组</param>
        /// <returns>dataset结果集</returns>
        public DataSet GetPurSettleInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                         string strWhereCondition, string strSortExpression,
                                         string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle handle = new DataHandleHelper();
            DataSet setInfo = new DataSet();
            // Plain string comparison: only the exact value "1" picks the vendor view, while null
            // or any other value reads v_report_pursettle, and both branches pass identical
            // arguments.
            if (LoginHelper.SystemFlag == "1")
            {
                setInfo = handle.GetDataObject(ref intRecordCount, "v_report_pursettle_vendor", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            else
            {
                setInfo = handle.GetDataObject(ref intRecordCount, "v_report_pursettle", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
           
            return setInfo;
        }
        /// <summary>
        /// 获取采购结算统计报表导出
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>DataTable结果集</returns>
        public DataTable OutPurSettleExcel(string tableName, string strWhereCondition)
        {
            var param = new object[3];
            param[0] = tableName;
            param[1] = strWhereCondition;
            // Same export call as the other two, with the caller again choosing the table name.
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "库存警戒报表导出为Excel报表", param).Tables[0];
        }
    }
}
