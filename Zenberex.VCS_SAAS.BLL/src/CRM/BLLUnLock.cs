/*
 * Wraps three Oracle stored procedures that read, insert and update customer unlock settings for
 * the tenant and chain of the logged-in user. Each method fills an argument array starting at
 * index 1, taking RentID and ChainId from LoginHelper. It also builds a remark string with the
 * current time and the operator's user ID, then hands both to OracleDataAccess.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.CRM
{
    public class BLLUnLock
    {
   
        /// <summary>
        /// One data-access instance per BLLUnLock object, created by the field initializer when the
        /// object is constructed and shared by all three methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataTable GetCrmUnLockInFo(string id,string flag)
        {
            // Slot 0 is never assigned here; the arguments go in slots 1 to 4, with tenant and
            // chain converted to decimals.
            object[] obj = new object[5];
           obj[1] = id;
            obj[2] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.RentID);
            obj[3] = XFrame.Util._c.ToDecimal(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            obj[4] = flag;
            string remarks = "   操作时间：" + DateTime.Now + "。";
            remarks += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            remarks += "ID：" + id + "。";
             //调用存储过程
            DataTable dt = oracleDataAccess.ExecuteDataSet("Up_CrmUnLock_GETINFO", remarks, obj).Tables[0];
           return dt;
        }
        
        #region 插入方法

  
        /// <summary>
        /// Returns the result of the insert call as a string; tenant and chain are converted to int
        /// here, unlike the decimal conversion in GetCrmUnLockInFo.
        /// </summary>
        public string AddCrmUnLock(int strCONDITIONFLAG, int strISCONTACT, int strCONTACTDAY, int strISCHANCE, int strCHANCEDAY)
        {
            object[] obj = new object[8];
            obj[1] = XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID);
            obj[2] = XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            obj[3] = strCONDITIONFLAG;
            obj[4] = strISCONTACT;
            obj[5] = strCONTACTDAY;
            obj[6] = strISCHANCE;
            obj[7] = strCHANCEDAY;
            string remarks = "   操作时间：" + DateTime.Now + "。";
            remarks += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            remarks += "CONDITIONFLAG：" + strCONDITIONFLAG + "。";
            remarks += "ISCONTACT：" + strISCONTACT + "。";
            return oracleDataAccess.ExecuteNonQuery("Up_CrmUnLock_Insert", "插入客户解锁设置" + remarks, "rMessage", obj).ToString();
        }

        #endregion

        #region 修改方法
 

        /// <summary>
        /// Uses the same argument layout as AddCrmUnLock plus the record id in slot 8, so the array
        /// needs nine slots.
        /// </summary>
        public string EditCrmUnLock(int strCONDITIONFLAG, int strISCONTACT, int strCONTACTDAY, int strISCHANCE, int strCHANCEDAY,int vid)
        {
            object[] obj = new object[9];
            obj[1] = XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID);
            obj[2] = XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId);
            obj[3] = strCONDITIONFLAG;
            obj[4] = strISCONTACT;
            obj[5] = strCONTACTDAY;
            obj[6] = strISCHANCE;
            obj[7] = strCHANCEDAY;
             obj[8] = vid;
            string remarks = "   操作时间：" + DateTime.Now + "。";
            remarks += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            remarks += "ID：" + vid + "。";
            return oracleDataAccess.ExecuteNonQuery("Up_CrmUnLock_Edit", "修改客户解锁设置" + remarks, "rMessage", obj).ToString();
        }

        #endregion
    }
}
