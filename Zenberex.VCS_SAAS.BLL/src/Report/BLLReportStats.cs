using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.Sale;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    /// <summary>
    /// 销售历史统计的业务逻辑
    /// </summary>
    public class BLLReportStats
    {
        /// <summary>
        /// Each instance creates its own data access object when it is constructed, and both report
        /// overloads share it.
        /// </summary>
        private Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();
        
        #region 添加统计报表

        /// <summary>
        /// 添"统计报表信息"到数据库，统计报表信息。
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="StrBeginDate"></param>
        /// <param name="StrEndDate"></param>
        /// <param name="FlagID">要不要清除账套里面的记录</param>
        /// <returns></returns>
        public string AddAccountReportInFo(int TypeID, string StrBeginDate, string StrEndDate, int FlagID)
        {
            //ID ,RentID ,ChainID ,StatType ,ProdID ,SType ,NAME ,PartNo ,Brand ,PlaceName ,SalePrice ,PurPrice ,Proportion ,SaleStk ,SalableStk ,PurMonth ,PurQty ,PurAmtTaxfree ,PurTaxAmt ,NonTaxAmt ,PurAmt ,NonTaxPrice ,SaleMonth ,SaleQty ,SaleAmtTaxfree ,SaleTaxAmt ,SaleNonTaxAmt ,SaleAmt ,NonTaxPrices ,GrossRatio ,FLAG

            
            object[] arrPara ={
                              null,
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              TypeID,
                              StrBeginDate+" 00:00:00",
                              StrEndDate+" 23:59:59",
                              FlagID
                              };
            // The begin date gets " 00:00:00" and the end date " 23:59:59", so date-only inputs
            // cover the whole of both days. The description built here records the current time
            // and the logged-in user ID. The value returned under the output name "rmessage" comes
            // back as a string.
            string strWhereCondition = "   操作时间：";
            strWhereCondition += System.DateTime.Now + "。";
            strWhereCondition = strWhereCondition + "操作者ID：" + LoginHelper.UserId + "。";
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_AccountReport_Run", "统计报表信息。" + strWhereCondition, "rmessage", arrPara).ToString();
            return tempValue;
        }

        /// <summary>
        /// 添"统计报表信息"到数据库，统计报表信息。
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="StrBeginDate"></param>
        /// <param name="StrEndDate"></param>
        /// <param name="FlagID">要不要清除账套里面的记录</param>
        /// <param name="strRentId">帐套ID</param>
        /// <param name="strChainid">网店ID</param>
        /// <returns></returns>
        public string AddAccountReportInFo(int TypeID, string StrBeginDate, string StrEndDate, int FlagID, string strRentId, string strChainid)
        {
            //ID ,RentID ,ChainID ,StatType ,ProdID ,SType ,NAME ,PartNo ,Brand ,PlaceName ,SalePrice ,PurPrice ,Proportion ,SaleStk ,SalableStk ,PurMonth ,PurQty ,PurAmtTaxfree ,PurTaxAmt ,NonTaxAmt ,PurAmt ,NonTaxPrice ,SaleMonth ,SaleQty ,SaleAmtTaxfree ,SaleTaxAmt ,SaleNonTaxAmt ,SaleAmt ,NonTaxPrices ,GrossRatio ,FLAG


            object[] arrPara ={
                              null,
                              XFrame.Util._c.ToInt(strRentId),
                              XFrame.Util._c.ToInt(strChainid),
                              TypeID,
                              StrBeginDate+" 00:00:00",
                              StrEndDate+" 23:59:59",
                              FlagID
                              };
            // Tenant and chain come from the arguments instead of the session, but the operator ID
            // in the description still comes from LoginHelper.UserId.
            string strWhereCondition = "   操作时间：";
            strWhereCondition += System.DateTime.Now + "。";
            strWhereCondition = strWhereCondition + "操作者ID：" + LoginHelper.UserId + "。";
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_AccountReport_Run", "统计报表信息。" + strWhereCondition, "rmessage", arrPara).ToString();
            return tempValue;
        }

        /// <summary>
        /// 查询统计报表信息。
        /// </summary>
        /// <returns></returns>
        public DataTable GetAccountReportInFo(string strWhereCondition)
        {
            int vPageCount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle dhlp = new VCS_SAAS.Common.DataHandleHelper();

            // Always asks for page 1 with empty sort text and discards the page count. Only one
            // page of REPORT_ACCOUNT rows is ever returned.
            DataTable dt = new DataTable();
            //帐户变动表REPORT_ACCOUNT只有一个表名，
            dt = dhlp.GetDataObject("REPORT_ACCOUNT", ref vPageCount, 1, strWhereCondition, "", "", "获取统计信息", 10);

            return dt;
        }
        #endregion
    }
}
