/*
 * Looks up user records for one customer by calling up_getUSERINFOByCustomerID with the logged-in
 * RentID and ChainId and the customer id, and returns the first result table.
 */
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.SaleOnline
{
	public class BLLSaleUserInfo
    {  
        OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 根据客户ID获取用户信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public DataTable getUSERINFOByCustomerID(string customerId)
        {
            // customerId is passed as the raw string, and ExecuteDataSet is given an empty log
            // text.
            object[] objArrPara = new object[]
            {
                "Rcode"
                ,XFrame.Util._c.ToInt(LoginHelper.RentID),
                XFrame.Util._c.ToInt(LoginHelper.ChainId),
                customerId
            };
            return _oracleDataAccess.ExecuteDataSet("up_getUSERINFOByCustomerID", "", objArrPara).Tables[0];
        }
    }
}
