/*
 * Records and maintains product price changes. Each method passes its string arguments, plus login
 * data where needed, to a single stored procedure and returns the result as a string.
 * GetpricechangeInfo instead returns the first table for a product id.
 */
using System.Data;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
namespace Zenberex.VCS_SAAS.BLL.SOA
{
    /// <summary>商品调价业务逻辑类
    /// </summary>
    public class BLLPriceChange
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>删除
        /// </summary>
        /// <param name="PRODID"></param>
        /// <returns></returns>
        public string delete(string PRODID)
        {
            // The product id goes into slot 0 and slot 1 is left null.
            object[] pramater = new object[2];
            pramater[0] = PRODID;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_soa_pricechange_delete", "删除。", "rMessage", pramater).ToString();
            return rMessage;
        }

        /// <summary>插入
        /// </summary>
        /// <returns></returns>
        public string Insert(string PRODID, string REMARKS, string NEWPRICE, string OLDPRICE, string PRICELEVELID, string flag)
        {
            // Slots 2 and 3 record who made the change, by id and by name, and slots 8 and 9 hold
            // the tenant and chain as raw login strings. Prices arrive as strings and are passed
            // without conversion.
            object[] parms = new object[11];
            parms[1] = PRODID;
            parms[2] = LoginHelper.UserId;
            parms[3] = new BLLUser().GetUserName();
            parms[4] = REMARKS;
            parms[5] = NEWPRICE;
            parms[6] = OLDPRICE;
            parms[7] = PRICELEVELID;
            parms[8] = LoginHelper.RentID;
            parms[9] = LoginHelper.ChainId;
            parms[10] = flag;
            string strRestult = oracleDataAccess.ExecuteNonQuery("up_SOA_PRICECHANGE_insert", "新增", "rMessage", parms).ToString();
            return strRestult;
        }

        /// <summary>根据产品ID获取到明细信息.
        /// </summary>
        /// <param name="ProductID">产品ID</param>
        /// <returns></returns>
        public DataTable GetpricechangeInfo(string ProductID)
        {
            object[] parms = new object[2];
            parms[1] = ProductID;
            // An empty note is given for this read, and only the first table is returned.
            return oracleDataAccess.ExecuteDataSet("up_soa_pricechange_info", "", parms).Tables[0];
        }

        /// <summary>修改.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public string save(string PRODID, string OLDPRICE, string NEWPRICE, string PRICELEVELID, string REMARKS, string flag)
        {
            // The record is picked by PRODID, and flag is passed through unchanged.
            object[] parms = new object[7];
            parms[1] = PRODID;
            parms[2] = OLDPRICE;
            parms[3] = NEWPRICE;
            parms[4] = PRICELEVELID;
            parms[5] = REMARKS;
            parms[6] = flag;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_soa_pricechange_edit", "保存。", "rMessage", parms).ToString();
            return rMessage;
        }

        /// <summary>修改状态.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Stateedit(string PRODID, string STATE)
        {
            // STATE is passed as given, and the note labels the call as enabling or disabling.
            object[] parms = new object[3];
            parms[1] = PRODID;
            parms[2] = STATE;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_soa_pricechange_Stateedit", "启用，停用。", "rMessage", parms).ToString();
            return rMessage;
        }


    }
}
