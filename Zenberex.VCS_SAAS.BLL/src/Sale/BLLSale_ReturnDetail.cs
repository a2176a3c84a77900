/*
 * Data calls for the detail rows of sales return documents: adding, validating, browsing, editing
 * and deleting both ordinary return details and tracked return details. Write methods pack entity
 * fields or arguments into object arrays starting at index 1 and call named stored procedures
 * through one OracleDataAccess field. The two add methods take an optional DbTransaction so
 * several inserts can share a caller's transaction; the other writers run on their own. Edit
 * methods throw the procedure's message unless it is "1", delete methods turn "1" into true, and
 * ValidateSaleQty turns "0" into true. Browse methods delegate paging to DataHandleHelper, or read
 * the total from a second result table.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 销售退货单操作明细信息
    /// </summary>
    public class BLLSale_ReturnDetail
    {

        /// <summary>
        /// One data-access instance per BLLSale_ReturnDetail object, shared by every call below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 添加销售退货明细信息
        /// <summary>
        /// 添加销售退货明细
        /// </summary>
        /// <param name="objDetail">退货明细对象</param>
        /// <returns>插入结果</returns>
        public string AddSaleReturnDetailInFo(SAL_RETURNDETAILEntity objDetail, System.Data.Common.DbTransaction dbTransaction, string strstorageId, string strReturnType)
        {
            // Slots 1 to 19 are used. strstorageId and strReturnType come from the arguments and
            // sit at 14 and 17, between entity fields, matching the order
            // up_SalReturnDetail_Insert takes.
            object[] objArray = new object[20];
            objArray[1] = objDetail.PRODID;
            objArray[2] = objDetail.MID;
            objArray[3] = objDetail.QTY;
            objArray[4] = objDetail.PRICE;
            objArray[5] = objDetail.REFDOCNO;
            objArray[6] = objDetail.REFBILLTYPE;
            objArray[7] = objDetail.REFIORDER;
            objArray[8] = objDetail.RENTID;
            objArray[9] = objDetail.CHAINID;
            objArray[10] = objDetail.WHID;
            objArray[11] = objDetail.STKID;
            objArray[12] = objDetail.KIND;
            objArray[13] = objDetail.REASON;
            objArray[14] = strstorageId;
            objArray[15] = objDetail.DOCNO;
            objArray[16] = objDetail.VENDORID;
            objArray[17] = strReturnType;
            objArray[18] = objDetail.VOUCHERPRICE;
            objArray[19] = objDetail.REMARK;
            string strReturn;
            // With no transaction the insert runs on its own. With one, it uses the transaction
            // overload, so it commits or rolls back with the caller's other work, and the caller
            // remains responsible for committing and disposing the transaction.
            if (dbTransaction == null)
            {
                strReturn = _oracleDataAccess.ExecuteNonQuery("up_SalReturnDetail_Insert", "", "rMessage", objArray).ToString();
            }
            else
            {
                strReturn = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_SalReturnDetail_Insert", "", "rMessage", objArray).ToString();
            }
            return strReturn;

        }

        /// <summary>
        /// 添加销售退货追踪明细
        /// </summary>
        /// <param name="objDetail">退货明细对象</param>
        /// <returns>插入结果</returns>
        public string AddSaleReturnTrackDetailInFo(SAL_RETURNTRACKDETAILEntity objDetail, System.Data.Common.DbTransaction dbTransaction, string strstorageId, string strReturnType)
        {
            // Slots 1 to 17 use the same layout as AddSaleReturnDetailInFo, but there are no slots
            // 18 or 19, so no voucher price or remark is sent.
            object[] objArray = new object[18];
            objArray[1] = objDetail.PRODID;
            objArray[2] = objDetail.MID;
            objArray[3] = objDetail.QTY;
            objArray[4] = objDetail.PRICE;
            objArray[5] = objDetail.REFDOCNO;
            objArray[6] = objDetail.REFBILLTYPE;
            objArray[7] = objDetail.REFIORDER;
            objArray[8] = objDetail.RENTID;
            objArray[9] = objDetail.CHAINID;
            objArray[10] = objDetail.WHID;
            objArray[11] = objDetail.STKID;
            objArray[12] = objDetail.KIND;
            objArray[13] = objDetail.REASON;
            objArray[14] = strstorageId;
            objArray[15] = objDetail.DOCNO;
            objArray[16] = objDetail.VENDORID;
            objArray[17] = strReturnType;
            string strReturn;
            // Same transaction choice as in AddSaleReturnDetailInFo.
            if (dbTransaction == null)
            {
                strReturn = _oracleDataAccess.ExecuteNonQuery("up_SalReturnTrackDetail_Insert", "", "rMessage", objArray).ToString();
            }
            else
            {
                strReturn = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_SalReturnTrackDetail_Insert", "", "rMessage", objArray).ToString();
            }
            return strReturn;

        }
        #endregion

        #region 验证选择添加的数量
        /// <summary>
        /// 验证选择产品的数量
        /// </summary>
        /// <param name="intMid">退货明细ID</param>
        /// <param name="intSaleDetailId">销售明细ID</param>
        /// <param name="intQty">数量</param>
        /// <param name="decAmt">价格</param>
        /// <returns>验证结果</returns>
        public bool ValidateSaleQty(int intMid, int intSaleDetailId, decimal intQty, decimal decAmt)
        {

            // Uses the ExecuteNonQuery overload that takes 1 and reads "aMessage" instead of a log
            // string and "rMessage". The result is true only when the message is exactly "0"; any
            // other text, including an error description, counts as failed validation.
            object[] objArray = new object[5];
            objArray[1] = intMid;
            objArray[2] = intSaleDetailId;
            objArray[3] = intQty;
            objArray[4] = decAmt;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery(1, "up_Salreturn_Validate", "aMessage", objArray).ToString();
            if (strReturn == "0") return true;
            else return false;

        }
        #endregion

        #region 查询要做退货的产品信息GetProductInFo(普通退货,店退)
        /// <summary>
        /// 查询要做退货的产品信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        /// <param name="strTableName">视图名字</param>
        /// <param name="intDisplayNum">获取的条数</param>
        /// <returns>查询的数据结果集</returns>
        public DataTable GetProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            // The view name comes from the caller, so one method serves whichever view the page
            // picks. An empty log label is passed.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject(strTableName, ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "", intDisplayNum);
            pageCount = intResultRowCount.ToString();
            return datatable;

        }
        #endregion

        #region 查询要做退货的追踪产品信息GetProductInFo(普通退货,店退)
        /// <summary>
        /// 查询要做退货的追踪产品信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        /// <param name="strTableName">视图名字</param>
        /// <param name="intDisplayNum">获取的条数</param>
        /// <returns>查询的数据结果集</returns>
        public DataTable GetTrackProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTableName, int intDisplayNum)
        {
            // Same body as the DataTable GetProductInFo overload above, with the view again
            // supplied by the caller.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject(strTableName, ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "", intDisplayNum);
            pageCount = intResultRowCount.ToString();
            return datatable;
        }
        #endregion

        #region 查询要做退货的产品信息并且分份(店退)
        /// <summary>
        /// 查询要做退货的产品信息并且分份
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="view">视图名字</param>
        /// <param name="groupBy">分组字段</param>
        /// <returns>查询的数据结果集</returns>
        public DataSet GetProductInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string view, string groupBy)
        {
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // This GetDataObject overload takes the view after the row count, plus an explicit
            // page size and a group-by expression, and returns the whole DataSet rather than a
            // single table.
            DataSet dSet = pageDataHandle.GetDataObject(ref intResultRowCount, view, pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, "", groupBy);
            pageCount = intResultRowCount.ToString();
            return dSet;

        }
        #endregion

        #region 根据退货上层信息查询退货详细页面的信息
        /// <summary>
        /// 根据退货上层信息查询退货详细页面的信息
        /// </summary>
        /// <param name="strPageCount">总数</param>
        /// <param name="mid">上层ID</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="curPage">索引数</param>
        /// <param name="pageSize">每页显示多少条数据</param>
        /// <param name="Orderby">排序</param>
        /// <returns>结果</returns>
        public DataSet SearchReturnDetailInFos(ref string strPageCount, string mid, string strWhere, int curPage, decimal pageSize, string Orderby)
        {
            // strPageCount is sent as slot 1 and then overwritten from the result. Slots 1 to 6
            // are filled and slot 7 stays unset.
            object[] objArray = new object[8];
            objArray[1] = strPageCount;
            objArray[2] = mid;
            objArray[3] = strWhere;
            objArray[4] = curPage;
            objArray[5] = pageSize;
            objArray[6] = Orderby;
            DataSet getDataSet = this._oracleDataAccess.ExecuteDataSet("up_getreturndetailinfo", objArray);
            // The count is read from the second result table, first row, first column, so the
            // procedure must return at least two result sets with a row in the second; otherwise
            // this indexing throws.
            strPageCount = getDataSet.Tables[1].Rows[0][0].ToString();
            return getDataSet;

        }
        #endregion

        #region 编辑退货明细信息EditSaleReturnDetailInFo
        /// <summary>
        /// 编辑退货明细
        /// </summary>
        /// <param name="intQty">数量</param>
        /// <param name="decprice">单价</param>
        /// <param name="strReason">退货原因</param>
        /// <param name="strTypeId">退货类型</param>
        /// <param name="strId">明细ID</param>
        /// <param name="strMid">上层ID</param>
        /// <param name="strWhid">仓库ID</param>
        /// <param name="strRemark">备注</param>
        public void EditSaleReturnDetailInFo(decimal intQty, decimal decprice, string strReason, string strTypeId, string strId, string strMid, string strWhid, string strRemark,string strPrice)
        {

            // Quantity and unit price arrive as decimals, while strPrice is a separate string
            // converted with _c.ToDecimal into slot 9, after the remark.
            object[] objArray = new object[10];
            objArray[1] = intQty;
            objArray[2] = decprice;
            objArray[3] = strReason;
            objArray[4] = strTypeId;
            objArray[5] = _c.ToInt(strId);
            objArray[6] = _c.ToInt(strMid);
            objArray[7] = strWhid;
            objArray[8] = strRemark;
            objArray[9] = _c.ToDecimal(strPrice);
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_SalReturndetail_Edit", "", "rMessage", objArray).ToString();
            // Any message other than "1" becomes an Exception whose message is the procedure's
            // text, so callers must catch it to report the failure.
            if (strReturn != "1")
            {
                throw new Exception(strReturn);
            }

        }
        #endregion

        #region 编辑退货追踪明细信息EditSaleReturnTrackDetailInFo
        /// <summary>
        /// 编辑退货追踪明细
        /// </summary>
        /// <param name="intQty">数量</param>
        /// <param name="decprice">单价</param>
        /// <param name="strReason">退货原因</param>
        /// <param name="strTypeId">退货类型</param>
        /// <param name="strId">明细ID</param>
        /// <param name="strMid">上层ID</param>
        /// <param name="strWhid">仓库ID</param>
        public void EditSaleReturnTrackDetailInFo(decimal intQty, decimal decprice, string strReason, string strTypeId, string strId, string strMid, string strWhid)
        {

            // The tracking version sends no remark and no second price, so only slots 1 to 7 are
            // filled.
            object[] objArray = new object[8];
            objArray[1] = intQty;
            objArray[2] = decprice;
            objArray[3] = strReason;
            objArray[4] = strTypeId;
            objArray[5] = _c.ToInt(strId);
            objArray[6] = _c.ToInt(strMid);
            objArray[7] = strWhid;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_SalReturnTrackdetail_Edit", "", "rMessage", objArray).ToString();
            if (strReturn != "1")
            {
                throw new Exception(strReturn);
            }

        }
        #endregion

        #region 编辑退货明细信息EditSaleReturnDetailInFo(查看模式的修改)
        /// <summary>
        /// 编辑退货明细
        /// </summary>
        public void EditSaleReturnDetailInfo(decimal qty, decimal price, decimal mid, decimal id)
        {

            // The view-mode edit sends only quantity, price, mid and id, all as decimals, with the
            // same rule: any message other than "1" throws.
            object[] objArray = new object[5];
            objArray[1] = qty;
            objArray[2] = price;
            objArray[3] = mid;
            objArray[4] = id;
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_SalReturnView_Edit", "", "rMessage", objArray).ToString();
            if (strReturn != "1")
            {
                throw new Exception(strReturn);
            }

        }
        #endregion


        #region 删除退货明细信息DeleteSaleReturnDetailInFo
        /// <summary>
        /// 删除退货明细信息
        /// </summary>
        /// <param name="strId">明细ID</param>
        /// <param name="strMid">上层ID</param>
        /// <returns>返回结果</returns>
        public bool DeleteSaleReturnDetailInFo(string strId, string strMid)
        {

            // Returns false for any message other than "1" and discards the text.
            // DeleteSaleReturnDetail calls the same procedure but returns the message and adds an
            // operation log.
            object[] objArray = new object[3];
            objArray[1] = _c.ToInt(strId);
            objArray[2] = _c.ToInt(strMid);
            string strReturn = _oracleDataAccess.ExecuteNonQuery("up_SalReturndetail_Delete", "", "rMessage", objArray).ToString();
            if (strReturn != "1") return false;
            else return true;

        }
        #endregion

        #region 删除退货追踪明细信息DeleteSaleReturnTrackDetailInFo
        /// <summary>
        /// 删除退货追踪明细信息
        /// </summary>
        /// <param name="strId">明细ID</param>
        /// <param name="strMid">上层ID</param>
        /// <returns>返回结果</returns>
        public bool DeleteSaleReturnTrackDetailInFo(string strId, string strMid)
        {

            // Same true-only-on-"1" rule, against the tracking-detail delete procedure.
            object[] objArray = new object[3];
            objArray[1] = _c.ToInt(strId);
            objArray[2] = _c.ToInt(strMid);
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_SalReturnTrackdetail_Delete", "", "rMessage", objArray).ToString();
            if (strReturn != "1") return false;
            else return true;

        }
        #endregion


        #region 删除退货明细信息DeleteSaleReturnDetail
        /// <summary>
        /// 删除退货明细信息
        /// </summary>
        /// <param name="strId">明细ID</param>
        /// <param name="strMid">上层ID</param>
        public string DeleteSaleReturnDetail(string strId, string strMid)
        {

            // Same procedure and arguments as DeleteSaleReturnDetailInFo, but the log includes
            // time, operator and detail ID, and the raw message is returned for the caller to
            // check.
            object[] objArray = new object[3];
            objArray[1] = _c.ToInt(strId);
            objArray[2] = _c.ToInt(strMid);
            string strOperLog = "   操作时间：";
            strOperLog += DateTime.Now.ToString() + "。";
            strOperLog += "操作者ID：" + LoginHelper.UserId + "。"; ;
            strOperLog += "销售退货明细ID：" + strId + "。";
            string strReturn = this._oracleDataAccess.ExecuteNonQuery("up_SalReturndetail_Delete", "删除销售退货明细。" + strOperLog, "rMessage", objArray).ToString();
            return strReturn;

        }
        #endregion

        #region 查询可退货明细中的信息
        /// <summary>
        /// 获取退货的产品详细信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">索引页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">asc/desc排序</param>
        /// <param name="pageSize">
        /// 获取的条数
        /// </param>
        /// <returns>查询的数据结果集</returns>
        public DataTable GetProductInFo(out int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // The count is returned through an out int rather than a ref string, and the view is
            // fixed to v_getsalereturndetailinfo.
            int intResultRowCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable datatable = pageDataHandle.GetDataObject("v_getsalereturndetailinfo", ref intResultRowCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取(销售)退货的产品列表", pageSize);
            pageCount = intResultRowCount;
            return datatable;
        }

        /// <summary>
        /// 获取退货的产品详细信息
        /// </summary>
        /// <param name="intRecordCount">记录条数</param>
        /// <param name="intPageIndex">索引页</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="strSortExpression">排序字段</param>
        /// <param name="strSortDirection">asc/desc排序</param>
        /// <param name="strAggregate">聚合字段</param>
        /// <param name="strGroupBy">分组字段</param>
        public DataSet GetProductInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            //根据表名动态读取表数据
            IPageDataHandle page = new DataHandleHelper();
            DataSet ds = new DataSet();
            // Same view as the overload above, through the DataSet overload that also takes
            // aggregate and group-by expressions. intRecordCount is passed by ref straight
            // through, so its value after the call is whatever GetDataObject sets.
            ds = page.GetDataObject(ref intRecordCount, "v_getsalereturndetailinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }
        #endregion

    }
}
