/*
 * Business-layer wrappers for purchase orders, planned purchase orders, auto-order collection
 * rows, sales history and chain replenishment. Each method packs its arguments into a positional
 * object array and hands it to a named stored procedure, or runs a view or SQL string through the
 * shared Oracle data access instance or the DataHandleHelper paging helper. Most arrays start with
 * a null slot and read tenant, chain and user from LoginHelper at call time, so callers need a
 * logged-in context. Paged queries return their total row count through a ref parameter. Two
 * insert methods join a caller-owned DbTransaction. The order detail reads can keep their
 * DataTable in HttpRuntime.Cache.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Web.Caching;
using System.Web;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity.Purchase;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// Apart from the one data access field, instances keep no state. Every method builds its
    /// arguments fresh, and login values are read at the moment of each call, so one instance can
    /// serve several requests as long as LoginHelper reflects the current user.
    /// </summary>
    public class BLLPur_Order
    {
        #region 声明类级别变量

        /// <summary>
        /// Created once per BLLPur_Order with the parameterless factory and used by nearly every
        /// method. The paged queries go through DataHandleHelper instead, and CalculateSaleHistory
        /// builds its own instance for an explicit tenant id.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 外部呼叫函数

        #region 查询配件信息

        /// <summary>
        /// 查询配件信息
        /// </summary>
        /// <param name="strPageCount">带出的总共数据笔数</param>
        /// <param name="intPageIndex">请求第几页面</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortField">排序字段</param>
        /// <param name="strSortDirectory">降升序标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetOrdersInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Starts at zero and is filled by GetDataObject through ref. pageCount then receives
            // its text form, so a query matching 37 rows leaves pageCount as "37" whatever page
            // was requested.
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            // The view name selects the data source, strWhereCondition and the sort values are
            // forwarded unchanged, and the final string is the text recorded for this operation.
            DataTable dt = ds.GetDataObject("v_getorderinfo", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");
            pageCount = recordCount.ToString();

            return dt;
        }

        /// <summary>
        /// Same paging pattern as GetOrdersInfo but over v_getWithOutorderinfo. The operation text
        /// is identical, so log entries from the two queries read the same.
        /// </summary>
        public DataTable GetWithOutoOrdersInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = ds.GetDataObject("v_getWithOutorderinfo", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");

            pageCount = recordCount.ToString();

            return dt;
        }

        /// <summary>
        /// Same paging pattern over v_getProcurementPlaninfo, the planned-order source. The
        /// pageCount text is filled the same way.
        /// </summary>
        public DataTable GetOrdersPlanInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = ds.GetDataObject("v_getProcurementPlaninfo", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");
            pageCount = recordCount.ToString();

            return dt;
        }
        #endregion

        #region 查询采购到期查询
        /// <summary>
        /// 查询采购到期查询
        /// </summary>
        /// <param name="strPageCount">带出的总共数据笔数</param>
        /// <param name="intPageIndex">请求第几页面</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortField">排序字段</param>
        /// <param name="strSortDirectory">降升序标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetPurDueInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            // Paged read of v_PurDue. Only the view name differs from the other paged queries in
            // this class.
            DataTable dt = ds.GetDataObject("v_PurDue", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");

            pageCount = recordCount.ToString();

            return dt;
        }
        #endregion

        #region 查询采购超欠款查询
        /// <summary>
        /// 查询采购超欠款查询
        /// </summary>
        /// <param name="strPageCount">带出的总共数据笔数</param>
        /// <param name="intPageIndex">请求第几页面</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortField">排序字段</param>
        /// <param name="strSortDirectory">降升序标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetPurUnpaidInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            // Paged read of v_purUnpaid. Count handling and the forwarded arguments are as in
            // GetOrdersInfo.
            DataTable dt = ds.GetDataObject("v_purUnpaid", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");

            pageCount = recordCount.ToString();

            return dt;
        }
        #endregion

        #region 新增采购进货信息

        /// <summary>
        /// 新增采购进货信息
        /// </summary>
        /// <param name="objObjPur_orderInfo">供应商对象</param>
        /// <returns>布尔值</returns>
        public string AddOrderInFo(PUR_ORDEREntity objOrder, DbTransaction objTransaction)
        {
            // The array has no parameter names, so values are bound by position. Inserting,
            // removing or reordering an element shifts every later argument of up_Order_Insert.
            // DateTime.Now is evaluated twice, so the two timestamps can differ by a few ticks. A
            // new BLLUser is created only to supply the current user name.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
					DateTime.Now,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.ORDERDATE,
					objOrder.PLANFINISHDATE,
					objOrder.STATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
					DateTime.Now,
                    objOrder.VENDORCODE,
                    new BLLUser().GetUserName(),
                    objOrder.FORMULAID,
                    objOrder.PURCHASETYPE,
                    objOrder.DELIVERTYPE,
                    objOrder.PURCHASEDATE,
                    objOrder.DEPARTMENTID,
                    objOrder.SUPPLIERISSUEDATE
				};

            // Runs inside the caller's transaction, so commit or rollback belongs to the caller.
            // The operation text records the vendor id and code, and the value for the "rMessage"
            // output is returned as a string without being inspected here.
            string recodecount = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Order_Insert", "[采购订单模块] 新增 采购订单，供应商ID为'" + objOrder.VENDORID + "'，供应商编码为'" +
                    objOrder.VENDORCODE + "'的信息。", "rMessage", parameters).ToString();

            return recodecount;
        }

        #endregion

        #region 新增采购进货信息

        /// <summary>
        /// 新增采购进货信息
        /// </summary>
        /// <param name="objObjPur_orderInfo">供应商对象</param>
        /// <returns>布尔值</returns>
        public string AddDifferentOrderInFo(PUR_ORDEREntity objOrder, DbTransaction objTransaction, int tage)
        {
            // Same positional layout as AddOrderInFo with tage appended as the last value. The
            // target is up_orderDifferent_insert, so that procedure must take one more argument
            // than up_Order_Insert.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
					DateTime.Now,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.ORDERDATE,
					objOrder.PLANFINISHDATE,
					objOrder.STATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
					DateTime.Now,
                    objOrder.VENDORCODE,
                    new BLLUser().GetUserName(),
                    objOrder.FORMULAID,
                    objOrder.PURCHASETYPE,
                    objOrder.DELIVERTYPE,
                    objOrder.PURCHASEDATE,
                    objOrder.DEPARTMENTID,
                    objOrder.SUPPLIERISSUEDATE,
                    tage
				};

            string recodecount = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_orderDifferent_insert", "[采购订单模块] 新增 采购订单，供应商ID为'" + objOrder.VENDORID + "'，供应商编码为'" +
                    objOrder.VENDORCODE + "'的信息。", "rMessage", parameters).ToString();
            // A reply beginning with "1" counts as success, and its first two characters are
            // dropped. For example, "1,8801" yields "8801". Any other reply is thrown as an
            // Exception with the full text, which lets the caller that owns objTransaction abandon
            // the whole unit of work.
            if (recodecount.StartsWith("1"))
            {
                return recodecount.Substring(2, recodecount.Length - 2);
            }
            else
            {
                throw new Exception(recodecount);
            }

        }

        #endregion

        #region 计划采购订单新增
        /// <summary>
        /// 计划采购订单新增
        /// </summary>
        /// <param name="objOrder"></param>
        /// <param name="objTransaction"></param>
        /// <returns></returns>
        public string AddPlanOrderInFo(PUR_PLANORDEREntity objOrder, DbTransaction objTransaction)
        {
            // Same field order as the regular order insert but read from a PUR_PLANORDEREntity, so
            // the two entity types must expose the same members for this layout to hold.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
					DateTime.Now,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.ORDERDATE,
					objOrder.PLANFINISHDATE,
					objOrder.STATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
					DateTime.Now,
                    objOrder.VENDORCODE,
                    new BLLUser().GetUserName(),
                    objOrder.FORMULAID,
                    objOrder.PURCHASETYPE,
                    objOrder.DELIVERTYPE,
                    objOrder.PURCHASEDATE,
                    objOrder.DEPARTMENTID,
                    objOrder.SUPPLIERISSUEDATE
				};

            // Joins the caller's transaction like AddOrderInFo. The operation text is fixed and
            // carries no vendor details, and the message output is returned unparsed.
            string recodecount = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Planorder_insert", "[采购订单模块] 新增订单", "rMessage", parameters).ToString();

            return recodecount;
        }
        #endregion

        #region 计划采购订单编辑
        /// <summary>
        /// 计划采购订单编辑
        /// </summary>
        /// <param name="objOrder"></param>
        /// <returns></returns>
        public int EditPlanOrderInfo(PUR_PLANORDEREntity objOrder)
        {
            // Unlike the insert arrays, this one has no tenant or chain values, and the record ID
            // sits in the tenth slot rather than at the front. Reordering would send the ID into
            // another column.
            object[] parameters = 
				{
                    null,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.PLANFINISHDATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
                    new BLLUser().GetUserName(),
                    objOrder.VENDORCODE,
                    objOrder.ID,
                    objOrder.PURCHASETYPE,
                    objOrder.PURCHASEDATE,
                    objOrder.DELIVERTYPE,
                    objOrder.FORMULAID,
                    objOrder.DEPARTMENTID,
                    objOrder.SUPPLIERISSUEDATE
				};

            // This overload takes no transaction and no output name, so the edit runs on its own
            // and returns the int that ExecuteNonQuery yields.
            return _oracleDataAccess.ExecuteNonQuery("up_Planorder_Edit", "[采购订单] 修改采购订单主表信息", parameters);
        }
        #endregion

        #region 修改采购进货信息

        /// <summary>
        /// 修改采购进货信息
        /// </summary>
        /// <param name="objOrder">采购订单表对象</param>
        /// <returns>int</returns>
        public int EditOrderInfo(PUR_ORDEREntity objOrder)
        {
            // Matches EditPlanOrderInfo slot for slot through SUPPLIERISSUEDATE, then adds
            // BillType at the end for up_order_Edit.
            object[] parameters = 
				{
                    null,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.PLANFINISHDATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
                    new BLLUser().GetUserName(),
                    objOrder.VENDORCODE,
                    objOrder.ID,
                    objOrder.PURCHASETYPE,
                    objOrder.PURCHASEDATE,
                    objOrder.DELIVERTYPE,
                    objOrder.FORMULAID,
                    objOrder.DEPARTMENTID,
                    objOrder.SUPPLIERISSUEDATE,
                    objOrder.BillType
				};

            // The operation text embeds the order ID. No transaction is passed, so the edit is
            // independent of any insert made in a caller's transaction.
            return _oracleDataAccess.ExecuteNonQuery("up_order_Edit", "[采购订单模块] 修改 采购订单主表ID为：'" + objOrder.ID + "'的信息。", parameters);
        }
        #endregion

        #region 删除采购进货信息

        /// <summary>
        /// 删除采购进货信息
        /// </summary>
        /// <param name="intOrderId">采购订单表主键</param>
        /// <returns>布尔值</returns>
        public string DeleteOrderInFo(string strOrderId)
        {
            // The id arrives as a string and is converted with ToInt for the procedure, while the
            // operation text below keeps the original string.
            object[] parameters = 
				{
                    null,
                    strOrderId.ToInt()
				};

            // Returns the "rMessage" output as text, and the caller decides success from it.
            string recodecount = _oracleDataAccess.ExecuteNonQuery("up_order_Delete", "[采购订单模块] 删除 采购订单ID为'" + strOrderId + "'的信息。", "rMessage", parameters).ToString();

            return recodecount;
        }
        #endregion

        #region 删除采购计划订单信息

        /// <summary>
        /// 删除采购计划订单信息
        /// </summary>
        /// <param name="intOrderId">采购订单表主键</param>
        /// <returns>布尔值</returns>
        public string DeletePlanOrderInFo(string strOrderId)
        {
            // Same two-slot layout as DeleteOrderInFo, sent to the planned-order delete procedure.
            // Here the id is appended to the operation text without quotes.
            object[] parameters = 
				{
                    null,
                    strOrderId.ToInt()
				};

            string recodecount = _oracleDataAccess.ExecuteNonQuery("up_Planorder_Delete", "[采购订单] 删除采购订单信息" + strOrderId, "rMessage", parameters).ToString();

            return recodecount;
        }
        #endregion

        #region 根据订货公式，重新计数主单中的采购单属性为“自动订货”的订单

        /// <summary>
        /// Every filter, including the sale and need date ranges, is passed as a raw string. No
        /// parsing or validation happens here, so format rules belong to up_collect_comput.
        /// </summary>
        public void ComputCollect(int formulaId, string saleBeginTime, string saleEndTime, string needBeginTime, string needEndTime, string fitcar, string area, string type, string brand, string spec, string prodname, string vendorname)
        {
            // UserId is passed as it comes from LoginHelper, whereas ComputCollectYds converts it
            // with ToInt. The remaining twelve values follow the method's parameter order exactly.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
                    LoginHelper.UserId,
                    formulaId,
                    saleBeginTime,
                    saleEndTime,
                    needBeginTime,
                    needEndTime,
                    fitcar,
                    area,
                    type,
                    brand,
                    spec,
                    prodname,
                    vendorname
				};

            // The result is discarded, so this method reports nothing to its caller unless the
            // call throws.
            _oracleDataAccess.ExecuteNonQuery("up_collect_comput", "根据订货公式计算征订单", parameters);
        }




        #endregion

        #region 根据传入公式，重算自动订货的应定数

        public void ComputCollectYds(int formulaId)
        {
            // Five slots: the leading null, then tenant, chain and user converted to int, then the
            // formula id.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
                    LoginHelper.UserId.ToInt(),
                    formulaId
				};

            // Fire-and-forget like ComputCollect. The returned count is ignored.
            _oracleDataAccess.ExecuteNonQuery("up_collect_updyds", "根据传入公式，重算自动订货的应定数", parameters);
        }




        #endregion


        #region 修改采购订单金额、数量

        /// <summary>
        /// 修改采购订单金额、数量
        /// </summary>
        /// <param name="tlqty"></param>
        /// <param name="tlamt"></param>
        /// <param name="mid"></param>
        /// <param name="objTransaction"></param>
        public void UpdateOrderInfo(decimal tlqty, decimal tlamt, decimal mid, DbTransaction objTransaction)
        {
            // Positional order is quantity, amount, then the order id passed as mid. Swapping
            // tlqty and tlamt would store each value in the other's place.
            object[] parameters = 
				{
                    null,
					tlqty,
					tlamt,
					mid
				};

            // Uses the transaction overload without operation text or output name, so nothing is
            // logged here and no message is returned.
            _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_order_update", parameters);
        }

        #endregion

        #region 获取采购订单信息

        /// <summary>
        /// 获取采购进价单信息
        /// </summary>
        /// <param name="intFlag">取头档与身档标志</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intId">订单id</param>
        /// <returns>DataTable</returns>
        public DataTable GetOrderInFo(int intFlag, string strOperateLog, int intId)
        {

            // Forwards isCache 0, so this overload always reads from the database and never
            // touches the cache.
            return GetOrderInFo(intFlag, strOperateLog, intId, 0);
        }
        public DataTable GetPlanOrderInFo(int intFlag, string strOperateLog, int intId)
        {

            // Same as the order overload above: caching is off and up_PlanOrder_GetInFo is always
            // queried.
            return GetPlanOrderInFo(intFlag, strOperateLog, intId, 0);
        }
        /// <summary>
        /// 获取采购进价单信息(是否使用缓存)
        /// </summary>
        /// <param name="intFlag"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intId"></param>
        /// <param name="isCache"></param>
        /// <returns></returns>
        public DataTable GetOrderInFo(int intFlag, string strOperateLog, int intId, int isCache)
        {
            // intId and intFlag go last, and the same pair also forms the tail of the cache key
            // below, so a row set is cached per order and per flag.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
                    intId,
                    intFlag
				};
            System.Data.DataTable dt;

            // Only the value 1 turns caching on. Any other number reads straight from the
            // database.
            if (isCache == 1)
            {
                // The key joins the prefix, tenant, "_", chain, id and flag. For example, RentID
                // "5", ChainId "12", intId 300 and intFlag 1 give "PurchaseOrderInFo_5_123001".
                if (HttpRuntime.Cache["PurchaseOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag] == null)
                {
                    // Only the first result set is kept. The indexer stores it with no expiration,
                    // so it stays until the cache evicts it, and nothing in this class removes it
                    // after an edit.
                    dt = _oracleDataAccess.ExecuteDataSet("up_Order_GetInFo", strOperateLog, parameters).Tables[0];
                    HttpRuntime.Cache["PurchaseOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag] = dt;
                }
                else
                {
                    // Returns the same DataTable instance to every caller with this key, so
                    // changing its rows changes what later cached reads return.
                    dt = (System.Data.DataTable)HttpRuntime.Cache["PurchaseOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag];
                }
            }
            else
            {
                dt = _oracleDataAccess.ExecuteDataSet("up_Order_GetInFo", strOperateLog, parameters).Tables[0];
            }

            return dt;
        }

        /// <summary>
        /// Mirrors the cached GetOrderInFo, with the key prefix "PurchasePlanOrderInFo_" and
        /// up_PlanOrder_GetInFo. Entries for plan orders and regular orders therefore never share a
        /// key.
        /// </summary>
        public DataTable GetPlanOrderInFo(int intFlag, string strOperateLog, int intId, int isCache)
        {
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
                    intId,
                    intFlag
				};
            System.Data.DataTable dt;

            if (isCache == 1)
            {
                // The key is built like the order key. For example, RentID "5", ChainId "12",
                // intId 40 and intFlag 0 give "PurchasePlanOrderInFo_5_12400".
                if (HttpRuntime.Cache["PurchasePlanOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag] == null)
                {
                    dt = _oracleDataAccess.ExecuteDataSet("up_PlanOrder_GetInFo", strOperateLog, parameters).Tables[0];
                    HttpRuntime.Cache["PurchasePlanOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag] = dt;
                }
                else
                {
                    dt = (DataTable)HttpRuntime.Cache["PurchasePlanOrderInFo_" + LoginHelper.RentID + "_" + LoginHelper.ChainId + intId + intFlag];
                }
            }
            else
            {
                dt = _oracleDataAccess.ExecuteDataSet("up_PlanOrder_GetInFo", strOperateLog, parameters).Tables[0];
            }

            return dt;
        }

        #endregion

        #region 销售历史
        /// <summary>
        /// 销售历史
        /// </summary>
        /// <param name="intPorductId"></param>
        /// <returns></returns>
        public DataTable GetSaleHistory(int intPorductId)
        {

            // Only the product id is sent, with no tenant or chain values, unlike GetSalHistoryDt
            // below.
            object[] parameters =
				{
                    null,
					intPorductId				
				};
            DataTable dtDataTable = _oracleDataAccess.ExecuteDataSet("up_SalHistory_View", parameters).Tables[0];

            return dtDataTable;
        }

        /// <summary>
        /// 销售历史(取XAP_SALHISTORY表数据)
        /// </summary>
        /// <param name="intPorductId"></param>
        /// <returns></returns>
        public DataTable GetSalHistoryDt(int intProductId)
        {

            // Tenant and chain are passed as LoginHelper supplies them, without ToInt, after the
            // product id.
            object[] parameters =
				{
                    null,
					intProductId,
                    LoginHelper.RentID,
                    LoginHelper.ChainId
				};
            DataTable dtDataTable = _oracleDataAccess.ExecuteDataSet("up_SalHistory_NewView", parameters).Tables[0];

            return dtDataTable;
        }
        #endregion

        #region 计算销售历史
        /// <summary>
        /// 计算销售历史作业
        /// </summary>
        public void CalculateSaleHistory(string rentid, string chainid)
        {
            // No leading null slot here. Tenant and chain come from the arguments rather than
            // LoginHelper, and a constant 0 fills the third slot.
            object[] parameters =
				{
					rentid,
                    chainid,
                    0            
				};
            // A separate data access is built for the given tenant id instead of using the class
            // field. That lets the calculation target whichever tenant the caller names.
            OracleDataAccess _dataAccess = OracleDataAccess.CreateDataAccess(rentid.ToInt());
            _dataAccess.ExecuteNonQuery("up_SalHistory_Jobcalc", parameters);
        }

        /// <summary>
        /// 手工：立刻计算最新销售历史数据
        /// </summary>
        public void RunSaleHistory()
        {
            // Two-slot array with no leading null: tenant and chain from the current login, as
            // they come from LoginHelper.
            object[] parameters =
				{
					LoginHelper.RentID,
                    LoginHelper.ChainId
				};
            _oracleDataAccess.ExecuteNonQuery("up_SalHistory_RunExt", parameters);
        }
        #endregion

        #region 关联志两单
        /// <summary>
        /// strId is sent as a string without conversion, after the login's tenant and chain.
        /// </summary>
        public void EndOrderInFo(string strId)
        {
            object[] parameters = new object[]
            {
                null,
                LoginHelper.RentID,
                LoginHelper.ChainId,
                strId
            };
            _oracleDataAccess.ExecuteNonQuery("up_PurOrder_End", parameters);
        }
        #endregion
        
        #region 审批采购进货信息

        /// <summary>
        /// 审批采购进货信息
        /// </summary>
        /// <param name="intState">审批状态:4.审批 98.作废</param>
        /// <param name="strBillCode">单据号</param>
        /// <param name="intBillId">单据ID</param>
        /// <returns>int</returns>
        public string AuditingOrderInFo(int intState, string strBillCode, int intBillId)
        {
            // "PO" is a fixed literal passed ahead of the state, and the remaining slots carry the
            // user, bill code, bill id and user name for app_Check.
            object[] parameters = 
				{
                    null,
                    LoginHelper.RentID.ToInt(),
                    LoginHelper.ChainId.ToInt(),
				    "PO",
                    intState,
				    LoginHelper.UserId,
					strBillCode,
					intBillId,
                    new BLLUser().GetUserName()
				};

            // This overload sets Isolation.ReadCommitted and reads the "aMessage" output, not
            // "rMessage". It passes no operation text.
            string recodecount = _oracleDataAccess.ExecuteNonQuery(Isolation.ReadCommitted, "app_Check", "aMessage", parameters).ToString();

            return recodecount;
        }

        #endregion

        #region 快速复制订单

        /// <summary>
        /// 快速复制订单
        /// </summary>
        /// <param name="strOrderId">复制源单主键</param>
        /// <returns>复制新单主键</returns>
        public string CopyOrderInFo(string strOrderId)
        {
            // The source id is converted with ToInt, while tenant, chain and user are passed from
            // LoginHelper unconverted.
            object[] parameters = 
				{
                    null,
					strOrderId.ToInt(),
					LoginHelper.RentID,
					LoginHelper.ChainId,
					LoginHelper.UserId,
                    new BLLUser().GetUserName()
                    
				};

            // Returns the procedure's message output as a string, and the variable name intId does
            // not make it a number.
            string intId = _oracleDataAccess.ExecuteNonQuery("up_order_copy", "[采购订单模块] 复制 采购订单ID为：'" + strOrderId + "'的信息。", "rMessage", parameters).ToString();

            return intId;
        }

        #endregion

        #region 根据订货公式，自动新增采购订单明细

        /// <summary>
        /// 根据订货公式，自动新增采购订单明细
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="objOrder"></param>
        /// <returns></returns>
        public string AutomaticOrder(PUR_ORDEREntity objOrder, string oldvendorid)
        {
            // Shares the first fifteen slots with AddOrderInFo, then sends oldvendorid and
            // BillType instead of the purchase type, delivery and date fields. No transaction is
            // used.
            object[] parameters = 
				{
                    null,
					LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
					DateTime.Now,
                    objOrder.EMPNAME,
                    objOrder.EMPID,
					objOrder.VENDORID,
					objOrder.ORDERDATE,
					objOrder.PLANFINISHDATE,
					objOrder.STATE,
					objOrder.REMARKS,
				    LoginHelper.UserId,
					DateTime.Now,
                    objOrder.VENDORCODE,
                    new BLLUser().GetUserName(),
                    objOrder.FORMULAID,
                    oldvendorid,
                    objOrder.BillType
				};

            string recodecount = _oracleDataAccess.ExecuteNonQuery("up_order_auto", "[采购订单模块] 新增 根据订货公式自动新增采购订单明细，供应商ID为：'" + objOrder.VENDORID + "'", "rMessage", parameters).ToString();

            return recodecount;
        }

        #endregion

        #region 供应商参与带出
        /// <summary>
        /// 供应商参与带出
        /// </summary>
        /// <param name="formulaid"></param>
        /// <param name="strVendorid"></param>
        /// <returns></returns>
        public DataTable GetVendorsInAutoOrder(string formulaid, string strVendorid, string strSaleBeginDate, string strSaleEndDate, int billtype)
        {

            // formulaid and strVendorid stay strings, and billtype goes last. The login ids are
            // passed without conversion.
            object[] parameters =
				{
                    null,
					LoginHelper.RentID,	
					LoginHelper.ChainId,
					LoginHelper.UserId,
					formulaid,
                    strVendorid,
					strSaleBeginDate,
					strSaleEndDate,
                    billtype
				};

            // Empty operation text, so nothing descriptive is recorded for this read. Only the
            // first result set is returned.
            DataTable dtDataTable = _oracleDataAccess.ExecuteDataSet("up_Order_GetVendor", "", parameters).Tables[0];

            return dtDataTable;
        }

        #endregion

        #region 查询配件信息-根据供应商id进行确认

        /// <summary>
        /// 查询配件信息-根据供应商id进行确认
        /// </summary>
        /// <param name="strPageCount">带出的总共数据笔数</param>
        /// <param name="intPageIndex">请求第几页面</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortField">排序字段</param>
        /// <param name="strSortDirectory">降升序标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetOrdersInfoByVendorid(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            // Paged read of v_getorderbyvendorid. The vendor restriction must arrive inside
            // strWhereCondition, because no vendor argument is added here.
            DataTable dt = ds.GetDataObject("v_getorderbyvendorid", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");
            pageCount = recordCount.ToString();

            return dt;
        }
        #endregion

        #region 删除自动订单明细

        /// <summary>
        /// 删除自动订单明细
        /// </summary>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intId">采购订单明细ID</param>
        /// <returns>string.</returns>
        public string DeleteAutoOrderInFo( string prodid)
        {
            // prodid is passed as a string, and the user id comes before tenant and chain. This
            // order differs from most arrays in this class.
            object[] parameters = 
			{
                null,
                prodid, 			   				
				LoginHelper.UserId,
                LoginHelper.RentID,
                LoginHelper.ChainId
			};
            string result = _oracleDataAccess.ExecuteNonQuery("up_autoorder_Delete", "[采购订单模块] 删除 采购订单配件ID为：'" + prodid + "'的信息。", "rMessage", parameters).ToString();
            return result;
        }

        #endregion

        #region 编辑自动订单

        /// <summary>
        /// 编辑自动订单
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="intQty"></param>
        /// <param name="intUserid"></param>
        /// <param name="strWhid"></param>
        /// <param name="intvendorid"></param>

        public string EditAutoOrderInFo( string prodid, decimal intQty,int intvUserid, string strWhid,int intvendorid)
        {
            // The user id comes from the intvUserid argument, not LoginHelper, so an auto-order
            // row can be edited for another user. Quantity is decimal despite its name.
            object[] parameters = 
			{
                null,
                prodid,
                intvUserid,
                LoginHelper.RentID,
                LoginHelper.ChainId,
                intQty,
                strWhid,
                intvendorid
			};
            string result = _oracleDataAccess.ExecuteNonQuery("up_autoorder_Edit", "[采购订单模块] 编辑采购订单配件ID为：'" + prodid + "'的信息。", "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 根据 UpdateId 合并采购单
        /// <summary>
        /// 根据 UpdateId 合并采购单
        /// </summary>
        /// <param name="updateId">被合并的ID</param>
        /// <param name="prodid">prodId</param>
        public string UpdateOrderByMid(string updateId, string prodid)
        {
            // The procedure receives prodid before updateId, the reverse of the method's parameter
            // order, and both are converted with ToInt.
            object[] parameters = { null, prodid.ToInt(), updateId.ToInt(), LoginHelper.RentID, LoginHelper.ChainId };
            string recodecount = _oracleDataAccess.ExecuteNonQuery("up_OrderDetail_MidEdit", "[采购订单模块] 采购订单合并 UpdateId为：'" + updateId + "'，prodid为：'" +
                                                               prodid + "'的信息。", "rMessage", parameters).ToString();
            return recodecount;
        }
        #endregion

        #region 修改采购计划订单状态

        /// <summary>
        /// 修改采购计划订单状态
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public string UpdatePlanState(int intId, int intFlag)
        {
            // Same seven slots as UpdateState. Both the user name and user id are sent last.
            object[] parameters = 
			{
                null,
				LoginHelper.RentID,
                LoginHelper.ChainId,
                intId,
                intFlag,			   				
				new BLLUser().GetUserName(),
                LoginHelper.UserId
			};

            // Runs under Isolation.ReadCommitted and returns the "rMessage" output without
            // operation text.
            string result = _oracleDataAccess.ExecuteNonQuery(Isolation.ReadCommitted, "up_PurPlanOrderSate_Update", "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 修改采购订单状态
        /// <summary>
        /// 修改采购订单状态
        /// </summary>
        /// <param name="intId">采购订单ID</param>
        /// <param name="intFlag">状态 0 未审，1 已审，2 作废</param>
        /// <returns>影响行数</returns>
        public string UpdateState(int intId, int intFlag)
        {
            object[] parameters = 
			{
                null,
				LoginHelper.RentID,
                LoginHelper.ChainId,
                intId,
                intFlag,			   				
				new BLLUser().GetUserName(),
                LoginHelper.UserId
			};

            // The label only shapes the operation text. For example, intFlag 4 gives "[采购订单模块]
            // 操作：点击'下订'". Values outside 0, 3, 4, 5 and 6, including 1 and 2, leave the label
            // empty, but the procedure still runs with that flag.
            var logm = "";
            switch (intFlag)
            {
                case 0:
                    logm = "反初审";
                    break;
                case 3:
                    logm = "初审";
                    break;
                case 4:
                    logm = "下订";
                    break;
                case 5:
                    logm = "反下订";
                    break;
                case 6:
                    logm = "反送呈";
                    break;
                default:
                    logm = "";
                    break;
            }
            string result = _oracleDataAccess.ExecuteNonQuery("up_PurOrderSate_Update", "[采购订单模块] 操作：点击'" + logm + "'", "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 认为送呈

        /// <summary>
        /// 认为送呈
        /// </summary>
        /// <param name="id"></param>

        public string updateIssend(string id)
        {
            // One value after the leading null: the id string, passed unconverted.
            object[] parameters = 
			{
                null,
                id				   				
				
			};
            // Empty operation text. The "rMessage" output is returned as a string.
            string result = _oracleDataAccess.ExecuteNonQuery("up_purOrder_editISSEND", "", "rMessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 修改采购征订单中的交货量
		
        /// <summary>
        /// 修改采购征订单中的交货量
        /// </summary>
        public string editpurcollect(int vVendorid, int vProdid, int vUserId, decimal vQty,string strWhid)
        {
            // The vendor, product and user come from arguments, and only tenant and chain come
            // from the login. The quantity is decimal and the warehouse id is a string.
            object[] parameters = 
			{
                null,
                LoginHelper.RentID.ToInt(),				   				
				LoginHelper.ChainId.ToInt(),
                vVendorid,
                vProdid,
                vUserId,
                vQty,
                strWhid
			};
            // The output name is written "rmessage" in lower case here, unlike most calls in this
            // class.
            string result = _oracleDataAccess.ExecuteNonQuery("up_purcollect_EditByQty", "", "rmessage", parameters).ToString();
            return result;
        }
        #endregion

        #region 查询配件信息
        /// <summary>
        /// 查询配件信息
        /// </summary>
        /// <param name="strPageCount">带出的总共数据笔数</param>
        /// <param name="intPageIndex">请求第几页面</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortField">排序字段</param>
        /// <param name="strSortDirectory">降升序标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetSalHistoryInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int recordCount = 0;

            IPageDataHandle ds = new DataHandleHelper();
            // Paged read of the monthly sales history view. The operation text is the same as that
            // of the order queries.
            DataTable dt = ds.GetDataObject("v_getsalhistorybymonth", ref recordCount, pageIndex, strWhereCondition,
                                              sortField, sortDirectory, "[采购模块] 查询采购订单信息");
            pageCount = recordCount.ToString();

            return dt;
        }
        #endregion
        #region 采购单关联采购单
        
        #region 关联采购单是否成功

        /// <summary>
        /// 关联采购单是否成功
        /// </summary>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public bool JudgePurchaseIn(string docNo)
        {
            bool result = false;
            // Any single quote in docNo is doubled before it is placed in the literal. For
            // example, "A'1" becomes "A''1", and a null docNo becomes an empty string. The match
            // is on BILLCODE only.
            string sql = string.Format(@"select id from pur_purchase where BILLCODE='{0}'", (docNo ?? "").Replace("'", "''"));
            DataSet ds = _oracleDataAccess.ExecuteDataSet(sql);
            // True when the first result table has at least one row. An empty result or a data set
            // without tables leaves it false.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    result = true;
                }
            }

            return result;
        }
        #endregion

        #region 查询连锁补货信息
        /// <summary>
        /// 查询连锁补货信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="where"></param>
        /// <param name="sort"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public DataTable GetChainRepairList(ref int recordCount, int pageIndex, string where, string sort, string direction)
        {
            IPageDataHandle ds = new DataHandleHelper();
            // The alias "this_" is appended to the view name, and recordCount is filled directly
            // as an int instead of being converted to text.
            DataTable dt = ds.GetDataObject("v_ChainRepairInfo this_", ref recordCount, pageIndex, where,
                                              sort, direction, "[库存模块] 查询连锁补货订单信息");
            return dt;
        }
        #endregion

        #region 获得连锁补货信息

        /// <summary>
        /// 获得连锁补货信息
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataTable GetChainRepairInfo(int mid)
        {
            // mid and both login ids are ints by the time they are formatted, so only digits enter
            // the SQL text. The this_ alias matches the paged view query above.
            string sql = string.Format(@"select this_.* 
                                           from v_ChainRepairInfo this_ 
                                          where this_.id={0} 
                                            and this_.rentid={1} 
                                            and this_.chainid={2}", mid, LoginHelper.RentID.ToInt(),
                                                                        LoginHelper.ChainId.ToInt());
            DataSet ds = _oracleDataAccess.ExecuteDataSet(sql);
            if (ds != null && ds.Tables.Count >= 0)
            {
                return ds.Tables[0];
            }

            // Reached when ExecuteDataSet returns null.
            return null;
        }

        #endregion

        #region 连锁补货转调拨

       #region 连锁补货转调拨

        /// <summary>
        /// 连锁补货转调拨
        /// </summary>
        /// <param name="billId"></param>
        /// <param name="whid"></param>
        /// <returns></returns>
        public string ChainRepairToAllocate(int billId, int whid)
        {
            // Tenant, chain and user are converted to int. The bill id and warehouse id are the
            // only caller-supplied values.
            object[] parameters =
				{
                    null,
                    LoginHelper.RentID.ToInt(),					
                    LoginHelper.ChainId.ToInt(),
                    LoginHelper.UserId.ToInt(),
                    billId,
                    whid
				};
            // Empty operation text, with the lower-case "rmessage" output name. The procedure's
            // reply is returned unchanged for the caller to read.
            string result = _oracleDataAccess.ExecuteNonQuery("up_ChainRepair_ToAllocate", "", "rmessage", parameters).ToString();
            
            return result;
        }

        #endregion
        #endregion
	
        #endregion

        #endregion

    }
}
