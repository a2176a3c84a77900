/*
 * Warehouse report queries: picker performance through up_Report_storeEmpid, vendor purchase, sale
 * and stock through two vendor procedures, and purchaser requirements through
 * up_Report_StkRequire. The overloads differ mainly in where tenant and chain come from, the login
 * or the caller, and in their types. The paged ones read the total count from the first cell of
 * table 1.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepStore
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataSet GetStoreEmpidInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string empid)
        {
            // Mode argument 0 selects the per-employee listing; the warehouse and in/out filters
            // are passed as empty strings in this mode.
            object[] os ={ null, null, vdates1, vdates2, empid, "", "", PageIndex, Pagesize, LoginHelper.RentID, LoginHelper.ChainId, 0, null };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_Report_storeEmpid", "查询拣货员业绩统计信息", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }

        /// <summary>
        /// Same as the first overload but with tenant and chain given by the caller as ints.
        /// </summary>
        public DataSet GetStoreEmpidInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string empid, int intRentid, int intChainid)
        {
            object[] os = { null, null, vdates1, vdates2, empid, "", "", PageIndex, Pagesize, intRentid, intChainid, 0, null };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_Report_storeEmpid", "查询拣货员业绩统计信息", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }

        /// <summary>
        /// Mode 1 selects the summary filtered by warehouse and in/out direction with no employee
        /// filter; no page count is read, so a missing count table does no harm here.
        /// </summary>
        public DataSet GetStoreEmpidInFoSum(int PageIndex, int Pagesize, string vdates1, string vdates2, string strWhid, string strIO)
        {
            object[] os = { null, null, vdates1, vdates2, "", strWhid, strIO, PageIndex, Pagesize, LoginHelper.RentID, LoginHelper.ChainId, 1, null };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_Report_storeEmpid", "查询拣货员业绩统计信息", os);
            return dataSet;
        }
        /// <summary>
        /// String tenant and chain are passed without conversion, and only the rows table is
        /// returned.
        /// </summary>
        public DataTable GetStoreEmpidInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string empid, string RentID, string ChainId)
        {
            object[] os = { null, null, vdates1, vdates2, empid, "", "", PageIndex, Pagesize, RentID, ChainId, 0, null };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_Report_storeEmpid", "查询拣货员业绩统计信息", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet.Tables[0];
        }

        public DataSet GetVendorInOutListInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vendorid)
        {
            object[] os ={ null, null, vdates1, vdates2, vendorid, PageIndex, Pagesize, LoginHelper.RentID, LoginHelper.ChainId, null };
            DataSet dataSet = null;

            // SystemFlag "1" switches to the vendor-side procedure with the same arguments; any
            // other value uses the general one.
            if (LoginHelper.SystemFlag == "1")
            {
                dataSet = oracleDataAccess.ExecuteDataSet("up_Report_vendorInOut_vendor", "按供应商统计配件进销存信息", os);
            }
            else
            {
                dataSet = oracleDataAccess.ExecuteDataSet("up_Report_vendorInOut", "按供应商统计配件进销存信息", os);
            }

            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }
        public DataSet GetVendorInOutListInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string vendorid,string RentID,string ChainId, string SortField, string strWhere)
        {
            // Always uses up_Report_vendorInOut regardless of SystemFlag, and adds sort field and
            // where text after the null slot, so the array is two entries longer than in the first
            // overload.
            object[] os = { null, null, vdates1, vdates2, vendorid, PageIndex, Pagesize, XFrame.Util._c.ToInt(RentID), XFrame.Util._c.ToInt(ChainId), null, SortField, strWhere };
            DataSet dataSet = new DataSet();
            dataSet = oracleDataAccess.ExecuteDataSet("up_Report_vendorInOut", "按供应商统计配件进销存信息", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }
        public DataSet GetStkRequireListInFo(ref string PageCount, int PageIndex, int Pagesize, string vdates1, string vdates2, string Strwhere, string WhereWhid,string RentID,string ChainId)
        {

            // Two trailing nulls hold the procedure's last places; tenant and chain strings are
            // passed as they are.
            object[] os ={ null, null, vdates1, vdates2, Strwhere, WhereWhid, PageIndex, Pagesize, RentID, ChainId, null, null };
            DataSet dataSet = oracleDataAccess.ExecuteDataSet("up_Report_StkRequire", "采购员业绩统计", os);
            PageCount = dataSet.Tables[1].Rows[0][0].ToString();
            return dataSet;
        }
    }

}
