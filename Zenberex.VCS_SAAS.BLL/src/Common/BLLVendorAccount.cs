/*
 * Runs supplier bank account operations through Oracle stored procedures on a single
 * OracleDataAccess held by each instance. Each method fills an object array starting at slot 1 and
 * leaves slot 0 null. Where a procedure takes them, the tenant, chain and user values come from
 * LoginHelper. The write methods return the result of ExecuteNonQuery converted to a string, and
 * the lookup returns the first table of its result.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLVendorAccount
    {
        /// <summary>
        /// Created once per BLLVendorAccount instance and used by every method in the class.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 添加供应商账户
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Add(BAS_VENDORACCOUNT obj)
        {
            // Slots 1 to 8 hold, in this order, tenant, chain, vendor, account code, account name,
            // bank, user name and user ID. Changing the order changes what the procedure receives.
            object[] objSqlParamArray = new object[9];
            objSqlParamArray[1] = LoginHelper.RentID;
            objSqlParamArray[2] = LoginHelper.ChainId;
            objSqlParamArray[3] = obj.VENDORID;
            objSqlParamArray[4] = obj.ACCOUNTCODE;
            objSqlParamArray[5] = obj.ACCOUNTNAME;
            objSqlParamArray[6] = obj.ACCOUNTBANK;
            // A new BLLUser is created on each call only to get the current user name.
            objSqlParamArray[7] = new BLLUser().GetUserName();
            objSqlParamArray[8] = LoginHelper.UserId;
            // The description sent with the call joins an action label, the current local time and
            // the operator's ID.
            string strLogText = "   操作时间：" + DateTime.Now + "。";
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId + "。";
            string strErrText = oracleDataAccess.ExecuteNonQuery("UP_ACCVendorBANK_INSERT", "添加供应商对应账户。" + strLogText, objSqlParamArray).ToString();
            return strErrText;
        }
        /// <summary>
        /// 查询供应商账户
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetVENDORACCOUNTInFo(int ID)
        {
            DataTable retDt = new DataTable();
            object[] parames = new object[4];
            parames[1] = ID;
            parames[2] = LoginHelper.RentID;
            parames[3] = LoginHelper.ChainId;
            // Tables[0] throws if the procedure returns no table. The empty DataTable created
            // above is replaced, not filled.
            retDt = oracleDataAccess.ExecuteDataSet("up_VendorBank_GetInFo", "", parames).Tables[0];
            return retDt;
        }
        /// <summary>
        /// 修改供应商账户
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Edit(BAS_VENDORACCOUNT obj)
        {
            // Unlike Add, the record goes to the procedure by obj.ID with no tenant or chain
            // values. The user name and user ID follow the editable fields in slots 5 and 6.
            object[] objSqlParamArray = new object[7];
            objSqlParamArray[1] = obj.ID;
            objSqlParamArray[2] = obj.ACCOUNTCODE;
            objSqlParamArray[3] = obj.ACCOUNTNAME;
            objSqlParamArray[4] = obj.ACCOUNTBANK;
            objSqlParamArray[5] = new BLLUser().GetUserName();
            objSqlParamArray[6] = LoginHelper.UserId;
            string strLogText = "   操作时间：" + DateTime.Now + "。";
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId + "。";
            string strErrText = oracleDataAccess.ExecuteNonQuery("UP_ACCVendorBANK_Edit", "编辑供应商对应账户。" + strLogText, objSqlParamArray).ToString();
            return strErrText;
        }
        public string DeleteVendorBank(int ID)
        {
            object[] objSqlParamArray = new object[2];
            objSqlParamArray[1] = ID;
            string strLogText = "   操作时间：" + DateTime.Now + "。";
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId + "。";
            // Uses the ExecuteNonQuery overload that also takes the name "rMessage". Its result is
            // returned to the caller as text.
            string strErrText = oracleDataAccess.ExecuteNonQuery("UP_VendorBANK_DELETE", "删除供应商账户" + strLogText, "rMessage", objSqlParamArray).ToString();
            return strErrText;
        }
    }
}
