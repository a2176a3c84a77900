/*
 * Writes, deletes and reads notice records through Oracle stored procedures. Each method packs its
 * values into a positional object array and passes it to one shared OracleDataAccess instance.
 * insert and save also add the current login's UserId and the user name looked up through BLLUser.
 * insert additionally adds RentID and ChainId. The write methods return the execute result as a
 * string, while GetNoticeInfo returns a DataTable.
 */
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.SOA;
namespace Zenberex.VCS_SAAS.BLL.SOA
{
    /// <summary>
    /// 维护公告信息
    /// </summary> 
    public class BLLNOTICE
    {
        /// <summary>
        /// One data-access instance per BLLNOTICE object is reused by all four methods, and each
        /// call names its stored procedure explicitly.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// Builds a 10-slot array with index 0 left null. Slots 1–4 take the entity fields, 5–8
        /// take the login values and user name, and slot 9 takes flag.
        /// </summary>
        public string insert(ENTSOA_NOTICE ent, string flag) {
            object[] paramValue = new object[10];
            paramValue[1] = ent.TITLE;
            paramValue[2] = ent.DETAIL;
            paramValue[3] = ent.STATE;
            paramValue[4] = ent.SHOWDAYS;
            paramValue[5] = VCS_SAAS.Common.LoginHelper.UserId;
            paramValue[6] = new BLL.Common.BLLUser().GetUserName();
            paramValue[7] = VCS_SAAS.Common.LoginHelper.RentID;
            paramValue[8] = VCS_SAAS.Common.LoginHelper.ChainId;
            paramValue[9] = flag;

            return oracleDataAccess.ExecuteNonQuery("up_SOA_NOTICE_insert", "新增。", "rMessage", paramValue).ToString();
        }

        public string save(ENTSOA_NOTICE ent, string flag)
        {
            // Unlike insert, NID goes into slot 0 and flag into slot 7, and no RentID or ChainId
            // is passed.
            object[] paramValue = new object[9];
            paramValue[0] = ent.NID;
            paramValue[1] = ent.TITLE;
            paramValue[2] = ent.DETAIL;
            paramValue[3] = ent.STATE;
            paramValue[4] = ent.SHOWDAYS;
            paramValue[5] = VCS_SAAS.Common.LoginHelper.UserId;
            paramValue[6] = new BLL.Common.BLLUser().GetUserName();
            paramValue[7] = flag;

            return oracleDataAccess.ExecuteNonQuery("up_SOA_NOTICE_edit", "保存。", "rMessage", paramValue).ToString();
        }

        public string delete(string NID) {
            // Only slot 1 carries the NID, and slot 0 stays null as in insert.
            object[] paramValue = new object[2];
            paramValue[1] = NID;

            return oracleDataAccess.ExecuteNonQuery("up_SOA_NOTICE_delete", "删除。", "rMessage", paramValue).ToString();
        }

        /// <summary>
        /// 获取公告信息
        /// </summary>
        /// <param name="NID"></param>
        public DataTable GetNoticeInfo(string NID)
        {
            object[] paramValue = new object[2];
            paramValue[1] = NID;
            // Passes an empty log text and returns only the first table of the result set.
            return oracleDataAccess.ExecuteDataSet("up_soa_notice_info", "", paramValue).Tables[0];
        }
    }
}
