/*
 * Handles sales price-adjustment orders and their detail lines. Reads page the v_salsaladpriceinfo
 * view through DataHandleHelper. The header and detail inserts accept a DbTransaction so a header
 * and its lines can be written in one transaction owned by the caller. Edit and delete treat any
 * procedure result other than "1" as failure and throw an Exception carrying that result as its
 * message. Callers must catch those errors, while the inserts return the result unchecked.
 */
namespace Zenberex.VCS_SAAS.BLL.Sale
{
    using Zenberex.VCS_SAAS.Interface.Common;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using Zenberex.VCS_SAAS.BLL.Common;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Util = XFrame.Util;

    /// <summary>销售折扣业务逻辑类
    /// </summary>
    public class BLLSale_Adprice
    {
        /// <summary>
        /// Read-only field, created once per instance and shared by all methods.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询销售退货信息
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns></returns>
        public DataTable GetSaleAdpriceInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Total pages come back as an int and are handed to the caller as text.
            int tempPageCount = 0;
            IPageDataHandle pagedata = new DataHandleHelper();
            DataTable dt = pagedata.GetDataObject("v_salsaladpriceinfo", ref tempPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售退货信息");
            pageCount = tempPageCount.ToString();
            return dt;
        }

        /// <summary>
        /// 新增，销售调价单。
        /// </summary>
        /// <param name="objDetail">销售调价单实体类</param>
        /// <param name="dbTransaction">为空则自单独处理，不为空则用于传统的事务</param>
        /// <returns></returns>
        public string AddSaleAdpriceInFo(SAL_ADPRICEEntity objDetail, DbTransaction dbTransaction, int paymentid, int deliverid, int planlistid, int logisticsid, string logisticsname)
        {
            // Tenant and chain take slots 1 and 2. The header fields follow, then the payment,
            // delivery, plan and logistics ids and the logistics name, each by position.
            object[] parms = new object[13];
            parms[1] = Util._c.ToInt(LoginHelper.RentID);
            parms[2] = Util._c.ToInt(LoginHelper.ChainId);
            parms[3] = objDetail.CUSTOMERID;
            parms[4] = objDetail.CREATER;
            parms[5] = objDetail.CREATERNAME;
            parms[6] = objDetail.REMARKS;
            parms[7] = objDetail.ADPRICENAME;
            parms[8] = paymentid;
            parms[9] = deliverid;
            parms[10] = planlistid;
            parms[11] = logisticsid;
            parms[12] = logisticsname;
            // The transaction overload is called whatever dbTransaction holds, and the result is
            // returned unchecked for the caller to inspect.
            string strRestult = ((_oracleDataAccess)).ExecuteNonQuery(dbTransaction, "up_salAdprice_Insert", "[销售调价模块] 新增 销售调价，客户ID为'" + objDetail.CUSTOMERID + "'的信息。", "rMessage", parms).ToString();
            return strRestult;
        }

        /// <summary>
        /// 新增，销售调价单明细。
        /// </summary>
        /// <param name="objDetail">销售调价单实体类</param>
        /// <param name="dbTransaction">为空则自单独处理，不为空则用于传统的事务</param>
        /// <returns></returns>
        public string AddSaleAdpriceDetailInFo(SAL_ADPRICEDETAILEntity objDetail, DbTransaction dbTransaction)
        {
            // Twenty-four values from slot 1: tenant, chain, the header id MID, then quantities,
            // prices, amounts, source order and product data.
            object[] parms = new object[25];
            parms[1] = Util._c.ToInt(LoginHelper.RentID);
            parms[2] = Util._c.ToInt(LoginHelper.ChainId);
            parms[3] = objDetail.MID;
            parms[4] = objDetail.QTY;
            parms[5] = objDetail.PRICE;
            parms[6] = objDetail.AMT;
            parms[7] = objDetail.ORPRICE;
            parms[8] = objDetail.ORAMT;
            parms[9] = objDetail.DIFFAMT;
            parms[10] = objDetail.REFCODE;
            parms[11] = objDetail.REFORDER;
            parms[12] = objDetail.PRODID;
            parms[13] = objDetail.PRODCODE;
            parms[14] = objDetail.FITCAR;
            parms[15] = objDetail.PRODNAME;
            parms[16] = objDetail.SPEC;
            parms[17] = objDetail.PRODAREA;
            parms[18] = objDetail.BRANDNAME;
            parms[19] = objDetail.WHID;
            parms[20] = objDetail.UNITNAME;
            parms[21] = objDetail.DROWINGNO;
            parms[22] = objDetail.VENDORID;
            parms[23] = objDetail.STKID;
            parms[24] = objDetail.REMARKS;

            string strRestult;
            // A null transaction uses the standalone call. Otherwise the line is written inside
            // the caller's transaction and shares the outcome of whatever else the caller ran in
            // it.
            if (dbTransaction == null)
            {
                strRestult = ((_oracleDataAccess)).ExecuteNonQuery("up_salAdpriceDetail_Insert", "[销售调价模块] 新增 销售调价，来源单号为'" + objDetail.REFCODE + "'的信息。", "rMessage", parms).ToString();
            }
            else
            {
                strRestult = ((_oracleDataAccess)).ExecuteNonQuery(dbTransaction, "up_salAdpriceDetail_Insert", "[销售调价模块] 新增 销售调价，来源单号为'" + objDetail.REFCODE + "'的信息。", "rMessage", parms).ToString();
            }
            return strRestult;
        }

        /// <summary>
        /// 编辑销售调价单明细
        /// </summary>
        /// <param name="price">调整价格</param>
        /// <param name="amt">调整后金额</param>
        /// <param name="diddamt">差异金额</param>
        /// <param name="strid">ID</param>
        /// <param name="strMid">主表ID</param>
        public void EditSaleAdpriceDetailInFo(decimal price, decimal amt, decimal diddamt, string strid, string strMid)
        {
            // New price, amount and difference come first, then the line and header ids as
            // strings, then the operator id and name.
            object[] parms = new object[8];
            parms[1] = price;
            parms[2] = amt;
            parms[3] = diddamt;
            parms[4] = strid;
            parms[5] = strMid;
            parms[6] = LoginHelper.UserId;
            parms[7] = new BLLUser().GetUserName();

            string strResult = ((_oracleDataAccess)).ExecuteNonQuery("up_SalAdpricedetail_Edit", "[销售调价模块] 修改 销售调价，明细ID为'" + strid + "'的信息。", "rMessage", parms).ToString();

            // Only "1" counts as success; any other text is thrown as the exception message, since
            // this method returns nothing.
            if (strResult != "1")
            {
                throw new Exception(strResult);
            }
        }

        /// <summary>编辑销售调价单。
        /// </summary>
        /// <param name="strMid">销售调价单主ID</param>
        /// <param name="strRemarks">备注</param>
        /// <returns></returns>
        public string EditSaleAdpriceInFo(string strMid, string strRemarks,string adpricename, int paymentid, int deliverid, int planlistid, int logisticsid, string logisticsname)
        {
            // The header id and remarks come first, then the operator id and name, then the name
            // and the payment, delivery, plan and logistics values.
            object[] parms = new object[11];
            parms[1] = strMid;
            parms[2] = strRemarks;
            parms[3] = LoginHelper.UserId;
            parms[4] = new BLLUser().GetUserName();
            parms[5] = adpricename;
            parms[6] = paymentid;
            parms[7] = deliverid;
            parms[8] = planlistid;
            parms[9] =  logisticsid;
            parms[10] = logisticsname;
            string strResult = ((_oracleDataAccess)).ExecuteNonQuery("up_SalAdprice_Edit", "[销售调价模块] 修改 销售调价，ID为'" + strMid + "'的信息。", "rMessage", parms).ToString();
            // Anything but "1" throws, so a returned value is always "1".
            if (strResult != "1")
            {
                throw new Exception(strResult);
            }
            return strResult;
        }

        /// <summary>删除销售调价单。
        /// </summary>
        /// <param name="mid">销售调价单主ID</param>
        /// <returns></returns>
        public string DeletSaleAdpriceInFo(string mid)
        {
            object[] parms = new object[2];
            // The id is converted with ToInt before it is sent, while the note keeps the original
            // text.
            parms[1] = Util._c.ToInt(mid);
            string strResult = ((_oracleDataAccess)).ExecuteNonQuery("up_SalAdprice_Delete", "[销售调价模块] 删除 销售调价，ID为'" + mid + "'的信息。", "aMessage", parms).ToString();
            if (strResult != "1")
            {
                throw new Exception(strResult);
            }
            return strResult;
        }

        /// <summary>删除销售调价单明细。
        /// </summary>
        /// <param name="id">销售调价单明细ID</param>
        /// <returns></returns>
        public string DeletSaleAdpriceDetailInFo(string id, string mid)
        {
            // The line id and header id are both converted to int, and the operator id and name
            // are recorded too.
            object[] parms = new object[5];
            parms[1] = Util._c.ToInt(id);
            parms[2] = Util._c.ToInt(mid);
            parms[3] = LoginHelper.UserId;
            parms[4] = new BLLUser().GetUserName();
            string strResult = ((_oracleDataAccess)).ExecuteNonQuery("up_SalAdpriceDetail_Delete", "[销售调价模块] 删除 销售调价，明细ID为'" + id + "'的信息。", "aMessage", parms).ToString();
            if (strResult != "1")
            {
                throw new Exception(strResult);
            }
            return strResult;
        }

    }
}
