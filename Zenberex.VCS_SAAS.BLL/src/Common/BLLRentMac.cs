/*
 * Adds and deletes XT_RENTMAC rows through stored procedures on one Oracle data-access object per
 * instance. It reads those rows a page at a time through the page data handler and hands the page
 * count back as a string.
 */
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLRentMac
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        //添加
        public string AddRentMac(string vRentID, string vMACADDRESS, string vCREATER)
        {
            object[] parameters = new object[5];
            parameters[1] = vRentID;
            parameters[2] = vMACADDRESS;
            parameters[3] = vCREATER;
            parameters[4] = new BLLUser().GetUserName();
            // The array is positional. Slots 1 to 4 carry the id, MAC address, creator and current
            // user name, and the call's result is returned as text.
            string str = oracleDataAccess.ExecuteNonQuery("up_rentmac_insert", "", "rMessage", parameters).ToString();
            return str;
        }

        public string DeleteRentMac(string id)
        {
            object[] parameters = new object[2];
            parameters[1] = XFrame.Util._c.ToInt(id);
            string str = oracleDataAccess.ExecuteNonQuery("up_RentMac_Delete", "", "rMessage", parameters).ToString();
            return str;
        }
        /// <summary>
        /// 分页查询附加项
        /// </summary>
        public System.Data.DataTable GetRentMacInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int NewPageCount = 0;

            IPageDataHandle data = new DataHandleHelper();
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = data.GetDataObject("XT_RENTMAC", ref NewPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            // The handler fills the count through an int, which is copied back into the caller's
            // string, so a count of 3 reaches the caller as "3".
            PageCount = NewPageCount.ToString();
            return dt;
        }
    }
}
