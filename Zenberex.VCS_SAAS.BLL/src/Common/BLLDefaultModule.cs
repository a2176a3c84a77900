/*
 * Fetches default module rows by calling one stored procedure with a flag and a parent id string,
 * and returns the first result table.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLDefaultModule
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetDefaultModuleInFo(int flagid, string stParID)
        {
            object[] au = { null, flagid, stParID };
            return oracleDataAccess.ExecuteDataSet("up_DefaultModule_GetInFo", "", au).Tables[0];
        }


    }
}
