/*
 * Wraps the Oracle stored procedures and paged views behind purchase order details, plan order
 * details, order creation, purchase and arrival documents, and audit records. Procedure-backed
 * methods build a positional object array and pass it to the instance's OracleDataAccess object,
 * while paged view queries go through a new DataHandleHelper on each call. The tenant and chain
 * come from LoginHelper in many calls, and from the entity or the arguments in others. Write
 * methods read a result text back from the procedure and deal with it in one of three ways: they
 * throw an Exception carrying the text, return false, or hand the text to the caller to inspect.
 * Paged procedure searches read the total row count from the second table of the returned DataSet.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity.Purchase;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// 功能描述:    采购订单明细表
    /// </summary>
    public class BLLPur_OrderDetail
    {
        /// <summary>
        /// 访问Oracle数据库
        /// </summary>
        OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 采购订单明细方法

        /// <summary>
        /// 方法描述：   新增 PUR_ORDERDETAIL 表信息。
        /// </summary>
        /// <param name="objOrderDetail">采购订单明细实体</param>
        /// <param name="dbTransaction">事务对象</param>
        /// <param name="intFlag">标志</param>
        /// <param name="intTag">标识1、自采购申请退回的数据,2、拦截订单退回的数据</param>
        public string AddOrderDetailInFo(PUR_ORDERDETAILEntity objOrderDetail, DbTransaction dbTransaction, int intFlag,
            int intTag)
        {
            // Positional values for up_OrderDetail_Insert: the leading null fills the first slot
            // and intTag sits between UNITNAME and FEATURECODE. Reordering any entry shifts every
            // later value.
            object[] enParam ={
                                  null,objOrderDetail.PRODID,objOrderDetail.MID,
                                  objOrderDetail.QTY,objOrderDetail.PRICE,objOrderDetail.RENTID,
                                  objOrderDetail.CHAINID,objOrderDetail.FSTATE,objOrderDetail.WHID,
                                  objOrderDetail.STKID, objOrderDetail.PRODCODE, objOrderDetail.PRODNAME,
                                  objOrderDetail.FITCAR, objOrderDetail.PRODAREA, objOrderDetail.UNITNAME,
                                  intTag,objOrderDetail.FEATURECODE,objOrderDetail.WHOLESALEPRICE,objOrderDetail.RANGEID,objOrderDetail.RANGENAME
                              };
            // With a transaction, the insert runs inside it, so the caller controls commit or
            // rollback. Without one, the same procedure and log text run on their own.
            if (dbTransaction != null)
            {
                // The value returned by ExecuteNonQuery is handed back as text without any check,
                // so callers must inspect it themselves.
                return
                    _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_OrderDetail_Insert",
                        "[采购订单模块] 新增 采购订单明细，主表ID为：'"+ objOrderDetail.MID+"'，配件ID为：'"+objOrderDetail.PRODID+"'", "rMessage", enParam).ToString();
            }
            return _oracleDataAccess.ExecuteNonQuery("up_OrderDetail_Insert", "[采购订单模块] 新增 采购订单明细，主表ID为：'"+ objOrderDetail.MID+"'，配件ID为：'"+objOrderDetail.PRODID+"'", "rMessage", enParam).ToString();
        }

        /// <summary>
        /// 方法描述：   新增 PUR_PLANORDERDETAIL 表信息。
        /// </summary>
        /// <param name="objOrderDetail">采购订单明细实体</param>
        /// <param name="dbTransaction">事务对象</param>
        /// <param name="intFlag">标志</param>
        /// <param name="intTag">标识1、自采购申请退回的数据,2、拦截订单退回的数据</param>
        public string AddPlanOrderDetailInFo(PUR_PLANORDERDETAILEntity objOrderDetail, DbTransaction dbTransaction, int intFlag,
            int intTag)
        {
            // Same layout as the order detail insert, so the plan entity must supply these fields
            // in the same order.
            object[] enParam ={
                                  null,objOrderDetail.PRODID,objOrderDetail.MID,
                                  objOrderDetail.QTY,objOrderDetail.PRICE,objOrderDetail.RENTID,
                                  objOrderDetail.CHAINID,objOrderDetail.FSTATE,objOrderDetail.WHID,
                                  objOrderDetail.STKID, objOrderDetail.PRODCODE, objOrderDetail.PRODNAME,
                                  objOrderDetail.FITCAR, objOrderDetail.PRODAREA, objOrderDetail.UNITNAME,
                                  intTag,objOrderDetail.FEATURECODE,objOrderDetail.WHOLESALEPRICE,objOrderDetail.RANGEID,objOrderDetail.RANGENAME
                              };
            // This overload passes 1 as its first argument and no log text, unlike the order
            // detail insert.
            if (dbTransaction != null)
            {
                return
                    _oracleDataAccess.ExecuteNonQuery(1, dbTransaction, "up_PlanOrderDetail_Insert", "rMessage",
                                                      enParam).ToString();
            }
            return _oracleDataAccess.ExecuteNonQuery(1, "up_PlanOrderDetail_Insert", "rMessage", enParam).ToString();
        }

        /// <summary>
        /// 方法描述：   生成采购订单。
        /// </summary>
        /// <param name="productid">配件ID</param>
        /// <param name="qty">数量</param>
        /// <param name="vendorId">供应商ID</param>
        /// <param name="planDetailId">计划明细ID</param>
        /// <param name="price">单价</param>
        /// <param name="billId">单据ID</param>
        /// <param name="reMarks">备注</param>
        public bool InsertOrderCreateInFo(string productid, int qty, int vendorId, int planDetailId, decimal price, int billId, string reMarks)
        {
            // RentID and ChainId are turned into integers with ToInt before they are sent. The
            // current user id is placed after planDetailId.
            object[] enParam ={
                                  null,LoginHelper.RentID.ToInt(),LoginHelper.ChainId.ToInt(),
                                  productid,qty,vendorId,planDetailId,LoginHelper.UserId,price,billId,reMarks
                              };
            string result = _oracleDataAccess.ExecuteNonQuery(1, "UP_PurOrder_Create", "rmessage", enParam).ToString();
            // Any result beginning with "1" counts as success. The method never returns false; on
            // failure it throws an Exception whose message is the procedure's text.
            if (result.StartsWith("1"))
            {
                return true;
            }
            throw new Exception(result);
        }

        /// <summary>
        /// 根据计划生成的订货明细，一般是一个供应商，一个单生成采购申请
        /// </summary>
        /// <param name="docid">当前 pur_orderdetail的id</param>
        /// <param name="tag">有效性标志</param>
        /// <returns></returns>
        public string InsertPurPurchaseCreateInFo(int docid, int tag)
        {
            object[] enParam ={
                                null,docid,LoginHelper.UserId,
                                LoginHelper.RentID.ToInt(),LoginHelper.ChainId.ToInt(),tag
                                };
            // Sends the detail id, the session user, the integer tenant and chain, and the tag, in
            // that order after the leading null.
            string result = _oracleDataAccess.ExecuteNonQuery(1, "UP_PurPurchase_Create", "rmessage", enParam).ToString();
            if (result.StartsWith("1"))
            {
                // Drops the first two characters and returns the rest; for example, "1,842" gives
                // "842". A success result shorter than two characters would make Substring throw.
                return result.Substring(2, result.Length - 2);
            }
            throw new Exception(result);
        }

        /// <summary>
        /// 根据采购订单生成采购入库单
        /// </summary>
        /// <param name="id">pur_order 表的id</param>
        /// <param name="state">订单明细状态要改成 3 已入库 4 未入库</param>
        /// <returns></returns>
        public string UpdatePurPurchaseState(int id, int state)
        {
            // The session tenant and chain come first, followed by the order id and the target
            // state (3 or 4, as the summary lists).
            object[] enParam = { null, LoginHelper.RentID, LoginHelper.ChainId, id, state };
            string result = _oracleDataAccess.ExecuteNonQuery(1, "UP_PlanProcurement_Edit", "rmessage", enParam).ToString();
            // On success, the whole result is returned with its leading "1"; any other text is
            // thrown as an Exception.
            if (result.StartsWith("1"))
            {
                return result;
            }
            throw new Exception(result);
        }

        /// <summary>
        /// 方法描述： 编辑 PUR_ORDERDETAIL 表信息。
        /// </summary>
        /// <param name="objOrderDetail">采购订单明细实体</param>
        /// <returns>结果：true、false</returns>
        public bool EditOrderDetailInFo(PUR_ORDERDETAILEntity objOrderDetail)
        {
            // The edit needs the detail ID and its order MID, together with the new quantity,
            // price and warehouse.
            object[] enParam ={
                                  null,objOrderDetail.QTY,objOrderDetail.PRICE,
                                  objOrderDetail.ID,objOrderDetail.MID,objOrderDetail.WHID
                              };
            string result = _oracleDataAccess.ExecuteNonQuery(1, "up_orderdetail_edit", "rmessage", enParam).ToString();
            // Only an exact "1" counts as success. Unlike the create methods, a failure returns
            // false instead of throwing, so the procedure's message is not passed on.
            if (result == "1")
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 方法描述： 编辑 PUR_PLANORDERDETAIL 表信息。
        /// </summary>
        /// <param name="objOrderDetail">采购订单明细实体</param>
        /// <returns>结果：true，失败时抛出异常</returns>
        public bool EditPlanOrderDetailInFo(PUR_PLANORDERDETAILEntity objOrderDetail)
        {
            object[] enParam ={
                                  null,objOrderDetail.QTY,objOrderDetail.PRICE,
                                  objOrderDetail.ID,objOrderDetail.MID,objOrderDetail.WHID
                              };
            // Sends the same six positional values as EditOrderDetailInFo, plus a log text naming
            // both IDs.
            string result = _oracleDataAccess.ExecuteNonQuery("up_orderdetail_Edit",
                "[采购订单模块] 修改 采购订单明细，主表ID为：'" + objOrderDetail.MID + "'，明细ID为：'" + objOrderDetail.ID + "'", "rmessage", enParam).ToString();
            // Any result other than exactly "1" is thrown as an Exception carrying that text.
            if (result == "1")
            {
                return true;
            }
            else
                throw new Exception(result);
        }

        /// <summary>
        /// 方法描述：  修改 PUR_ORDERDETAIL 表信息。
        /// </summary>
        /// <param name="dcQty">数量</param>
        /// <param name="dcPrice">单价</param>
        /// <param name="intId">采购订单明细ID</param>
        /// <param name="intMid">采购订单ID</param>
        /// <param name="strWhid">仓库ID</param>
        public bool UpdateOrderDetailInFo(int dcQty, decimal dcPrice, int intId, int intMid,
            string strWhid)
        {
            // Values follow the same order as the edit methods: quantity, price, detail ID, order
            // ID, warehouse.
            object[] enParam ={
                null,dcQty,dcPrice,
                intId,intMid,strWhid
            };
            string result = _oracleDataAccess.ExecuteNonQuery("up_orderdetail_update", 
                "[采购订单模块] 修改 采购订单明细，主表ID为：'" + intMid + "'，明细ID为：'" + intId + "'", "rmessage", enParam).ToString();
            // A failure throws with the procedure's text, so true is the only value ever returned.
            if (result == "1")
            {
                return true;
            }
            throw new Exception(result);
        }

        /// <summary>
        /// 方法描述：  配件订单配件选择，支持分页
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">where条件表达式</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>当前页数据</returns>
        public System.Data.DataTable GetProductInFo(ref string pageCount, int pageIndex, string strWhereCondition,
            string sortField, string sortDirectory,string strTableName,int intDisplayNum)
        {
            int intRecordCount = 0;
            IPageDataHandle dataHandHelper = new DataHandleHelper();
            // The caller chooses the table or view and passes intDisplayNum through as the last
            // argument; the log text is empty.
            DataTable dtPage = dataHandHelper.GetDataObject(strTableName,
                                                          ref intRecordCount, pageIndex, strWhereCondition,
                                                          sortField, sortDirectory, "", intDisplayNum);
            // The total filled in by the helper becomes the text returned through pageCount.
            pageCount = intRecordCount.ToString();

            return dtPage;
        }
        /// <summary>
        /// 查询采购订单明细列表
        /// </summary>
        /// <param name="strPageCount">总记录数</param>
        /// <param name="mid">采购订单ID</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="curPage">当前页</param>
        /// <param name="pageSize">行数</param>
        /// <param name="Orderby">排序</param>
        /// <returns>返回查询的分页数据</returns>
        public DataSet SearchPurOrderDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // strPageCount is sent in as one of the values and then overwritten with the total the
            // procedure reports.
            object[] enParam = { null, strPageCount, mid, strWhere, curPage, pageSize, Orderby };
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_getPurOrderDetailinfo", enParam);
            // The total is read from the first cell of the second table, so the procedure must
            // return at least two tables with a row in the second; otherwise the indexer throws.
            strPageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 方法描述：  根据页面条件查询 PUR_PRODUCT 表信息
        /// </summary>
        /// <param name="intRecordCount">记录总数</param>
        /// <param name="intPageIndex">当前页码默认值为1</param>
        /// <param name="pageSize">每页显示记录数默认值为15</param>
        /// <param name="strWhereCondition">where条件表达式，字符串[attribute1='b' and(attribute2='a' or attribute2='c')]</param>
        /// <param name="strSortExpression">排序字，符串[sortField1,sortField2]</param>
        /// <param name="strSortDirection">排序方式，字符串[asc,desc]要和上面的排序字段个数相同  </param>
        /// <param name="strAggregate">计算字段符串[sum(profit),avg(salary)]</param>
        /// <param name="strGroupBy">分组，字符串[attribute1,attribute2]</param>
        /// <returns>返回查询的分页数据</returns>
        public System.Data.DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate,
            string strGroupBy)
        {
            IPageDataHandle dataHandHelper = new DataHandleHelper();
            // This overload takes the page size and the aggregate and group-by clauses, and it
            // returns the helper's whole DataSet rather than a single table.
            DataSet ds = dataHandHelper.GetDataObject(ref intRecordCount, "v_getorderdetailinfo",
                                                    intPageIndex, pageSize,
                                                    strWhereCondition, strSortExpression, strSortDirection,
                                                    strAggregate, strGroupBy);
            return ds;
        }
        /// <summary>
        /// 方法描述：  根据页码、查询条件、排序等获取页的数据
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="strWhereCondition">where条件表达式</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>当前页数据</returns>
        public System.Data.DataTable GetOrderAuditInFo(ref string pageCount, int pageIndex, string strWhereCondition,
            string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle dataHandHelper = new DataHandleHelper();
            DataTable dtPage = dataHandHelper.GetDataObject("v_getorderaudit",
                                                          ref intRecordCount, pageIndex, strWhereCondition,
                                                          "", "asc", "",14);
            // pageCount receives the helper's total as text.
            pageCount = intRecordCount.ToString();

            return dtPage;
        }

        /// <summary>
        /// 方法描述：  根据页面条件查询 v_getorderPlandetailinfo 表信息
        /// </summary>
        /// <param name="intRecordCount">记录总数</param>
        /// <param name="intPageIndex">当前页码默认值为1</param>
        /// <param name="pageSize">每页显示记录数默认值为15</param>
        /// <param name="strWhereCondition">where条件表达式，字符串[attribute1='b' and(attribute2='a' or attribute2='c')]</param>
        /// <param name="strSortExpression">排序字，符串[sortField1,sortField2]</param>
        /// <param name="strSortDirection">排序方式，字符串[asc,desc]要和上面的排序字段个数相同  </param>
        /// <param name="strAggregate">计算字段符串[sum(profit),avg(salary)]</param>
        /// <param name="strGroupBy">分组，字符串[attribute1,attribute2]</param>
        /// <returns>返回查询的分页数据</returns>
        public System.Data.DataSet GetPlanProductInFo(ref int intRecordCount, int intPageIndex, int pageSize,
            string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate,
            string strGroupBy)
        {
            IPageDataHandle dataHandHelper = new DataHandleHelper();
            // Same paging call as the order detail overload, pointed at the plan detail view.
            DataSet ds = dataHandHelper.GetDataObject(ref intRecordCount, "v_getorderPlandetailinfo",
                                                    intPageIndex, pageSize,
                                                    strWhereCondition, strSortExpression, strSortDirection,
                                                    strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 方法描述：  根据 v_getorderdetailinfo 单笔查询，Flag 查询的标志区分(1、根据ID查询；2、根据DocNo查询. 3、根据name,businessmanID 查询)
        /// </summary>
        /// <param name="intFlag">查询方式标志</param>
        /// <param name="strOperateLog">操作记录日志</param>
        /// <param name="intId">ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetOrderDetailInFo(int intFlag, string strOperateLog, int intId)
        {
            // intId is sent before intFlag, and the tenant and chain come from the session as
            // integers. The flag picks the lookup by ID, by DocNo or by name, as the summary
            // lists.
            object[] enParam ={
                                  null,LoginHelper.RentID.ToInt(),
                                  LoginHelper.ChainId.ToInt(),intId,
                                  intFlag
                              };
            // strOperateLog is passed as the log text. Only the first table is returned, so a
            // result with no tables would throw.
            return _oracleDataAccess.ExecuteDataSet("up_OrderDetail_GetInFo", strOperateLog, enParam).Tables[0];
        }

        /// <summary>
        /// 方法描述：  根据条件查询订货明细信息，查询(up_PurOrderDetail_GetiNfO) 查询分页数据。
        /// </summary>
        ///  <param name="pageCount">返回：总共的记录数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pagesize">每次取多少数</param>
        /// <param name="strSqlWhere">where条件</param>
        /// <param name="ordername">排序字段</param>
        /// <returns>返回查询的分页数据</returns>
        public DataSet SearchOrderDetailInFo(ref string pageCount, int pageIndex, int pagesize, string strSqlWhere, string ordername)
        {
            // The first two slots are null. The total comes back in a table of the result, not
            // through these slots.
            object[] enParam = { null, null, strSqlWhere, pageIndex, pagesize, ordername };
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_PurOrderDetail_GetiNfO", "查询订货明细信息。", enParam);
            // Requires a second table with at least one row; its first cell is the total returned
            // through pageCount.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }
       /// <summary>
        /// 方法描述：  根据条件查询订货明细信息，查询(up_PurOrderDetail_GetiNfO) 查询分页数据，加供应商信息。
       /// </summary>
       ///  <param name="pageCount">返回：总共的记录数</param>
       /// <param name="pageIndex">页码</param>
       /// <param name="pagesize">每次取多少数</param>
       /// <param name="strSqlWhere">where条件</param>
       /// <param name="ordername">排序字段</param>
       /// <returns>返回查询的分页数据</returns>
        public DataSet SearchOrderDetailForZJInFo(ref string pageCount, int pageIndex, int pagesize, string strSqlWhere, string ordername)
        {
            // Same layout as SearchOrderDetailInFo plus one more null at the end, so this
            // procedure receives seven values.
            object[] enParam = { null, null, strSqlWhere, pageIndex, pagesize, ordername, null };
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_PurOrderDetailForZJ_GetiNfO", "查询订货明细信息。", enParam);
            // The total row count again comes from the first cell of the second table.
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 方法描述：  根据条件查询计划采购明细信息，查询(up_PurPlanOrderDetail_GetiNfO) 查询分页数据。
        /// </summary>
        ///  <param name="pageCount">返回：总共的记录数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pagesize">每次取多少数</param>
        /// <param name="strSqlWhere">where条件</param>
        /// <param name="ordername">排序字段</param>
        /// <returns>返回查询的分页数据</returns>
        public DataSet SearchPlanOrderDetailInFo(ref string pageCount, int pageIndex, int pagesize, string strSqlWhere, string ordername)
        {
            object[] enParam = { null, null, strSqlWhere, pageIndex, pagesize, ordername };
            // Same layout and total handling as SearchOrderDetailInFo, run against the plan detail
            // procedure.
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_PurPlanOrderDetail_GetiNfO", "查询计划采购明细信息。", enParam);
            pageCount = ds.Tables[1].Rows[0][0].ToString();
            return ds;
        }

        /// <summary>
        /// 方法描述：   查询列表，最终用于冻结调价
        /// </summary>
        /// <param name="intProdid">配件ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetPurOrderDataInFo(int intProdid)
        {
            object[] enParam ={
                                  null,intProdid
                              };
            // Only the product id follows the leading null, and only the first table of the result
            // is returned.
            return _oracleDataAccess.ExecuteDataSet("up_PurOrderData_GetInFo", enParam).Tables[0];
        }
        #endregion

        #region 工作流
        /// <summary>
        /// 方法描述：  获取采购订单确认人名称。
        /// </summary>
        /// <returns>确认人名称</returns>
        public DataTable GetUserControlDataInFo()
        {
            // Looks up by the current session user only; no tenant or chain is sent.
            object[] enParam ={
                                  null,LoginHelper.UserId
                              };
            return _oracleDataAccess.ExecuteDataSet("up_orderuser_GetInFo", enParam).Tables[0];
        }

        /// <summary>
        /// 方法描述：  获取审核信息。
        /// </summary>
        /// <param name="userid">人ID</param>
        /// <param name="flag">标识</param>
        /// <param name="orderid">订单ID</param>
        /// <returns>审核信息</returns>
        public DataTable GetOrderAuditDataInFo(int userid, int flag, int orderid)
        {
            // After the leading null, the values go in the order user, flag, order.
            object[] enParam ={
                                  null,userid,flag,orderid
                              };
            return _oracleDataAccess.ExecuteDataSet("up_ORDERAUDIT_GetInFo", enParam).Tables[0];
        }
        /// <summary>
        /// 方法描述：  插入审核记录信息。
        /// </summary>
        /// <param name="orderid">订单ID</param>
        /// <param name="userid">人ID</param>
        /// <param name="state">状态</param>
        /// <param name="remark">备注</param>
        /// <returns>返回字符串</returns>
        public string insertORDERAUDIT(int orderid,int userid,int state,string remark)
        {
            object[] enParam ={
                                  null,orderid,userid,state,remark
                              };
            // The procedure's text is returned unchecked, so callers decide what counts as
            // success.
            string result = _oracleDataAccess.ExecuteNonQuery(1, "UP_ORDERAUDIT_Insert", "rmessage", enParam).ToString();
            return result;
        }
        #endregion
                
        /// <summary>
        /// 方法描述：   删除 PUR_ORDERDETAIL 表信息。
        /// </summary>
        /// <param name="intDid">采购订单明细ID</param>
        /// <param name="intMid">采购订单ID</param>
        /// <param name="flag">标识</param>
        public bool DeleteOrderDetailInFo(int intDid, int intMid, int flag)
        {
            object[] enParam ={
                                  null,intDid,intMid,
                                  flag
                              };
            // The log text names both the order ID and the detail ID. The flag is sent after them.
            var result= _oracleDataAccess.ExecuteNonQuery("up_orderdetail_Delete", "[采购订单模块] 删除 采购订单明细，主表ID为：'" + intMid + "'，明细ID为：'" + intDid + "'", "rmessage", enParam).ToString();
             // Exactly "1" returns true and any other text is thrown, so false is never returned.
             if (result == "1")
             {
                 return true;
             }
             else
                 throw new Exception(result);
        }
        /// <summary>
        /// 方法描述：  更改订单为已完结状态。
        /// </summary>
        /// <param name="orderid">订单ID</param>
        /// <returns>返回字符串</returns>
        public string UpadateCOMPLETEFLAG(int orderid)
        {
            object[] enParam ={
                                  null,orderid
                              };
            // Returned as raw text, with no success check here.
            string result = _oracleDataAccess.ExecuteNonQuery(1, "UP_COMPLETEFLAG_Edit", "rmessage", enParam).ToString();
            return result;
        }

        /// <summary>
        /// 方法描述：   删除 PUR_PLANORDERDETAIL 表信息。
        /// </summary>
        /// <param name="intDid">采购订单明细ID</param>
        /// <param name="intMid">采购订单ID</param>
        public bool DeletePlanOrderDetailInFo(int intDid, int intMid)
        {
            object[] enParam ={
                                  null,intDid,intMid
                              };
            // Uses the overload without log text, unlike DeleteOrderDetailInFo, but it also throws
            // on anything other than "1".
            var result= _oracleDataAccess.ExecuteNonQuery(1, "up_Planorderdetail_Delete", "rmessage", enParam).ToString();
             if (result == "1")
             {
                 return true;
             }
             else
                 throw new Exception(result);
        }

        /// <summary>
        /// 方法描述：  修改采购订单的明细预计到货数。
        /// </summary>
        /// <param name="planqty">预计到货数</param>
        /// <param name="id">ID</param>
        public string EditOrderDetailplanqtyInFo(string planqty, string id)
        {
            // planqty and id are passed as strings without conversion, so parsing is left to the
            // procedure.
            object[] enParam ={
                                  null,planqty,
                                  id
                              };
            string result = _oracleDataAccess.ExecuteNonQuery("up_orderdetailplanqty_Edit", "[采购订单模块] 修改 采购订单预计到货数，明细ID为：'"+id+"'的信息。", "rmessage", enParam).ToString();
            return result;
        }

        /// <summary>
        /// 方法描述：  修改采购订单的明细预计到货数。
        /// </summary>
        /// <param name="arrivalQty">预计到货数</param>
        /// <param name="id">ID</param>
        /// <param name="mid">采购订单ID</param>
        public string EditOrderDetailArrivalQtyInFo(decimal arrivalQty, int id,int mid)
        {
            // The order ID follows the detail ID, so the procedure receives both along with the
            // new quantity.
            object[] enParam = {
                null,arrivalQty,
                id,mid
            };
            string result = _oracleDataAccess.ExecuteNonQuery("up_ArrivalQty_Edit", "[采购订单模块] 修改 采购订单预计到货数，明细ID为：'"+id+"'的信息。", "rmessage", enParam).ToString();
            return result;
        }

        /// <summary>
        /// 方法描述：   新增入库单 信息。
        /// </summary>
        /// <param name="detailId">采购订单明细ID</param>
        /// <param name="tag">标识</param>
        public string CreatePurArrivalPurchase(int detailId, int tag)
        {
            // Besides the detail id and tag, the procedure receives the user id as an integer, the
            // user name from a new BLLUser, and the session tenant and chain.
            object[] enParam = {
                                null,
                                detailId,
                                LoginHelper.UserId.ToInt(),
                                new BLLUser().GetUserName(),
                                LoginHelper.RentID,
                                LoginHelper.ChainId,
                                tag
                              };
            // Returned without checking, like the other methods that return the raw result.
            string result = _oracleDataAccess.ExecuteNonQuery("UP_PurArrivalPurchase_Create", "[采购订单模块] 批次插入采购入库单。", "rmessage", enParam).ToString();
            return result;
        }

        /// <summary>
        /// 判断订单是否存货
        /// </summary>
        /// <param name="docno">单号/信息</param>
        /// <param name="id">ID</param>
        /// <returns>DataTable</returns>
        public DataTable IsOrderPass(string docno,int id)
        {
            object[] enParam ={
                                  null,LoginHelper.RentID,LoginHelper.ChainId,docno,id
                              };
            // docno and id follow the session tenant and chain, and the first table of the result
            // is returned.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("UP_IsOrderPass_Edit", "", enParam).Tables[0];
            return dt;
        }
    }
}
