/*
 * Reads the claim report view v_report_claim through DataHandleHelper. Its single method hands the
 * paging, filter, sort, aggregate and group-by arguments to GetDataObject and returns the
 * resulting DataSet, with the record count passed back through intRecordCount.
 */
using System.Data.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 保修索赔统计
    /// </summary>
    public class BLLRepClaim
    {
        #region 公共方法
        /// <summary>
        /// 方法名称：GetClaimInFo 
        /// 功    能：获取保修索赔统计
        /// 输    入：int intPageIndex
        ///         , int pageSize
        ///         , string strWhereCondition
        ///         , string strSortExpression
        ///         , string strSortDirection
        ///         , string strAggregate
        ///         , string strGroupBy
        /// 输    出：DataSet
        /// 创建日期：2014-02-11
        /// </summary>		
        public DataSet GetClaimInFo(ref int intRecordCount
                                            , int intPageIndex
                                            , int pageSize
                                            , string strWhereCondition
                                            , string strSortExpression
                                            , string strSortDirection
                                            , string strAggregate
                                            , string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataSet dataset = new DataSet();
            // intRecordCount is written by GetDataObject through ref; strWhereCondition,
            // strAggregate and strGroupBy go through as given, so the caller shapes all filtering
            // and grouping.
            dataset = dataHandle.GetDataObject(ref intRecordCount, "v_report_claim", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataset;
        }
        #endregion


    }
}
