/*
 * Serves sale-detail, clearance, price-adjustment and tax-bill (单据管理) operations. Read methods
 * pass a view name, page, filter and sort to DataHandleHelper's GetDataObject and return its table
 * or set, with the count written back through a ref or out argument. Write methods fill a
 * positional object array and call a stored procedure through the shared _oracleDataAccess, and
 * most return the result as text. Many calls add LoginHelper rent, chain and user values, so login
 * state must be present. Array layouts differ: the sale and clearance calls start at slot 1, while
 * most tax-bill calls start at slot 0.
 */
namespace Zenberex.VCS_SAAS.BLL.Sale
{
    using System;
    using System.Data;
	using System.Web;
	using System.Collections.Generic;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.BLL.Common;
    using Zenberex.VCS_SAAS.Interface.Common;
    using XFrame;
    using XFrame.Util;

    public class BLLSale_SaleDetail
    {
        /// <summary>
        /// Created once per instance and used by every stored-procedure call in the class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="id">明细ID</param>
        /// <param name="mid">主表ID</param>
        /// <param name="qty">数量</param>
        /// <param name="price">单价</param>
        /// <returns>成功返回RowsAffected，失败返回-1或者0</returns>
        public int EditSaleInfo(decimal id, decimal mid, decimal qty, decimal price)
        {
             // Slot 0 is unused, and detail id, header id, quantity and price fill slots 1–4. The
             // int from ExecuteNonQuery is returned as is, not as text.
             object[] strValues = new object[5];
            strValues[1] = id;
            strValues[2] = mid;
            strValues[3] = qty;
            strValues[4] = price;
            return _oracleDataAccess.ExecuteNonQuery("up_salsaledetail_Edit", "[销售单模块] 修改 销售单明细ID为'" + id + "'的信息。", strValues);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">明细ID</param>
        /// <param name="mid">主表ID</param>
        /// <returns>成功返回rMessage，失败返回rMessage</returns>
        public int DeleteSaleById(string id, string mid)
        {
            object[] strValues = new object[3];
            // Both ids pass through _c.ToDecimal before the call, while the log text keeps the
            // original id string.
            strValues[1] = XFrame.Util._c.ToDecimal(id);
            strValues[2] = XFrame.Util._c.ToDecimal(mid);
            return _oracleDataAccess.ExecuteNonQuery("up_salSaledetail_delete", "[销售单模块] 删除 销售单明细ID为'" + id + "'的信息。", strValues);
        }

        /// <summary>
        /// 根据拓展条件查询销售单详细信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回销售单详细信息，失败返销销售单详细信息</returns>
        public DataTable GetSaleDetailInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // This overload takes no page size and reads v_deliverysaledetailinfo. The other
            // GetSaleDetailInfo overloads read V_SalSaleDetailInfo.
            int totalCount = 0;
            IPageDataHandle ipDh = new DataHandleHelper();
            DataTable dt = ipDh.GetDataObject("v_deliverysaledetailinfo", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取销售单详细信息");
            pageCount = totalCount.ToString();
            return dt;
        }

        /// <summary>
        /// 根据拓展条件查询销售单详细信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回销售单详细信息，失败返销销售单详细信息</returns>
        public DataTable GetSaleDetailInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int paesize)
        {
            int totalCount = 0;
            IPageDataHandle ipDh = new DataHandleHelper();
            // Same path as the overload without a size, but over V_SalSaleDetailInfo with an
            // explicit page size.
            DataTable dt = ipDh.GetDataObject("V_SalSaleDetailInfo", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取销售单详细信息", paesize);
            pageCount = totalCount.ToString();
            return dt;
        }
        /// <summary>
        /// 查询销售明细信息
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetSaleDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // DataSet form over V_SalSaleDetailInfo. The aggregate and group-by text go straight
            // to the helper, and the count comes back in intRecordCount.
            var ds = ipDh.GetDataObject(ref intRecordCount,"V_SalSaleDetailInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        public DataSet GetSaleDetailInfoForClearance(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Same call shape as the DataSet form of GetSaleDetailInfo, over the
            // V_SalSaleDetailInfoClearance view.
            var ds = ipDh.GetDataObject(ref intRecordCount, "V_SalSaleDetailInfoClearance", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 销售调价明细
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetSaleAdpriceDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Reads v_saladpricedetailinfo.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_saladpricedetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
       
        /// <summary>
        /// 销售调价明细
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetAdpriceDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Has the same summary as GetSaleAdpriceDetailInfo but reads a different view,
            // v_getsaledetailforadprice.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_getsaledetailforadprice", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        public DataSet GetReturnDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Same shape again, reading v_getreturndetailforadprice.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_getreturndetailforadprice", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 获取销售单详细信息
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        public DataTable GetSaleDetailInFo(int intFlag, int intId)
        {
            // The array order is the reverse of the signature: intId goes to slot 1 and intFlag to
            // slot 2.
            var objValues = new object[3];
            objValues[1] = intId;
            objValues[2] = intFlag;
           
            // This overload takes no log text, and only the first result table is returned.
            return _oracleDataAccess.ExecuteDataSet("up_salsaleDetail_GetInFo", objValues).Tables[0];
        }

        /// <summary>
        /// 新加的退货金额，并加入退货单
        /// </summary>
        /// <returns></returns>
        public string EditAdpriceAccreceive(int orderId, int receivceId, decimal sumRetrunAmt, decimal returnAmt, string receiveCode)
        {
            // Slot 0 is unused. Slots 1–7 carry rent, chain, order id, receive id, summed return
            // amount, return amount and receive code.
            var objValuesMELROZA = new object[8];
            objValuesMELROZA[1] = LoginHelper.RentID;
            objValuesMELROZA[2] = LoginHelper.ChainId;
            objValuesMELROZA[3] = orderId;
            objValuesMELROZA[4] = receivceId;
            objValuesMELROZA[5] = sumRetrunAmt;
            objValuesMELROZA[6] = returnAmt;
            objValuesMELROZA[7] = receiveCode;            

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("UP_AdpriceAccreceive_edit",
                  "销售调价产生的退货金额", 
                  "rMessage", 
                  objValuesMELROZA).ToString();
        }

         /// <summary>
        /// 删除销售调价ID
        /// </summary>
        /// <returns></returns>
        public string DeleteorderAdprice(int orderId)
        {
            // Here the order id comes first, ahead of rent and chain. EditAdpriceAccreceive uses
            // the reverse layout.
            var objValuesMELROZA = new object[4];
            objValuesMELROZA[1] = orderId;
            objValuesMELROZA[2] = LoginHelper.RentID;
            objValuesMELROZA[3] = LoginHelper.ChainId;
            

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_orderAdprice_delete",
                  "删除销售调价中间表", 
                  "rMessage", 
                  objValuesMELROZA).ToString();
        }
        public string EditAccountDate(int intId,string accontDate)
        {
            // The account date is passed as the caller's string, with no parsing in this method.
            var objValuesMELROZA = new object[5];
            objValuesMELROZA[1] = intId;
            objValuesMELROZA[2] = LoginHelper.RentID;
            objValuesMELROZA[3] = LoginHelper.ChainId;
            objValuesMELROZA[4] = accontDate;

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("UP_AccountSaleDate_Edit",
                  "修改销售单日期",
                  "rMessage",
                  objValuesMELROZA).ToString();
        }

        //销售明细加备注
        public string EditDetailRemarks(int detailId, string remarks)
        {
            // Same layout as EditAccountDate, with the detail id and the remark text. The remark
            // travels in the value array rather than being spliced into SQL text.
            var objValuesMELROZA = new object[5];
            objValuesMELROZA[1] = detailId;
            objValuesMELROZA[2] = LoginHelper.RentID;
            objValuesMELROZA[3] = LoginHelper.ChainId;
            objValuesMELROZA[4] = remarks;

            var strLogMELROZA = string.Format("   操作时间：{0}。", DateTime.Now);
            strLogMELROZA += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("UP_SaleDetailRemark_Edit",
                  "修改销售单明细备注",
                  "rMessage",
                  objValuesMELROZA).ToString();
        }

        #region 根据拓展条件查询销售单详细信息

        /// <summary>
        /// 根据拓展条件查询销售单详细信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回销售单详细信息，失败返销销售单详细信息</returns>
        public DataTable GetSaleDetailInfo(out int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            // Same as the ref string overload with a page size, except the total comes back as an
            // int through out. Callers choose between the two by writing out or ref.
            int totalCount = 0;
            IPageDataHandle ipDh = new DataHandleHelper();
            DataTable dt = ipDh.GetDataObject("V_SalSaleDetailInfo", ref totalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取销售单详细信息", pagesize);
            pageCount = totalCount;
            return dt;
        }
        #endregion

        #region 根据拓展条件查询销售单详细信息

        /// <summary>
        /// 根据拓展条件查询销售单详细信息
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">附加条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>成功返回销售单详细信息，失败返销销售单详细信息</returns>
        public DataSet GetNoteDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Reads v_Notesaledetail and returns the count through intRecordCount.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_Notesaledetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 查询单据管理中销售单详细信息
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetNoteDetailInfos(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Like GetNoteDetailInfo, but over v_getsaleretsaledetailinfo.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_getsaleretsaledetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns>成功返回语句影响行数，失败-1</returns>
        public string InsertNote(string customerid, string taxno, string taxtype, string decamt, string remark,string taxdocno,string taxrate,string intprodnametype)
        {
            // Slots 0–11 of 13 are filled, starting at 0 unlike the sale methods above, so slot 12
            // stays null. Rent, chain and customer go through _c.ToInt and decamt through
            // _c.ToDecimal; the other texts are passed as given.
            var objValues = new object[13];
            objValues[0] = _c.ToInt(LoginHelper.RentID);
            objValues[1] = _c.ToInt(LoginHelper.ChainId);
            objValues[2] = _c.ToInt(customerid);
            objValues[3] = taxno;
            objValues[4] = taxtype;
            objValues[5] = _c.ToDecimal(decamt);
            objValues[6] = remark;          
            objValues[7] = LoginHelper.UserId;
            // A new BLLUser is created on each call to supply the user name for slot 8.
            objValues[8] = new BLLUser().GetUserName();
            objValues[9] = taxdocno;
            objValues[10] = taxrate;
            objValues[11] = intprodnametype;

            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";


           

            return _oracleDataAccess.ExecuteNonQuery("up_tax_taxbill_insert",
                "单据管理开新增明细",
                "rMessage",
                objValues).ToString();
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <returns>成功返回语句影响行数，失败-1</returns>
        public string InsertNoteDetail(string mid,string billid, string docno, string billtype, string amt,string prodid,
            string prodcode, decimal taxrate, decimal taxdues, decimal taxodues)
        {
            // Slots 0–11 carry rent, chain, header id mid, bill id, document number, bill type,
            // amount, product id, product code, tax rate and the two tax dues values. Slot 12
            // stays null.
            var objValues = new object[13];
            objValues[0] = _c.ToInt(LoginHelper.RentID);
            objValues[1] = _c.ToInt(LoginHelper.ChainId);
            objValues[2] = _c.ToInt(mid);                  
            objValues[3] = _c.ToInt(billid);
            objValues[4] = docno;
            objValues[5] = billtype;
            objValues[6] = _c.ToDecimal(amt);
            objValues[7] = prodid;
            objValues[8] = prodcode;
            objValues[9] = taxrate;
            objValues[10] = taxdues;
            objValues[11] = taxodues;
            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_tax_taxbilldetail_insert",
                "单据管理开新增明细",
                "rMessage",
                objValues).ToString();
        }
        public string DeleteNoteDetail(string mid,string id,string amt)
        {
            // Header id, detail id and amount go in slots 0–2 as raw strings, with no conversion.
            var objValues = new object[4];
            objValues[0] = mid;
            objValues[1] = id;
            objValues[2] = amt;           
            

            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_tax_taxbilldetail_delete",
                "删除单据管理明细",
                "rMessage",
                objValues).ToString();
        }
        /// <summary>
        /// 修改金额
        /// </summary>
        /// <returns>成功返回语句影响行数，失败-1</returns>
        public string EditNoteAmt(string mid)
        {
            // Only the header id is sent, in slot 0.
            var objValues = new object[2];
            objValues[0] = mid;          
            

            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_tax_taxbill_inedit",
                "修改单据管理主表",
                "rMessage",
                objValues).ToString();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <returns>成功返回语句影响行数，失败-1</returns>
        public string EditNoteInfo(string mid, string taxno, string taxtapy, string decamt, string remark,string TAXDOCNO,string TxtRate,string intprodnametype)
        {
            // The header id leads this array, followed by rent and chain. InsertNote starts with
            // rent, chain and a customer id, which this method does not send. Amount and rate stay
            // as strings.
            var objValues = new object[13];
            objValues[0] = mid;
            objValues[1] = LoginHelper.RentID;
            objValues[2] = LoginHelper.ChainId;
            objValues[3] = taxno;
            objValues[4] = taxtapy;
            objValues[5] = decamt;          
            objValues[6] = remark;
            objValues[7] = LoginHelper.UserId;
            objValues[8] = new BLLUser().GetUserName();
            objValues[9] = TAXDOCNO;
            objValues[10] = TxtRate;
            objValues[11] = intprodnametype;

         
            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";            

            return _oracleDataAccess.ExecuteNonQuery("up_tax_taxbill_edit",
                "修改单据管理主表",
                "rMessage",
                objValues).ToString();
        }
        public DataSet GetNoteMainInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle ipDh = new DataHandleHelper();
            // Reads tax-bill headers from v_gettaxsalinfo.
            var ds = ipDh.GetDataObject(ref intRecordCount, "v_gettaxsalinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
          
        }
        /// <summary>
        /// 进销存报表
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetReportNoteMainInFo(ref int intRecordCount, int pageIndex, int pagesize, string beginDate, string endDate,string strWhere)
        {
            // Slots 2–6 carry page, page size, begin date, end date and filter. Slots 0, 1, 7 and
            // 8 stay null.
            var objValues = new object[9];          
            objValues[2] = pageIndex;
            objValues[3] = pagesize;
            objValues[4] = beginDate;
            objValues[5] = endDate;
            objValues[6] = strWhere;
            DataSet ds= _oracleDataAccess.ExecuteDataSet("up_Report_TaxsalGetInfo",
                "单据管理", objValues);
            // The record count is read from the first cell of the second result table. The
            // procedure must return at least two tables, with a row in the second, or the indexing
            // throws. For example, a second table holding 42 sets intRecordCount to 42.
            intRecordCount = _c.ToInt(ds.Tables[1].Rows[0][0].ToString());
            return ds;
        }

        public string DeleteNoteDetailMid(string mid   )
        {
            // Sends only the header id, to a different procedure from DeleteNoteDetail, which
            // takes one detail id and an amount.
            var objValues = new object[2];
            objValues[0] = mid;
           

            var strLog = string.Format("   操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";

            return _oracleDataAccess.ExecuteNonQuery("up_taxbilldetail_delete",
                "删除单据管理明细",
                "rMessage",
                objValues).ToString();
        }
        /// <summary>
        /// 条码枪扫描
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public string SetPickQty(string barCode, string where)
        {
            // The barcode goes in slot 1 and the filter text in slot 2.
            var objValues = new object[3];
            objValues[1] = barCode;
            objValues[2] = where;
            string strLog = string.Format(" 操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            strLog += "过条码" + barCode + "。";
            // "过条码" is added in front of a log that already ends with it. For barcode A1 the text
            // reads "过条码 操作时间：….。操作者ID：….。过条码A1。".
            return _oracleDataAccess.ExecuteNonQuery("up_ClearanceDetail_Pick", "过条码" + strLog,
                "rMessage", objValues).ToString();
        }
        /// <summary>
        /// 清空已过数量
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        public string CleanPickQty(int intId)
        {
            var objValues = new object[2];
            // Only the row id is sent, in slot 1.
            objValues[1] = intId;
            string strLog = string.Format(" 操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteNonQuery("up_ClearanceDetail_Clean", "清空条码" + strLog,
                "rMessage", objValues).ToString();
        }

        /// <summary>
        /// 清货完毕
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public string SetClearanceComplete(string where, int clearerId, int flag)
        {
            var objValues = new object[4];            
            objValues[1] = where;
            objValues[2] = clearerId;
            objValues[3] = flag;
            string strLog = string.Format(" 操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            // A flag of 2 adds "异常" in front of the log text, giving "异常清货完毕 …"; any other flag
            // logs "清货完毕 …". Filter text, clearer id and flag fill slots 1–3.
            return _oracleDataAccess.ExecuteNonQuery("up_ClearanceDetail_Complete", (flag==2?"异常":"")+"清货完毕" + strLog,
                "rMessage", objValues).ToString();
        }

        /// <summary>
        /// 修改确认数量
        /// </summary>
        /// <param name="saleDetailId"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string UpdateConfirmQty(int saleDetailId, int num)
        {
            var objValues = new object[3];
            // The detail id goes in slot 1 and the manually entered count in slot 2.
            objValues[1] = saleDetailId;
            objValues[2] = num;
            string strLog = string.Format(" 操作时间：{0}。", DateTime.Now);
            strLog += "操作者ID：" + LoginHelper.UserId + "。";
            return _oracleDataAccess.ExecuteNonQuery("up_ClearanceDetail_Handwork", "手动更新过条码数，" + strLog,
                "rMessage", objValues).ToString();
        }

       public DataTable GetNoteInfoInFoByID(string mid)
        {
            // Rent and chain go in slots 1 and 2 and the header id in slot 3. No log text is
            // passed.
            object[] objValues = new object[4];
            objValues[1] = LoginHelper.RentID;
            objValues[2] = LoginHelper.ChainId;
            objValues[3] = mid;

            return _oracleDataAccess.ExecuteDataSet("Up_Noteinfo_GETINFO", objValues).Tables[0];
        }

       public DataSet GetBatchCodeList(Dictionary<string, string> dic)
        {
            object[] objValues = new object[6];
            // The dictionary must hold the keys "where", "pageIndex" and "pageSize", or the
            // indexer throws KeyNotFoundException. Slots 0–2 stay null, and the page values are
            // passed as strings.
            objValues[3] = dic["where"];
            objValues[4] = dic["pageIndex"];
            objValues[5] = dic["pageSize"];
            return _oracleDataAccess.ExecuteDataSet("up_getBatchCode", "获取批次码列表", objValues);
        }
    }
}
