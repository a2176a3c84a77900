/*
 * Reads the subject-total voucher summary for a date range through UP_subjectTotal_Get, limited to
 * the current rent and chain, and returns the whole result set. The page count is read from the
 * first cell of the second table, so the procedure must return at least two tables. The date
 * strings and strWhere are passed through unchanged.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
     public class BLLVoucherSummaryReport
    {
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 根据日期查询凭证信息。
        /// </summary>
        public DataSet GetReportVoucherSummaryInFo(string begindate, string enddate, ref string pageCount, int pageIndex, int pageSize, string strWhere)
        {
          var dataset=  _oracleDataAccess.ExecuteDataSet("UP_subjectTotal_Get", "", c.ToInt(LoginHelper.RentID),
                                                  c.ToInt(LoginHelper.ChainId),
                                                  begindate, enddate, strWhere, pageIndex, pageSize);

          pageCount = dataset.Tables[1].Rows[0][0].ToString();
          return dataset;
        }
    }
}
