/*
 * Holds an Oracle data access instance created with each object and exposes a boolean check that
 * takes a code and a password. The check reports whether its working DataTable, created inside the
 * method, contains any rows.
 */
using System.Data;
using System.Web.Security;

using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLShards
    {
         OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public bool GetShardsInFo(string strCode, string strPwd)
        {
            DataTable dtInfo = new DataTable();

            if (dtInfo.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
