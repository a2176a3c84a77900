/*
 * Fetches function records through the Oracle data-access layer by calling a stored procedure with
 * a flag. It also appends the current time, the user ID and the flag to the caller's operation-log
 * text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 数据访问中心层
    /// </summary>
    public class BLLFunction
    {
        //功能函数
        public DataTable GetFunctionInFo(int intFlag, string strOperateLog)
        {
            // Parameters are positional: a null first slot, then the flag.
            object[] parameters = { null, intFlag };
            string strLog = "   操作时间：" + DateTime.Now + "。";
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "功能操作类型FLAG：" + intFlag;
            // Only the first table of the returned set is used. Any other result tables are
            // dropped.
            return oracleDataAccess.ExecuteDataSet("up_Function_GetInFo", strOperateLog + strLog, parameters).Tables[0];
        }
        /// <summary>
        /// Field initializers run at construction, so this is ready before any method runs even
        /// though it is declared last.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
