/*
 * Reads the stored version code by running up_Version_GetInFo with a one-slot, unfilled parameter
 * array and returning the Code column of the first row as text.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLVersion
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取版本信息
        /// </summary>
        public string GetVersion()
        {
            object[] info = new object[1];
            DataTable tbUserExist = new DataTable();
            tbUserExist = oracleDataAccess.ExecuteDataSet("up_Version_GetInFo", "", info).Tables[0];
            // If the procedure returns no rows, Rows[0] throws rather than yielding an empty
            // string.
            return tbUserExist.Rows[0]["Code"].ToString();
        }
    }
}
