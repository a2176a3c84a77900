/*
 * Fetches one page of the repair customer loss report from up_Report_repaircustLoss. Both
 * overloads send the same ten-slot array: the two dates, repair count, days, page index and page
 * size, then RentID and ChainId. Both read the result the same way: Tables[0] is the page of rows,
 * and the first cell of Tables[1] becomes PageCount. The first overload takes tenant and chain
 * from the login; the second takes them as strings from the caller.
 */
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    ///维修客户流失率BLL类
    ///功能说明：实现对维修客户流失率统计的查询功能
    ///创建时间：2011年02月
    ///更新时间：2011年02月
    /// </summary>
    public class BLLRepRepairCustLoss
    {

        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        #region 维修客户流失率BLL接口

        /// <summary>
        /// 功能：根据分页查询条件获取对应的所有的信息
        /// 时间：2011年1月30日
        /// 修改时间：2011年1月30日
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="Pagesize">每页记录数</param>
        /// <param name="vdates1">开始日期 </param>
        /// <param name="vdates2">结束日期 </param>
        /// <param name="vCnt">维修次数</param>
        /// <param name="vDays">天数</param>
        /// <returns>DataTable</returns>
        public DataTable GetRepairCustLossInFo(ref string PageCount, int PageIndex,int Pagesize, string vdates1, string vdates2,string vCnt,string vDays)
        {
            // Slots 0 and 1 stay unset and the inputs start at 2. vCnt and vDays are sent as the
            // strings given.
            object[] objValue = new object[10];
            objValue[2] = vdates1;
            objValue[3] = vdates2;
            objValue[4] = vCnt;
            objValue[5] = vDays;
            objValue[6] = PageIndex;
            objValue[7] = Pagesize;
            objValue[8] = LoginHelper.RentID;
            objValue[9] = LoginHelper.ChainId;
            DataSet dts = oracleDataAccess.ExecuteDataSet("up_Report_repaircustLoss", "获取维修客户流失率统计", objValue);
            // This needs the procedure to return at least two tables with a row in the second, or
            // the indexing throws. For example, a second table holding 7 gives PageCount "7".
            PageCount = dts.Tables[1].Rows[0][0].ToString();
            return dts.Tables[0];
        }
        #endregion

        #region 给服务端的接口
        /// <summary>
        /// 功能：根据分页查询条件获取对应的所有的信息
        /// 时间：2011年6月10日
        /// 修改时间：2011年6月10日
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="Pagesize">每页记录数</param>
        /// <param name="vdates1">开始日期 </param>
        /// <param name="vdates2">结束日期 </param>
        /// <param name="vCnt">维修次数</param>
        /// <param name="vDays">天数</param>
        /// <returns>DataTable</returns>
        public DataTable GetRepairCustLossInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vCnt, string vDays,
            string strRentid,string strChainid)
        {
            object[] objValue = new object[10];
            objValue[2] = vdates1;
            objValue[3] = vdates2;
            objValue[4] = vCnt;
            objValue[5] = vDays;
            objValue[6] = PageIndex;
            objValue[7] = Pagesize;
            // The caller's strings go through _c.ToInt, whereas the other overload sends the
            // LoginHelper values directly.
            objValue[8] = XFrame.Util._c.ToInt(strRentid);
            objValue[9] = XFrame.Util._c.ToInt(strChainid);
            DataSet dts = oracleDataAccess.ExecuteDataSet("up_Report_repaircustLoss", "获取维修客户流失率统计", objValue);
            PageCount = dts.Tables[1].Rows[0][0].ToString();
            return dts.Tables[0];
        }
        #endregion
    }
}
