/*
 * Business layer for miscellaneous stock-in and stock-out documents in STK_OTHERINOUT, plus the
 * shelf-list bookkeeping used by PDA transfers. Most methods pack positional arrays into
 * stored-procedure calls through one OracleDataAccess instance, returning either the rMessage
 * output as text or the first result table. A few methods build SQL directly with string.Format.
 * Tenant and chain ids come from LoginHelper, except in OtherInOutStkidManage, which takes them as
 * arguments. That shelf routine reads two tables, merges a comma-separated shelf list in memory,
 * then inserts or updates one row through the private helpers, whose text inputs first pass
 * through ToSqlText.
 */
using System;
using Zenberex.BelreMex.Contract.Data;
using System.Data;
using System.Data.Common;
using System.Linq;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Stock;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Interface.Stock;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLOtherInOut
    {
        #region 成员变量
        /// <summary>
        /// Assigned in whichever constructor runs and then shared by every method.
        /// _dataHandleHelper serves the paged view queries and _oracleDataAccess serves everything
        /// else.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;
        private IPageDataHandle _dataHandleHelper;
        #endregion

        #region 构造函数
        public BLLOtherInOut()
        {
            // Both helpers are built for the logged-in context.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _dataHandleHelper = new DataHandleHelper();
        }
        public BLLOtherInOut(string strRentId)
        {
            // Builds both helpers for the tenant given in strRentId, each with a second argument
            // of 1. The data access receives the id converted with _c().ToInt(), and
            // DataHandleHelper receives the raw text. Methods that read LoginHelper.RentID still
            // use the login's tenant, not strRentId.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(strRentId._c().ToInt(), 1);
            _dataHandleHelper = new DataHandleHelper(strRentId, 1);
        }
        #endregion

        #region 查询相关
        /// <summary>
        /// 获例其他出入库列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetOtherInOutInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // Pages v_GetOtherInOutInfo through the constructor's helper with an explicit
            // pageSize. The count the helper writes into total comes back as text in pageCount. No
            // tenant filter is added here, so it must be part of strWhereCondition.
            var total = 0;
            IPageDataHandle dataHandleHelper = _dataHandleHelper;
            var dataTable = dataHandleHelper.GetDataObject("v_GetOtherInOutInfo", ref total, pageIndex, strWhereCondition, sortField, sortDirectory, "获取其他出库信息", pageSize);
            pageCount = total.ToString();
            return dataTable;
        }

        /// <summary>
        /// 通过ID号获得其他入库单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetOtherInOutByID(string id)
        {
            // The trailing 0 is the only thing that distinguishes this call from GetOtherOutByID,
            // which sends 1 to the same procedure. The log label text is shared by all three
            // lookups.
            object[] para ={
                                 "rs_out",
								  id,
								  0
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            DataSet tds = _oracleDataAccess.ExecuteDataSet("up_StkOtherInOut_GetInfo", "通过ID号获得盘点调整单信息" + sLogmsg, para);

            return tds.Tables[0];
        }

        /// <summary>
        /// 通过ID号获得其他出库单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetOtherOutByID(string id)
        {
            // Identical to GetOtherInOutByID except that the final element is 1.
            object[] para =           {
                                 "rs_out",
								  id,
								  1
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            DataSet tds = _oracleDataAccess.ExecuteDataSet("up_StkOtherInOut_GetInfo", "通过ID号获得盘点调整单信息" + sLogmsg, para);

            return tds.Tables[0];
        }

        /// <summary>
        /// 通过索引获得其他出库单详单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetOutInfoById(string id)
        {
            // Sends only rs_out and the id, one element fewer than the two methods above, so the
            // same up_StkOtherInOut_GetInfo procedure is reached with no flag argument.
            object[] para ={
                                 "rs_out",
								  id
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            DataSet tds = _oracleDataAccess.ExecuteDataSet("up_StkOtherInOut_GetInfo", "通过ID号获得盘点调整单信息" + sLogmsg, para);

            return tds.Tables[0];
        }
        #endregion

        #region 编辑

        public string EditOtherInOutInfo(STK_OTHERINOUTEntity obj, string vendorid, string vendorname, int intRefChainid, string strRefWhid, string relatedobjectsid, string relatedobjectsnmae)
        {
            // vendorid is converted with _c().ToInt(), while strRefWhid and relatedobjectsid are
            // passed as raw strings. The order is the procedure's positional contract and differs
            // from AddOtherInOutInfo, which places obj.FALGID and obj.WHID before the user id.
            object[] para  ={
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 LoginHelper.UserId,
                                 obj.REMARKS,
								 obj.ID,
								 vendorid._c().ToInt(),
								 vendorname,
								 obj.TYPEID,
                                 obj.WHID,
                                 intRefChainid,
                                 strRefWhid,
                                 relatedobjectsid,
                                 relatedobjectsnmae
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + obj.ID + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherInOut_Edit", "更新主表信息" + sLogmsg, "rMessage", para).ToString();
            return result;
        }
        /// <summary>
        /// 其他出库编辑
        /// </summary>
        /// <param name="remarkes">备注</param>
        /// <param name="id">其他出入库id</param>
        /// <param name="vendorid">vendorid</param>
        /// <param name="vendorName">vendorName</param>
        /// <param name="deliverAdd">deliverAdd</param>
        /// <param name="deliverid">deliverid</param>
        /// <param name="deliverName">deliverName</param>
        /// <returns></returns>
        public string EditOtherOut_Edit(string remarkes, string id, string vendorid, string vendorName, string deliverAdd, string deliverid, string deliverName)
        {
            // Twelve elements ending in null. The longer overload sends sixteen to the same
            // up_StkOtherOut_Edit, so here that null fills the slot that holds tel there, and the
            // receiver, logistics and priority values are not sent at all.
            object[] para1  ={
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 LoginHelper.UserId,
                                 remarkes,
								 id,
								 vendorid,
								 vendorName,
								 deliverAdd,
                                 deliverid,
                                 deliverName,
                                 null
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherOut_Edit", "更新主表信息" + sLogmsg, "rMessage", para1).ToString();
            return result;
        }
        /// <summary>
        /// 其他出库编辑
        /// </summary>
        /// <param name="remarkes">备注</param>
        /// <param name="id">其他出入库id</param>
        /// <param name="vendorid">vendorid</param>
        /// <param name="vendorName">vendorName</param>
        /// <param name="deliverAdd">deliverAdd</param>
        /// <param name="deliverid">deliverid</param>
        /// <param name="deliverName">deliverName</param>
        /// <param name="tel">联系方式</param>
        /// <param name="receiver">收车人</param>
        /// <param name="logisticsCompanyId">物流公司id</param>
        /// <param name="logisticsCompanyName">物流公司名称</param>
        /// <param name="priorityId">优先级</param>
        /// <returns></returns>
        public string EditOtherOut_Edit(string remarkes, string id, string vendorid, string vendorName, string deliverAdd, string deliverid, string deliverName, string tel, string receiver, string logisticsCompanyId, string logisticsCompanyName, string priorityId)
        {
            // logisticsCompanyId becomes 0 when empty and is otherwise converted with
            // _c().ToInt(); for example, "" gives 0 and "15" gives 15. tel, receiver,
            // logisticsCompanyName and priorityId pass through as strings.
            object[] para1  ={
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 LoginHelper.UserId,
                                 remarkes,
								 id,
								 vendorid,
								 vendorName,
								 deliverAdd,
                                 deliverid,
                                 deliverName,
                                 tel,
                                 receiver,
                                 logisticsCompanyId._v().IsNotEmpty()?logisticsCompanyId._c().ToInt():0,
                                 logisticsCompanyName,
                                 priorityId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherOut_Edit", "更新主表信息" + sLogmsg, "rMessage", para1).ToString();
            return result;
        }

        /// <summary>
        /// 其他入库编辑
        /// </summary>
        /// <param name="remarkes">备注</param>
        /// <param name="id">id</param>
        /// <param name="vendorid">vendorid</param>
        /// <param name="vendorName">vendorName</param>
        /// <returns></returns>
        public string EditOtherIn_Edit(string remarkes, string id, string vendorid, string vendorName)
        {
            // Eight elements for up_StkOtherIn_Edit. vendorid stays a string here, unlike in
            // EditOtherInOutInfo, which converts it to int first.
            object[] para1  ={
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 LoginHelper.UserId,
                                 remarkes,
								 id,
								 vendorid,
								 vendorName
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherIn_Edit", "更新主表信息" + sLogmsg, "rMessage", para1).ToString();
            return result;
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除盘点调整信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteOtherInOutInfo(string id)
        {
            // Deletes by id only; neither the tenant nor the chain id is sent with the request.
            object[] para ={
                                 null,
								 id
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            sLogmsg = sLogmsg + "主表id：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_StkOtherInOut_Delete", "删除盘点调整信息" + sLogmsg, "rMessage", para).ToString();

            return result;
        }

        #endregion

        #region 新增

        /// <summary>
        /// 新增其他出入库
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="vendorid"></param>
        /// <param name="vendorname"></param>
        /// <returns></returns>
        public string AddOtherInOutInfo(STK_OTHERINOUTEntity obj, string vendorid, string vendorname, DbTransaction objTransaction, int intRefChainid, string strWhid, string relatedobjectsid, string relatedobjectsnmae, string deliveradd, int deliverid, string deliverName)
        {
            // Twenty-three positional values. The flag, warehouse, type, department, contact and
            // logistics fields come from the entity. vendorid is converted to int, and deliverid
            // is already an int.
            var para = new object[]{
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 obj.FALGID,
                                 obj.WHID,
                                 LoginHelper.UserId,
                                 obj.REMARKS,
								 vendorid._c().ToInt(),
								 vendorname,
								 obj.TYPEID,
                                 obj.DEPARTMENTID,
                                 intRefChainid,
                                 strWhid,
                                 relatedobjectsid,
                                 relatedobjectsnmae,
                                 deliveradd,
                                 deliverid,
                                 deliverName,
                                  obj.Tel,
                                  obj.Receiver,
                                  obj.LogisticsId,
                                  obj.LogisticsName,
                                  obj.PriorityId
							   };
            string sLogmsg = null;
            sLogmsg = "   操作时间：" + DateTime.Now + "。";
            sLogmsg = sLogmsg + "操作者ID：" + LoginHelper.UserId + "。";
            // Runs inside objTransaction, which the caller supplies and owns. This method neither
            // commits nor rolls back, so the insert becomes permanent only when the caller commits
            // that transaction.
            string result = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_StkOtherInOut_Insert", "其他出入库新增" + sLogmsg, "rMessage", para).ToString();
            return result;
        }
        #endregion

        #region 打印

        /// <summary>
        /// 查找其他出入库打印信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataTable GetOtherInOutListInF0(ref string pageCount, int pageIndex, int pagesize, string typeid, string strSqlWhere, string ordername)
        {
            // The incoming pageCount is sent as the second element before being overwritten below.
            // Only ChainId scopes the query here; no RentID is passed.
            object[] para = {
                                 "rs_out",
								  pageCount,
                                  strSqlWhere,
								  pageIndex,
								  pagesize,
								  typeid,
                                  LoginHelper.ChainId._c().ToInt(),
								  ordername
							   };
            DataSet tds = _oracleDataAccess.ExecuteDataSet("up_StkOtherInOutList_GetInFo", para);
            // The total comes from the first cell of the second result table, so the procedure has
            // to return two tables with at least one row in the second.
            pageCount = tds.Tables[1].Rows[0][0].ToString();
            return tds.Tables[0];
        }
        #endregion

        #region 入库

        /// <summary>
        /// 入库
        /// </summary>
        /// <param name="billId">入库单ID</param>
        /// <returns>结果 为1 时操作成功 为null时异常</returns>
        public string StockIn(string billId, string billCode)
        {
            // Sends the bill id and code together with both the user id and the user name from a
            // new BLLUser. This uses the ExecuteNonQuery overload that takes a leading 1, and no
            // log label is passed.
            object[] para = {
                                 null,
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 billId,
                                 billCode,
                                 LoginHelper.UserId,
                                 new BLLUser().GetUserName()
							   };
            string result = _oracleDataAccess.ExecuteNonQuery(1, "up_StkOtherIn_stockin", "rMessage", para).ToString();
            return result;
        }
        #endregion

        #region 零售赊销审核

        /// <summary>
        /// 厂备件中心零售赊销销售单审核
        /// </summary>
        /// <param name="id"></param>
        /// <param name="vendorid"></param>
        /// <returns></returns>
        public string OnlineStoreSubmitEdit(string id, string vendorid)
        {
            // Any exception raised inside the try is caught, and its message is returned in the
            // same string as a normal rMessage result. Callers can therefore tell success from
            // failure only by the text.
            try
            {
                object[] para = {
                                 null,
                                 id._c().ToInt(),
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt(),
                                 vendorid._c().ToInt()
							   };
                string result = _oracleDataAccess.ExecuteNonQuery("up_stkOnlineSubmitDetial_Edit", string.Format("OnlineStoreSubmitEdit:Mid[{0}]", id), "rMessage", para).ToString();
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region 材料核优
        public string SubmitMateCheck(string id, string vendorid)
        {
            // Sets state to 2 on the matching row, after converting all four values to int before
            // formatting. The affected-row count is returned as text, so "0" means no row matched
            // the id, vendor, tenant and chain together.
            string strSql = string.Format("UPDATE STK_OTHERINOUT t SET t.state=2 WHERE t.id={0} AND t.vendorid={1} AND t.rentid={2} AND t.chainid={3}", id._c().ToInt(), vendorid._c().ToInt(), LoginHelper.RentID._c().ToInt(), LoginHelper.ChainId._c().ToInt());
            return _oracleDataAccess.ExecuteNonQuery(strSql).ToString();
        }

        #endregion

        #region 厂备件中心销售单发货

        /// <summary>
        /// 厂备件中心销售单发货
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="vendorId"></param>
        /// <returns></returns>
        public string OnlineStoreOutDeliver(string mid, string vendorId)
        {
            string result;
            // As in OnlineStoreSubmitEdit, an exception's message replaces the procedure result.
            // The log label passed here is an empty string.
            try
            {
                object[] para = {
                                 null,
                                 mid._c().ToInt(),
                                 vendorId._c().ToInt(),
                                 new BLLUser().GetUserName(),
                                 LoginHelper.RentID._c().ToInt(),
                                 LoginHelper.ChainId._c().ToInt()                                 
							   };
                result = _oracleDataAccess.ExecuteNonQuery("up_stkOnlineDeliver", "", "rMessage", para).ToString();
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        #endregion

        #region 出库跟踪日志

        /// <summary>
        /// 查询出库跟踪日志
        /// </summary>
        /// <param name="queryEntiy"></param>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public DataTable GetOutBrowseTable(STK_QueryEntiy queryEntiy, ref int pageCount)
        {
            IPageDataHandle dataHandleHelper = _dataHandleHelper;
            // The tenant and chain filter is appended to queryEntiy.StrWhere itself, so the
            // caller's entity is modified. Reusing the same entity for a second call appends the
            // filter again, for example " AND RENTID=5 AND CHAINID=2" twice.
            queryEntiy.StrWhere += string.Format(" AND RENTID={0} AND CHAINID={1}", LoginHelper.RentID._c().ToInt(), LoginHelper.ChainId._c().ToInt());
            // pageCount is an int here and is handed straight to the helper, unlike the string
            // pageCount of GetOtherInOutInfo.
            var dataTable = dataHandleHelper.GetDataObject("v_stkolineoutlog", ref pageCount, queryEntiy.PageIndex, queryEntiy.StrWhere, queryEntiy.SortField, queryEntiy.SortDirectory, "查询出库跟踪日志", queryEntiy.PageSize);
            return dataTable;
        }

        #endregion

        /// <summary>
        /// PDA调拨出入库货架管理
        /// </summary>
        public string OtherInOutStkidManage(string barcode, string whid, string stkid, string rentid, string chainid)
        {
            string sql;
            // sql reads the shelf list already saved in stk_otherinoutstkid. sql3 below reads the
            // list in stk_balance. Both look up the product carrying this barcode in the given
            // warehouse, tenant and chain, and both quote the barcode through ToSqlText.
            string sql1 = " select stkid from stk_otherinoutstkid where whid={0} and rentid={1} and chainid={2} and exists(select id from bas_product p where p.barcode = '{3}' and rentid={1} and chainid={2} and prodid=id)";
            sql = string.Format(sql1, whid._c().ToInt(), rentid._c().ToInt(), chainid._c().ToInt(), ToSqlText(barcode));

            string sql2 = " select stkid from stk_balance where whid={0} and rentid={1} and chainid={2} and exists(select id from bas_product p where p.barcode = '{3}' and rentid={1} and chainid={2} and prodid=id)";
            string sql3;
            sql3 = string.Format(sql2, whid._c().ToInt(), rentid._c().ToInt(), chainid._c().ToInt(), ToSqlText(barcode));
            // On success the result starts with "1:" followed by the comma-separated shelf list.
            // Otherwise it holds a failure message or exception text.
            var result = "1:";
            try
            {
                // stkids receives the stk_balance value from sql3, and balanceStkid receives the
                // stk_otherinoutstkid value from sql. ExecuteScalar yields only the first column
                // of the first row, so at most one list is read from each table.
                object stkids = _oracleDataAccess.ExecuteScalar(sql3);
                object balanceStkid = _oracleDataAccess.ExecuteScalar(sql);
                var strstkid = stkids != null ? stkids.ToString() : "";
                var strbalanceStkid = balanceStkid != null ? balanceStkid.ToString() : "";
                // A saved row exists: its list is replaced by the stk_balance list, stkid is
                // appended if missing, and the row is updated. For example, balance list A1,A2 and
                // stkid A3 give A1,A2,A3 and the result 1:A1,A2,A3. Passing A2 writes nothing and
                // returns 1:A1,A2.
                if (strbalanceStkid._v().IsNotEmpty())
                {
                    strbalanceStkid = strstkid;
                    // Comparison is exact per comma-separated element, so stkid A1 does not match
                    // an existing A10.
                    if (!strbalanceStkid.Split(',').Where(p => p == stkid).Any())
                    {
                        if (strbalanceStkid._v().IsNotEmpty())
                            strbalanceStkid = strbalanceStkid + "," + stkid;
                        else
                            strbalanceStkid = stkid;
                        // Any affected-row count other than 1 produces the shelf-update failure
                        // message, including a count above 1 when several rows share the warehouse
                        // and barcode.
                        result = UpdateStkid(barcode, whid, strbalanceStkid, rentid, chainid) != 1 ? "货架更新失败!" : "1:" + strbalanceStkid;
                    }
                    else
                    {
                        result = "1:" + strbalanceStkid;
                    }

                }
                else
                {
                    // No saved row yet: stkid is added to the stk_balance list unless already
                    // present, and a new row is inserted. With an empty balance list, Split yields
                    // one empty element that does not match, so stkid alone, for example A3,
                    // becomes the list.
                    if (!strstkid.Split(',').Where(p => p == stkid).Any())
                    {
                        strstkid = strstkid._v().IsNotEmpty() ? strstkid + "," + stkid : stkid;
                    }
                    // An insert count other than 1 produces the shelf-insert failure message.
                    result = InsertStkid(barcode, whid, strstkid, rentid, chainid) != 1 ? "货架新增失败!" : "1:" + strstkid;
                }
            }
            catch (Exception ex)
            {
                // Every exception is turned into its message text, so callers can detect success
                // only by the "1:" prefix.
                result = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// The product id comes from a subquery limited by rownum=1, so when several products in
        /// the tenant and chain share the barcode, only one of them gets the row. whid, rentid and
        /// chainid are converted to int, and stkid is stored as quoted text.
        /// </summary>
        private int InsertStkid(string barcode, string whid, string stkid, string rentid, string chainid)
        {
            string strSql = string.Format(@" 
insert into stk_otherinoutstkid(prodid,whid,rentid,chainid,stkid) values((select id from bas_product p where p.barcode = '{0}' and rentid={2} and chainid={3} and rownum=1),{1},{2},{3},'{4}')",
                ToSqlText(barcode), whid._c().ToInt(), rentid._c().ToInt(), chainid._c().ToInt(), ToSqlText(stkid));
            int result = _oracleDataAccess.ExecuteNonQuery(strSql);
            return result;
        }

        /// <summary>
        /// Updates every stk_otherinoutstkid row for the warehouse, tenant and chain whose product
        /// carries the barcode. It returns that row count, which OtherInOutStkidManage expects to
        /// be exactly 1.
        /// </summary>
        private int UpdateStkid(string barcode, string whid, string stkid, string rentid, string chainid)
        {
            string strSql = string.Format(@" update stk_otherinoutstkid t set t.stkid='{0}' 
where t.whid={1} and t.rentid={2} and t.chainid={3}
and exists(select id from bas_product p where p.barcode = '{4}' and rentid={2} and chainid={3} and id=t.prodid)",
                ToSqlText(stkid), whid._c().ToInt(), rentid._c().ToInt(), chainid._c().ToInt(), ToSqlText(barcode));

            return _oracleDataAccess.ExecuteNonQuery(strSql);

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// ab'c becomes ab''c. Null stays null, which string.Format then renders as empty text.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询其他出入库中心主单单信息-数量统计
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public int GetOtherInOutCount(string strWhereCondition)
        {
            // strWhereCondition is appended after where 1=1, so it must be empty or start with a
            // connector, such as " AND TYPEID=1". No tenant filter is added here. The scalar count
            // is converted with _c().ToInt().
            object queryCount = _oracleDataAccess.ExecuteScalar(string.Format("select count(1) from v_GetOtherInOutInfo where 1=1 {0}", strWhereCondition));
            return queryCount.ToString()._c().ToInt();
        }
    }
}
