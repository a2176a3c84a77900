/*
 * Business-layer access for purchase-receipt detail rows, the invoice bills linked to purchases,
 * product batch codes and vendor part images. Nearly every method packs its arguments into a
 * positional object array and hands it, with a stored-procedure name, to the shared Oracle
 * data-access instance. Paged lists instead go through a new DataHandleHelper that reads a named
 * view or table. Tenant, chain and user ids come from LoginHelper in some methods and from the
 * passed entity in others. Results come back as the procedure's message string, an affected-row
 * int, a bool derived from that message, or a DataTable/DataSet.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using XFrame.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// Holds no state besides the data-access field, so its methods can be called in any order.
    /// Methods that take a DbTransaction only run inside it; nothing here commits or rolls it back,
    /// so the caller stays responsible for finishing it.
    /// </summary>
    public class BLLPur_PurchaseDetail
    {
        /// <summary>
        /// Created once for each BLLPur_PurchaseDetail instance through the library factory and
        /// shared by every method below, including the transactional ones.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        ///  插入采购入库单中的对象实现
        /// </summary>
        /// <param name="objPurchaseDetail">对象</param>
        /// <param name="dbTransaction">事务类型</param>
        /// <param name="intFlag">事物标识</param>
        /// <param name="strBillCode">单号</param>
        /// <returns></returns>
        public string AddPurchaseDetailInFo(PUR_PURCHASEDETAILEntity objPurchaseDetail, DbTransaction dbTransaction, int intFlag, string strBillCode, int typeId)
        {
            // Values reach the procedure by array position only, so each slot must stay aligned
            // with the procedure's parameter order; slot 0 is not set here and the data begins at
            // slot 1. Tenant, chain and user come from LoginHelper, not from the entity's RENTID
            // and CHAINID.
            object[] objValue = new object[20];
            objValue[1] = objPurchaseDetail.PRODID;
            objValue[2] = objPurchaseDetail.MID;
            objValue[3] = objPurchaseDetail.QTY;
            objValue[4] = objPurchaseDetail.PRICE;
            objValue[5] = objPurchaseDetail.ORPRICE;
            objValue[6] = objPurchaseDetail.REFDCONO;
            objValue[7] = objPurchaseDetail.REFBILLTYPE;
            objValue[8] = objPurchaseDetail.REFIORDER;
            objValue[9] = LoginHelper.RentID; ;
            objValue[10] = LoginHelper.ChainId;
            objValue[11] = objPurchaseDetail.FSTATE;
            objValue[12] = objPurchaseDetail.WHID;
            objValue[13] = objPurchaseDetail.STKID;
            objValue[14] = strBillCode;
            objValue[15] = LoginHelper.UserId;
            // typeId sits at slot 16, after the user id and before the price fields, which differs
            // from the other insert methods.
            objValue[16] = typeId;
            objValue[17] = objPurchaseDetail.RETAILPRICE;
            objValue[18] = objPurchaseDetail.REMARKS;
            objValue[19] = objPurchaseDetail.JJSALPRICE;
            // A non-null transaction makes the insert part of the caller's unit of work; a null
            // one runs it as a standalone call. The log label records the master id and part id.
            // The value tied to the output name rMessage is returned as a string, unchanged.
            string strSqlValue = dbTransaction != null ? _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PurchaseDetail_Insert",
                "[采购入库模块] 新增 采购入库单明细，主表ID为：'" + objPurchaseDetail.MID + "'，配件ID为：'" + objPurchaseDetail.PRODID + "'"
                , "rMessage", objValue).ToString() : _oracleDataAccess.ExecuteNonQuery("up_PurchaseDetail_Insert",
                "[采购入库模块] 新增 采购入库单明细，主表ID为：'" + objPurchaseDetail.MID + "'，配件ID为：'" + objPurchaseDetail.PRODID + "'"
                , "rMessage", objValue).ToString();
            return strSqlValue;
        }
        /// <summary>
        /// 插入采购入库单中的对象实现
        /// </summary>
        /// <param name="objPurchaseDetail">对象</param>
        /// <param name="dbTransaction">事务类型</param>
        /// <param name="intFlag">事物标识</param>
        /// <param name="strBillCode">单号</param>
        /// <returns></returns>
        public string AddPurchaseDetailInFoByRef(PUR_PURCHASEDETAILEntity objPurchaseDetail, DbTransaction dbTransaction, int intFlag, string strBillCode)
        {
            // Thirty slots, 1 to 29, carrying the full part description (code, name, spec, unit,
            // car fit, brand, origin, drawing number) as well as the detail fields. Tenant and
            // chain are taken from the entity here, so the caller must fill them.
            object[] objValue = new object[30];
            objValue[1] = objPurchaseDetail.PRODID;
            objValue[2] = objPurchaseDetail.MID;
            objValue[3] = objPurchaseDetail.QTY;
            objValue[4] = objPurchaseDetail.PRICE;
            objValue[5] = objPurchaseDetail.ORPRICE;
            objValue[6] = objPurchaseDetail.REFDCONO;
            objValue[7] = objPurchaseDetail.REFBILLTYPE;
            objValue[8] = objPurchaseDetail.REFIORDER;
            objValue[9] = objPurchaseDetail.RENTID;
            objValue[10] = objPurchaseDetail.CHAINID;
            objValue[11] = objPurchaseDetail.FSTATE;
            objValue[12] = objPurchaseDetail.WHID;
            objValue[13] = objPurchaseDetail.STKID;
            objValue[14] = objPurchaseDetail.PRODCODE;
            objValue[15] = objPurchaseDetail.PRODNAME;
            objValue[16] = objPurchaseDetail.SPEC;
            objValue[17] = objPurchaseDetail.UNITNAME;
            objValue[18] = objPurchaseDetail.FITCAR;
            objValue[19] = objPurchaseDetail.BRANDNAME;
            objValue[20] = objPurchaseDetail.PRODAREA;
            objValue[21] = objPurchaseDetail.DROWINGNO;
            objValue[22] = objPurchaseDetail.REMARKS;
            objValue[23] = strBillCode;
            objValue[24] = objPurchaseDetail.RANGEID;
            objValue[25] = objPurchaseDetail.RANGENAME;
            objValue[26] = objPurchaseDetail.WHOLESALEPRICE;
            objValue[27] = objPurchaseDetail.FEATURECODE;
            objValue[28] = objPurchaseDetail.RETAILPRICE;
            objValue[29] = objPurchaseDetail.JJSALPRICE;
            string strSqlValue;
            // Only intFlag equal to 1 sends the insert through dbTransaction. Any other value, 0
            // included, runs it outside any transaction even when one is passed in; for example
            // intFlag 2 with an open transaction writes the row on its own.
            if (intFlag == 1)
            {
                strSqlValue = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PurchaseDetailByRef_Insert",
                "[采购入库模块] 操作新品入库,配件ID为：'" + objPurchaseDetail.PRODID + "'，配件，名称为：'" + objPurchaseDetail.PRODNAME + "' "
                , "rMessage", objValue).ToString();
                return strSqlValue;
            }
            else
            {
                strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_PurchaseDetailByRef_Insert",
               "[采购入库模块] 操作新品入库,配件ID为：'" + objPurchaseDetail.PRODID + "'，配件，名称为：'" + objPurchaseDetail.PRODNAME + "' "
               , "rMessage", objValue).ToString();
                return strSqlValue;
            }
        }

        /// <summary>
        /// 插入采购入库单中的对象实现
        /// </summary>
        /// <param name="objPurchaseDetail">对象</param>
        /// <param name="dbTransaction">事务类型</param>
        /// <param name="intFlag">事物标识</param>
        /// <param name="strBillCode">单号</param>
        /// <returns></returns>
        public string AddPurchaseDetailInFoByImport(PUR_PURCHASEDETAILEntity objPurchaseDetail, string strBillCode)
        {
            // Same 30-slot layout as the reference insert up to slot 27. Slot 28 carries the
            // vendor id and slot 29 the logged-in user instead of the retail and JJ sale prices.
            object[] objValue = new object[30];
            objValue[1] = objPurchaseDetail.PRODID;
            objValue[2] = objPurchaseDetail.MID;
            objValue[3] = objPurchaseDetail.QTY;
            objValue[4] = objPurchaseDetail.PRICE;
            objValue[5] = objPurchaseDetail.ORPRICE;
            objValue[6] = objPurchaseDetail.REFDCONO;
            objValue[7] = objPurchaseDetail.REFBILLTYPE;
            objValue[8] = objPurchaseDetail.REFIORDER;
            objValue[9] = objPurchaseDetail.RENTID;
            objValue[10] = objPurchaseDetail.CHAINID;
            objValue[11] = objPurchaseDetail.FSTATE;
            objValue[12] = objPurchaseDetail.WHID;
            objValue[13] = objPurchaseDetail.STKID;
            objValue[14] = objPurchaseDetail.PRODCODE;
            objValue[15] = objPurchaseDetail.PRODNAME;
            objValue[16] = objPurchaseDetail.SPEC;
            objValue[17] = objPurchaseDetail.UNITNAME;
            objValue[18] = objPurchaseDetail.FITCAR;
            objValue[19] = objPurchaseDetail.BRANDNAME;
            objValue[20] = objPurchaseDetail.PRODAREA;
            objValue[21] = objPurchaseDetail.DROWINGNO;
            objValue[22] = objPurchaseDetail.REMARKS;
            objValue[23] = strBillCode;
            objValue[24] = objPurchaseDetail.RANGEID;
            objValue[25] = objPurchaseDetail.RANGENAME;
            objValue[26] = objPurchaseDetail.WHOLESALEPRICE;
            objValue[27] = objPurchaseDetail.FEATURECODE;
            objValue[28] = objPurchaseDetail.VENDORID;
            objValue[29] = LoginHelper.UserId;
            // Uses the overload that takes a leading int and no log-label argument. There is no
            // transaction parameter, so each imported row is written by its own call.
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery(0, "up_PurchaseDetailByImp_Insert", "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// 插入采购入库单中的对象实现
        /// </summary>
        /// <param name="objPurchaseDetail">对象</param>
        /// <param name="dbTransaction">事物契约</param>
        /// <param name="intFlag">事物标识</param>
        /// <param name="strBillCode">单号</param>
        /// <param name="refprodcode">配件（对应的外部系统）编码</param>
        /// <param name="xpartid">配件（对应的外部系统）ID</param>
        /// <returns></returns>
        public string AddPurchaseDetailInFoByExport(PUR_PURCHASEDETAILEntity objPurchaseDetail, DbTransaction dbTransaction, int intFlag, string strBillCode, string refprodcode, string xpartid)
        {
            // Twenty-eight slots. Slots 24 and 25 hold the external system's part code and id
            // passed in by the caller, and slots 26 and 27 hold the vendor and feature code.
            object[] objValue = new object[28];
            objValue[1] = objPurchaseDetail.PRODID;
            objValue[2] = objPurchaseDetail.MID;
            objValue[3] = objPurchaseDetail.QTY;
            objValue[4] = objPurchaseDetail.PRICE;
            objValue[5] = objPurchaseDetail.ORPRICE;
            objValue[6] = objPurchaseDetail.REFDCONO;
            objValue[7] = objPurchaseDetail.REFBILLTYPE;
            objValue[8] = objPurchaseDetail.REFIORDER;
            objValue[9] = objPurchaseDetail.RENTID;
            objValue[10] = objPurchaseDetail.CHAINID;
            objValue[11] = objPurchaseDetail.FSTATE;
            objValue[12] = objPurchaseDetail.WHID;
            objValue[13] = objPurchaseDetail.STKID;
            objValue[14] = objPurchaseDetail.PRODCODE;
            objValue[15] = objPurchaseDetail.PRODNAME;
            objValue[16] = objPurchaseDetail.SPEC;
            objValue[17] = objPurchaseDetail.UNITNAME;
            objValue[18] = objPurchaseDetail.FITCAR;
            objValue[19] = objPurchaseDetail.BRANDNAME;
            objValue[20] = objPurchaseDetail.PRODAREA;
            objValue[21] = objPurchaseDetail.DROWINGNO;
            objValue[22] = objPurchaseDetail.REMARKS;
            objValue[23] = strBillCode;
            objValue[24] = refprodcode;
            objValue[25] = xpartid;
            objValue[26] = objPurchaseDetail.VENDORID;
            objValue[27] = objPurchaseDetail.FEATURECODE;
            string strSqlValue;
            // Both branches pass dbTransaction. A non-zero intFlag chooses the overload with a
            // leading 0 and no log label; zero chooses the overload with an empty log label.
            if (intFlag != 0)
            {
                strSqlValue = _oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PurchaseDetailByExt_Insert", "rMessage", objValue).ToString();
                return strSqlValue;
            }
            else
            {
                strSqlValue = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PurchaseDetailByExt_Insert", "", "rMessage", objValue).ToString();
                return strSqlValue;
            }
        }

        /// <summary>
        /// 删除采购入库中的对象实现
        /// </summary>
        /// <param name="strId">对象ID</param>
        public int DeletePurchaseDetailInFo(string strId)
        {
            // A two-slot array whose only value is the detail id at slot 1. The raw affected-row
            // count is returned, not a message string.
            object[] objValue = new object[2];
            objValue[1] = _c.ToInt(strId);
            return _oracleDataAccess.ExecuteNonQuery("up_PurchaseDetail_Delete", "rmessage", objValue);
        }

        /// <summary>
        /// 通过词句得到采购入库列表
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="strWhereCondition">查询词句</param>
        /// <param name="sortField">排序词句</param>
        /// <param name="sortDirectory">排序方法</param>
        /// <param name="strTableName">表名</param>
        /// <param name="intDisplayNum">每页显示的数量</param>
        /// <returns></returns>
        public DataTable GetProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            // The helper writes the page count into the local int through ref; it is then turned
            // into a string for the caller's ref argument. The empty string is the log label.
            var intPageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var tb = iPageDataHandle.GetDataObject(strTableName, ref intPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "", intDisplayNum);
            pageCount = intPageCount.ToString();
            return tb;
        }
        /// <summary>
        /// 通过词句得到采购入库列表
        /// </summary>
        /// <param name="intRecordCount">页数</param>
        /// <param name="intPageIndex">页码</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="strWhereCondition">查询词句</param>
        /// <param name="strSortExpression">排序词句</param>
        /// <param name="strSortDirection">排序方法</param>
        /// <param name="strAggregate">聚合函数</param>
        /// <param name="strGroupBy">分组函数</param>
        /// <returns></returns>
        public DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                          string strWhereCondition, string strSortExpression, string strSortDirection,
                                          string strAggregate, string strGroupBy)
        {
            // Reads the view v_getpurchasedetailinfo. The helper fills intRecordCount through ref
            // and applies the caller's where, sort, aggregate and group-by text.
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var novalue =
            iPageDataHandle.GetDataObject(ref intRecordCount, "v_getpurchasedetailinfo", intPageIndex, pageSize, strWhereCondition,
                                                strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return novalue;
        }



        /// <summary>
        /// 采购入库――条码管理
        /// </summary>
        /// <param name="pageCount">页数</param>
        /// <param name="mid">主键</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="curPage">当前页</param>
        /// <param name="pageSize">每一页的数量</param>
        /// <param name="Orderby">排序</param>
        /// <returns></returns>
        public DataSet SearchPurchaseDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // The incoming strPageCount goes to the procedure at slot 1, and the same ref
            // parameter is then overwritten with the value the procedure returns.
            object[] objValue = new object[7];
            objValue[1] = strPageCount;
            objValue[2] = mid;
            objValue[3] = strWhere;
            objValue[4] = curPage;
            objValue[5] = pageSize;
            objValue[6] = Orderby;
            var strSqlValue = _oracleDataAccess.ExecuteDataSet("up_getpurchasedetailinfo", objValue);
            // The procedure must return at least two tables, the second with a row whose first
            // cell holds the page count. If either is missing, this line throws and nothing is
            // returned.
            strPageCount = strSqlValue.Tables[1].Rows[0][0].ToString();
            return strSqlValue;
        }

        /// <summary>
        /// 获取同配件信息
        /// </summary>
        /// <param name="prodcode">配件</param>
        /// <returns></returns>
        public DataTable GetPurchasedetailCode(string prodcode)
        {
            // The page count is computed but not handed back; only the first page of matching rows
            // is returned.
            var intPageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Looks for the part code among rows whose mid is 0 within the current tenant and
            // chain. ToSqlText doubles single quotes before the code goes into the literal, so a
            // code of it's becomes it''s. Tenant and chain are inserted unquoted as numbers.
            var tb = iPageDataHandle.GetDataObject("pur_purchasedetail", ref intPageCount, 1, " and prodcode='" + ToSqlText(prodcode) + "' and rentid=" + LoginHelper.RentID + " and chainid=" + LoginHelper.ChainId + " and  mid=0", "", "", "判断采购入库明细是否存在这个配件");
            return tb;
        }
        /// <summary>
        /// 操作条码查询配件
        /// </summary>
        /// <param name="intRecordCount">页数</param>
        /// <param name="intPageIndex">页码</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="strWhereCondition">查询词句</param>
        /// <param name="strSortExpression">排序词句</param>
        /// <param name="strSortDirection">排序方法</param>
        /// <param name="strAggregate">聚合函数</param>
        /// <param name="strGroupBy">分组函数</param>
        /// <returns></returns>
        public DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize,
                                         string strWhereCondition, string strSortExpression, string strSortDirection,
                                         string strAggregate, string strGroupBy, int flag)
        {
            // Same paging call as the eight-argument overload, but it reads the barcode detail
            // view v_getpurchasebarcodedetail.
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var novalue =
                iPageDataHandle.GetDataObject(ref intRecordCount, "v_getpurchasebarcodedetail", intPageIndex, pageSize, strWhereCondition,
                                              strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return novalue;
        }
        /// <summary>
        /// 采购单明细编辑
        /// </summary>
        /// <param name="objOrderDetail"></param>
        /// <returns></returns>
        public bool EditPurchaseDetailInFo(PUR_PURCHASEDETAILEntity objOrderDetail)
        {
            // Slots 1 to 8 carry the descriptive part fields, 9 to 13 the quantity, price, remark,
            // single weight and state, and 14 to 17 the detail id, master id, warehouse and user.
            object[] objValue = new object[18];
            objValue[1] = objOrderDetail.PRODCODE;
            objValue[2] = objOrderDetail.PRODNAME;
            objValue[3] = objOrderDetail.SPEC;
            objValue[4] = objOrderDetail.UNITNAME;
            objValue[5] = objOrderDetail.FITCAR;
            objValue[6] = objOrderDetail.BRANDNAME;
            objValue[7] = objOrderDetail.PRODAREA;
            objValue[8] = objOrderDetail.DROWINGNO;
            objValue[9] = objOrderDetail.QTY;
            objValue[10] = objOrderDetail.PRICE; ;
            objValue[11] = objOrderDetail.REMARKS;
            objValue[12] = objOrderDetail.SINGLEWEIGHT; ;
            objValue[13] = objOrderDetail.FSTATE;
            objValue[14] = objOrderDetail.ID;
            objValue[15] = objOrderDetail.MID;
            objValue[16] = objOrderDetail.WHID;
            objValue[17] = LoginHelper.UserId;
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_purchasedetail_edit", "[采购入库模块] 修改 采购入库明细，明细ID为：'" + objOrderDetail.ID + "'，配件编码为：'" + objOrderDetail.PRODCODE + "'，配件名称为：'" + objOrderDetail.PRODNAME + "'", "rmessage", objValue).ToString();
            // The procedure signals success with the message "1". Any other message is raised as
            // an Exception carrying that text, so callers must catch it rather than test for
            // false.
            if (strSqlValue == "1")
            {
                return true;
            }
            throw new Exception(strSqlValue);
        }
        /// <summary>
        /// 编辑采购单明细，增加批次码判断
        /// </summary>
        /// <param name="intProid">配件id</param>
        /// <param name="dcPrice">价格</param>
        /// <param name="intId">id</param>
        /// <param name="intMid">mid</param>
        /// <param name="strWhid"></param>
        /// <returns></returns>
        public string UpdatePurchaseDetailInFo(int dcQty, decimal dcPrice, int intId, int intMid, string strWhid)
        {
            // Quantity, price, detail id, master id and warehouse fill slots 1 to 5, and the user
            // id fills slot 6.
            object[] objValue = new object[7];
            objValue[1] = dcQty;
            objValue[2] = dcPrice;
            objValue[3] = intId;
            objValue[4] = intMid;
            objValue[5] = strWhid;
            objValue[6] = LoginHelper.UserId;
            // Failures do not propagate: any exception becomes a string starting with "0:"
            // followed by its message. Callers therefore tell success from failure only by
            // inspecting the returned text.
            try
            {
                var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_purchasedetail_update", "[采购入库模块] 修改 采购入库明细信息，明细ID为：'" + intId + "'", "rmessage", objValue).ToString();
                return strSqlValue;
            }
            catch (Exception ex)
            {
                return "0:" + ex.Message;
            }
        }

        /// <summary>
        /// 删除采购单明细，增加批次码判断
        /// </summary>
        /// <param name="strWhid"></param>
        /// <returns></returns>
        public string DeletePurchaseDetailInFo(int intDid, int intMid)
        {
            // Detail id and master id go to slots 1 and 2. Unlike the single-argument delete, this
            // overload logs the detail id and returns the message string.
            object[] objValue = new object[3];
            objValue[1] = intDid;
            objValue[2] = intMid;
            // As with the update above, an exception becomes "0:" plus its message, never a throw.
            try
            {
                var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_Purchasedetail_Delete"
                    , "[采购入库模块] 删除 采购入库明细，明细ID为：'" + intDid + "'"
                    , "rmessage", objValue).ToString();
                return strSqlValue;
            }
            catch (Exception ex)
            {
                return "0:" + ex.Message;
            }
        }
        /// <summary>
        /// 条码管理封装涵数
        /// </summary>
        /// <param name="intId">id</param>
        /// <param name="intFlag">1为把com和kfc条码处理，2为增加对配件名称及供应商的赋值。</param>
        /// <returns></returns>
        public DataTable GetPurchaseDetailInFo(int intFlag, string strOperateLog, int intId)
        {
            // Tenant and chain come from LoginHelper at slots 1 and 2, then the detail id and the
            // flag. The caller's strOperateLog is passed as the log label, and only the first
            // table of the result is returned.
            object[] objValue = new object[5];
            objValue[1] = _c.ToInt(LoginHelper.RentID);
            objValue[2] = _c.ToInt(LoginHelper.ChainId);
            objValue[3] = intId;
            objValue[4] = intFlag;
            var novalue = _oracleDataAccess.ExecuteDataSet("up_PurchaseDetail_GetInFo", strOperateLog, objValue);
            return novalue.Tables[0];
        }
        /// <summary>
        /// 显示采购入库单条码信息
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataTable GetBarCodeProduct(string mid)
        {
            // The master id at slot 1 is the only argument. The first result table is returned,
            // and an empty log label is passed.
            object[] objValue = new object[2];
            objValue[1] = _c.ToInt(mid);
            var novalue = _oracleDataAccess.ExecuteDataSet("up_BarCode_Purchase_GetInFo", "", objValue);
            return novalue.Tables[0];
        }

        /// <summary>
        /// 采购入库按调拨单生成采购入库单
        /// </summary>
        /// <param name="strMid">调拨单ID</param>
        /// <returns></returns>
        public int AddPurchaseDetailInFo(DbTransaction dbtransaction, int intMid, int intAllotId, string strTypeid, string strAllotCode)
        {
            // Slot order here is master id, allot id, allot code, type id, then chain before
            // tenant. That is the reverse of the tenant-then-chain order used elsewhere, so keep
            // it when editing. The call runs inside the caller's transaction.
            object[] objValue = new object[7];
            objValue[1] = intMid;
            objValue[2] = intAllotId;
            objValue[3] = strAllotCode;
            objValue[4] = strTypeid;
            objValue[5] = LoginHelper.ChainId;
            objValue[6] = LoginHelper.RentID;
            return _oracleDataAccess.ExecuteNonQuery(dbtransaction, "up_PurchaseByAllot_Insert", "", objValue);
        }

        /// <summary>
        /// 编辑价格，增加批次码判断
        /// </summary>
        /// <param name="intProid">配件id</param>
        /// <param name="dcPrice">价格</param>
        /// <param name="intId">id</param>
        /// <param name="intMid">mid</param>
        /// <param name="strWhid"></param>
        /// <param name="dcLimitPrice"></param>
        /// <param name="strStkid"></param>
        /// <returns></returns>
        public string EditPurchaseDetailInFo(int intMid, int intdid, decimal intqty, decimal dcprice, string strwhid, string strstkid, string strRemark, decimal jjSalPrice)
        {
            // The slot order differs from the parameter order: detail id comes first, the master
            // id only at slot 6, after warehouse and stock id. The returned value is wrapped with
            // Utils.ToStr.
            object[] objValue = new object[9];
            objValue[1] = intdid;
            objValue[2] = intqty;
            objValue[3] = dcprice;
            objValue[4] = strwhid;
            objValue[5] = strstkid;
            objValue[6] = intMid;
            objValue[7] = strRemark;
            objValue[8] = jjSalPrice;
            return Utils.ToStr(_oracleDataAccess.ExecuteNonQuery("up_PurchaseDetailInFo_Update", "编辑采购明细:" + intdid, "rMessage", objValue));
        }
        /// <summary>
        /// 编辑采购入库单中的供应商
        /// </summary>
        /// <param name="mid">单据ID</param>
        /// <param name="billType">单据类型</param>
        /// <param name="newVendorId">供应商</param>
        /// <param name="newVendorName"></param>
        /// <returns></returns>
        public string EditPurChaseInFo(int mid, string billType, int oldVendorId, string oldVendorName, int newVenorId, string newVendorName)
        {
            // Slots hold tenant, chain, bill id and bill type, then the old vendor id and name,
            // the new vendor id and name, and finally the user id and the user name looked up
            // through a new BLLUser.
            object[] objValue = new object[11];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = mid;
            objValue[4] = billType;
            objValue[5] = oldVendorId;
            objValue[6] = oldVendorName;
            objValue[7] = newVenorId;
            objValue[8] = newVendorName;
            objValue[9] = LoginHelper.UserId;
            objValue[10] = new BLLUser().GetUserName();
            return _oracleDataAccess.ExecuteNonQuery("up_PurChase_EditVendor", "", "rMessage", objValue).ToString();
        }
        /// <summary>
        /// 当红冲数量大于入库数量时提示
        /// </summary>
        /// <param name="intMid"></param>
        /// <param name="intid"></param>
        /// <param name="intQty"></param>
        /// <param name="strwhid"></param>
        /// <returns></returns>
        public bool ValidatePurchaseQty(int intMid, int intid, decimal intQty, string strwhid)
        {
            // Master id, detail id, the requested quantity and the warehouse fill slots 1 to 4.
            object[] objValue = new object[5];
            objValue[1] = intMid;
            objValue[2] = intid;
            objValue[3] = intQty;
            objValue[4] = strwhid;
            // This call names its output aMessage, not rMessage, and uses the overload with a
            // leading 1.
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery(1, "up_Purchasedetail_QtyValidate", "aMessage", objValue).ToString();
            // Only the exact message "0" counts as valid. Any other text, including an error
            // message, returns false, so a quantity larger than what was received leads to false.
            if (strSqlValue == "0")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 新品入库成功后，使采购入库明细入库
        /// </summary>
        /// <param name="intId"></param>
        /// <param name="intProID"></param>
        public int EditPurchaseDetailFlagID(int intId, int intProID)
        {
            // Detail id and part id are passed with no output name and no log label. The
            // affected-row count is returned.
            object[] objValue = new object[3];
            objValue[1] = intId;
            objValue[2] = intProID;
            return _oracleDataAccess.ExecuteNonQuery("up_PurchasedetailFlag_Edit", objValue);
        }
        /// <summary>
        /// 按采购订单生成采购入库单
        /// </summary>
        /// <param name="strMid"></param>
        /// <returns></returns>
        public string AddPurchaseByOrder(string strMid, string empId)
        {
            // The order id is converted at slot 1, followed by the employee id as given, then
            // tenant, chain and user from LoginHelper.
            object[] objValue = new object[6];
            objValue[1] = _c.ToInt(strMid);
            objValue[2] = empId;
            objValue[3] = LoginHelper.RentID;
            objValue[4] = LoginHelper.ChainId;
            objValue[5] = LoginHelper.UserId;
            return _oracleDataAccess.ExecuteNonQuery("up_Purchase_insertbyorder", "rMessage", objValue).ToString();
        }
        /// <summary>
        /// 判断之前订单导入的配件数量是否超过订单配件数量。
        /// </summary>
        /// <param name="isAddProdIdCodeList"></param>
        /// <param name="isOrderProdIdList"></param>
        /// <returns></returns>
        public bool ValidateExportOrder(string orderid)
        {
            // The order id goes in as a string, while tenant and chain are converted before being
            // passed.
            object[] objValue = new object[4];
            objValue[1] = orderid;
            objValue[2] = _c.ToInt(LoginHelper.RentID);
            objValue[3] = _c.ToInt(LoginHelper.ChainId);
            var dtblInpart = _oracleDataAccess.ExecuteDataSet("up_PurchaseDetail_validate", "", objValue).Tables[0];
            // An empty result returns false. Otherwise the DetailCounts column of the first row
            // decides: "3" gives true, "0" gives false. Only row 0 is read.
            if (dtblInpart.Rows.Count > 0)
            {
                if (_c.ToInt(dtblInpart.Rows[0]["DetailCounts"].ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 插入采购入库单明细编辑页
        /// </summary>
        /// <param name="objPurchaseDetail">对象</param>
        /// <param name="dbTransaction">事务类型</param>
        /// <param name="intFlag">事物标识</param>
        /// <param name="strBillCode">单号</param>
        /// <returns></returns>
        public string AddPurchaseDetailInFoForEdit(PUR_PURCHASEDETAILEntity objPurchaseDetail, DbTransaction dbTransaction, int intFlag, string strBillCode)
        {
            // Sixteen slots that mirror the first insert through slot 13, with the tenant and
            // chain taken from the entity. The bill code and user id fill slots 14 and 15, and
            // there is no type or price tail.
            object[] objValue = new object[16];
            objValue[1] = objPurchaseDetail.PRODID;
            objValue[2] = objPurchaseDetail.MID;
            objValue[3] = objPurchaseDetail.QTY;
            objValue[4] = objPurchaseDetail.PRICE;
            objValue[5] = objPurchaseDetail.ORPRICE;
            objValue[6] = objPurchaseDetail.REFDCONO;
            objValue[7] = objPurchaseDetail.REFBILLTYPE;
            objValue[8] = objPurchaseDetail.REFIORDER;
            objValue[9] = objPurchaseDetail.RENTID;
            objValue[10] = objPurchaseDetail.CHAINID;
            objValue[11] = objPurchaseDetail.FSTATE;
            objValue[12] = objPurchaseDetail.WHID;
            objValue[13] = objPurchaseDetail.STKID;
            objValue[14] = strBillCode;
            objValue[15] = LoginHelper.UserId;
            // The transaction choice matches the first insert: a non-null dbTransaction joins it
            // and null runs standalone. The procedure name differs (up_PurchaseDetailEdit_Insert),
            // and intFlag plays no part in the choice.
            string strSqlValue = dbTransaction != null ? _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PurchaseDetailEdit_Insert",
                "[采购入库模块] 新增 采购入库明细，主表ID为：'" + objPurchaseDetail.MID + "',配件ID为：'" + objPurchaseDetail.PRODID + "' "
                , "rMessage", objValue).ToString() : _oracleDataAccess.ExecuteNonQuery("up_PurchaseDetailEdit_Insert"
                , "[采购入库模块] 新增 采购入库明细，主表ID为：'" + objPurchaseDetail.MID + "',配件ID为：'" + objPurchaseDetail.PRODID + "' "
                , "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// 编辑价格与限价并记录日志
        /// </summary>
        /// <returns></returns>
        public string UpdatePurchaseDetailByPrice(int intdid, int intMid, int intProdId, decimal dcprice, decimal dclimitprice, decimal intqty,
                                                                double dcRetailprice, decimal dcWholesaleprice, decimal dcStandbyprice1, decimal dcStandbyprice3, decimal dcStandbyprice2,
                                                                decimal dcCONSULTPRICE, decimal dcZenberexPRICE, decimal dcTRANSFERPRICE, decimal dcCOUNTERCLAIMPRICE, string UpdateLog)
        {
            // Tenant and chain lead the array, then detail, master and part ids, the purchase
            // price, limit price and quantity, followed by nine sale-side prices. The retail price
            // arrives as a double, while every other price is decimal.
            object[] objValue = new object[18];
            objValue[1] = _c.ToInt(LoginHelper.RentID);
            objValue[2] = _c.ToInt(LoginHelper.ChainId);
            objValue[3] = intdid;
            objValue[4] = intMid;
            objValue[5] = intProdId;
            objValue[6] = dcprice;
            objValue[7] = dclimitprice;
            objValue[8] = intqty;
            objValue[9] = dcRetailprice;
            objValue[10] = dcWholesaleprice;
            objValue[11] = dcStandbyprice1;//零售价（备用价1），存客户选择方案得数据
            // Slot 12 takes Standbyprice3 and slot 13 takes Standbyprice2, the opposite of their
            // numeric order. Swapping these lines would swap the stored values.
            objValue[12] = dcStandbyprice3;//备用限价2，存储下线价
            objValue[13] = dcStandbyprice2;//备用限价1
            objValue[14] = dcCONSULTPRICE;
            objValue[15] = dcZenberexPRICE;
            objValue[16] = dcTRANSFERPRICE;
            objValue[17] = dcCOUNTERCLAIMPRICE;
            // UpdateLog reaches only the log label, next to the detail and part ids. It is not
            // part of the procedure arguments.
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_PurchaseDetailPrice_Update",
                "[采购入库模块] 修改 入库单明细价格和配件销售限价信息，明细ID为：'" + intdid + "',配件ID为：'" + intProdId +
                "',更新内容为：'" + UpdateLog + "'"
                , "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// 根据采购入库明细数量和打印要求数量插入批次码
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="printNum"></param>
        /// <returns></returns>
        public string InsertProductBatchCode(string productId, string billTypeId, string billType, string billCode, int printNum)
        {
            // The procedure gets tenant, chain, part id, the user's id and name, the bill type id,
            // type and code, and printNum as the number of batch codes to generate.
            object[] objValue = new object[10];
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = productId;
            objValue[4] = LoginHelper.UserId;
            objValue[5] = new BLLUser().GetUserName();
            objValue[6] = billTypeId;
            objValue[7] = billType;
            objValue[8] = billCode;
            objValue[9] = printNum;
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_PRODUCTBATCHCode_Insert",
                "[采购入库模块] 批量插入批次码 配件ID为：'" + productId + "'", "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// Returns one page of v_GetProductBatchCode with the caller's filter, sort and page size.
        /// The page count filled by the helper stays local and is not returned.
        /// </summary>
        public DataTable GetProductBatchCode(int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            var intPageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var tb = iPageDataHandle.GetDataObject("v_GetProductBatchCode", ref intPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取批次码列表", pageSize);
            return tb;
        }

        /// <summary>
        /// The caller's sortField and sortDirectory do not reach the query: sorting is fixed to id
        /// descending and the page size to 14 rows. Only the page count goes back through ref, as a
        /// string.
        /// </summary>
        public DataTable GetProductBatchDetailCode(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            var intPageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var tb = iPageDataHandle.GetDataObject("v_GetProductBatchDetailCode", ref intPageCount, pageIndex, strWhereCondition, "id", "desc", "", 14);
            pageCount = intPageCount.ToString();
            return tb;
        }
        /// <summary>
        /// 得到单据列表
        /// </summary>
        /// <param name="intRecordCount">页数</param>
        /// <param name="intPageIndex">页码</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="strWhereCondition">查询词句</param>
        /// <param name="strSortExpression">排序词句</param>
        /// <param name="strSortDirection">排序方法</param>
        /// <param name="strAggregate">聚合函数</param>
        /// <param name="strGroupBy">分组函数</param>
        /// <returns></returns>
        public DataSet GetNoteMainInfo(ref int intRecordCount, int intPageIndex, int pageSize,
                                       string strWhereCondition, string strSortExpression, string strSortDirection,
                                       string strAggregate, string strGroupBy)
        {
            // Reads the paged invoice-bill main list from v_gettaxPurinfo, with the record count
            // returned through ref.
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var novalue =
                iPageDataHandle.GetDataObject(ref intRecordCount, "v_gettaxPurinfo", intPageIndex, pageSize,
                                              strWhereCondition,
                                              strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return novalue;
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="vendorid">采购供应商ID</param>
        /// <param name="taxno">单据票号</param>
        /// <param name="taxtype">单据类型</param>
        /// <param name="decamt">金额</param>
        /// <param name="remark">备注</param>
        /// <param name="taxdocno">税号</param>
        /// <returns></returns>
        public string InsertNote(string vendorid, string taxno, string taxtype, string decamt, string remark, string taxdocno, string taxrate)
        {
            // The invoice-bill methods fill their arrays from index 0 rather than 1. Vendor id and
            // amount are converted before the call, and the tax number, type, remark, doc number
            // and rate are passed as given.
            object[] objValue = new object[12];
            objValue[0] = _c.ToInt(LoginHelper.RentID);
            objValue[1] = _c.ToInt(LoginHelper.ChainId);
            objValue[2] = _c.ToInt(vendorid);
            objValue[3] = taxno;
            objValue[4] = taxtype;
            objValue[5] = _c.ToDecimal(decamt);
            objValue[6] = remark;
            objValue[7] = LoginHelper.UserId;
            objValue[8] = new BLLUser().GetUserName();
            objValue[9] = taxdocno;
            objValue[10] = taxrate;
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbill_insert", "单据管理开新增明细", "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// Inserts one invoice-bill detail line. The bill, master and tenant ids are converted, the
        /// amount is turned into a decimal, and part id and code stay strings. Tax rate and the two
        /// tax amounts arrive already as decimals.
        /// </summary>
        public string InsertNoteDetail(string mid, string billid, string docno, string billtype,
            string amt, string prodid, string prodcode, decimal taxrate, decimal taxdues, decimal taxodues)
        {
            object[] objValue = new object[13];
            objValue[0] = _c.ToInt(LoginHelper.RentID);
            objValue[1] = _c.ToInt(LoginHelper.ChainId);
            objValue[2] = _c.ToInt(mid);
            objValue[3] = _c.ToInt(billid);
            objValue[4] = docno;
            objValue[5] = billtype;
            objValue[6] = _c.ToDecimal(amt);
            objValue[7] = prodid;
            objValue[8] = prodcode;
            objValue[9] = taxrate;
            objValue[10] = taxdues;
            objValue[11] = taxodues;
            var strSqlValue =
                _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbilldetail_insert", "单据管理开新增明细", "rMessage",
                                                  objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// Passes only the master id, at index 0, to up_tax_taxpurbill_inedit and returns its
        /// message.
        /// </summary>
        public string EditNoteAmt(string mid)
        {
            object[] objValue = new object[2];
            objValue[0] = mid;
            var strSqlValue =
                _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbill_inedit", "修改单据管理主表", "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// Passes only the master id, at index 0, to up_taxpurbilldetail_delete, the variant
        /// without the tax_ prefix. Its message is returned.
        /// </summary>
        public string DeleteNoteDetailMid(string mid)
        {
            object[] objValue = new object[2];
            objValue[0] = mid;
            var strSqlValue =
                _oracleDataAccess.ExecuteNonQuery("up_taxpurbilldetail_delete", "删除单据管理明细", "rMessage", objValue).ToString();
            return strSqlValue;
        }
        /// <summary>
        /// 修改发票单据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="taxno"></param>
        /// <param name="taxtapy"></param>
        /// <param name="decamt"></param>
        /// <param name="remark"></param>
        /// <param name="TAXDOCNO"></param>
        /// <param name="taxrate"></param>
        /// <returns></returns>
        public string EditNoteInfo(string mid, string taxno, string taxtapy, string decamt, string remark, string TAXDOCNO, string taxrate)
        {
            // The master id comes first here, before tenant and chain, unlike InsertNote. The
            // amount stays a string rather than being converted to decimal.
            object[] objValue = new object[12];
            objValue[0] = mid;
            objValue[1] = LoginHelper.RentID;
            objValue[2] = LoginHelper.ChainId;
            objValue[3] = taxno;
            objValue[4] = taxtapy;
            objValue[5] = decamt;
            objValue[6] = remark;
            objValue[7] = LoginHelper.UserId;
            objValue[8] = new BLLUser().GetUserName();
            objValue[9] = TAXDOCNO;
            objValue[10] = taxrate;
            var strSqlValue =
            _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbill_edit", "修改单据管理主表", "rMessage", objValue).ToString();
            return strSqlValue;

        }

        /// <summary>
        /// 得到单据详细列表
        /// </summary>
        /// <param name="intRecordCount">页数</param>
        /// <param name="intPageIndex">页码</param>
        /// <param name="pageSize">每页显示的数量</param>
        /// <param name="strWhereCondition">查询词句</param>
        /// <param name="strSortExpression">排序词句</param>
        /// <param name="strSortDirection">排序方法</param>
        /// <param name="strAggregate">聚合函数</param>
        /// <param name="strGroupBy">分组函数</param>
        /// <returns></returns>
        public DataSet GetNoteDetailInfo(ref int intRecordCount, int intPageIndex, int pageSize,
                                       string strWhereCondition, string strSortExpression, string strSortDirection,
                                       string strAggregate, string strGroupBy)
        {
            // Reads the paged invoice-bill detail list from v_notepurdetail, with the record count
            // returned through ref.
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var novalue =
                iPageDataHandle.GetDataObject(ref intRecordCount, "v_notepurdetail", intPageIndex, pageSize,
                                              strWhereCondition,
                                              strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return novalue;
        }

        /// <summary>
        /// Master id, detail id and amount fill indices 0 to 2 as strings for
        /// up_tax_taxpurbilldetail_delete.
        /// </summary>
        public string DeleteNoteDetail(string mid, string id, string amt)
        {
            object[] objValue = new object[4];
            objValue[0] = mid;
            objValue[1] = id;
            objValue[2] = amt;
            var strSqlValue = _oracleDataAccess.ExecuteNonQuery("up_tax_taxpurbilldetail_delete", "删除单据管理明细", "rMessage", objValue).ToString();
            return strSqlValue;
        }

        /// <summary>
        /// 采购发票打印
        /// </summary>
        /// <param name="intRecordCount">打印总数</param>
        /// <param name="pageIndex">页
        /// </param>
        /// <param name="pagesize"></param>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="StrWhere">查询词</param>
        /// <returns></returns>
        public DataSet GetReportNoteMainInFo(ref int intRecordCount, int pageIndex, int pagesize, string beginDate, string endDate, string StrWhere)
        {
            // Only slots 2 to 6 are filled, with page index, page size, begin and end dates and
            // the filter text; the other slots stay null.
            object[] objValue = new object[9];
            objValue[2] = pageIndex;
            objValue[3] = pagesize;
            objValue[4] = beginDate;
            objValue[5] = endDate;
            objValue[6] = StrWhere;
            var novalue = _oracleDataAccess.ExecuteDataSet("up_Report_TaxpurGetInfo", "单据管理", objValue);
            // Needs a second result table whose first cell holds the total. Convert.ToInt32 throws
            // if that text is not a whole number, and the indexer throws if the table or row is
            // missing.
            intRecordCount = Convert.ToInt32(novalue.Tables[1].Rows[0][0].ToString());
            return novalue;
        }

        /// <summary>
        /// 导入供应商配件图片
        /// </summary>
        /// <param name="images"></param>
        public void ImportVendorImages(DataTable images)
        {
            // A null or empty table returns at once. Otherwise the loop would produce a begin
            // block with no statements, and Oracle rejects that block.
            if (images == null || images.Rows.Count == 0) return;

            // All rows are sent in one anonymous PL/SQL block, so the whole import takes a single
            // round trip.
            var builder = new System.Text.StringBuilder("begin\r\n");
            foreach (DataRow item in images.Rows)
            {
                // Each row becomes an insert-select from dual guarded by not exists on tenant,
                // chain, vendor part id and reference part code. A pair already stored is
                // therefore skipped, not duplicated.
                builder.Append("insert into pur_vendorimage(rentid, chainid, vendorxpartsid, refprodcode, imageurl)");
                // Text values from the row pass through ToSqlText so an embedded quote is doubled,
                // while tenant and chain are written unquoted. The url column becomes imageurl.
                builder.AppendFormat("select {0} as rentid, {1} as chainid, '{2}' as xid, '{3}' as prodcode, '{4}' as imageurl from dual "
                    , LoginHelper.RentID, LoginHelper.ChainId, ToSqlText(item["vendorxpartsid"]), ToSqlText(item["prodcode"]), ToSqlText(item["url"]));
                // Statements run in order inside the block, so when two rows share a vendor part
                // id and part code, the first row's insert is already visible to the second row's
                // check. Only the first row's url is kept.
                builder.AppendFormat("where not exists (select 1 from pur_vendorimage l_ where l_.rentid={0} and l_.chainid={1} and l_.vendorxpartsid='{2}' and l_.refProdCode='{3}');\r\n"
                    , LoginHelper.RentID, LoginHelper.ChainId, ToSqlText(item["vendorxpartsid"]), ToSqlText(item["prodcode"]));
            }
            builder.Append("end;");

            // Any database error is logged and then swallowed, so the caller gets no signal that
            // the import failed. A failing block also stops at that statement.
            try
            {
                _oracleDataAccess.ExecuteNonQuery(builder.ToString());
            }
            catch (Exception exp)
            {
                JLogger.Current.Error("BLLPur_PurchaseDetail.ImportVendorImages", exp.Message, exp);
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; a null or
        /// DBNull value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
