/*
 * Sales quote and online-order operations for the current login, mostly as thin wrappers around
 * the Oracle layer. Paged reads create a DataHandleHelper, query a named view through
 * IPageDataHandle.GetDataObject and copy the count it writes back into the caller's ref argument.
 * Writes fill an object array, usually with the LoginHelper tenant, chain and user ids plus entity
 * fields, and call a stored procedure; its rMessage text is returned, sometimes replaced by a
 * fixed text when it starts with "1". A few methods run SQL text directly, and insbypur chains a
 * master insert, per-row detail inserts and a final procedure call, in that order.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Web;
using System.Text;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface;
using XFrame.Util;
using XFrame.Data;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 订单管理，销售订单模块
    /// </summary>
    public class BLLSaleQuote
    {
        /// <summary>
        /// One data-access object per BLLSaleQuote instance, shared by every method here that calls
        /// a stored procedure or SQL text; the paged readers use a fresh DataHandleHelper on each
        /// call instead.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 主表查询
        /// <summary>
        /// 主表查询
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // GetDataObject writes its count back through this int, which starts at 0 so a call
            // that never sets it still reports "0".
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            // Reads page pageIndex of the v_getSalQuoteInfo view; the where fragment, sort field
            // and sort direction are handed over untouched, and the last string is the label that
            // travels with the query.
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getSalQuoteInfo", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "查询报价单主表信息");
            // The public signature carries the count as a string, so the int is converted here;
            // the int-based overload of GetMasterInFo further down avoids this step.
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 主表查询
        /// <summary>
        /// 主表查询
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetAllMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // Same as GetMasterInFo except for the view, v_getAllsalquoteinfo, and the explicit
            // pageSize, which selects the GetDataObject overload that takes a page size.
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getAllsalquoteinfo", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "查询报价单主表信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 报价单主表查询
        /// <summary>
        /// 主表查询
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetBJDDById(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            // The view name comes from the caller, so this one method pages any view; nothing here
            // restricts the rows to one quote, so an id filter must already be inside
            // strWhereCondition.
            DataTable dt = getSalQuoteInfo.GetDataObject(view, ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 网上订单主表查询
        /// <summary>
        /// Pages the v_getsalOnLineinfo view with an empty label and no page size argument,
        /// returning the count as a string like the other string-count readers.
        /// </summary>
        public DataTable GetOnLineInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getsalOnLineinfo", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory,"");

            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 网上订单几家配件
        /// <summary>
        /// Same paging pattern against v_getsalquoteSerinfo, again with an empty label and the
        /// overload that takes no page size.
        /// </summary>
        public DataTable GetOnLineSerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getsalquoteSerinfo", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory,"");

            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 计划采购单查询
        /// <summary>
        /// Pages v_onlinedifferenceqty with the overload that takes no pageSize, so the page size
        /// is whatever that overload uses.
        /// </summary>
        public DataTable GetOnLineDifferenceInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_onlinedifferenceqty", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory,"");

            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 备货单查询
        /// <summary>
        /// Same overload and empty label as GetOnLineDifferenceInFo, against
        /// v_onlinedifferencebill.
        /// </summary>
        public DataTable GetOnLineDifferenceBillInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_onlinedifferencebill", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory,"");

            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 主表查询
        /// <summary>
        /// 主表查询
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref int pageCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory)
        {
            // This overload takes the count as a ref int and passes it straight to GetDataObject,
            // so no string conversion is needed; the differing ref type is what tells it apart
            // from the string overload of the same name.
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getSalQuoteInfo", ref pageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);

            return dt;
        }
        #endregion


        #region 删除主表
        /// <summary>
        /// 删除主表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string delete(string id)
        {
            // Slot 0 is left null and values start at index 1, as in most procedure calls in this
            // class; each value's position in the array is what ties it to the procedure call.
            object[] parameters = new object[5];
            parameters[1] = id;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = LoginHelper.UserId;

            // sDes is appended to the log description passed with the call, recording the time,
            // the operator id and the quote id.
            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "主表ID：" + id + "。";

            // The procedure's rMessage reply is converted to a string for the check below.
            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuote_delete", "删除报价订单[" + id + "]。" + sDes, "rMessage", parameters).ToString();
            // A reply starting with "1" counts as success and is replaced by a fixed success text;
            // any other reply is handed back unchanged so the caller can show the procedure's own
            // message.
            if (result.StartsWith("1"))
            {
                return "删除报价订单成功";
            }
            else
            {
                return result;
            }
        }
        #endregion
        #region 更新标记
        /// <summary>
        /// Sends the quote id with the login's tenant, chain and user to up_salQuoteTag_Update and
        /// maps a "1"-prefixed reply to a fixed success text, as delete does; the log description
        /// sent with this call is an empty string.
        /// </summary>
        public string UpdateOperateFlag(string id)
        {
            object[] parameters = new object[5];
            parameters[1] = id;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = LoginHelper.UserId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "主表ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuoteTag_Update", "", "rMessage", parameters).ToString();
            if (result.StartsWith("1"))
            {
                return "操作成功！";
            }
            else
            {
                return result;
            }
        }
        #endregion

        #region 删除从表
        /// <summary>
        /// 删除从表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteDetail(string id)
        {
            // Here tenant and chain take slots 1 and 2 and the detail id slot 3, a different order
            // from delete, so each array must be laid out for its own procedure.
            object[] parameters = new object[5];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = id;
            parameters[4] = LoginHelper.UserId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuotedetail_delete", "删除报价单明细。" + sDes, "rMessage", parameters).ToString();
            // Unlike delete, the raw rMessage is returned without any "1" prefix check, so the
            // caller has to interpret it.
            return result;
        }
        #endregion
        #region 删除从表
        /// <summary>
        /// 删除从表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteDetailPH(string id)
        {
            // Built exactly like deleteDetail; only the procedure, up_salQuotedetailNew_delete,
            // differs, and picking between the two is left to the caller.
            object[] parameters = new object[5];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = id;
            parameters[4] = LoginHelper.UserId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuotedetailNew_delete", "删除报价单明细。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region  删除网上订单明细
        /// <summary>
        /// 删除从表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteDetail(string id, string rentId, string chainId)
        {
            // This overload takes tenant and chain from its arguments instead of LoginHelper and
            // puts 0 in the user slot, so the procedure call itself uses no login ids; only the
            // log text still reads LoginHelper.UserId.
            object[] parameters = new object[5];
            parameters[1] = rentId;
            parameters[2] = chainId;
            parameters[3] = id;
            parameters[4] = 0;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salOnlineQuotedetail_delete", "删除报价单明细。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 查询从表, 通过ID
        /// <summary>
        /// 查询从表, 通过ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable getDetailById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int intResult = 0;
            // Conditions in this class are fragments beginning with " and ", so strWhereCondition
            // must be empty or such a fragment for the appended mid filter to read correctly; the
            // id passes through _c.ToInt before it is formatted into the text.
            strWhereCondition += " and mid=" + _c.ToInt(id);
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getSalQuoteDetailInfo", ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            // The count is returned as a string even though GetDataObject fills an int.
            pageCount = intResult.ToString();
            return dt;
        }

        /// <summary>
        /// 查询从表, 通过ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataSet getDetailById(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This overload passes aggregate and group-by expressions through to the DataSet form
            // of GetDataObject and returns the whole DataSet; no mid filter is added here, so the
            // caller's where fragment must select the master rows itself, and the record count
            // arrives through intRecordCount.
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataSet ds = getSalQuoteInfo.GetDataObject(ref intRecordCount, "v_getSalQuoteDetailInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 查询从表, 通过ID
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet getQuoteDetailInFo_s(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Same DataSet query and argument list as the eight-argument getDetailById, against
            // v_getsalquotedetailinfo_s.
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataSet ds = getSalQuoteInfo.GetDataObject(ref intRecordCount, "v_getsalquotedetailinfo_s", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 查询从表, 通过ID
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet getQuoteDetailInFo_sq(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Same DataSet query against v_getsalquotedetailinfo_sq.
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataSet ds = getSalQuoteInfo.GetDataObject(ref intRecordCount, "v_getsalquotedetailinfo_sq", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

        #region 查询从表, 通过ID
        /// <summary>
        /// 查询从表, 通过ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable getDetailById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            int intResult = 0;
            // Adds the same mid filter as the other getDetailById overloads, but the view to page
            // is named by the caller.
            strWhereCondition += " and mid=" + _c.ToInt(id);
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject(view, ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion
        #region 存储过程查询 销售单明细
        /// <summary>
        /// 存储过程查询 销售单明细
        /// </summary>
        /// <param name="strPageCount"></param>
        /// <param name="mid"></param>
        /// <param name="strWhere"></param>
        /// <param name="curPage"></param>
        /// <param name="orderby"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataSet SearchQouteDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            object[] parameters = new object[7];

            // The incoming strPageCount is sent in slot 1 and overwritten once the procedure
            // returns.
            parameters[1] = strPageCount;
            parameters[2] = mid;
            parameters[3] = strWhere;
            parameters[4] = curPage;
            parameters[5] = pageSize;
            parameters[6] = Orderby;



            // The procedure is run without a log description, using the ExecuteDataSet overload
            // that takes only the name and array.
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getsalQuoutDetailinfo", parameters);
            // The reply is expected to hold at least two tables: rows in the first and the count
            // in the first cell of the second. A reply with fewer tables or an empty second table
            // makes this indexing throw, and nothing here catches it.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
        #endregion
        #region 通过id查询报价单单据信息
        /// <summary>
        /// 通过id查询报价单单据信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetShopInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            // Generic paging over a caller-named view, the same body as GetBJDDById; the id
            // mentioned in the summary is not a parameter, so it has to be part of
            // strWhereCondition.
            int intResult = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject(view, ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 获取售后快速下订单MASTER数据
        /// <summary>
        /// 获取售后快速下订单MASTER数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetssdetailByID(string id)
        {
            // The count written into rowCount is discarded; the method only returns the rows.
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            // Reads page 1 of soa_ssmasterNew filtered only by id, with empty sort field and
            // direction, so the result is the matching master rows or an empty table.
            DataTable dt = getSalQuoteInfo.GetDataObject("soa_ssmasterNew", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion

        #region 获取售后退货单MASTER数据
        /// <summary>
        /// 获取售后退货单MASTER数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetstdetailByID(string id)
        {
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            // Same single-id read against soa_stmasterNew, with the count again discarded.
            DataTable dt = getSalQuoteInfo.GetDataObject("soa_stmasterNew", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion

        #region 获取售后退货单从表数据
        /// <summary>
        /// 获取售后退货单从表数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable getsoastdetailNewById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            int intResult = 0;
            // Appends the same mid filter as getDetailById; apart from names the body matches
            // getsoassdetailById, and the caller chooses the view.
            strWhereCondition += " and mid=" + _c.ToInt(id);
            IPageDataHandle getShptbillInfo = new DataHandleHelper();
            DataTable dt = getShptbillInfo.GetDataObject(view, ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion

        #region 获取售后快速下订单从表数据
        /// <summary>
        /// 获取售后快速下订单从表数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable getsoassdetailById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            int intResult = 0;
            // Same mid filter and caller-chosen view as getsoastdetailNewById.
            strWhereCondition += " and mid=" + _c.ToInt(id);
            IPageDataHandle getShptbillInfo = new DataHandleHelper();
            DataTable dt = getShptbillInfo.GetDataObject(view, ref intResult, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得报价单明细信息", pageSize);
            pageCount = intResult.ToString();
            return dt;
        }
        #endregion
        #region 通过ID查询报价单MASTER数据
        /// <summary>
        /// Single-quote lookup by id on v_getAllsalquoteinfo: page 1, empty sort, count discarded.
        /// </summary>
        public DataTable GetMasterByID(string id)
        {
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getAllsalquoteinfo", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion
        #region 通过ID查询报价单MASTER数据
        /// <summary>
        /// Same id lookup on v_getsalquoteWsddinfo.
        /// </summary>
        public DataTable GetMasterByWsddID(string id)
        {
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getsalquoteWsddinfo", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion


        #region 查询报价单MASTER数据
        /// <summary>
        /// Same id lookup on the Ibm_getsalquote view.
        /// </summary>
        public DataTable GetMasterInFoAboutIBM(string id)
        {
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("Ibm_getsalquote", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion

        #region 通过ID查询网上订单MASTER数据
        /// <summary>
        /// Same id lookup on v_getOnLineInFo, returning the online order's master rows.
        /// </summary>
        public DataTable GetOnlineByID(string id)
        {
            int rowCount = 0;
            IPageDataHandle getSalQuoteInfo = new DataHandleHelper();
            DataTable dt = getSalQuoteInfo.GetDataObject("v_getOnLineInFo", ref rowCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询报价单信息");
            return dt;
        }
        #endregion

        #region 设置浮动率
        /// <summary>
        /// 设置浮动率
        /// </summary>
        /// <param name="floatingrate"></param>
        /// <returns></returns>
        public string SaleOnlieFLOATINGRATE(decimal floatingrate, string onleid)
        {


            // Sends the rate and online order id with the login's tenant and chain; no user id is
            // included in the array, only in neither the array nor the log text, which names the
            // order id alone.
            object[] parameters = new object[5];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = floatingrate;
            parameters[4] = onleid;

            // The raw rMessage is returned; no success text is substituted.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SaleOnlieFLOATINGRATE_Edit", "[销售手推车模块] 改动上浮率[" + onleid + "]。", "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        /// <summary>
        /// 订单复制
        /// </summary>
        /// <param name="qouteId"></param>
        /// <returns></returns>
        public string SaleQouteCopy(int qouteId)
        {


            // Slot 5 carries the display name from BLLUser.GetUserName next to the user id in slot
            // 4.
            object[] parameters = new object[6];
            parameters[1] = qouteId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = LoginHelper.UserId;
            parameters[5] = new BLLUser().GetUserName();

            //订单复制
            string result = _oracleDataAccess.ExecuteNonQuery("up_SaleQoute_copy", "复制新增报价订单", "rMessage", parameters).ToString();
            // The copy procedure's reply is returned as is, so the caller must read it to learn
            // the outcome.
            return result;
        }
        #region 网上订单新增
        /// <summary>
        /// 新增主表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string InsertOnlineMaster(SAL_ORDEREntity ma, SAL_ORDERDETAILEntity de, string rentId, string chainId)
        {
            // Only CUSTOMERID comes from the master entity; the other values describe a single
            // order line, and tenant and chain come from the arguments, not from the login.
            object[] parameters = new object[14];
            parameters[1] = rentId;
            parameters[2] = chainId;
            parameters[3] = ma.CUSTOMERID;
            parameters[4] = de.PRODID;
            parameters[5] = de.WHID;
            parameters[6] = de.PRICE;
            parameters[7] = de.ORPRICE;
            parameters[8] = de.QTY;
            parameters[9] = de.GUIDEID;
            parameters[10] = de.REMARKS;
            parameters[11] = de.PRODAREA;
            parameters[12] = de.FITCAR;
            parameters[13] = de.VENDORID;

            //将一条网上订单t同步到一个店的报价单的方法
            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "客户ID：" + ma.CUSTOMERID + "。";

            // The log text names the customer id and the login user, while the procedure itself
            // receives no user id.
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOnlineQuote_Insert_d", "新增保存网上订单信息。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region
        /// <summary>
        /// 新增主表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string EditOnlineMaster(string rentId, string chainId, decimal qty, decimal orderId)
        {
            // Passes the new quantity and the order id for the caller's tenant and chain; no user
            // id is sent.
            object[] parameters = new object[5];
            parameters[1] = rentId;
            parameters[2] = chainId;
            parameters[3] = qty;
            parameters[4] = orderId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";

            // The log description is the same text InsertOnlineMaster uses, with only the time
            // appended.
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOnlineQuotedetail_edit", "新增保存网上订单信息。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region 保存主表
        public string saveMaster(SAL_ORDEREntity ma)
        {

            // Slots 1–24 are filled and slot 0 stays null; LoginHelper.UserId sits at 15, between
            // entity fields, so the layout does not group login ids together.
            object[] parameters = new object[25];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = ma.ID;
            parameters[4] = ma.DECAMT;
            parameters[5] = ma.DELIVERID;
            parameters[6] = ma.PRIORITYID;
            parameters[7] = ma.PAYMENTID;
            parameters[8] = ma.ACCCUSTOMERID;
            parameters[9] = ma.ACCID;
            parameters[10] = ma.DELIVERYADDR;
            parameters[11] = ma.TAXTYPE;
            parameters[12] = ma.TICKETNO;
            parameters[13] = ma.EMPID;
            parameters[14] = ma.REMARKS;
            parameters[15] = LoginHelper.UserId;
            parameters[16] = ma.CUSTOMERID;
            parameters[17] = ma.DEPARTMENTID;
            parameters[18] = ma.OPAMT;
            parameters[19] = ma.OPTYPE;
            parameters[20] = ma.FLOATINGRATE;
            parameters[21] = ma.LogisticsNum;
            parameters[22] = ma.LogisticsCompany;
            parameters[23] = ma.LOGISTICSID;
            parameters[24] = ma.LOGISTICSNAME;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "主表表ID：" + ma.ID + "。";

            // Saves the header fields for quote ma.ID and returns the raw reply.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SALQuote_edit", "保存报价单主表信息。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        #endregion



        /// <summary>
        /// 按车型查询零件
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="strPageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="saleCustomerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable SearchProductInFo(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string saleCustomerId, int pageSize, string orderBy, int IsMoveCar)
        {

            // Holds the saleLimitPrice user parameter, either freshly read or from cache.
            string valueString;

            // The value is cached under a key built from LoginHelper.whereSQL, so logins with the
            // same whereSQL share one entry; the first call reads it through BLLUserParameters and
            // stores it, and later calls read the cache.
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL))
            {
                valueString = new BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, valueString);
            }
            else
            {
                valueString = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL);
            }

            object[] parameters = new object[10];
            // strPageCount goes in as slot 1 and is replaced by the count the procedure returns.
            parameters[1] = strPageCount;
            parameters[2] = saleCustomerId;

            parameters[3] = strWhereCondition;


            parameters[4] = pageIndex;
            parameters[5] = pageSize;
            parameters[6] = searchType;
            parameters[7] = orderBy;
            // An empty setting is sent as "0", whereas SearchProductInFoSq falls back to
            // "CONSULTPRICE"; the cached value itself stays empty.
            parameters[8] = valueString == "" ? "0" : valueString;//根据参数CONSULTPRICE设置1.零售价隐藏 0.入库价隐藏
            // IsMoveCar is passed through only by this search.
            parameters[9] = IsMoveCar ;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getsalinfoQuote", parameters);
            // The first cell of the second returned table is the count; an empty or missing second
            // table throws here.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }

        /// <summary>
        /// 保存从表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string saveDetail(SAL_ORDERDETAILEntity de)
        {
            // The user id comes first here, then tenant and chain, then the detail id, an order
            // that differs from the master save.
            object[] parameters = new object[13];
            parameters[1] = LoginHelper.UserId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = de.ID;
            parameters[5] = de.PRICE;
            parameters[6] = de.ORPRICE;
            parameters[7] = de.QTY;
            parameters[8] = de.DISCOUNTRATE;
            parameters[9] = de.GUIDEID;
            parameters[10] = de.REMARKS;

            parameters[11] = de.PRODAREA;
            parameters[12] = de.FITCAR;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表表ID：" + de.ID + "。";

            // Updates price, quantity, discount and the other line fields of detail de.ID and
            // returns the raw reply.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SalQuoteDetail_edit", "保存报价单从表表信息。" + sDes, "rMessage", parameters).ToString();

            return result;
        }

        /// <summary>
        /// 保存从表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string saveDetailSq(SAL_ORDERDETAILEntity de)
        {
            // Shares the user, tenant, chain and id prefix with saveDetail, but sends warehouse,
            // sales area and purpose in place of original price, discount, remarks, area and
            // fit-car fields.
            object[] parameters = new object[11];
            parameters[1] = LoginHelper.UserId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] =de.ID;
            parameters[5] = de.PRICE;
            parameters[6] = de.QTY;
            parameters[7] = de.GUIDEID;
            parameters[8] = de.WHID;
            parameters[9] = de.SALAREAID;
            parameters[10] = de.PURPOSEID;
            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表表ID：" + de.ID + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuotedetailSq_edit", "保存报价单从表表信息。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 保存报价单明细（没有ERP模式下）
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string saveDetailSqForNoEerp(SAL_ORDERDETAILEntity de)
        {
            // The array is built exactly as in saveDetailSq; only the procedure differs, and
            // choosing between them is left to the caller.
            object[] parameters = new object[11];
            parameters[1] = LoginHelper.UserId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = de.ID;
            parameters[5] = de.PRICE;
            parameters[6] = de.QTY;
            parameters[7] = de.GUIDEID;
            parameters[8] = de.WHID;
            parameters[9] = de.SALAREAID;
            parameters[10] = de.PURPOSEID;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表表ID：" + de.ID + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuotedetailSq_edit_NoErp", "保存报价单从表表信息。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 新增主表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string insertMaster(SAL_ORDEREntity ma, SAL_ORDERDETAILEntity de)
        {
            // Thirty-three slots: 1–14 master fields, 15–22 the first detail line, 23 the user and
            // 25–32 further detail and master fields. Slot 24 stays null here; the
            // insertMaster(ma, mid) overload puts a preassigned master id there and calls the same
            // procedure.
            object[] parameters = new object[33];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = ma.CUSTOMERID;
            parameters[4] = ma.EMPID;
            parameters[5] = ma.PAYMENTID;
            parameters[6] = ma.ACCID;
            parameters[7] = ma.ACCCUSTOMERID;
            parameters[8] = ma.DECAMT;
            parameters[9] = ma.PRIORITYID;
            parameters[10] = ma.DELIVERID;
            parameters[11] = ma.DELIVERYADDR;
            parameters[12] = ma.TICKETNO;
            parameters[13] = ma.TAXTYPE;
            parameters[14] = ma.REMARKS;

            parameters[15] = de.PRODID;
            parameters[16] = de.WHID;
            parameters[17] = de.PRICE;
            parameters[18] = de.ORPRICE;
            parameters[19] = de.QTY;
            parameters[20] = de.DISCOUNTRATE;
            parameters[21] = de.GUIDEID;
            parameters[22] = de.REMARKS;
            parameters[23] = LoginHelper.UserId;
            parameters[25] = de.PRODAREA;
            parameters[26] = de.FITCAR;
            parameters[27] = ma.DEPARTMENTID;
            parameters[28] = de.VENDORID;
            parameters[29] = ma.OPTYPE;
            parameters[30] = ma.OPAMT;
            parameters[31] = ma.LOGISTICSID;
            parameters[32] = ma.LOGISTICSNAME;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "客户ID：" + ma.CUSTOMERID + "。";


            // One call creates the quote header together with its first detail line, so no
            // separate insertDetail is needed for that line.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SalQuote_Insert_D", "新增报价单及第一条从表记录。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 新增主表通过存储过程自动 复制 report option
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string insertMaster(SAL_ORDEREntity ma, string mid)
        {
            // Only master fields, the user and the preassigned mid are filled; detail slots 15–22
            // and slots 25–30 stay null, and slots 31–32 used by the other overload do not exist
            // in this array.
            object[] parameters = new object[31];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = ma.CUSTOMERID;
            parameters[4] = ma.EMPID;
            parameters[5] = ma.PAYMENTID;
            parameters[6] = ma.ACCID;
            parameters[7] = ma.ACCCUSTOMERID;
            parameters[8] = ma.DECAMT;
            parameters[9] = ma.PRIORITYID;
            parameters[10] = ma.DELIVERID;
            parameters[11] = ma.DELIVERYADDR;
            parameters[12] = ma.TICKETNO;
            parameters[13] = ma.TAXTYPE;
            parameters[14] = ma.REMARKS;

            parameters[23] = LoginHelper.UserId;
            // mid is the id insbypur draws from SEQ_SALQUOTE_ID, which lets the caller know the
            // header id before any detail rows are added.
            parameters[24] = mid;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表MID：" + mid + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_SalQuote_Insert_D", "新增报价单及第一条从表记录。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 新增从表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string insertDetail(SAL_ORDERDETAILEntity de)
        {
            // de.ID is placed where the log text puts the quote number, so it identifies the quote
            // receiving the new line; slot 17 is sent as an empty string.
            object[] parameters = new object[18];
            parameters[1] = LoginHelper.UserId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = de.ID;
            parameters[5] = de.DOCNO;
            parameters[6] = de.PRODID;
            parameters[7] = de.WHID;
            parameters[8] = de.PRICE;
            parameters[9] = de.ORPRICE;
            parameters[10] = de.QTY;
            parameters[11] = de.DISCOUNTRATE;
            parameters[12] = de.GUIDEID;
            parameters[13] = de.REMARKS;
            parameters[14] = de.PRODAREA;
            parameters[15] = de.FITCAR;
            parameters[16] = de.VENDORID;
            parameters[17] = "";

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + de.ID + "。";

            //新增单明细
            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuoteDetail_insert", "新增报价单[" + de.ID + "]从表'" + de.PRODID + "'信息。" + sDes, "rMessage", parameters).ToString();

            return result;
        }
        #region 网上订单新增明细
        /// <summary>
        /// 新增从表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string insertOnlineDetail(SAL_ORDERDETAILEntity de, string rentId, string chainId)
        {
            // Same layout as insertDetail, except that tenant and chain come from the arguments
            // and the user slot holds 0.
            object[] parameters = new object[18];
            parameters[1] = 0;
            parameters[2] = rentId;
            parameters[3] = chainId;
            parameters[4] = de.ID;
            parameters[5] = de.DOCNO;
            parameters[6] = de.PRODID;
            parameters[7] = de.WHID;
            parameters[8] = de.PRICE;
            parameters[9] = de.ORPRICE;
            parameters[10] = de.QTY;
            parameters[11] = de.DISCOUNTRATE;
            parameters[12] = de.GUIDEID;
            parameters[13] = de.REMARKS;
            parameters[14] = de.PRODAREA;
            parameters[15] = de.FITCAR;
            parameters[16] = de.VENDORID;
            parameters[17] = "";

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + de.ID + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_salOnlinequotedetail_insert", "新增网上订单[" + de.ID + "]从表'" + de.PRODID + "'信息。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region 网上订单配件替换

        /// <summary>
        /// 替换从表
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string ReplaceOnlineDetail(SAL_ORDERDETAILEntity de, string rentId, string chainId, string strCreator, string strOldProdId)
        {
            // The line is located through de.MID together with the old product id in slot 17;
            // tenant, chain and user come from LoginHelper.
            object[] parameters = new object[18];
            parameters[1] = LoginHelper.UserId;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = de.MID;
            parameters[5] = de.PRODID;
            parameters[6] = de.WHID;
            parameters[7] = de.PRICE;
            parameters[8] = de.ORPRICE;
            parameters[9] = de.QTY;
            parameters[10] = de.DISCOUNTRATE;
            parameters[11] = de.GUIDEID;
            parameters[12] = de.REMARKS;
            parameters[13] = de.PRODAREA;
            parameters[14] = de.FITCAR;
            parameters[15] = de.VENDORID;
            parameters[16] = "";
            parameters[17] = strOldProdId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "从表ID：" + de.ID + "。";

            //将原报价单明细零件产品替换为ERP系统在网上订单明细表内的替换零件号
            string result;
            // The login's ERP flag chooses between the two replacement procedures; both receive
            // the same array and only the log prefix differs.
            if (LoginHelper.IsErp)
                result = _oracleDataAccess.ExecuteNonQuery("up_salQuote_Replace_d", "ERP替换网上订单[" + de.ID + "]从表'" + de.PRODID + "'的产品信息。" + sDes, "rMessage", parameters).ToString();
            else
                result = _oracleDataAccess.ExecuteNonQuery("up_salQuote_Replace_d_NoErp", "非ERP替换网上订单[" + de.ID + "]从表'" + de.PRODID + "'的产品信息。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region 网上订单配货(SOA跳过调用的直接操作配货)
        /// <summary>
        /// 配货
        /// </summary>
        /// <param name="salQuoteId"></param>
        /// <returns></returns>
        public string CarGo(string salQuoteId)
        {
            // Unlike the array-based calls, this one names each OracleParameter, declaring the
            // rMessage output first as a VarChar of size 200; every id passes through _c.ToInt,
            // and vFromShoppingCart is fixed at 0.
            string result = _oracleDataAccess.ExecuteNonQuery("up_OnLineOrder_Run", "开始配送" + salQuoteId, "rMessage",
                                                              new OracleParameter("rMessage", OracleType.VarChar, 200) { Direction = ParameterDirection.Output },
                                                              new OracleParameter("vCreator", OracleType.Number) { Value = _c.ToInt(LoginHelper.UserId) },
                                                              new OracleParameter("v_rentid", OracleType.Number) { Value = _c.ToInt(LoginHelper.RentID) },
                                                              new OracleParameter("v_ChainID", OracleType.Number) { Value = _c.ToInt(LoginHelper.ChainId) },
                                                              new OracleParameter("vMID", OracleType.Number) { Value = _c.ToInt(salQuoteId) },
                                                              new OracleParameter("vFromShoppingCart", OracleType.Number) { Value = 0 }
                                                              ).ToString();
            return result;
        }
        #endregion
        #region 反配货
        /// <summary>
        /// 反配货
        /// </summary>
        /// <param name="stkBillId"></param>
        /// <returns></returns>
        public string UnCarGo(string id)
        {
            // All four ids pass through _c.ToInt before going into the array; SalQuoteLose calls
            // this method when the login is ERP.
            object[] parameters = new object[5];
            parameters[1] = _c.ToInt(LoginHelper.UserId);
            parameters[2] = _c.ToInt(LoginHelper.RentID);
            parameters[3] = _c.ToInt(LoginHelper.ChainId);
            parameters[4] = _c.ToInt(id);

            string result = _oracleDataAccess.ExecuteNonQuery("UP_ReverseOnlineOrder", "ERP反配货/反下订" + id, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region 非Erp反配货
        /// <summary>
        /// 反配货（非ERP）
        /// </summary>
        /// <param name="stkBillId"></param>
        /// <returns></returns>
        public string UnErpUnCarGo(string id)
        {
            // Same parameters as UnCarGo, sent to the non-ERP procedure; SalQuoteLose picks it
            // when LoginHelper.IsErp is false.
            object[] parameters = new object[5];
            parameters[1] = _c.ToInt(LoginHelper.UserId);
            parameters[2] = _c.ToInt(LoginHelper.RentID);
            parameters[3] = _c.ToInt(LoginHelper.ChainId);
            parameters[4] = _c.ToInt(id);

            string result = _oracleDataAccess.ExecuteNonQuery("up_OnLineOrder_UnRun_NoErp", "非ERP反配货/反下订" + id, "rMessage", parameters).ToString();
            return result;
        }
        #endregion
        #region 审核更新报价单
        /// <summary>
        /// 审核更新报价单
        /// </summary>
        /// <param name="id">要审核的报价单的ID</param>
        /// <param name="paystate">订单审批流程</param>
        /// <returns></returns>
        public string SalQuoteCheck(int id, string paystate)
        {
            // Any exception ends in the catch, which returns its message; success returns "Y" and
            // failed checks return a message, so callers must compare the result with "Y".
            string strErrorString = string.Empty;
            try
            {
                string docno, sql;
                // The document number is paystate after its first four characters, for example
                // "Nxyz123" gives "123". A trimmed paystate shorter than four characters makes
                // Substring throw, which the catch turns into the returned message; exactly four
                // characters gives an empty docno.
                docno = paystate.Trim().Substring(4);
                // Statements are gathered into one begin … end block so the status update and the
                // stock deduction go out as a single call, and nothing is written when a check
                // below returns early.
                StringBuilder sb = new StringBuilder("begin ");
                OracleParameter[] para = null;

                // The status update is queued for every paystate; id is an int, so it is formatted
                // straight into the text.
                sb.Append(string.Format(" update sal_quote s set s.operatestae=5,s.STATE=1 where s.id={0} ;", id));
                //判断审核的单据是否为订单.(订单走库存判断)，ss单和报价单跳过判断库存
                if ("N".Equals(Utils.ToStr(paystate[0]), StringComparison.CurrentCultureIgnoreCase))
                {
                    sql = string.Format("select * from sal_quotedetail s where s.docno=:docno and s.rentid=:rentid and s.chainid=:chainid");
                    DataSet ds = _oracleDataAccess.ExecuteDataSet(sql, new OracleParameter(":docno", docno),
                                                                                            new OracleParameter(":rentid", LoginHelper.RentID),
                                                                                            new OracleParameter(":chainid", LoginHelper.ChainId));
                    // A document with no detail rows for this docno, tenant and chain is rejected
                    // before anything is written.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable odt = ds.Tables[0];
                        int qty = 0;
                        int productId = 0;
                        foreach (DataRow dr in odt.Rows )
                        {
                            int virtualstock = 0;
                            string proName = "";
                            // TryParse sets qty and productId to 0 when a value does not parse, so
                            // a blank quantity is checked as 0.
                            int.TryParse( Utils.ToStr(dr["QTY"]),out qty );
                            int.TryParse(Utils.ToStr(dr["PRODID"]), out productId);
                            // The balance lookup is per product, tenant and chain; if several rows
                            // match, only the first is read.
                            sql = "select b.*,nvl(b.virtualstock,0) as stock,p.name from bas_balance b inner join bas_product p on b.productid=p.id where b.productid=:productid and b.rentid=:rentid and b.chainid=:chainid order by b.productid desc";

                            DataSet dsstock = _oracleDataAccess.ExecuteDataSet(sql, new OracleParameter(":productid", productId),
                                                                                               new OracleParameter(":rentid", LoginHelper.RentID),
                                                                                               new OracleParameter(":chainid", LoginHelper.ChainId));
                            if (dsstock.Tables.Count > 0 && dsstock.Tables[0].Rows.Count > 0)
                            {
                                int.TryParse(Utils.ToStr(dsstock.Tables[0].Rows[0]["stock"]), out virtualstock);
                                proName = Utils.ToStr(dsstock.Tables[0].Rows[0]["name"]);
                            }
                            // A line passes only if stock is positive and at least the quantity:
                            // qty 3 with stock 2 fails, stock 5 passes, and stock 0 fails even for
                            // qty 0. A product with no balance row keeps stock 0 and fails with an
                            // empty name.
                            if (virtualstock < qty || virtualstock == 0)
                            {
                                // Returning here abandons the whole approval because the queued
                                // block has not run yet; the first short line ends the loop.
                                return string.Format("配件:{0}库存不足，审核失败！", proName); ;
                            }
                        }
                    }
                    else
                    {
                        return "没有订单明细！";
                    }
                    // Subtracts each detail quantity from virtualstock for the products on this
                    // docno, and the exists clause limits it to balances with a matching line. If
                    // one product appears on two lines of the same docno, the scalar subquery
                    // yields several rows, Oracle raises an error and the catch returns its
                    // message.
                    sb.Append(string.Format("update bas_balance b set b.updateby=:updateby,b.updatetime=sysdate, "+
                        "b.virtualstock=b.virtualstock-(" +
                        "select nvl(s.qty,0) from sal_quotedetail s where s.prodid=b.productid and s.rentid=b.rentid and s.chainid=b.chainid and s.docno=:docno)" +
                        "  where b.rentid=:rentid and b.chainid=:chainid and  exists(select nvl(s.qty,0) from sal_quotedetail s where s.prodid=b.productid and s.rentid=b.rentid and s.chainid=b.chainid and s.docno=:docno);"));
                    // These binds serve both subqueries, where :docno appears twice, as well as
                    // the rentid and chainid filter.
                    para = new OracleParameter[] { new OracleParameter(":updateby", LoginHelper.UserId),
                                                   new OracleParameter(":docno", docno),
                                                   new OracleParameter(":rentid", LoginHelper.RentID),
                                                   new OracleParameter(":chainid", LoginHelper.ChainId)
                                                  };

                }
                sb.Append("end ;");
                // para stays null for documents that skip the stock check, and the block then has
                // no binds, so the parameterless overload runs it.
                if (null == para)
                {
                    // A reported count above zero becomes "Y"; otherwise the no-records-updated
                    // message is returned.
                    return _oracleDataAccess.ExecuteNonQuery(Utils.ToStr(sb))>0? "Y" : "没有相关记录更新！";
                }
                return _oracleDataAccess.ExecuteNonQuery((Utils.ToStr(sb)), para) > 0 ? "Y" : "没有相关记录更新！";
            }
            catch (Exception ex) { strErrorString = ex.Message; }
            return strErrorString;
        }
        #endregion

        #region 订单失效
        /// <summary>
        /// 订单失效
        /// </summary>
        /// <param name="bj"></param>
        /// <returns></returns>
        public string SalQuoteLose(int id, string remark)
        {
            
            // Same order as delete, with the remark added in slot 5.
            object[] parameters = new object[6];
            parameters[1] = id;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = LoginHelper.UserId;
            parameters[5] = remark;

            //订单失效
            string result = _oracleDataAccess.ExecuteNonQuery("up_salQuote_Lose", "订单失效" + id, "rMessage", parameters).ToString();
            // Follow-up work runs only when the reply starts with "1"; the reply itself is
            // returned unchanged either way.
            if (result.StartsWith("1"))
            {
                //查询是否有配货记录
                string sql = string.Format("select nvl(t.qty,0) as qty,s.prodid,s.rentid from sal_quotedetail s left join stk_useqty t on s.rentid=t.rentid and s.chainid=t.chainid and s.docno=t.refcode and s.prodid=t.prodid where t.fkind=-1 and s.mid=:mid");
                // Looks up allocation records for the quote's lines; the mid bind is sent as a
                // string.
                DataTable odt = _oracleDataAccess.ExecuteDataSet(sql, new OracleParameter(":mid", Utils.ToStr(id))).Tables[0];
                // qty starts at -1, so an empty result leaves it below zero and no reversal
                // follows; a value that fails to parse becomes 0, which also skips reversal.
                decimal qty = -1;
                if (odt != null && odt.Rows.Count > 0)
                {
                    decimal.TryParse(Utils.ToStr(odt.Rows[0]["qty"]), out qty);

                } if (qty > 0)
                {
                    string sResult;
                    //反配货
                    var car = new BLL.Sale.BLLSaleQuote();
                    // ERP logins reverse through UnCarGo, the others through UnErpUnCarGo; the
                    // method still returns the lose reply, not the reversal reply.
                    if (LoginHelper.IsErp)
                    { sResult = car.UnCarGo(Utils.ToStr(id)); }
                    else
                    { sResult = car.UnErpUnCarGo(Utils.ToStr(id)); }
                }

            }
            return result;
        }
        #endregion
        #region 按客户查零件
        /// <summary>
        ///按客户查零件
        /// </summary>
        ///<param name="searchType"></param> 
        ///<param name="strPageCount"></param> 
        ///<param name="pageIndex"></param> 
        ///<param name="strWhereCondition"></param> 
        ///<param name="saleCustomerId"></param> 
        ///<param name="pageSize"></param> 
        ///<param name="orderBy"></param> 
        /// <returns></returns>
        public DataTable SearchProductInFoSq(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string saleCustomerId, int pageSize, string orderBy)
        {
            string valueString;

            // Same cached saleLimitPrice lookup and cache key as SearchProductInFo, so both
            // searches share one entry per whereSQL value.
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL))
            {
                valueString = new BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, valueString);
            }
            else
            {
                valueString = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL);
            }
            // An empty value falls back to "CONSULTPRICE" for this call only; the cache keeps
            // whatever was read.
            if (string.IsNullOrEmpty(valueString))
            {
                valueString = "CONSULTPRICE";
            }
           
            object[] parameters = new object[9];
            parameters[1] = strPageCount;
            parameters[2] = saleCustomerId;

            parameters[3] = strWhereCondition;


            parameters[4] = pageIndex;
            parameters[5] = pageSize;
            parameters[6] = searchType;
            parameters[7] = orderBy;
            parameters[8] = valueString;   //根据参数CONSULTPRICE设置1.零售价隐藏 0.入库价隐藏


            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "客户ID：" + saleCustomerId + "。";

            // Unlike SearchProductInFo, this call passes a log description naming the customer,
            // and sends no IsMoveCar value.
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getsalquotedetailinfosq", "按客户查询零件档案，关联出该客户该零件最近销售价格。" + sDes, parameters);
            // The count sits in the first cell of the second table; a missing second table throws.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        #endregion

        #region 紧急订单处理
        /// <summary>
        /// 新增保存紧急订单明细
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string insertExigenceDetail(SAL_ORDERDETAILEntity ent)
        {
            object[] parameters = new object[20];
            string mid = "";
            // A MID of 0 is sent as an empty string rather than "0"; any other MID is sent as its
            // text.
            if (ent.MID != 0)
            {
                mid = ent.MID + "";
            }
            // Unlike most calls here, slot 0 carries a value.
            parameters[0] = mid;
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = ent.PRODID;
            parameters[4] = ent.PRODCODE;
            parameters[5] = ent.FITCAR;
            parameters[6] = ent.PRODNAME;
            parameters[7] = ent.SPEC;
            parameters[8] = ent.WHID;
            parameters[9] = ent.DROWINGNO;
            parameters[10] = ent.VENDORID;
            parameters[11] = ent.QTY;
            parameters[12] = ent.ORPRICE;
            parameters[13] = ent.PRICE;
            parameters[14] = ent.DISCOUNTRATE;
            parameters[15] = LoginHelper.UserId;
            parameters[16] = ent.REMARKS;
            parameters[17] = ent.GUIDEID;
            parameters[18] = ent.PURPRICE;
            parameters[19] = ent.ISNEW;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "MID：" + mid + "。";

            // The output name given here is v_MID rather than rMessage, and slot 0 carries the
            // mid.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SAL_QuoteDETAIL_insertExg", "新增紧急销售单明细。" + sDes, "v_MID", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 修改紧急调拨单明细
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string updateExigenceDetail(SAL_ORDERDETAILEntity ent)
        {
            // Twenty-two slots with 0–20 filled: the detail id goes in slot 0 and the master id in
            // slot 20, while slot 21 stays null.
            object[] parameters = new object[22];
            parameters[0] = ent.ID;
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = ent.PRODID;
            parameters[4] = ent.PRODCODE;
            parameters[5] = ent.FITCAR;
            parameters[6] = ent.PRODNAME;
            parameters[7] = ent.SPEC;
            parameters[8] = ent.WHID;
            parameters[9] = ent.DROWINGNO;
            // The vendor id passes through _c.ToInt and then _c.IfNull, whereas
            // insertExigenceDetail sends ent.VENDORID directly.
            parameters[10] = _c.IfNull(_c.ToInt(ent.VENDORID));
            parameters[11] = ent.QTY;
            parameters[12] = ent.ORPRICE;
            parameters[13] = ent.PRICE;
            parameters[14] = ent.DISCOUNTRATE;
            parameters[15] = LoginHelper.UserId;
            parameters[16] = ent.REMARKS;
            parameters[17] = ent.GUIDEID;
            parameters[18] = ent.PURPRICE;
            parameters[19] = ent.ISNEW;
            parameters[20] = ent.MID;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "ID：" + ent.ID + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_SAL_QuoteDETAIL_editExg", "修改紧急销售单明细。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion



        /// <summary>
        /// 买一送一活动单号转为报价单
        /// </summary>
        /// <param name="soid"></param>
        /// <returns></returns>
        public string ConvertSOtoSQ(int soid)
        {

            // Only soid, tenant and chain are sent; the user appears only in sDes.
            object[] parameters = new object[4];
            parameters[1] = soid;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "销售单id：" + soid + "。";

            // Uses the ExecuteNonQuery overload with a leading 1 and no log description, and
            // returns rMessage as is.
            string result = _oracleDataAccess.ExecuteNonQuery(1, "up_salQuote_Convert", "rMessage", parameters).ToString();

            return result;
        }



        /// <summary>
        /// 采购订单生成报价单
        /// </summary>
        /// <param name="ma"></param>
        /// <param name="dt"></param>
        /// <param name="docno"></param>
        /// <returns></returns>
        public string insbypur(SAL_ORDEREntity ma, DataTable dt, string purBillCode)
        {
            #region
            // The master id is drawn from SEQ_SALQUOTE_ID before anything is inserted, so the
            // header and every detail row refer to the same id.
            string id = "select SEQ_SALQUOTE_ID.nextval from dual";
            string mid = _oracleDataAccess.ExecuteScalar(id).ToString();

            string answer = insertMaster(ma, mid);
            // A reply whose first character is "0" stops here with nothing further inserted; an
            // empty reply makes Substring throw, and nothing in this method catches that.
            if (answer.Substring(0, 1) == "0")
            {
                return answer;
            }


            // From here answer collects each reply in order, so the result is every detail insert
            // reply followed by the scan reply; two rows give three replies joined with no
            // separator.
            answer = "";
            // Each row must have the columns read below; a missing column throws, and a DBNull
            // value becomes an empty string through ToString.
            foreach (DataRow row in dt.Rows)
            {
                object[] parameters = new object[16];
                parameters[1] = LoginHelper.RentID;
                parameters[2] = LoginHelper.ChainId;
                parameters[3] = mid;
                // Every line records the purchase bill code it was taken from.
                parameters[4] = purBillCode;
                parameters[5] = row["prodcode"].ToString();
                parameters[6] = row["prodname"].ToString();
                parameters[7] = row["PRICE"].ToString();
                parameters[8] = row["qty"].ToString();
                parameters[9] = row["fitcar"].ToString();
                parameters[10] = row["prodArea"].ToString();
                parameters[11] = row["drowingno"].ToString();
                parameters[12] = row["enginename"].ToString();
                parameters[13] = row["brandname"].ToString();
                parameters[14] = row["spec"].ToString();
                parameters[15] = row["remarks"].ToString();
                string sDes = "   操作时间：" + System.DateTime.Now + "。";
                sDes += "操作者ID：" + LoginHelper.UserId + "。";

                // A failed detail insert does not stop the loop; its reply is only appended.
                answer += _oracleDataAccess.ExecuteNonQuery("up_salQuoteDetail_insbypur", "提取客户订单到报价单 新增[" + mid + "]从表'" + row["prodcode"].ToString() + "'信息。" + sDes, "rMessage", parameters).ToString();
            }

            // After all lines, up_salQuote_scan runs once for the new master with an empty string
            // in slot 5; it runs even when some detail inserts failed.
            object[] parameters1 = new object[6];
            parameters1[1] = LoginHelper.UserId;
            parameters1[2] = LoginHelper.RentID;
            parameters1[3] = LoginHelper.ChainId;
            parameters1[4] = mid;
            parameters1[5] = "";

            string sDes1 = "   操作时间：" + System.DateTime.Now + "。";
            sDes1 += "操作者ID：" + LoginHelper.UserId + "。";

            answer += _oracleDataAccess.ExecuteNonQuery("up_salQuote_scan", "提取客户订单到报价单 配货[" + mid + "]。" + sDes1, "rMessage", parameters1).ToString();
            #endregion
            return answer;
        }
        /// <summary>
        /// 替换配件
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="strProdCode"></param>
        /// <returns></returns>
        public string updateQuoteDetailProduct(int ID, string strProdCode)
        {
            // Sends the detail id and a new product code, not a product id, together with tenant,
            // chain and user.
            object[] parameters = new object[6];
            parameters[1] = ID;
            parameters[2] = LoginHelper.RentID;
            parameters[3] = LoginHelper.ChainId;
            parameters[4] = strProdCode;
            parameters[5] = LoginHelper.UserId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "ID：" + ID + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_SAL_QUOTEDETAIL_editProd", "替换报价订单明细产品。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #region 网上订单改派
        /// <summary>
        /// - 网上订单改派
        /// </summary>
        /// <param name="mid">当前连锁店生成的MID</param>
        /// <param name="chainId">改派到的目标连锁店ID</param>
        /// <returns></returns>
        public string QuoteEditChain(int mid, string chainId)
        {
            // The target chain comes from the argument while the tenant stays the login's; both
            // pass through _c.ToInt, and slot 5 carries the user name from BLLUser.
            object[] parameters = new object[6];
            parameters[1] = mid;
            parameters[2] = _c.ToInt(LoginHelper.RentID);
            parameters[3] = _c.ToInt(chainId);
            parameters[4] = LoginHelper.UserId;
            parameters[5] = new BLLUser().GetUserName();

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "ID：" + mid + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("up_QuoteEditChain_Insert", "改派网上订单。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 网上订单配送来自总部的单据->修改对应关系
        /// <summary>
        /// - 网上订单配送来自总部的单据->修改对应关系
        /// </summary>
        /// <param name="id">总部mid生成的ID</param>
        /// <param name="flagId">要修改到的目标状态</param>
        /// <param name="mid">当前连锁店生成的ID</param>
        /// <param name="nowQty">当前连锁店调拨的出库数</param>
        /// <returns></returns>
        public string OnlineBatchPlanEdit(string id,int flagId,int mid,decimal nowQty)
        {
            // This overload adds the shipped quantity nowQty in slot 4; the three-argument
            // overload calls the same procedure with a four-slot array.
            object[] parameters = new object[5];
            parameters[1] = id;
            parameters[2] = flagId;
            parameters[3] = mid;
            parameters[4] = nowQty;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("UP_OnlineBatchPlan_Edit", "修改网上订单明细为当前要发货的配件明细。" + sDes, "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 网上订单物流跟踪
        /// <summary>
        /// 网上订单物流跟踪信息
        /// </summary>
        /// <returns></returns>
        public DataTable OnlineTrackGetInFo(ref string rowCount, int pageIndex, int mid, int pageSize, int flagId, int deliveryId) { 
            // Slots 0 and 1 stay empty and paging starts at slot 2; the count comes back in the
            // first cell of the second returned table.
            object[] parameters = new object[7];
            parameters[2] = pageIndex;
            parameters[3] = pageSize;
            parameters[4] = mid;
            parameters[5] = flagId;
            parameters[6] = deliveryId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getOnlineTrack", "获取物流跟踪信息" + sDes, parameters);
            rowCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        /// <summary>
        /// 网上订单获取总部发往连锁店要改派过去的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOnlineEditChainInFo(ref string RowCount, int pageIndex, int mid, int pageSize, int chainId)
        {
            // Same layout as OnlineTrackGetInFo, with the target chain id in slot 5 in place of
            // flag and delivery ids.
            object[] parameters = new object[6];
            parameters[2] = pageIndex;
            parameters[3] = pageSize;
            parameters[4] = mid;
            parameters[5] = chainId;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getOnlineEditChainInfo", "获取要改派过去的连锁店的对应配件信息，通过总部的单据关联出来" + sDes, parameters);
            RowCount = ds.Tables[1].Rows[0][0].ToString();
            return ds.Tables[0];
        }
        #endregion
        #region 赠送审批
        /// <summary>
        /// 赠送审批
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public string GetAuditPanyMent(string id)
        {
            // The id passes through the fully qualified XFrame.Util._c.ToInt; tenant and chain
            // precede it and the user follows.
            object[] parameters = new object[5];
            parameters[1] = LoginHelper.RentID;
            parameters[2] = LoginHelper.ChainId;
            parameters[3] = XFrame.Util._c.ToInt(id);
            parameters[4] = LoginHelper.UserId;


            string result = _oracleDataAccess.ExecuteNonQuery("up_SALQUOTE_audit", "赠送审批" + id, "rMessage", parameters).ToString();

            return result;
        }
        #endregion
        /// <summary>
        /// 网上订单配送来自总部的单据->修改对应关系
        /// </summary>
        /// <param name="id">总部mid生成的ID</param>
        /// <param name="flagId">要修改到的目标状态</param>
        /// <param name="mid">当前连锁店生成的ID</param>
        /// <returns></returns>
        public string OnlineBatchPlanEdit(string id, int flagId, int mid)
        {
            // Same procedure as the overload with nowQty, but the array ends at slot 3.
            object[] parameters = new object[4];
            parameters[1] = id;
            parameters[2] = flagId;
            parameters[3] = mid;

            string sDes = "   操作时间：" + System.DateTime.Now + "。";
            sDes += "操作者ID：" + LoginHelper.UserId + "。";
            sDes += "ID：" + id + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("UP_OnlineBatchPlan_Edit", "修改网上订单明细为当前要发货的配件明细。" + sDes, "rMessage", parameters).ToString();
            return result;
        }

        #region 更新手续费比例
        /// <summary>
        /// 更新手续费比例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateHandlingRate(string handlingRate,string id)
        {

            // Uses named binds with leading colons and changes only HANDLING_RATE of the row with
            // this ID.
            var sql = "update sal_quote set HANDLING_RATE = :HANDLING_RATE where ID = :ID";

            try
            {
                _oracleDataAccess.ExecuteNonQuery(
                    sql,
                    "修改网上订单的手续费率",
                    new OracleParameter
                        {
                            ParameterName = ":HANDLING_RATE",
                            Value = _c.ToDecimal(handlingRate)
                        },

                    new OracleParameter
                        {
                            ParameterName = ":ID",
                            Value = _c.ToInt(id)
                        });
            }
            catch (Exception ex)
            {
                // Any exception is logged under the method name and reported as false.
                JLogger.Current.Error("BLLSaleQuote.UpdateHandlingRate", string.Empty, ex);
                return false;
            }

            // True only means no exception occurred, including when no row matched the ID.
            return true;
        }
        #endregion

        #region 检查销售方式是否要配送
        /// <summary>
        /// 通过销售方式查看送货方式，如果是配送，则可以用单据的公里数算运费，如果不是，公里数就显示不出来
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CheckNeedDistribution(string id)
        {
            // Reads ISDELIVERID of the dictionary entry that the quote's deliverid points to,
            // limited to entries with the typeid fixed in the query and to the quote's own tenant
            // and chain.
            var result = _oracleDataAccess
                .ExecuteScalar(
                        " select bd.ISDELIVERID \r\n            from  Sal_Quote sq\r\n            join bas_dictionary bd\r\n            on sq.deliverid = bd.id and\r\n               bd.typeid = 9 and\r\n               sq.rentid = bd.rentid and\r\n               sq.chainid = bd.chainid where sq.id = :id ",
                        new OracleParameter { ParameterName = ":id", Value = _c.ToInt(id) }
                );

            // When _v.IsNull holds for the scalar, false is returned.
            if (_v.IsNull(result))
                return false;

            // Otherwise the result is true only when _c.ToInt of the value equals 1.
            return _c.ToInt(result) == 1;
        }
        #endregion

    }
}
