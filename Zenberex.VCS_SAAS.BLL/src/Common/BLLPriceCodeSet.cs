/*
 * Reads and maintains price substitution codes through stored procedures on a shared
 * OracleDataAccess. Both reads call Up_pricecodeset_GETINFO: one with the tenant and chain from
 * LoginHelper, the other with IDs the caller supplies. Add and edit return the procedure's
 * rMessage output as text. Parameter arrays leave slot 0 unset and start at index 1.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPriceCodeSet
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获得价格替代码信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceCodeSetInFo()
        {
            // RentID and ChainId are passed unconverted, the descriptive text is empty, and only
            // the first result table is returned.
            object[] objParams = new object[3];
           
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;

            DataTable dt = oracleDataAccess.ExecuteDataSet("Up_pricecodeset_GETINFO", "", objParams).Tables[0];

            return dt;
        }
        /// <summary>
        /// 获得价格替代码信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceCodeSetInFo(string rID, string cID)
        {
            object[] objParams = new object[3];

            // Lets a caller query a tenant and chain other than the logged-in pair; both values go
            // through _c.ToInt first.
            objParams[1] = _c.ToInt(rID);
            objParams[2] = _c.ToInt(cID);

            DataTable dt = oracleDataAccess.ExecuteDataSet("Up_pricecodeset_GETINFO", "", objParams).Tables[0];

            return dt;
        }
        /// <summary>
        /// 添加价格替代码
        /// </summary>
        /// <param name="PRICECODE">价格数字</param>
        /// <param name="SHORTCODE">价格替代码</param>
        /// <returns></returns>
        public string AddPriceCodeSet(string PRICECODE, string SHORTCODE)
        {
            object[] objParams = new object[5];

            // Tenant and chain go through _c.ToDecimal here, followed by the price number and its
            // substitute code.
            objParams[1] = _c.ToDecimal(LoginHelper.RentID);
            objParams[2] = _c.ToDecimal(LoginHelper.ChainId);
            objParams[3] = PRICECODE;
            objParams[4] = SHORTCODE;          

            // Besides time and operator, the descriptive text records both the price number and
            // the substitute code being inserted.
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "(插入pricecodeset表中数据)价格数字：" + PRICECODE + "。";
            strOperateLog += "(插入pricecodeset表中数据)价格替代码：" + SHORTCODE + "。";

            string message = oracleDataAccess.ExecuteNonQuery("UP_pricecodeset_Insert", "添加价格替代码" + strOperateLog, "rMessage", objParams).ToString();
            return message;

        }

        /// <summary>
        /// 修改价格替代码
        /// </summary>
        /// <param name="strID">ID主键</param>
        /// <param name="SHORTCODE">价格替代码</param>
        /// <returns></returns>
        public string EditPriceCodeSet(string strID, string SHORTCODE)
        {
            // Only the ID and the new code are sent; no price number, tenant or chain goes with
            // the edit.
            object[] objParams = new object[3];        

            objParams[1] = strID;
            
            objParams[2] = SHORTCODE;
        
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "(修改pricecodeset表中数据)ID：" + strID + "。";
            
            string message = oracleDataAccess.ExecuteNonQuery("UP_pricecodeset_Edit", "修改价格替代码" + strOperateLog, "rMessage", objParams).ToString();
            return message;

        }
    }
}
