/*
 * Supplies four report queries. Each is a thin wrapper that passes paging, filter, sort, aggregate
 * and group-by arguments as given to DataHandleHelper's DataSet overload of GetDataObject. The
 * methods differ only in the view they read. The total row count comes back to the caller through
 * intRecordCount by ref.
 */
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 报依价值表
    /// </summary>
  public  class BLLRepQuote
    {
        private  OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询报依价值行表 //规定视图p1结尾
        /// </summary>
        public DataSet GetQuoteSettleInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet returnValue = new DataSet();
            // Reads view v_report_quotedetail; the DataSet created above is replaced by the
            // result.
            returnValue = pageDataHandle.GetDataObject(ref intRecordCount, "v_report_quotedetail", intPageIndex, pageSize,
            strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnValue;
        }

        /// <summary>
        /// 查询重点产品访问量 //规定视图p2结尾
        /// </summary>
        public DataSet GetClickProductInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet returnValue = new DataSet();
            // Reads view v_getonlineproductcount with the same argument pass-through.
            returnValue = pageDataHandle.GetDataObject(ref intRecordCount, "v_getonlineproductcount", intPageIndex, pageSize,
            strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnValue;
        }

        /// <summary>
        /// 查询重点产品折线 //规定视图p3结尾
        /// </summary>
        public DataSet GetOnlineClickCountInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet returnValue = new DataSet();
            // Reads view v_getonlineclickcount with the same argument pass-through.
            returnValue = pageDataHandle.GetDataObject(ref intRecordCount, "v_getonlineclickcount", intPageIndex, pageSize,
            strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return returnValue;
        }
        
        /// <summary>
        /// 查询报价返回报表 //规定视图p4结尾
        /// </summary>
        public DataSet GetQuoteReturnInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string SortField, string SortDirectory, string p_7, string p_8)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet returnValue = new DataSet();
            // Reads view v_getSalQuoteInfo. p_7 and p_8 sit where the other methods pass
            // strAggregate and strGroupBy, so they fill those roles in GetDataObject.
            returnValue = pageDataHandle.GetDataObject(ref intRecordCount, "v_getSalQuoteInfo", intPageIndex, pageSize,
            strWhereCondition, SortField, SortDirectory, p_7, p_8);
            return returnValue;
        }
    }

}
