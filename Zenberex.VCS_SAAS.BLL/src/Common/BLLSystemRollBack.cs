/*
 * Runs Oracle stored procedures that recount or rebuild accounting, stock, retail and purchasing
 * data for the logged-in tenant. Each method fills an object array, leaving slot 0 unassigned and
 * putting LoginHelper values and its own arguments in the later slots. It then calls the shared
 * OracleDataAccess with the procedure name and a message name, and returns the result through
 * ToString, so callers read the outcome from that text.
 */
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLSystemRollBack
    {
        /// <summary>
        /// Created once per instance through OracleDataAccess.CreateDataAccess and used by every
        /// method below; none of them passes a transaction.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 会计调用存储过程
        /// <summary>
        /// AccCountSystemRollBack
        /// </summary>
        public string AccCountSystemRollBack(int AccCountID)
        {
            // The array is one longer than the values set: slot 0 stays null and the three values
            // go in slots 1 to 3.
            object[] parames = new object[4];
            parames[1] = _c.ToInt(LoginHelper.RentID);
            parames[2] = _c.ToInt(LoginHelper.ChainId);
            parames[3] = AccCountID;
           
            // The second argument is an empty string here; the third names this procedure's
            // message, which differs between procedures (aMessage, rMessage, pmessage).
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_accfullbill_recount", "", "aMessage", parames).ToString();
            return rtn_str;
        }
        #endregion

        #region 物流调用存储过程
        /// <summary>
        /// 物流调用存储过程
        /// </summary>
        public string StkUserQtySystemRollBack(string ProductCode, string WhID, string VendorID)
        {
            object[] parames = new object[6];
            // Unlike the methods that go through _c.ToInt, the tenant and chain values are passed
            // here as LoginHelper returns them.
            parames[1] = LoginHelper.RentID;
            parames[2] = LoginHelper.ChainId;
            parames[3] = ProductCode;
            parames[4] = WhID;
            parames[5] = VendorID;
           
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_useqty_RollBack", "", "rMessage", parames).ToString();
            return rtn_str;
        }

        /// <summary>
        /// 物流调用存储过程
        /// </summary>
        public string StkFullBillSystemRollBack(int ProductID, string WhID)
        {
            object[] parames = new object[5];
            parames[1] = _c.ToInt(LoginHelper.RentID);
            parames[2] = _c.ToInt(LoginHelper.ChainId);
            parames[3] = ProductID;
            parames[4] = WhID;
          
            string rtn_str = oracleDataAccess.ExecuteNonQuery("pg_fullbill_check.p_replace_stkproduct", "", "pmessage", parames).ToString();
            return rtn_str;
        }

        #endregion
       
        /// <summary>
        /// 零售补单据调用存储过程
        /// </summary>
        public string SalReturnDetailSystemRollBack(string BeginDate,string EndDate)
        {
            object[] parames = new object[6];
            // The user id comes first, so tenant and chain move to slots 2 and 3; the two dates
            // are passed as the caller's strings without parsing.
            parames[1] = LoginHelper.UserId;
            parames[2] = LoginHelper.RentID;
            parames[3] = LoginHelper.ChainId;
            parames[4] = BeginDate;
            parames[5] = EndDate;
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_ALLDocnoDetail_Insert", "", "rMessage", parames).ToString();
            return rtn_str;
        }

        /// <summary>
        /// 零售调用存储过程
        /// </summary>
        public string SalSaleDocnoSystemRollBack()
        {
            // Takes no arguments, so the recount is scoped only by tenant and chain.
            object[] parames = new object[3];
            parames[1] = _c.ToInt(LoginHelper.RentID);
            parames[2] = _c.ToInt(LoginHelper.ChainId);
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_saledocno_recount", "", "aMessage", parames).ToString();
            return rtn_str;
        }


        /// <summary>
        /// 采购调用存储过程
        /// </summary>
        /// <returns></returns>
        public string PurPurchaseAmtSystemRollBack()
        {
            object[] parames = new object[3];
            parames[1] = _c.ToInt(LoginHelper.RentID);
            parames[2] = _c.ToInt(LoginHelper.ChainId);
            string rtn_str = oracleDataAccess.ExecuteNonQuery("up_Pur_Purchase_RollBack", "", "rMessage", parames).ToString();
            return rtn_str;
        }

    }
}
