/*
 * Reads temporary product data from two views through the paging helper, and runs the
 * up_tempproduct_iemp procedure for the logged-in tenant, chain and user.
 */
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLTempProductTable
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取临时产品库存信息 
        /// </summary>
        public DataTable GetTempProdStockInfo()
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Requests page 1 with no filter; the total count written to rtotalCount is discarded.
            dt = dh.GetDataObject("v_gettempprodstack", ref rtotalCount, 1);
            return dt;
        }


        /// <summary>
        /// 获取临时产品基本信息 
        /// </summary>
        public DataTable GetTempProdInfo(string strWhereCondition)
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            DataTable dt = new DataTable();
            dt = dh.GetDataObject("v_gettempprodinfo", ref rtotalCount, 1, strWhereCondition);
            return dt;
        }

        #region 改变检查单状态
        public string ChangCheckList()
        {
            // Slot 0 stays null; tenant, chain and user id fill slots 1 to 3 as LoginHelper
            // returns them.
            object[] parames = new object[4];
            parames[1] = LoginHelper.RentID;
            parames[2] = LoginHelper.ChainId;
            parames[3] = LoginHelper.UserId;
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_tempproduct_iemp", "", "aMessage", parames).ToString();

            return rtn_str;
        }
        #endregion
    }
}
