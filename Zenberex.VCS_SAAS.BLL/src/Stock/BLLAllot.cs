/*
 * Business layer for transfer-out (调拨出仓) slips. Each write packs master fields, detail fields or
 * both into a positional object array and runs a stored procedure, while reads go through
 * DataHandleHelper paging over views. Tenant, chain and user come from the static LoginHelper at
 * call time. add and delete treat a reply that starts with "1" as success; the other writes return
 * the reply unchanged. add relies on insertMaster and takes the new slip ID from its reply, and
 * IDs spliced into where clauses pass through ToIdLiteral first.
 */
using System;
using System.Globalization;
using System.Linq;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLAllot
    {

        /// <summary>
        /// One instance is created per object and shared by every stored-procedure and raw-SQL call
        /// in this class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess(); 

        /// <summary>
        /// Normalises an ID before it is spliced into a where clause. Null becomes empty,
        /// surrounding spaces are trimmed, and the text must parse as a 64-bit integer in invariant
        /// culture, so " 0042 " yields "42" and "-5" stays "-5". Empty text, non-numeric text such
        /// as "12a", or a value outside the long range throws instead of producing SQL.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse((id ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// 保存主表。
        /// </summary>
        /// <param name="ma"></param>
        /// <returns></returns>
        public string saveMaster(STK_ALLOTEntity ma)
        {
            // Index 0 stays null. ma.ID picks the master row to update, and the current user goes
            // at index 12 next to the slip fields.
            object[] obj = new object[14];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = ma.ID;
            obj[4] = ma.PAYMENT;
            obj[5] = ma.ACCCUSTOMERID;
            obj[6] = ma.TAXTYPE;
            obj[7] = ma.TICKETNO;
            obj[8] = ma.DILIVERTYPE;
            obj[9] = ma.CARNO;
            obj[10] = ma.REMARKS;
            obj[11] = ma.EMPID;
            obj[12] = LoginHelper.UserId;
            obj[13] = ma.DEPARTMENTID;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "主表id：" + ma.ID + "。";
            #endregion
            // The log text includes the master ID, and the reply is returned without being parsed.
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allot_edit", "保存调拨出库单主表信息。" + strParam, "rMessage", obj).ToString();
            return msg;
        }

        /// <summary>
        /// 获得调拨出仓单信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetAllotListInFo(ref string pageCount, int pageIndex, string strWhereCondition,string sortField,string sortDirectory)
        {
            int recordCountOut = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dtReceipt = pageDataHandle.GetDataObject("v_getallotinfobypur", out recordCountOut,
                                                               pageIndex, strWhereCondition, sortField, sortDirectory, "查询调拨出仓单信息");
            // pageCount receives the total record count as text, not a page count; the sort field
            // and direction come straight from the caller.
            pageCount = recordCountOut.ToString();
            return dtReceipt;
        }
        /// <summary>
        /// 查询调拨出库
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
        public DataSet GetAllotListInFo1(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Unlike GetAllotListInFo, this reads v_getAllotinfo and also takes the page size,
            // aggregate and group-by text.
            DataSet dsPuInfo = pageDataHandle.GetDataObject(ref intRecordCount, "v_getAllotinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsPuInfo;
        }

        /// <summary>
        /// 根据ID查询调拨出库主表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllotByID(string allotId)
        {
            int recordCountOut = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Fetches page 1 with no sort, filtered to one ID, and discards the record count. A
            // non-numeric allotId throws in ToIdLiteral before any query runs.
            DataTable dtReceipt = pageDataHandle.GetDataObject("v_getAllotinfo", out recordCountOut,
                                                               1, " and id=" + ToIdLiteral(allotId), "", "",
                                                               "根据ID查询调拨出仓单信息");
            return dtReceipt;
        }
        /// <summary>
        /// 查询输入框第一次查询数据。
        /// </summary>
        /// <param name="id">调拨出仓单ID</param>
        /// <param name="pageCount">返回总数量。</param>
        /// <param name="pageIndex">当前页。</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <param name="pagesize">每页的记录数</param>
        /// <returns></returns>
        public DataTable getAllotDetailById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            int recordCountOut = 0;
            // The mid filter is appended after the caller's condition. A null condition
            // concatenates as empty, so id "7" gives " and mid=7".
            strWhereCondition = strWhereCondition + " and mid=" + ToIdLiteral(id);
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // This overload also takes pagesize, so the caller sets the page length.
            DataTable dtReceipt = pageDataHandle.GetDataObject("v_getallotdetailinfo", out recordCountOut, pageIndex,
                                                               strWhereCondition, sortField, sortDirectory, "通过调拨ID获得明细信息", pagesize);
            pageCount = recordCountOut.ToString();
            return dtReceipt;
        }

        /// <summary>
        /// 根据调拨ID获取调拨明细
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
        public DataSet getAllotDetailById(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // No mid filter is added here, so strWhereCondition alone limits the rows.
            DataSet dsPuInfo = pageDataHandle.GetDataObject(ref intRecordCount, "v_getallotdetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsPuInfo;
        }
        /// <summary>
        /// 分页查询调拨出仓单明细
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="mid"></param>
        /// <param name="strWhere"></param>
        /// <param name="curPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="Orderby"></param>
        /// <returns></returns>
        public DataSet SearchAllotDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // Index 1 carries the current strPageCount into the procedure, and pageSize goes as a
            // decimal.
            object[] pam = new object[8];
            pam[1] = strPageCount;
            pam[2] = mid;
            pam[3] = strWhere;
            pam[4] = curPage;
            pam[5] = pageSize;
            pam[6] = Orderby;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getAllotDetailinfo", pam);
            // The total is read from the first cell of the second result table, so this line
            // throws unless the procedure returns at least two tables with a row in the second.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteDetail(string id)
        {
            // The detail ID sits at index 3, after tenant and chain and before the current user.
            object[] obj = new object[5];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = id;
            obj[4] = LoginHelper.UserId;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "主表id：" + id + "。";
            #endregion
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allotdetail_delete", "调拨出仓删除明细。" + strParam, "rMessage", obj).ToString();
            return msg;
        }

        /// <summary>
        /// 新增调拨出仓单主从表信息
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="de"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string add(STK_ALLOTEntity ma, STK_ALLOTDETAILEntity de, out string id)
        {
            // This stays null if insertMaster throws, so that path returns null.
            string strReturn = null;
            try
            {
                // The master and its first detail are written in a single procedure call.
                strReturn = insertMaster(ma, de);
                // When the reply begins with "1", everything after its first two characters
                // becomes the new ID. A bare "1" makes Substring(2) throw, and the catch then sets
                // id to "-1" and returns "1".
                if (strReturn.StartsWith("1"))
                {
                    id = strReturn.Substring(2);
                }
                else
                {
                    //没有新增成功
                    id = "-1";
                    // Any other reply is handed back as the error text.
                    return strReturn;
                }
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so failures report "-1".
                id = "-1";
                return strReturn;
            }
            // A fixed success text is returned, and the new ID is available only through the out
            // parameter.
            return "新增成功!";
        }

        /// <summary>
        /// 新增调拨出仓单主表信息。
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="de"></param>
        /// <returns></returns>
        public string insertMaster(STK_ALLOTEntity ma, STK_ALLOTDETAILEntity de)
        {
            // One call covers both tables. Master fields come first, then the detail's product,
            // price, quantity and remarks, then the user, vendor and department; the outbound
            // warehouse is taken from the detail at index 3.
            object[] obj = new object[20];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = de.OUTWHID;
            obj[4] = ma.INCHAIN;
            obj[5] = ma.PAYMENT;
            obj[6] = ma.ACCCUSTOMERID;
            obj[7] = ma.TAXTYPE;
            obj[8] = ma.TICKETNO;
            obj[9] = ma.DILIVERTYPE;
            obj[10] = ma.CARNO;
            obj[11] = ma.REMARKS;
            obj[12] = ma.EMPID;
            obj[13] = de.PRODID;
            obj[14] = de.PRICE;
            obj[15] = de.QTY;
            obj[16] = de.REMARKS;
            obj[17] = LoginHelper.UserId;
            // An empty vendor ID is sent as null, null stays null, and any other value passes
            // through unchanged.
            obj[18] = de.VENDORID == "" ? null : de.VENDORID;
            obj[19] = ma.DEPARTMENTID;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            #endregion
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allot_Insert_D", "新增调拨出仓单主表信息。" + strParam, "rMessage", obj).ToString();
            return msg;
        }

        /// <summary>
        /// 根据采购订单新增调拨出仓单主表信息。
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="purchaseId"></param>
        /// <returns></returns>
        public string InsertForPurchase(STK_ALLOTEntity ma, int purchaseId)
        {
            // purchaseId at index 13 ties the new master to a purchase order, and ma.ID goes at
            // index 14; no detail row is sent.
            object[] obj = new object[15];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = ma.INCHAIN;
            obj[4] = ma.PAYMENT;
            obj[5] = ma.ACCCUSTOMERID;
            obj[6] = ma.TAXTYPE;
            obj[7] = ma.TICKETNO;
            obj[8] = ma.DILIVERTYPE;
            obj[9] = ma.CARNO;
            obj[10] = ma.REMARKS;
            obj[11] = ma.EMPID;
            obj[12] = LoginHelper.UserId;
            obj[13] = purchaseId;
            obj[14] = ma.ID;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            #endregion
            string msg = _oracleDataAccess.ExecuteNonQuery("up_StkallotPurchase_Insert", "新增调拨出仓单主表信息。" + strParam, "rMessage", obj).ToString();
            return msg;
        }
        /// <summary>
        /// 添加调拨出仓单从表信息
        /// </summary>
        /// <param name="de"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string insertDetail(STK_ALLOTDETAILEntity de, string id)
        {
            object[] obj = new object[11];
            // The master slip ID comes ahead of tenant and chain, as in delete.
            obj[1] = id;
            obj[2] = LoginHelper.RentID;
            obj[3] = LoginHelper.ChainId;
            obj[4] = de.PRODID;
            obj[5] = de.PRICE;
            obj[6] = de.QTY;
            obj[7] = de.REMARKS;
            obj[8] = LoginHelper.UserId;
            obj[9] = de.OUTWHID;
            // VENDORID is passed unchanged, so an empty string reaches the procedure as it is.
            obj[10] = de.VENDORID;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            #endregion
            // The log text names the master ID and the product.
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allotdetail_Insert", "新增调拨出仓单[" + id + "]从表'" + de.PRODID + "'信息。" + strParam, "rMessage", obj).ToString();
            return msg;
        }

        /// <summary>
        /// 按照ID删除调拨出仓单。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string delete(string id)
        {
            object[] obj = new object[5];
            obj[1] = id;
            obj[2] = LoginHelper.RentID;
            obj[3] = LoginHelper.ChainId;
            obj[4] = LoginHelper.UserId;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "主表id：" + id + "。";
            #endregion
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allot_delete", "删除调拨出仓单[" + id + "]。" + strParam, "rMessage", obj).ToString();
            // A reply that starts with "1" is replaced by a fixed success message, and any other
            // reply is returned as the error text.
            if (msg.StartsWith("1"))
            {
                return "删除调拨出库成功";
            }
            else
            {
                return msg;
            }
        }

        /// <summary>
        /// 保存调拨出仓单从表信息。
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public string saveDetail(STK_ALLOTDETAILEntity de)
        {
            // Only price, quantity and remarks are sent, so product, warehouse and vendor cannot
            // change through this call.
            object[] obj = new object[8];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = de.ID;
            obj[4] = de.PRICE;
            obj[5] = de.QTY;
            obj[6] = de.REMARKS;
            obj[7] = LoginHelper.UserId;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "从表id：" + de.ID + "。";
            #endregion
            string msg = _oracleDataAccess.ExecuteNonQuery("up_allotdetail_edit", "保存调拨出仓单从表信息。" + strParam, "rMessage", obj).ToString();
            return msg;
        }

        /// <summary>
        /// 获得单据默认账户ID
        /// </summary>
        /// <param name="refChainId">单据类型ID</param>
        /// <returns></returns>
        public string GetDefPaymentID(int refChainId)
        {
            string strPaymentId = "";
            string sqlString = (string.Format("select PaymentID,Flag from stk_getdefpaymentid where RentID={0} and ChainID={1} and REFCHAIN={2}", LoginHelper.RentID, LoginHelper.ChainId, refChainId));
            DataSet set = _oracleDataAccess.ExecuteDataSet(sqlString);
            // An empty string is returned when no table or no row comes back.
            if (set.Tables.Count > 0)
            {
                DataTable dt = set.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is used, with PaymentID and Flag joined by a comma:
                    // PaymentID 12 and Flag 1 give "12,1", and a null column shows as empty, as in
                    // ",1".
                    strPaymentId = dt.Rows[0]["PaymentID"] + "," + dt.Rows[0]["Flag"];
                }
            }
            return strPaymentId;
        }
    }
}
