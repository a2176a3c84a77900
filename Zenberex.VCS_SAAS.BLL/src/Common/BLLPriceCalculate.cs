/*
 * Handles price-parameter settings: adds and deletes rows through stored procedures that receive
 * the logged-in rent and chain ids, and pages through v_getPriceCalculateInfo. It also reads
 * computed results, either for all types or for one price type. Each method builds its own object
 * array starting at index 1 and uses the OracleDataAccess created with the instance.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPriceCalculate
    {
        #region 添加价格参数设置信息
        /// <summary>
        ///  添加价格参数设置信息
        /// </summary>
        /// <returns></returns>
        public string AddPriceCalculate(string source, string destination, decimal var, string remarks, string digits)
        {
            // Ten slots: 1 and 2 hold rent and chain, 3 to 7 the setting itself, 8 and 9 the user
            // id and name. var is a decimal and goes in unconverted; digits stays a string.
            object[] objParams = new object[10];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = source;
            objParams[4] = destination;
            objParams[5] = var;
            objParams[6] = remarks;
            objParams[7] = digits;
            //审计日志
            objParams[8] = LoginHelper.UserId;
            // A new BLLUser is created on each add just to read the current user's name.
            objParams[9] = new BLLUser().GetUserName();
            string strLogContent = "   操作时间：" + DateTime.Now + "。";
            strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
            string strError =
                oracleDataAccess.ExecuteNonQuery("up_PriceCalculate_Insert", ("添加价格参数设置信息" + strLogContent),
                                                 "rMessage",
                                                 objParams).ToString();
            return strError;
        }
        #endregion

        #region 获取价格参数信息
        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iRecordCount = 0;
            IPageDataHandle dao = new DataHandleHelper();
            DataTable objDt = new DataTable();
            // Same paging helper and overload as the menu list; PageCount receives the record
            // count as text.
            objDt = dao.GetDataObject("v_getPriceCalculateInfo", ref iRecordCount, PageIndex, strWhereCondition, SortField,
                                      SortDirectory, "浏览价格参数");
            PageCount = iRecordCount.ToString();
            return objDt;
        }
        #endregion

        #region 删除价格参数
        /// <summary>
        /// 根据ID删除价格参数信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteProductInFo(string id)
        {
            // The id is sent together with rent and chain in slots 1 and 2; the log records the id
            // as well as the user.
            object[] objParams = new object[4];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = id;
            string strLogContent = "   操作时间：" + DateTime.Now + "。";
            strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
            strLogContent += "(删除配件价格参数)ID：" + id + "。";
            string strError = oracleDataAccess.ExecuteNonQuery("up_PriceCalculate_Delete", strLogContent,
                                                               "rMessage", objParams).ToString();
            return strError;
        }
        #endregion

        #region 计算涨价结果

        public DataTable GetPriceComputeResult()
        {
            // Only rent and chain are sent and the log text is empty; the caller gets the first
            // table of the result.
            object[] objparams = new object[3];
            objparams[1] = LoginHelper.RentID;
            objparams[2] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteDataSet("up_PriceCalculate_GetInfo","", objparams).Tables[0];
        }

        /// <summary>
        /// Same as GetPriceComputeResult, plus priceType in slot 3, but it calls a different
        /// procedure.
        /// </summary>
        public DataTable GetPriceComputeResultByType(string priceType)
        {
            object[] objparams = new object[4];
            objparams[1] = LoginHelper.RentID;
            objparams[2] = LoginHelper.ChainId;
            objparams[3] = priceType;
            return oracleDataAccess.ExecuteDataSet("up_PriceCalculateByID_GetInfo","", objparams).Tables[0];
        }
        #endregion

        #region 参数
        /// <summary>
        /// Created by the field initializer for each BLLPriceCalculate instance and shared by all
        /// its methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion
    }
}
