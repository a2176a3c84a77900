/*
 * Loads the logged-in user's rights from bas_userrights, caches the table under a per-user key,
 * and answers right checks by filtering that cached table.
 */
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLUserRights
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 初始化权限
        /// </summary>
        public DataTable InitRights()
        {
            //读取数据库
            if (CacheHelper.IsValueNull(LoginHelper.UserId + "-bas_userrights"))
            {
                DataTable dt = new DataTable();
                int PageCount = 0;
                IPageDataHandle data = new DataHandleHelper();
                // Rows are narrowed to the current tenant, chain and user, and up to 1000 are
                // requested on page 1. The result is then cached so later calls skip the query.
                string strWhereCondition = " and RentID='" + LoginHelper.RentID + "' and ChainId='" + LoginHelper.ChainId + "' and userId='" + LoginHelper.UserId + "'";
                dt = data.GetDataObject("bas_userrights", ref PageCount, 1, strWhereCondition, "", "", "查询用户权限", 1000);
                CacheHelper.AddCache(LoginHelper.UserId + "-bas_userrights", dt);
                return dt;
            }
            else
            {
                // For example, a user id of 42 reads the key "42-bas_userrights".
                return CacheHelper.GetDataTable(LoginHelper.UserId + "-bas_userrights");
            }
        }

        /// <summary>
        /// 验证权限
        /// </summary>
        public bool validateRight(string RightID)
        {
            //读取数据库

            DataRow[] rows = InitRights().Select("RIGHTID = '" + (RightID ?? "").Replace("'", "''") + "'");
            // In the Select filter above, a null RightID became an empty string and quotes were
            // doubled, so any matching row means the user holds the right.
            if (rows.Length > 0)
                return true;
            return false;

        }
    }
}
