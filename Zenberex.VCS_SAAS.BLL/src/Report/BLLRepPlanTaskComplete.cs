/*
 * Route task completion reports read through stored procedures. The paged list has two forms: one
 * takes rent and chain from the login, and one takes them as strings from the caller. A chart
 * query groups results by a caller-given type. Both list forms expect the rows in the first table
 * and the total in the first cell of the second table.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepPlanTaskComplete
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//多租户分开

        public DataTable GetReportListInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2)
        {
            // The array has eight positions. Slots 0 and 1 stay null, the dates go in 2 and 3,
            // paging in 4 and 5, and the login's RentID and ChainId in 6 and 7 as they are,
            // without _c.ToInt.
            object[] objMyParam = new object[8];
            objMyParam[2] = vdates1;
            objMyParam[3] = vdates2;
            objMyParam[4] = PageIndex;
            objMyParam[5] = Pagesize;
            objMyParam[6] = LoginHelper.RentID;
            objMyParam[7] = LoginHelper.ChainId;
            DataSet myDataSet = this.oracleDataAccess.ExecuteDataSet("up_Report_PlanTaskComplete", "查询线路任务完成度一览表信息", objMyParam);
            // The total is read from the first cell of the second table. A result with fewer than
            // two tables, or with an empty second table, throws here.
            PageCount = myDataSet.Tables[1].Rows[0][0].ToString();
            return myDataSet.Tables[0];
        }
        #region 集成接口带租户Id

        #region 查询线路任务完成度一览表信息
        /// <summary>
        /// 查询线路任务完成度一览表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <returns></returns>
        public DataTable GetReportListInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strRentId, string strChainid)
        {
            object[] objMyParam = new object[8];
            objMyParam[2] = vdates1;
            objMyParam[3] = vdates2;
            objMyParam[4] = PageIndex;
            objMyParam[5] = Pagesize;
            // Here the IDs come from the caller and are converted with _c.ToInt, and LoginHelper
            // is not read at all.
            objMyParam[6] = _c.ToInt(strRentId);
            objMyParam[7] = _c.ToInt(strChainid);
            DataSet myDataSet = this.oracleDataAccess.ExecuteDataSet("up_Report_PlanTaskComplete", "查询线路任务完成度一览表信息", objMyParam);
            PageCount = myDataSet.Tables[1].Rows[0][0].ToString();
            return myDataSet.Tables[0];
        }
        #endregion

        #endregion

        //---------线路任务统计图表---------------------
        //查询线路任务完成度入厂率统计图信(分天,周,月)
        public DataSet GetRouteTaskInFo(string vdates1, string vdates2, string vGroupType)
        {
            // The array has six slots: slot 0 null, the dates in 1 and 2, vGroupType in 3, and the
            // login's rent and chain IDs in 4 and 5. The whole DataSet is returned, not just one
            // table.
            object[] objMyParam = new object[6];
            objMyParam[1] = vdates1;
            objMyParam[2] = vdates2;
            objMyParam[3] = vGroupType;
            objMyParam[4] = LoginHelper.RentID;
            objMyParam[5] = LoginHelper.ChainId;
            DataSet myDataSet = this.oracleDataAccess.ExecuteDataSet("up_report_RouteTask", "查询线路任务完成度一览表信息", objMyParam);
            return myDataSet;
        }


    }
}
