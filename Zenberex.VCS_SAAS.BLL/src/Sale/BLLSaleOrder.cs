/*
 * Wraps the sales cart (手推车) operations. Paged reads go through DataHandleHelper as
 * IPageDataHandle against named views or tables. Writes call Oracle stored procedures through one
 * OracleDataAccess held by each instance. Most procedure calls fill an object array whose slot
 * positions must match the procedure's parameter order, and the tenant RentID, ChainId and UserId
 * come from LoginHelper rather than from the caller. Results come back as DataTable/DataSet or as
 * the procedure's message text; delete and the EPC insert read that text as success when it starts
 * with "1". The product searches share one cached price-protection setting, and the EPC order
 * insert runs its two procedure calls in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// Holds no state besides the data-access field. Most writes take the tenant ids from
    /// LoginHelper at call time, so the rows they touch depend on the current login.
    /// </summary>
    public class BLLSaleOrder
    {
        /// <summary>
        /// 条件查询销售手推车主表（用于手推车主表）
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件(不需要where)</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {

            // The paging helper fills recordCount through ref, and that count is returned as text
            // in pageCount, so the caller's incoming pageCount value is not used.
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            // Reads the v_getSalOrderInfo view; the last string is the description handed to the
            // helper with the query.
            DataTable dtResult = ipdh.GetDataObject("v_getSalOrderInfo",
                ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售手推车主表信息");
            pageCount = recordCount.ToString();
            return dtResult;

        }


        /// <summary>
        /// 条件查询销售手推车主表（用于手推车主表）
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件(不需要where)</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetMasterInFoFor(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {

            // Same steps as GetMasterInFo, but the source is the sal_order table instead of the
            // v_getSalOrderInfo view.
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dtResult = ipdh.GetDataObject("sal_order",
                ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售手推车主表信息");
            pageCount = recordCount.ToString();
            return dtResult;

        }


        /// <summary>
        /// 删除手推车主从表数据
        /// </summary>
        /// <param name="id">要删除的手推车ID</param>
        /// <returns>
        /// 成功：删除手推车成功
        /// 失败：错误信息
        /// </returns>
        public string delete(string id)
        {
            // Slot 0 is left null here, as in most procedure arrays in this class; the filled
            // slots must stay in the order up_salOrder_delete expects, and slot 5 is always sent
            // as 0.
            object[] objList = new object[6];
            objList[1] = id;
            objList[2] = LoginHelper.RentID;
            objList[3] = LoginHelper.ChainId;
            objList[4] = LoginHelper.UserId;
            objList[5] = 0;
            // The call's return value is converted to a string and treated as the procedure
            // message; the second argument is only log text built from the id.
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOrder_delete",
                "[销售手推车模块] 删除 手推车ID为[" + id + "]。", "rMessage", objList).ToString();
            // A message starting with "1" counts as success and is replaced by the fixed text; any
            // other message, such as one starting with "0", is returned unchanged so the caller
            // sees the procedure's own error.
            if (result.StartsWith("1"))
            {
                return "删除手推车成功";
            }
            else
            {
                return result;
            }

        }


        /// <summary>
        /// 删除手推车从表数据
        /// </summary>
        /// <param name="id">要删除的手推车明细ID</param>
        /// <returns>
        /// 存储过程返回信息
        /// </returns>
        public string deleteDetail(string id)
        {
            
            // Unlike delete, the detail id goes in slot 3 after the rent and chain ids, and the
            // raw message is returned without checking its "1" prefix.
            object[] objList = new object[5];
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = id;
            objList[4] = LoginHelper.UserId;
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOrderdetail_delete",
                "[销售手推车模块] 删除 手推车明细ID为[" + id + "]。", "rMessage", objList).ToString();

            return result;

        }

        /// <summary>
        /// 调整上浮率
        /// </summary>
        /// <param name="floatingrate">上浮率</param>
        /// <param name="orderid">手推车ID</param>
        /// <returns>
        /// 存储过程返回信息
        /// </returns>
        public string SaleFLOATINGRATE(decimal floatingrate, string orderid)
        {

            // Slot 3 carries the new floating rate and slot 4 the cart id; the message is returned
            // as is, so the caller has to test it for success.
            object[] objList = new object[5];
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = floatingrate;
            objList[4] = orderid;
            string result = _oracleDataAccess.ExecuteNonQuery("up_SaleFLOATINGRATE_Edit",
                "[销售手推车模块] 改动上浮率[" + orderid + "]。", "rMessage", objList).ToString();

            return result;

        }


        /// <summary>
        /// 通过ID获得销售手推车明细信息（id如果为空，则不加ID条件）
        /// </summary>
        /// <returns>销售手推车明细信息</returns>
        public DataTable getDetailById(string id, ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int recordCount = 0;
            // An empty id adds no filter, so details of every cart matching strWhereCondition come
            // back; otherwise the id is parsed with _c.ToDecimal and appended. Example: id "15"
            // with condition " and qty>0" becomes " and qty>0 and mid=15".
            if (id != "")
            {
                strWhereCondition += " and mid=" + _c.ToDecimal(id);
            }
            IPageDataHandle ipdh = new DataHandleHelper();
            // The view is given the alias v, so conditions and sort fields can qualify columns as
            // v.xxx. pageCount here is an int that receives the record count directly, unlike the
            // string used by GetMasterInFo.
            DataTable dtResult = ipdh.GetDataObject("v_getSalOrderDetailInfo v", 
                ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得销售手推车明细信息",pageSize);
            pageCount = recordCount;
            return dtResult;

        }

        /// <summary>
        /// 通过ID获得销售手推车明细信息（id如果为空，则不加ID条件）
        /// </summary>
        /// <returns>销售手推车明细信息</returns>
        public DataTable getDetailById(string id, ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize,int flag)
        {
            // Differs from the overload above by reading v_getSalOrderDetailEmailInfo without an
            // alias; the id filter rule is the same.
            int recordCount = 0;
            if (id != "")
            {
                strWhereCondition += " and mid=" + _c.ToDecimal(id);
            }
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dtResult = ipdh.GetDataObject("v_getSalOrderDetailEmailInfo",
                ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "通过ID获得销售手推车明细信息", pageSize);
            pageCount = recordCount;
            return dtResult;

        }

        /// <summary>
        /// 通过ID获得销售手推车明细信息
        /// </summary>
        /// <returns>销售手推车明细信息</returns>
        public DataSet getDetailById(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // No id filter is added here: the caller supplies the whole condition, and
            // strAggregate and strGroupBy go straight to the helper's DataSet overload, which
            // writes the record count into intRecordCount.
            IPageDataHandle ipdh = new DataHandleHelper();
            DataSet dsResult = ipdh.GetDataObject(ref intRecordCount,
                "v_getSalOrderDetailInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dsResult;

        }


        public DataSet getDetailDSById(string id, ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view)
        {
            int recordCount = 0;
            // The mid filter is appended every time, so an empty id is not skipped the way
            // getDetailById skips it; the source view is chosen by the caller.
            strWhereCondition += " and mid=" + _c.ToDecimal(id);
            IPageDataHandle ipdh = new DataHandleHelper();
            // Aggregate list handed to the helper: the row count plus sums of TLAMT, WEIGHT, QTY
            // and lrAmt. An empty group-by is passed, so these are totals over all rows that match
            // the filter.
            string col = "count(*) as cnt, sum(TLAMT) as TLAMT,sum(WEIGHT) as WEIGHT,sum(QTY) as QTY,sum(lrAmt) as lrAmt";
            DataSet dsResult = ipdh.GetDataObject(ref recordCount, view,
            pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, col, "");
            pageCount = recordCount.ToString();
            return dsResult;

        }

        /// <summary>
        /// 通过ID获得销售手推车主表信息
        /// </summary>
        /// <returns>销售手推车主表信息</returns>
        public DataTable GetMasterByID(string id)
        {
            // The variable named pageCount receives the record count and is then dropped. Page 1
            // with no sort is requested, and the id is parsed with _c.ToInt rather than ToDecimal
            // as elsewhere.
            int pageCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dtResult = ipdh.GetDataObject("v_getSalOrderInfo",
                ref pageCount, 1, " and id=" + _c.ToInt(id), "", "", "根据ID查询销售手推车信息");
            return dtResult;

        }
        /// <summary>
        /// 保存销售手推车主表（更改收货地址）订单不为空可以用此方法保存
        /// </summary>
        /// <returns>
        /// 受影响的行数
        /// </returns>
        public int saveMaster(string mid, string deliverAdd)
        {
       

            // Builds literal SQL. Single quotes in the address are doubled and null becomes empty,
            // so Bay 'A' is stored from Bay ''A''. mid goes through _c.ToDecimal, and the rent and
            // chain ids limit the update to the current login's rows. The affected row count is
            // returned, so 0 means no matching cart.
            string sql = string.Format("update sal_order so_ set so_.deliveryaddr='{0}' where  so_.id={1} and so_.rentid={2} and so_.chainid={3}",(deliverAdd ?? "").Replace("'", "''"),_c.ToDecimal(mid),LoginHelper.RentID,LoginHelper.ChainId);
            return _oracleDataAccess.ExecuteNonQuery(sql);

        }
        /// <summary>
        /// 保存销售手推车主表信息
        /// 
        /// </summary>
        /// <param name="ma">销售手推车实体</param>
        /// <returns>
        /// 成功：ID
        /// 失败：错误代码
        /// </returns>
        public string saveMaster(SAL_ORDEREntity ma)
        {
            // 27 slots laid out for up_SALORDER_edit, with slot 0 left null. The order must match
            // the procedure's parameters exactly, so adding a field in the middle shifts every
            // later index. The operator id comes from the session, not from ma.
            object[] objList = new object[27];
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = ma.ID;
            objList[4] = ma.DECAMT;
            objList[5] = ma.DELIVERID;
            objList[6] = ma.PRIORITYID;
            objList[7] = ma.PAYMENTID;
            objList[8] = ma.ACCCUSTOMERID;
            objList[9] = ma.ACCID;
            objList[10] = ma.DELIVERYADDR;
            objList[11] = ma.TAXTYPE;
            objList[12] = ma.TICKETNO;
            objList[13] = ma.EMPID;
            objList[14] = ma.REMARKS;
            objList[15] = ma.DEPARTMENTID;
            objList[16] = ma.DEPARTMENTNAME;
            objList[17] = LoginHelper.UserId;
            objList[18] = ma.CUSTOMERID;
            objList[19] = ma.OPAMT;
            objList[20] = ma.OPTYPE;
            objList[21] = ma.LOGISTICSID;
            objList[22] = ma.LOGISTICSNAME;
            objList[23] = ma.FLOATINGRATE;
            objList[24] = ma.SERSERVERRECORDID;
            objList[25] = ma.SERSERVERRECORDNAME;
            objList[26] = ma.SubSendFlag;
            // Returns the raw procedure message; per the doc comment, success carries the id and
            // failure an error code.
            string result = _oracleDataAccess.ExecuteNonQuery("up_SALORDER_edit",
                "[销售手推车模块] 修改 销售手推车主表信息ID：" + ma.ID + "。", "rMessage", objList).ToString();

            return result;

        }
        /// <summary>
        /// 保存销售手推车从表信息
        /// 
        /// </summary>
        /// <param name="de">销售手推车明细实体</param>
        /// <returns>
        /// 成功：ID
        /// 失败：错误代码
        /// </returns>
        public string saveDetail(SAL_ORDERDETAILEntity de)
        {
            // UserId comes first here, before rent and chain, an order that differs from
            // saveMaster. Besides the line id, only prices, quantity, discount, guide, remarks,
            // area and FITCAR are sent.
            object[] objList = new object[13];
            objList[1] = LoginHelper.UserId;
            objList[2] = LoginHelper.RentID;
            objList[3] = LoginHelper.ChainId;
            objList[4] = de.ID;
            objList[5] = de.PRICE;
            objList[6] = de.ORPRICE;
            objList[7] = de.QTY;
            objList[8] = de.DISCOUNTRATE;
            objList[9] = de.GUIDEID;
            objList[10] = de.REMARKS;
            objList[11] = de.PRODAREA; 
            objList[12] = de.FITCAR;//是否合装件
            string result = _oracleDataAccess.ExecuteNonQuery("up_SalOrderDetail_edit",
                "[销售手推车模块] 修改 销售手推车从表信息ID：" + de.ID + "。", "rMessage", objList).ToString();

            return result;

        }

        public string updateIssend(string issend)
        {
            // Sends only the issend value in slot 1; no tenant ids are passed, and the log text is
            // empty.
            object[] objList = new object[2];
            objList[1] = issend;
            string result = _oracleDataAccess.ExecuteNonQuery("up_salorder_editISSEND",
                "", "rMessage", objList).ToString();
            return result;
   }



         
        /// <summary>
        /// 保存销售手推车主表信息
        /// 
        /// </summary>
        /// <param name="ma">销售手推车实体</param>
        /// <returns>
        /// 成功：ID
        /// 失败：错误代码
        /// </returns>
        public string insertMaster(SAL_ORDEREntity ma, SAL_ORDERDETAILEntity de)
        {
            // One call creates the cart together with its first detail line. Slots 3–14, 27, 30–34
            // and 36 come from the master entity, and slots 15–22, 25–26, 28–29 and 35 from the
            // detail entity. Slots 0 and 24 stay null; the overload below puts an existing mid in
            // slot 24.
            object[] objList = new object[37];
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = ma.CUSTOMERID;
            objList[4] = ma.EMPID;
            objList[5] = ma.PAYMENTID;
            objList[6] = ma.ACCID;
            objList[7] = ma.ACCCUSTOMERID;
            objList[8] = ma.DECAMT;
            objList[9] = ma.PRIORITYID;
            objList[10] = ma.DELIVERID;
            objList[11] = ma.DELIVERYADDR;
            objList[12] = ma.TICKETNO;
            objList[13] = ma.TAXTYPE;
            objList[14] = ma.REMARKS;
            objList[15] = de.PRODID;
            objList[16] = de.WHID;
            objList[17] = de.PRICE;
            objList[18] = de.ORPRICE;
            objList[19] = de.QTY;
            objList[20] = de.DISCOUNTRATE;
            objList[21] = de.GUIDEID;
            objList[22] = de.REMARKS;
            objList[23] = LoginHelper.UserId;
            objList[25] = de.PRODAREA;
            objList[26] = de.FITCAR;
            objList[27] = ma.DEPARTMENTID;
            objList[28] = de.VENDORID;
            objList[29] = de.ISLOCAL;
            objList[30] = ma.OPAMT;
            objList[31] = ma.OPTYPE;
            objList[32] = ma.LOGISTICSID;
            objList[33] = ma.LOGISTICSNAME;
            objList[34] = ma.SERSERVERRECORDID;
            objList[35] = de.REFCHAINID;
            objList[36] = ma.SubSendFlag;

            string result = _oracleDataAccess.ExecuteNonQuery("up_SalOrder_Insert_D",
                "[销售手推车模块] 新增 销售手推车及第一条从表记录记录客户ID：" + ma.CUSTOMERID + "。", "rMessage", objList).ToString();

            return result;

        }

        /// <summary>
        /// 保存销售手推车主表信息
        /// 
        /// </summary>
        /// <param name="ma">销售手推车实体</param>
        /// <returns>
        /// 成功：ID
        /// 失败：错误代码
        /// </returns>
        public string insertMaster(SAL_ORDEREntity ma, string mid)
        {
            // Same procedure and 37-slot layout as the overload above, but with no detail entity.
            // The detail slots 15–22, 25, 26, 28 and 35 stay null, slot 24 carries the parsed mid,
            // and slots 29 and 34 are fixed at 1 and 0 where the other overload sends ISLOCAL and
            // SERSERVERRECORDID. InsertEPCProduct4Order reuses this layout.
            object[] objList = new object[37];
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = ma.CUSTOMERID;
            objList[4] = ma.EMPID;
            objList[5] = ma.PAYMENTID;
            objList[6] = ma.ACCID;
            objList[7] = ma.ACCCUSTOMERID;
            objList[8] = ma.DECAMT;
            objList[9] = ma.PRIORITYID;
            objList[10] = ma.DELIVERID;
            objList[11] = ma.DELIVERYADDR;
            objList[12] = ma.TICKETNO;
            objList[13] = ma.TAXTYPE;
            objList[14] = ma.REMARKS;
            objList[23] = LoginHelper.UserId;
            objList[24] = _c.ToDecimal(mid);
            objList[27] = ma.DEPARTMENTID;
            objList[29] = 1;
            objList[30] = ma.OPAMT;
            objList[31] = ma.OPTYPE;
            objList[32] = ma.LOGISTICSID;
            objList[33] = ma.LOGISTICSNAME;
            objList[34] = 0;
            objList[36] = ma.SubSendFlag;
            string result = _oracleDataAccess.ExecuteNonQuery("up_SalOrder_Insert_D",
                "[销售手推车模块] 新增 销售手推车及第一条从表记录客户ID：" + ma.CUSTOMERID + "，MID：" + mid + "。", "rMessage", objList).ToString();

            return result;

        }

        /// <summary>
        /// 保存销售手推车从表信息
        /// 
        /// </summary>
        /// <param name="de">销售手推车实体</param>
        /// <returns>
        /// 成功：ID
        /// 失败：错误代码
        /// </returns>
        public string insertDetail(SAL_ORDERDETAILEntity de)
        {
            // Inserts a line into an existing cart. The log text calls de.ID the master cart id,
            // and DOCNO, PRODID and WHID are sent here but not by saveDetail.
            object[] objList = new object[18];
            objList[1] = LoginHelper.UserId;
            objList[2] = LoginHelper.RentID;
            objList[3] = LoginHelper.ChainId; 
            objList[4] = de.ID;
            objList[5] = de.DOCNO;
            objList[6] = de.PRODID;
            objList[7] = de.WHID;
            objList[8] = de.PRICE;
            objList[9] = de.ORPRICE;
            objList[10] = de.QTY;
            objList[11] = de.DISCOUNTRATE;
            objList[12] = de.GUIDEID;
            objList[13] = de.REMARKS;
            objList[14] = de.PRODAREA;
            objList[15] = de.FITCAR;//是否合装件
            objList[16] = de.VENDORID;
            objList[17] = de.ISLOCAL;
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOrderDetail_insert",
                "[销售手推车模块] 新增 销售手推车主表ID为[" + de.ID + "]从表配件ID为'" + de.PRODID + "'信息。", "rMessage", objList).ToString();

            return result;

        }
        /// <summary>
        /// 查询销售单配件信息
        /// </summary>
        /// <param name="searchType">查询类型</param>
        /// <param name="strPageCount">总页数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">条件串</param>
        /// <param name="SaleCustomerID">客户ID</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public DataTable SearchProductInFos(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string SaleCustomerID, int PageSize, string orderBy, int IsMoveCar)
        {
            string limitprice;//价格保护
            // The price-protection setting is cached under a key built from LoginHelper.whereSQL,
            // so all four product searches share one entry per login scope. On a miss it is read
            // from the user parameter "saleLimitPrice" and stored; later calls reuse the cached
            // value.
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL)) {
                limitprice = new Zenberex.VCS_SAAS.BLL.Common.BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, limitprice);
            } else {
                 limitprice = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL).ToString();
            }
            object[] objList = new object[10];
            objList[1] = strPageCount;
            objList[2] = SaleCustomerID;
            objList[3] = strWhereCondition;
            objList[4] = pageIndex;
            objList[5] = PageSize;
            objList[6] = searchType;
            objList[7] = orderBy;
            // An empty setting is sent as "0".
            objList[8] = limitprice == "" ? "0" : limitprice;
            objList[9] = IsMoveCar;

            // Slot 1 carries the incoming strPageCount. After the call, the first cell of the
            // second result table becomes the new strPageCount and the first table holds the rows;
            // a result without that second table or row throws an exception.
            DataSet dtResult = _oracleDataAccess.ExecuteDataSet("up_getsalinfo", objList);
            strPageCount = dtResult.Tables[1].Rows[0][0].ToString();

            return dtResult.Tables[0];

        }

        /// <summary>
        /// Same steps and procedure as SearchProductInFos; the 8-argument overload further down
        /// calls this one with an empty orderBy.
        /// </summary>
        public DataTable SearchProductInFo(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string SaleCustomerID, int PageSize, string orderBy, int intIsMoveCar, int intFlag)
        {
            string limitprice;//价格保护
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL))
            {
                limitprice = new Zenberex.VCS_SAAS.BLL.Common.BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, limitprice);
            }
            else
            {
                limitprice = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL).ToString();
            }

            object[] objList = new object[10];
            objList[1] = strPageCount;
            objList[2] = SaleCustomerID;
            objList[3] = strWhereCondition;
            objList[4] = pageIndex;
            objList[5] = PageSize;
            objList[6] = searchType;
            objList[7] = orderBy;
            objList[8] = limitprice == "" ? "0" : limitprice;
            objList[9] = intIsMoveCar;

            DataSet dtResult = _oracleDataAccess.ExecuteDataSet("up_getsalinfo", objList);
            strPageCount = dtResult.Tables[1].Rows[0][0].ToString();

            return dtResult.Tables[0];

        }

        /// <summary>
        /// This overload takes no move-car value: it sends 9 slots to up_getsalinfoQuote, the last
        /// one being the price-protection value.
        /// </summary>
        public DataTable SearchProductInFo(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string SaleCustomerID, int PageSize, string orderBy, int flag) 
        {
            string limitprice;//价格保护
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL))
            {
                limitprice = new Zenberex.VCS_SAAS.BLL.Common.BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, limitprice);
            }
            else
            {
                limitprice = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL).ToString();
            }

            object[] objList = new object[9];
            objList[1] = strPageCount;
            objList[2] = SaleCustomerID;
            objList[3] = strWhereCondition;
            objList[4] = pageIndex;
            objList[5] = PageSize;
            objList[6] = searchType;
            objList[7] = orderBy;
            objList[8] = limitprice == "" ? "0" : limitprice;

            DataSet dtResult = _oracleDataAccess.ExecuteDataSet("up_getsalinfoQuote", objList);
            strPageCount = dtResult.Tables[1].Rows[0][0].ToString();

            return dtResult.Tables[0];
        }

        /// <summary>
        /// Same as the quote search, but slot 9 carries the session ChainId and the procedure is
        /// up_getsalinfoQuoteForShopping.
        /// </summary>
        public DataTable SearchProductInFoForShopping(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string SaleCustomerID, int PageSize, string orderBy, int flag) 
        {
            string limitprice;//价格保护
            if (CacheHelper.IsValueNull("limitprice_" + LoginHelper.whereSQL))
            {
                limitprice = new Zenberex.VCS_SAAS.BLL.Common.BLLUserParameters().GetUserParamsById("saleLimitPrice");
                CacheHelper.AddCache("limitprice_" + LoginHelper.whereSQL, limitprice);
            }
            else
            {
                limitprice = CacheHelper.GetString("limitprice_" + LoginHelper.whereSQL).ToString();
            }

            object[] objList = new object[10];
            objList[1] = strPageCount;
            objList[2] = SaleCustomerID;
            objList[3] = strWhereCondition;
            objList[4] = pageIndex;
            objList[5] = PageSize;
            objList[6] = searchType;
            objList[7] = orderBy;
            objList[8] = limitprice == "" ? "0" : limitprice;
            objList[9] = LoginHelper.ChainId;

            DataSet dtResult = _oracleDataAccess.ExecuteDataSet("up_getsalinfoQuoteForShopping", objList);
            strPageCount = dtResult.Tables[1].Rows[0][0].ToString();

            return dtResult.Tables[0];
        }

        /// <summary>
        /// 获取同配件的销单记录
        /// </summary>
        public DataTable GetSalHistoryByProID(string strProdId, string strVendorId, string strCustomer)
        {
            // The slot order is customer, product, vendor, which is not the parameter order; only
            // the first result table is returned.
            object[] objList = new object[4];
            objList[1] = strCustomer;
            objList[2] = strProdId;
            objList[3] = strVendorId;
            DataSet dt = new DataSet();
            dt = _oracleDataAccess.ExecuteDataSet(
            "up_SalHistory_GetInFo",
            objList);
            return dt.Tables[0];
        }
        /// <summary>
        /// Created once for each BLLSaleOrder instance by the factory. Every procedure and SQL call
        /// in the class uses it, and the EPC insert opens its transaction connection from it.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 查询销售单配件信息
        /// </summary>
        /// <param name="searchType">查询类型</param>
        /// <param name="strPageCount">总页数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">条件串</param>
        /// <param name="SaleCustomerID">客户ID</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="isMoveCar">是否移车</param>
        /// <param name="intFlag">标志</param>
        /// <returns></returns>
        public DataTable SearchProductInFo(int searchType, ref string strPageCount, int pageIndex, string strWhereCondition, string SaleCustomerID, int PageSize, int isMoveCar, int intFlag)
        {
            // Forwards to the 9-argument SearchProductInFo with an empty orderBy.
            return SearchProductInFo(searchType, ref strPageCount, pageIndex, strWhereCondition, SaleCustomerID, PageSize, "", isMoveCar, intFlag);
        }
        /// <summary>
        /// 急件销售单明细插入
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string insertExigenceDetail(SAL_ORDERDETAILEntity ent)
        {
            object[] objList = new object[23];
                // A MID of 0 is sent as an empty string and any other MID as its text. Slot 0
                // carries this value, and "v_MID" is passed where the other calls pass "rMessage".
                string v_MID = "";
                    if (ent.MID!= 0)
                    {
                        v_MID = ent.MID+"";
                    }
                   objList[0]=v_MID;
                   objList[1] = LoginHelper.RentID;
                    objList[2] = LoginHelper.ChainId;
                    objList[3] = ent.PRODID;
                    objList[4] = ent.PRODCODE;
                    objList[5] = ent.FITCAR;
                    objList[6] = ent.PRODNAME;
                    objList[7] = ent.SPEC;
                    objList[8] = ent.WHID;
                    objList[9] = ent.DROWINGNO;
                    objList[10] = ent.VENDORID;
                    objList[11] = ent.QTY;
                    objList[12] = ent.ORPRICE;
                    objList[13] = ent.PRICE;
                    objList[14] = ent.DISCOUNTRATE;
                    objList[15] = LoginHelper.UserId;
                    objList[16] = ent.REMARKS;
                    objList[17] = ent.GUIDEID;
                    objList[18] = ent.PURPRICE;
                    objList[19] = ent.ISNEW;
                    objList[20] = ent.BRANDNAME;
                    objList[21] = ent.UNITNAME;
                    objList[22] = ent.PRODAREA;

                    string result = _oracleDataAccess.ExecuteNonQuery("up_SAL_ORDERDETAIL_insertExg",
                    "[销售手推车模块] 新增 急件销售单明细 ID为'" + v_MID + "'。", "v_MID", objList).ToString();

                    return result;

        }

        public string updateExigenceDetail(SAL_ORDERDETAILEntity ent)
        {
            // Same layout as the exigence insert up to slot 19, except that slot 0 holds the line
            // id. Slot 20 takes MID and slot 21 PRODAREA, BRANDNAME and UNITNAME are not sent, and
            // slot 22 stays null.
            object[] objList = new object[23];
 
            objList[0] = ent.ID;
            objList[1] = LoginHelper.RentID;
            objList[2] = LoginHelper.ChainId;
            objList[3] = ent.PRODID;
            objList[4] = ent.PRODCODE;
            objList[5] = ent.FITCAR;
            objList[6] = ent.PRODNAME;
            objList[7] = ent.SPEC;
            objList[8] = ent.WHID;
            objList[9] = ent.DROWINGNO;
            // VENDORID goes through _c.ToInt and then _c.IfNull instead of being sent as is.
            objList[10] = _c.IfNull(_c.ToInt(ent.VENDORID));
            objList[11] = ent.QTY;
            objList[12] = ent.ORPRICE;
            objList[13] = ent.PRICE;
            objList[14] = ent.DISCOUNTRATE;
            objList[15] = LoginHelper.UserId;
            objList[16] = ent.REMARKS;
            objList[17] = ent.GUIDEID;
            objList[18] = ent.PURPRICE;
            objList[19] = ent.ISNEW;
            objList[20] = ent.MID;
            objList[21] = ent.PRODAREA;
            string result = _oracleDataAccess.ExecuteNonQuery("up_SAL_ORDERDETAIL_editExg",
                "[销售手推车模块] 修改 急件销售单明细 ID为'" + ent.ID + "'。", "rMessage", objList).ToString();
            return result;

        }

        /// <summary>
        /// 申请调拨
        /// </summary>
        /// <param name="billid"></param>
        /// <param name="singleId"></param>
        /// <returns></returns>
        public string SentAllot(string billid,string singleId)
        {
            // Slot 1 is billid, followed by the session ids; slot 6 carries singleId.
            object[] objList = new object[7];
            objList[1] = billid;
            objList[2] = LoginHelper.RentID;
            objList[3] = LoginHelper.ChainId;
            objList[4] = LoginHelper.UserId;//销单业务操作人员userid 
            // The current user's display name is looked up through BLLUser at call time.
            objList[5] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();//当前登录用户名称
            objList[6] = singleId;

            // "aMessage" is passed here in place of the usual "rMessage".
            string result = _oracleDataAccess.ExecuteNonQuery("up_SalOrder_toALLOT",
                "[销售手推车模块] 申调: Billid=" + billid + " singleID=" + singleId,"aMessage", objList).ToString();
            return result;

        }

        /// <summary>
        /// 销售历史（ajax）
        /// </summary>
        /// <param name="prodid"></param>
        /// <param name="whid"></param>
        /// <param name="vendorid"></param>
        /// <param name="customerid"></param>
        /// <returns></returns>
        public DataTable getSalHisForAjax(string prodid, string whid, string vendorid, string customerid) 
        {
            // Passes an extra empty string to ExecuteDataSet, as the EPC searches do, and returns
            // only the first table.
            object[] objList = new object[5];
            objList[1] = prodid;
            objList[2] = whid;
            objList[3] = vendorid;
            objList[4] = customerid;

            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_salhistory_ajax",
                 "", objList);
            return ds.Tables[0];
        }
        /// <summary>
        /// 查询销售单配件明细信息
        /// </summary>
        /// <param name="strPageCount">总页数</param>
        /// <param name="mid">手推车ID</param>
        /// <param name="strWhere">条件串</param>
        /// <param name="curPage">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="Orderby">排序</param>
        /// <returns></returns>
        public DataSet SearchDetailProductInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // mid is parsed with _c.ToInt. The whole DataSet is returned after the count cell from
            // the second table is copied into strPageCount.
            object[] objList = new object[8];
            objList[1] = strPageCount;
            objList[2] = _c.ToInt(mid);
            objList[3] = strWhere;
            objList[4] = curPage;
            objList[5] = pageSize;
            objList[6] = Orderby;
            DataSet result = _oracleDataAccess.ExecuteDataSet("up_getsalDetailinfo", objList);
            strPageCount = result.Tables[1].Rows[0][0].ToString();
            return result;
        }
        public string insertReferDetail(SAL_ORDERDETAILEntity de)
        {
            object[] objList = new object[14];
            // The session ids are converted with XFrame.Util._c.ToInt here, while the other
            // methods send them as LoginHelper returns them. Slot 4 is de.MID, the cart that the
            // reference line joins.
            objList[1] = XFrame.Util._c.ToInt(LoginHelper.UserId);
            objList[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objList[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objList[4] = de.MID;
            objList[5] = de.PRODID;
            objList[6] = de.PRICE;
            objList[7] = de.ORPRICE;
            objList[8] = de.QTY;
            objList[9] = de.DISCOUNTRATE;
            objList[10] = XFrame.Util._c.ToInt(de.WHID);
            objList[11] = de.REMARKS;
            objList[12] = de.REFCHAINID;
            objList[13] = de.ISLOCAL;
            string result = _oracleDataAccess.ExecuteNonQuery("up_salOrderDetail_insertRefer",
                "[销售手推车模块] 新增 销售手推车主表ID为[" + de.ID + "]从表配件ID为'" + de.PRODID + "'信息。", "rMessage", objList).ToString();

            return result;
        }

        /// <summary>
        /// 更改销售手推车审核状态为未审核（ischeck为0）
        /// </summary>
        /// <param name="mid"></param>
        /// <returns>true:成功;false:失败</returns>
        public bool SendReConfirmState(int mid)
        {
            // Sets ischeck back to 0 only for the cart in the current rent and chain; mid is an
            // int, so it is formatted into the SQL directly.
            string sql = string.Format(@"
            update sal_order t set t.ischeck=0 where t.id={0} and t.rentid={1} and t.chainid={2}
            ",mid,LoginHelper.RentID,LoginHelper.ChainId);
            bool flag;
            try
            {
                // True only when at least one row changed; any exception is swallowed and reported
                // as false.
                flag = _oracleDataAccess.ExecuteNonQuery(sql) > 0;
            }
            catch
            {
                flag = false;
            }
            return flag;

        }

        /// <summary>
        /// 根据EPC条件查询商品
        /// </summary>
        /// <param name="conditions">条件</param>
        /// <returns></returns>
        public DataSet SearchProductsByEPC(Dictionary<string,object> conditions)
        {
            // Matched conditions fill slots 2–4 and the session ids fill slots 5–7, while slots 0
            // and 1 stay null.
            object[] objList = new object[8];
            objList[5] = LoginHelper.UserId;
            objList[6] = LoginHelper.RentID;
            objList[7] = LoginHelper.ChainId;
            foreach  (string key in conditions.Keys)
            {
                // Keys are compared after ToLower, so "PlatformCode" and "platformcode" both land
                // in the same slot, and whichever is enumerated last wins. Unknown keys are
                // ignored, and absent keys leave their slot null.
                switch(key.ToLower())
                {
                    case "platformcode":
                        objList[2] = conditions[key];
                        break;
                    case "refdrawingno":
                        objList[3] = conditions[key];
                        break;
                    case "customerid":
                        objList[4] = conditions[key];
                        break;
                }
            }

            // Any failure returns null instead of throwing, so callers have to check for null.
            try
            {
                DataSet result = _oracleDataAccess.ExecuteDataSet("up_searchproduct_epc", "",
                objList);
                return result;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 根据EPC条件查询商品
        /// </summary>
        /// <param name="conditions">条件</param>
        /// <returns></returns>
        public DataTable GetProductInfoByEPC(Dictionary<string, object> conditions)
        {
            // Same key matching as SearchProductsByEPC, but one slot lower: conditions fill slots
            // 1–3 and the session ids fill slots 4–6.
            object[] objList = new object[7];
            objList[4] = LoginHelper.UserId;
            objList[5] = LoginHelper.RentID;
            objList[6] = LoginHelper.ChainId;
            foreach (string key in conditions.Keys)
            {
                switch (key.ToLower())
                {
                    case "platformcode":
                        objList[1] = conditions[key];
                        break;
                    case "refdrawingno":
                        objList[2] = conditions[key];
                        break;
                    case "customerid":
                        objList[3] = conditions[key];
                        break;
                }
            }

            try
            {
                // A result with no first table also ends in the catch and returns null.
                DataSet result = _oracleDataAccess.ExecuteDataSet("up_getproductinfo_epc", "",
                objList);
                return result.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 插入EPC模式下的单据
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detail"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool InsertEPCProduct4Order(SAL_ORDEREntity master, SAL_ORDERDETAILEntity detail,ref string message)
        {
            // Starts as "1:OK", so a cart that already exists (ID > 0) skips the master insert and
            // goes straight to the detail insert.
            message = "1:OK";
            // Both procedure calls run on tran over this explicitly opened connection, so a failed
            // detail insert also undoes a master created in the same call.
            System.Data.Common.DbConnection conn = _oracleDataAccess.CrerateConnection();
            conn.Open();
            System.Data.Common.DbTransaction tran = conn.BeginTransaction();
            //执行SAL_ORDER插入
            if (master.ID <= 0)
            {
                // Same layout as insertMaster(ma, mid), with master.ID, which is zero or less
                // here, in slot 24.
                object[] objList = new object[37];
                objList[1] = LoginHelper.RentID;
                objList[2] = LoginHelper.ChainId;
                objList[3] = master.CUSTOMERID;
                objList[4] = master.EMPID;
                objList[5] = master.PAYMENTID;
                objList[6] = master.ACCID;
                objList[7] = master.ACCCUSTOMERID;
                objList[8] = master.DECAMT;
                objList[9] = master.PRIORITYID;
                objList[10] = master.DELIVERID;
                objList[11] = master.DELIVERYADDR;
                objList[12] = master.TICKETNO;
                objList[13] = master.TAXTYPE;
                objList[14] = master.REMARKS;
                objList[23] = LoginHelper.UserId;
                objList[24] = master.ID;
                objList[27] = master.DEPARTMENTID;
                objList[29] = 1;
                objList[30] = master.OPAMT;
                objList[31] = master.OPTYPE;
                objList[32] =  master.LOGISTICSID;
                objList[33] = master.LOGISTICSNAME;
                objList[34] = 0;
                objList[36] = master.SubSendFlag;

                try
                {
                    message = _oracleDataAccess.ExecuteNonQuery(tran,"up_SalOrder_Insert_D",
                        "[销售手推车模块] 新增 销售手推车走EPC模式", "rMessage", objList).ToString();
                    // The success message is expected as "1:" followed by the id, and Substring(2)
                    // strips that prefix, so "1:120" gives ID 120. The id is written back to the
                    // caller's entity and keeps that value even if the later rollback discards the
                    // row.
                    master.ID = _c.ToDecimal(message.Substring(2));
                }
                catch(Exception e)
                {
                    // The failure text is "0" followed by the exception message, so the
                    // StartsWith("1") test below fails and the detail insert is skipped.
                    message = "0"+e.Message;
                }
            }
            if (message.StartsWith("1"))
            {
                // 25 slots with the cart id in slot 0. This layout differs from
                // insertExigenceDetail: PRODNAME comes before FITCAR, and ISEXIGENCE and
                // PlatformCode are added.
                object[] objList = new object[25];
                objList[0] = master.ID;
                objList[1] = LoginHelper.RentID;
                objList[2] = LoginHelper.ChainId;
                objList[3] = detail.PRODID;
                objList[4] = detail.PRODCODE;
                objList[5] = detail.PRODNAME;
                objList[6] = detail.FITCAR;
                objList[7] = detail.SPEC;
                objList[8] = detail.WHID;
                objList[9] = detail.DROWINGNO;
                objList[10] = detail.VENDORID;
                objList[11] = detail.QTY;
                objList[12] = detail.ORPRICE;
                objList[13] = detail.PRICE;
                objList[14] = detail.DISCOUNTRATE;
                objList[15] = LoginHelper.UserId;
                objList[16] = detail.REMARKS;
                objList[17] = detail.GUIDEID;
                objList[18] = detail.PURPRICE;
                objList[19] = detail.ISNEW;
                objList[20] = detail.ISEXIGENCE;
                objList[21] = detail.BRANDNAME;
                objList[22] = detail.UNITNAME;
                objList[23] = detail.PRODAREA;
                objList[24] = detail.PlatformCode;
                
                try
                {
                    message = _oracleDataAccess.ExecuteNonQuery(tran,"up_salorderdetailepc_insert",
                        "[销售手推车模块] 新增 销售手推车走EPC模式", "v_mid", objList).ToString();
                }
                catch (Exception e)
                {
                    message = "0:" + e.Message;
                }
            }
            // Commits only when the last message starts with "1"; otherwise everything done on
            // tran is rolled back. Exceptions from opening the connection, committing or rolling
            // back are not caught here.
            if(message.StartsWith("1"))
            {
                tran.Commit();
            }
            else
            {
                tran.Rollback();
            }
            conn.Close();
            // message keeps the last procedure text or error text for the caller alongside the
            // returned flag.
            return message.StartsWith("1");
        }
    }
}
