/*
 * Manages reminders for newly listed products through stored procedures that insert, edit, look
 * up, enable or disable, and delete an entry keyed by the product id. The insert stamps the
 * current user's id and name and the login's rent and chain ids, while the other calls send only
 * the product id and the values being changed. The writes return the procedure's rMessage text.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.SOA
{
    /// <summary>
    /// 新品上市提醒业务逻辑类
    /// </summary>
    public class BLLNewprod
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public string Insert(string PRODID, string REMARKS,string flag)
        {
            // Slots 1 to 7 are filled; the user id, rent and chain are taken from LoginHelper
            // rather than from the arguments.
            object[] objParameter = new object[8];
            objParameter[1] = PRODID;
            objParameter[2] = LoginHelper.UserId;
            // The user name comes from BLLUser.GetUserName and is stored with the reminder.
            BLLUser user = new BLLUser();
            objParameter[3] = user.GetUserName();
            objParameter[4] = REMARKS;
            objParameter[5] = LoginHelper.RentID;
            objParameter[6] = LoginHelper.ChainId;
            objParameter[7] = flag;

            var iResult = oracleDataAccess.ExecuteNonQuery("up_soa_newprod_insert", "新增", "rMessage", objParameter);

            return iResult.ToString();
        }

        public string Edit(string PRODID, string REMARKS, string flag)
        {
            // Only the remarks and the flag can be changed; the owner, rent and chain set at
            // insert are not resent.
            object[] objParameter = new object[4];
            objParameter[1] = PRODID;
            objParameter[2] = REMARKS;
            objParameter[3] = flag;

            var iResult = oracleDataAccess.ExecuteNonQuery("up_soa_newprod_edit", "编辑", "rMessage", objParameter);

            return iResult.ToString();
        }

        /// <summary>
        /// The product id goes in slot 1 and only the first result table is returned.
        /// </summary>
        public DataTable GetNewproidsInfo(string ProductID)
        {
            object[] objParameter = new object[2];
            objParameter[1] = ProductID;
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_soa_newprod_info", "", objParameter).Tables[0];
            return dt;

        }

        /// <summary>
        /// The state value is passed as given; its log label describes enabling or disabling.
        /// </summary>
        public string Stateedit(string PRODID, string STATE)
        {
            object[] objParameter = new object[3];
            objParameter[1] = PRODID;
            objParameter[2] = STATE;

            var iResult = oracleDataAccess.ExecuteNonQuery("up_soa_newprod_Stateedit", "启用，停用。", "rMessage", objParameter);

            return iResult.ToString();
        }

        public string delete(string PRODID)
        {
            // The product id is placed in slot 0, not slot 1 as in the other calls of this class.
            object[]objParameter=new object[2];
            objParameter[0]=PRODID;
            var iResult = oracleDataAccess.ExecuteNonQuery("up_soa_newprod_delete", "删除。", "rMessage", objParameter);

            return iResult.ToString();
        }
    }
}
