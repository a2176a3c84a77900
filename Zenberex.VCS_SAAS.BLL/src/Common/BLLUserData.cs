/*
 * Provides a paged read of user management data from the v_getUserDatainfo view through
 * DataHandleHelper, returning the page and reporting the total match count as text through
 * RowCount.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUserData
    {
        #region OracleDataAccess对象
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region GetUserData(分页查询用户管理数据)
        /// <summary>
        /// 分页查询用户管理数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserData(ref string RowCount, int pageIndex, string strWhere, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // No page size is passed, so the helper's default page length applies; sort field and
            // direction come straight from the caller.
            dt = ipdh.GetDataObject("v_getUserDatainfo", ref recordCount, pageIndex, strWhere, SortField, SortDirectory, "查询用户数据信息");
            // RowCount receives the total number of matching rows, not the number on this page.
            RowCount =recordCount.ToString();
            return dt;
        }
        #endregion
    }
}
