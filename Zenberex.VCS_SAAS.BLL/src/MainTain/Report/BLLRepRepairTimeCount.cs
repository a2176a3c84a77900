/*
 * Fetches the repair-count statistics report by calling up_Report_RepairTimes directly. Filter,
 * grouping, ordering and paging values go into an object array. The total count is read from the
 * second table of the result.
 */
using SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain.Report
{
    /// <summary>
    /// 维修次数统计报表定义
    /// </summary>
    public class BLLRepRepairTimeCount
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取维修次数统计记录
        /// </summary>
        /// <param name="PageCount">总记录数</param>
        /// <param name="PageIndex">页索引</param>
        /// <param name="Pagesize">页记录数</param>
        /// <param name="StrWhere">where条件</param>
        /// <param name="strGroupby">分组条件</param>
        /// <param name="strOrderBy">排序条件</param>
        public DataSet GetRepairTimeCountInFo(ref string PageCount, int PageIndex, int Pagesize, string StrWhere, string strGroupby, string strOrderBy)
        {
            // Slots 0 and 1 stay null; the values start at slot 2, with the page index and page
            // size last.
            object[] obj = new object[7];
            obj[2] = StrWhere;
            obj[3] = strGroupby;
            obj[4] = strOrderBy;
            obj[5] = PageIndex;
            obj[6] = Pagesize;
            DataSet ds = oracleDataAccess.ExecuteDataSet("up_Report_RepairTimes", "获取维修次数统计", obj);
            // The count is the first cell of the second table, so the result must hold at least
            // two tables and a row in the second, or the indexing throws.
            PageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
    }
}
