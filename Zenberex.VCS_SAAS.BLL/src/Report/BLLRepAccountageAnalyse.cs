/*
 * Age-of-account analysis report: both overloads call up_AccountAge_Analyse with a date range,
 * paging and a customer filter. The rows come back in the DataSet and the total count in table 1.
 * One overload uses the login's tenant and chain with a bool zero-balance flag; the other takes
 * tenant and chain as strings converted to ints, and the flag as text.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepAccountageAnalyse
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataSet GetAccountageAnalyseInfo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2,string strCustomerID,bool Is0BalanceAmt)
        {
            object[] os ={ null, null, vdates1, vdates2, PageIndex, Pagesize, LoginHelper.RentID, LoginHelper.ChainId, strCustomerID, Is0BalanceAmt };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_AccountAge_Analyse", "获取账龄分析", os);
            // The first cell of table 1 holds the total record count; it is returned as text
            // through PageCount, and the whole DataSet, including that table, is returned.
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }
        public DataSet GetAccountageAnalyseInfo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCustomerID,string strRentId,string strChainid, string Is0BalanceAmt)
        {
            object[] os = { null, null, vdates1, vdates2, PageIndex, Pagesize, XFrame.Util._c.ToInt(strRentId), XFrame.Util._c.ToInt(strChainid), strCustomerID, Is0BalanceAmt };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_AccountAge_Analyse", "获取账龄分析", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }
    }
}
