/*
 * Adds one delivery pack row by calling Up_SalDeliveryPake_Insert with tenant and chain from the
 * login, the caller's product, mid, deliv and packtype, and returns the call's result as a string.
 */
using System;
using XFrame.Util;
using XFrame.Web;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    public class BLLDEliveryPack
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();


        public string AddDeliveryDetailInfo(int prodid, int mid, string deliv, string packtype)
        {
            // Slot 0 stays null; RentID and ChainId go in as read from LoginHelper without
            // conversion, while packtype is passed through _c.ToInt.
            object[] arrParam = 
			{ 
				null, LoginHelper.RentID, LoginHelper.ChainId, prodid, mid, deliv, _c.ToInt(packtype)
			};

            var strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string sReturnValue = _oracleDataAccess.ExecuteNonQuery("Up_SalDeliveryPake_Insert", "添加发货单子表" + strOperateLog, "rMessage", arrParam).ToString();

            return sReturnValue;
        }




    }
}
