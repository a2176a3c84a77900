/*
 * Reads allot report data for screen lists and Excel export. Both list methods build a
 * DataHandleHelper and query the fixed view v_report_allotdetail: one returns a DataSet with the
 * total count in a ref int, and the other returns a DataTable with the count as text. The export
 * method instead calls the stored procedure PRO_QUERY_Excel through the class's Oracle data-access
 * instance.
 */
using System.Data;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepAllot
    {
        /// <summary>
        /// 根据数据访问层实例化的操作数据库的实例
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取信息，得到数据集
        /// </summary>
        /// <param name="intRecordCount">总记录数</param>
        /// <param name="intPageIndex">当前索引页</param>
        /// <param name="strWhereCondition">过滤条件</param>
        /// <param name="strSortExpression">排序列名</param>
        /// <param name="strSortDirection">排序规则：正序或倒序</param>
        /// <param name="strAggregate">统计列名</param>
        /// <returns>返回DataSet数据集</returns>
        public DataSet GetAllotListInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                            string strWhereCondition,
                                            string strSortExpression, string strSortDirection,
                                            string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataSet dataSet = new DataSet();
            // The helper writes intRecordCount through the ref parameter, so the caller's variable
            // holds the total for the filter, not only this page's rows.
            dataSet = pageHandle.GetDataObject(ref intRecordCount, "v_report_allotdetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataSet;
        }

        /// <summary>
        /// 获取信息，调拔差异明细表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetAllotDetailListInFo(ref string PageCount, int PageIndex,
            string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalNum = 0;
            IPageDataHandle pageHandle = new DataHandleHelper();
            DataTable table = new DataTable();
            // This overload takes a description label and the fixed value 20 instead of a
            // caller-chosen page size.
            table = pageHandle.GetDataObject("v_report_allotdetail", ref totalNum, PageIndex
                , strWhereCondition, SortField, SortDirectory, "调拔出库查询信息", 20);

            // PageCount gets whatever count the helper wrote into totalNum, as text, or "0" if the
            // helper left it untouched.
            PageCount = totalNum.ToString();
            return table;
        }

        /// <summary>
        /// 导出为Excel
        /// </summary>
        /// <param name="tableName">查询表名</param>
        /// <param name="strWhereCondition">条件语句</param>
        /// <returns></returns>
        public DataTable OutAllotDetailExcel(string tableName, string strWhereCondition)
        {
            object[] temp = new object[3];
            temp[0] = tableName;
            temp[1] = strWhereCondition;
            // Only the first two slots are set and the third stays null. The first result table is
            // returned, so this line throws if the DataSet comes back with no tables.
            DataTable table = oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", temp).Tables[0];
            return table;
        }
    }
}
