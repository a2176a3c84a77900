/*
 * Backs a set of finance reports: receivables summary and detail, account-subject receivables,
 * unpaid and unpaid-link reports, and voucher lists and sums. Each Get method reads one page from
 * its own view through the paged DataSet reader. It passes the caller's filter, sort, aggregate
 * and grouping text unchanged and returns the total record count through intRecordCount. The two
 * export methods send a table name and condition to PRO_QUERY_Excel and return its first table.
 * DeleteVoucher removes a voucher through a stored procedure, along with a log text.
 */
using SAAS.DAL;
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 单位业务描述
    /// 对象业务描述
    /// </summary>
    public class BLLRepReceiveAble
    {
        /// <summary>
        /// Used by the two export methods and DeleteVoucher; the paged reads go through
        /// DataHandleHelper and do not touch it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取应收帐情况统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetReceiveAbleListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // No tenant or chain filter is added here or in the other Get methods; the caller's
            // condition is passed to the view as it is.
            dt = ob.GetDataObject(ref intRecordCount, "v_getreceiveinfoview", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }
        /// <summary>
        /// 获取应收明细帐统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetReceiveAbleListDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Same call shape as GetReceiveAbleListInFo; only the view differs.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_receivedetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }

        /// <summary>
        /// 会计科目报表统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetACCReceiveAbleListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Same arguments again, over v_accreceivableinfoview; the aggregate and group-by
            // strings let the caller get totals from the same call.
            dt = ob.GetDataObject(ref intRecordCount, "v_accreceivableinfoview", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }
        /// <summary>
        /// 获取未付款报表统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetUnpaidReport(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Reads v_report_unpaid; GetUnpaidReportLink below takes the same arguments over
            // v_report_unpaidlink.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_unpaid", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }
       
        
        /// <summary>
        /// 获取挂账生成应付款统计表
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetUnpaidReportLink(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Same arguments as GetUnpaidReport, over the unpaid-link view.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_unpaidlink", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }
        /// <summary>
        /// 导出报表统计
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回导出数据</returns>
        public System.Data.DataTable OutUnpaidReportExcel(string tableName, string strWhereCondition)
        {
            // The caller chooses the table name, so this method can export any view; its body is
            // the same as OutReceiveAbleListExcel's. Table name goes in slot 0, the condition in
            // slot 1, and slot 2 stays null.
            var obj = new object[3];
            obj[0] = tableName;
            obj[1] = strWhereCondition;

            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", obj).Tables[0];
        }
        /// <summary>
        /// 导出应收账报表统计
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回导出数据</returns>
        public System.Data.DataTable OutReceiveAbleListExcel(string tableName, string strWhereCondition)
        {
            var obj = new object[3];
            obj[0] = tableName;
            obj[1] = strWhereCondition;

            // Only the first table of the procedure's result is returned; which report it holds
            // depends only on tableName.
            return oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", obj).Tables[0];
        }
        /// <summary>
        /// 获取凭证统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetReportVoucher(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Reads v_report_Voucher; GetReportVoucherSum takes the same arguments over
            // v_report_VoucherSum.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_Voucher", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }

        /// <summary>
        /// 获取凭证统计
        /// </summary>
        /// <param name="intRecordCount">总记录数,引用</param>
        /// <param name="intPageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段名</param>
        /// <param name="strSortDirection">排序方向</param>
        /// <returns>返回结果集datatable</returns>
        public DataSet GetReportVoucherSum(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ob = new DataHandleHelper();
            DataSet dt = new DataSet();
            // Same paging and filter handling as GetReportVoucher, with the summed voucher view.
            dt = ob.GetDataObject(ref intRecordCount, "v_report_VoucherSum", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }

        /// <summary>
        /// 删除凭证
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>0表示成功</returns>
        public string DeleteVoucher(int id)
        {
            // Only the voucher id is sent, in slot 1; slot 0 stays null.
            object[] obj = new object[2];
            obj[1] = id;
            //日志
            string storedName = "up_Voucher_Delete";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            opInfo += "主表id：" + id + "。";
            // The fixed description is put in front of the time, operator and id text at the call
            // below, so the log reads description first and details after.
            string errorDescr = "删除凭证信息";
            string outParaName = "rMessage";
            // Returned as object and turned into a string only on return.
            object rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr + opInfo, outParaName, obj);
            return rs.ToString();
        }
    }
}
