/*
 * Serves the product code change log report: paged reads of the v_report_ProductModify view as a
 * DataSet or a DataTable, a paged read of the v_gerPrudAlike view, and a stored-procedure call
 * that updates the sync state of one log entry. Reads go through DataHandleHelper, and only the
 * state update uses the data-access field.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.OracleClient;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 报表中心->编码更改日志
    /// </summary>
    public class BLLRepProductModify
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询 库存编码更改日志信息
        /// </summary>
        public DataSet GetReportListInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle page = (new DataHandleHelper());
            DataSet dataSource = new DataSet();
            dataSource = page.GetDataObject(ref intRecordCount, "v_report_ProductModify", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSource;
        }
        public DataTable GetProductModifyInFo(ref string PageCount, int PageIndex, string strWhereCondition, String SortField, String SortDirectory,int pagesize)
        {
            int intRecordCount = 0;
            IPageDataHandle page = (new DataHandleHelper());
            DataTable _dataSource = new DataTable();
            // This overload takes the page size as its last argument, along with a log text. The
            // total count is passed back as text through PageCount.
            _dataSource = page.GetDataObject("v_report_ProductModify", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取编码更改信息", pagesize);
            PageCount = intRecordCount.ToString();
            return _dataSource;

        }

        /// <summary>
        /// 更新同步状态
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        public string UpdateBySyncState(int intId)
        {            
            // Four positional values: null, tenant and chain from the session, and then the entry
            // id.
            object[] parmValues = new object[4]          
				{
                    null,
                    LoginHelper.RentID,
					LoginHelper.ChainId,
                    intId
					
				};
            // This ExecuteNonQuery overload takes no log text, only the procedure name, the output
            // name rMessage and the values. Its result is returned as text.
            string rValue = oracleDataAccess.ExecuteNonQuery("up_ProductModify_UpdateState", "rMessage", parmValues).ToString();
            return rValue;
        }

        /// <summary>
        /// 根据参数查询显示中间表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataSet GetProductalikeInFo(ref string PageCount, int PageIndex, string strWhereCondition, String SortField, String SortDirectory, int pagesize)
        {
            int intRecordCount = 0;
            IPageDataHandle page = (new DataHandleHelper());
            DataSet _dataSource = new DataSet();
            // Aggregate and group-by are passed as empty strings, and the total count goes back as
            // text through PageCount.
            _dataSource = page.GetDataObject(ref intRecordCount, "v_gerPrudAlike", PageIndex, pagesize, strWhereCondition, SortField, SortDirectory, "", "");
            PageCount = intRecordCount.ToString();
            return _dataSource;

        }

    }
}
