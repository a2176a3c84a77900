/*
 * Lists the report catalogue by reading every row of XT_REPORTLIST, sorted by reportcode
 * ascending, and returning the first table of the result.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    #region 报表列表
    /// <summary>
    /// 报表列表
    /// </summary>
    public class BLLReport
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取报表列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportList()
        {     
            // string.Format has no placeholders here, so the SQL text is used unchanged.
            string strSql = string.Format(@"select * from XT_REPORTLIST t  order by t.reportcode asc");
         

            return oracleDataAccess.ExecuteDataSet(strSql).Tables[0];
        }
    }
    #endregion
}
