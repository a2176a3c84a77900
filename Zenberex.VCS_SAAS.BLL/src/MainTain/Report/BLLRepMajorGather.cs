/*
 * Serves one report through three overloads of GetMajorGatherInFo. The first pages the
 * v_report_rstaffteamachievement view through DataHandleHelper. The other two call the
 * up_report_rstaffteaminfo procedure with a date range, a filter and paging, and differ only in
 * whether RentID and ChainID come from LoginHelper or from the caller. Both procedure overloads
 * read the page count from the second result table and return the first.
 */
using System;
using System.Data.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 主修员业绩汇总表报表
    /// </summary>
    public class BLLRepMajorGather
    {
        #region 构造函数

        /// <summary>
        /// Created per instance and used only by the two procedure overloads.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion
        #region 公共方法
        /// <summary>
        /// 方法名称：GetMajorGatherInFo 
        /// 功    能：获取主修员业绩部分查询
        /// 输    入：int intPageIndex
        ///         , int pageSize
        ///         , string strWhereCondition
        ///         , string strSortExpression
        ///         , string strSortDirection
        ///         , string strAggregate
        ///         , string strGroupBy
        /// 输    出：DataSet
        /// 创建日期：2014-01-02
        /// </summary>		
        public DataSet GetMajorGatherInFo(ref int intRecordCount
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
            // The arguments pass through unchanged; GetDataObject writes intRecordCount through
            // ref.
            dataset = dataHandle.GetDataObject(ref intRecordCount, "v_report_rstaffteamachievement", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dataset;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 方法名称：GetMajorGatherInFo 
        /// 功    能：获取主修员工业绩汇总表报表
        /// 输    入：String vdates1 ,
        ///           String vdates2
        ///           , string strWhere
        /// 输    出：DataTable
        /// 创建日期：2012/9/22
        /// </summary>		
        public DataTable GetMajorGatherInFo(ref string PageCount, int PageIndex
            , int Pagesize, string vdates1, string vdates2, string strWhere)
        {
            // Slots 2 to 8 carry the date bounds, filter, page index, page size, RentID and
            // ChainId; slots 0 and 1 stay null.
            object[] infos = new object[9];
            infos[2] = vdates1;
            infos[3] = vdates2;
            infos[4] = strWhere;
            infos[5] = PageIndex;
            infos[6] = Pagesize;
            infos[7] = LoginHelper.RentID;
            infos[8] = LoginHelper.ChainId;
            DataSet dsInfo = oracleDataAccess.ExecuteDataSet("up_report_rstaffteaminfo", "获取主修员业绩汇总表", infos);
            // The procedure must return two tables: row 0, column 0 of the second holds the value
            // passed back as PageCount text, and the first holds the page of rows.
            PageCount = dsInfo.Tables[1].Rows[0][0].ToString();
            return dsInfo.Tables[0];
        }
        /// <summary>
        /// 方法名称：GetMajorGatherInFo 
        /// 功    能：获取主修员工业绩汇总表报表
        /// 输    入：String vdates1 ,
        ///           String vdates2
        ///           , string strWhere
        /// 输    出：DataTable
        /// 创建日期：2012/9/22
        /// </summary>		
        public DataTable GetMajorGatherInFo(ref string PageCount, int PageIndex
            , int Pagesize, string vdates1, string vdates2, string strWhere, string RentID, string ChainID)
        {
            // Same layout as the overload above, but RentID and ChainID are the caller's strings,
            // so this form does not read LoginHelper and queries whatever rent and chain the
            // caller names.
            object[] infos = new object[9];
            infos[2] = vdates1;
            infos[3] = vdates2;
            infos[4] = strWhere;
            infos[5] = PageIndex;
            infos[6] = Pagesize;
            infos[7] = RentID;
            infos[8] = ChainID;
            DataSet dsInfo = oracleDataAccess.ExecuteDataSet("up_report_rstaffteaminfo", "获取主修员业绩汇总表", infos);
            PageCount = dsInfo.Tables[1].Rows[0][0].ToString();
            return dsInfo.Tables[0];
        }
        #endregion
    }
}
