/*
 * Fetches pages of the product sales-profit report from Oracle stored procedures. The first
 * overload takes rent and chain from LoginHelper and calls up_Report_ProductprofitCount with a
 * 16-slot array. The second takes them as strings, adds zero, ordering, customer, area, route and
 * supplier filters, and calls up_Report_Productprofit with 20 slots. Both return the whole DataSet
 * and copy the first cell of its second table into PageCount as text.
 */
using System.Data;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 产品销售利润表
    /// </summary>
    public class RepProductProfitSum
    {
        /// <summary>
        /// 根据数据访问层实例化的操作数据库的实例
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 产品销售利润表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <param name="strCode"></param>
        /// <param name="strName"></param>
        /// <param name="intFlag"></param>
        /// <param name="strbrandname"></param>
        /// <param name="strfitcarname"></param>
        /// <returns></returns>
        public DataSet GetProductProfitSum(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCode,string strName,int intFlag,string strbrandname,string strfitcarname)
        {

            // Slots 0, 1, 10, 12 and 13 are never set here and stay null. Brand and fit-car names
            // sit at slots 14 and 15, the same positions as in the other overload.
            object[] temp = new object[16];
            temp[2] = vdates1;
            temp[3] = vdates2;
            temp[4] = PageIndex;
            temp[5] = Pagesize;
            temp[6] = LoginHelper.RentID;
            temp[7] = LoginHelper.ChainId;
            temp[8] = strCode;
            temp[9] = strName;
            temp[11] = intFlag;
            temp[14] = strbrandname;
            temp[15] = strfitcarname;
            DataSet table = oracleDataAccess.ExecuteDataSet("up_Report_ProductprofitCount", "查询产品销售利润表", temp);
            // PageCount is the raw text of the first cell of the second result table, with no
            // numeric conversion. A missing second table or an empty one makes this line throw.
            PageCount = table.Tables[1].Rows[0][0].ToString();
            return table;

        }

        /// <summary>
        /// 产品销售利润表
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Pagesize"></param>
        /// <param name="vdates1"></param>
        /// <param name="vdates2"></param>
        /// <param name="strCode"></param>
        /// <param name="strName"></param>
        /// <param name="intFlag"></param>
        /// <param name="strRentId"></param>
        /// <param name="strChainid"></param>
        /// <param name="strZero"></param>
        /// <param name="OrderBy"></param>
        /// <param name="strbrandname"></param>
        /// <param name="strfitcarname"></param>
        /// <param name="Customerid"></param>
        /// <param name="Areaid"></param>
        /// <param name="Routeid"></param>
        /// <param name="SupplyName"></param>
        /// <returns></returns>
        public DataSet GetProductProfitSum(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string strCode, string strName, int intFlag, string strRentId, string strChainid, string strZero, string OrderBy, string strbrandname, string strfitcarname, decimal Customerid, decimal Areaid, decimal Routeid, string SupplyName)
        {
            // Slots 2 to 11 and 14 to 15 match the first overload. Slots 12, 13 and 16 to 19 add
            // the zero flag, ordering and the customer, area, route and supplier filters, while
            // slots 0, 1 and 10 stay null.
            object[] temp = new object[20];
            temp[2] = vdates1;
            temp[3] = vdates2;
            temp[4] = PageIndex;
            temp[5] = Pagesize;
            // Rent and chain IDs arrive as strings and are converted to int before the call. The
            // first overload instead passes the LoginHelper values as they are.
            temp[6] = strRentId._c().ToInt();
            temp[7] = strChainid._c().ToInt();
            temp[8] = strCode;
            temp[9] = strName;
            temp[11] = intFlag;
            temp[12] = strZero;
            temp[13] = OrderBy;
            temp[14] = strbrandname;
            temp[15] = strfitcarname;
            // The customer, area and route IDs go in as decimals with no conversion.
            temp[16] = Customerid;
            temp[17] = Areaid;
            temp[18] = Routeid;
            temp[19] = SupplyName;
            DataSet table = oracleDataAccess.ExecuteDataSet("up_Report_Productprofit", "查询产品销售利润表", temp);
            PageCount = table.Tables[1].Rows[0][0].ToString();
            return table;

        }

    }
}
