/*
 * Fetches one page of the daily vehicle delivery rate report from up_Report_RepairHandRateDate for
 * a date range given as two strings. The procedure's first result table is the page of rows, and
 * the first cell of its second table is copied into PageCount. One overload takes the tenant from
 * LoginHelper; the other takes RentID and ChainID from the caller.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 日车辆运行情况统计报表BLL
    /// </summary>
	public class BLLRepDayCarRate
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取当日交车率统计
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <returns></returns>
        public DataTable GetDayCarRateInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2)
        {
            // The second slot is null, and the tenant values are passed as LoginHelper returns
            // them, not through _c.ToInt as in the repair dispatch lookups.
            object[] objArrPara ={
                                    "Rcode",
                                     null,
                                     vdates1,
                                     vdates2,
                                     PageIndex,
                                     Pagesize,
                                     LoginHelper.RentID,
                                     LoginHelper.ChainId
                                 };

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_RepairHandRateDate", "获取当日交车率统计", objArrPara);
            // Requires the procedure to return at least two tables, with a row in the second. The
            // value is copied as text, so a database null becomes an empty string.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取当日交车率统计
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <returns></returns>
        public DataTable GetDayCarRateInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2,string RentID,string ChainID)
        {
            // Uses the same positional layout as the overload above; only the last two slots come
            // from the RentID and ChainID arguments instead of LoginHelper.
            object[] objArrPara ={
                                    "Rcode",
                                     null,
                                     vdates1,
                                     vdates2,
                                     PageIndex,
                                     Pagesize,
                                     RentID,
                                     ChainID
                                 };

            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_RepairHandRateDate", "获取当日交车率统计", objArrPara);
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
    }
}
