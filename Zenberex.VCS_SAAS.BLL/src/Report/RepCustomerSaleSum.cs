/*
 * Runs the customer sales summary report through the up_Report_CustomerSaleCount stored procedure
 * and returns all of its result tables. All three methods build the same twelve-slot positional
 * array and differ only in where tenant and chain come from: the session via LoginHelper or
 * explicit strings. The procedure does the paging from the page index and size it is given, and
 * the total count is read from its second result table.
 */
using System.Data;
using System.Data.OracleClient;
using System.Web;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class RepCustomerSaleSum
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 客户销售汇总表查询
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strArea"></param>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public DataSet GetCustomerSaleSum(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCustomerID, string strArea, string customerType)
        {
            // Slots 0, 1 and 10 stay null, since a new object array starts with nulls. The other
            // slots hold dates, page index and size, tenant, chain, customer id, area and customer
            // type at fixed positions, so moving a value would send it to a different procedure
            // parameter.
            object[] parmValues = new object[12];
            parmValues[2] = vdates1;
            parmValues[3] = vdates2;
            parmValues[4] = PageIndex;
            parmValues[5] = Pagesize;
            parmValues[6] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            parmValues[7] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            parmValues[8] = strCustomerID;
            parmValues[9] = strArea;
            parmValues[11] = customerType;
            DataSet dsResult = oracleDataAccess.ExecuteDataSet("up_Report_CustomerSaleCount", "查询客户销售汇总表", parmValues);
            // The total count is the first cell of the second result table; for example, a cell
            // holding 57 gives PageCount "57". If the procedure returns fewer than two tables or
            // no row in the second one, the indexers throw.
            PageCount = dsResult.Tables[1].Rows[0][0].ToString();

            return dsResult;
        }

        /// <summary>
        /// 客户销售汇总表查询
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strArea"></param>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public DataSet GetCustomerSaleSum(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCustomerID, string strArea, string strRentId, string strChainid, string customerType)
        {
            object[] parmValues = new object[12];
            parmValues[2] = vdates1;
            parmValues[3] = vdates2;
            parmValues[4] = PageIndex;
            parmValues[5] = Pagesize;
            // Tenant and chain come from the arguments here instead of the session, so this
            // overload can run for a tenant other than the logged-in one.
            parmValues[6] = _c.ToInt(strRentId);
            parmValues[7] = _c.ToInt(strChainid);
            parmValues[8] = strCustomerID;
            parmValues[9] = strArea;
            parmValues[11] = customerType;
            DataSet dsResult = oracleDataAccess.ExecuteDataSet("up_Report_CustomerSaleCount", "查询客户销售汇总表", parmValues);
            PageCount = dsResult.Tables[1].Rows[0][0].ToString();

            return dsResult;
        }

        /// <summary>
        /// 客户销售汇总表查询
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strArea"></param>
        /// <param name="customerType"></param>
        /// <returns></returns>
        public DataSet GetCustomerSaleSums(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCustomerID, string strArea, string customerType)
        {
            // Builds exactly the same values as the first GetCustomerSaleSum overload, using the
            // session's tenant and chain.
            object[] parmValues = new object[12];
            parmValues[2] = vdates1;
            parmValues[3] = vdates2;
            parmValues[4] = PageIndex;
            parmValues[5] = Pagesize;
            parmValues[6] = Zenberex.VCS_SAAS.Common.LoginHelper.RentID;
            parmValues[7] = Zenberex.VCS_SAAS.Common.LoginHelper.ChainId;
            parmValues[8] = strCustomerID;
            parmValues[9] = strArea;
            parmValues[11] = customerType;
            DataSet dsResult = oracleDataAccess.ExecuteDataSet("up_Report_CustomerSaleCount", "查询客户销售汇总表", parmValues);
            PageCount = dsResult.Tables[1].Rows[0][0].ToString();

            return dsResult;
        }

    }
}
