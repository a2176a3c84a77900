/*
 * Reads and writes shopping bills and their detail lines. Paged lists over v_shoppingbill and
 * v_ShoppingBillDetail each come in two shapes: a DataTable with the count as text, or a DataSet
 * with the count as an int plus aggregate and group-by arguments. Single bills and their details
 * are fetched by id through stored procedures. Writes build positional arrays led by "rMessage",
 * take tenant and operator ids from LoginHelper, and return ExecuteNonQuery's result as a string.
 * ConvertSStoSB passes a sale id, a type and a points value to up_salShoppingbill_Convert.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Sale
{
	public class BLLShoppingBill
    { 
        private OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询报销单
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetSaleInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            // pageCount receives the count written by GetDataObject, as text.
            int recordCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            DataTable dt = dataHandle.GetDataObject("v_shoppingbill", ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询报销单主表信息", pageSize);
            pageCount = recordCount.ToString();
            return dt;
        }


        /// <summary>
        /// 查询报销单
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
        public DataSet GetSaleInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle dataHandle = new DataHandleHelper();
            // The DataSet overload over the same view: intRecordCount is filled by reference, and
            // the aggregate and group-by text are passed through unchanged.
            DataSet ds = dataHandle.GetDataObject(ref intRecordCount, "v_shoppingbill", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 删除报销单主从
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteSaleById(string id)
        {
            // The procedure gets the id after XFrame.Util._c.ToInt, while the log keeps the
            // original string, so id "15" appears as "id：15。" in the log text.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          XFrame.Util._c.ToInt(id)
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "id：" + id + "。";
            // Calls the ExecuteNonQuery overload without a separate output-name argument, unlike
            // the other writes in this class, although "rMessage" is still the first array slot.
            return _oracleDataAccess.ExecuteNonQuery("up_salShoppingbill_Delete", "删除报销单" + strOperateLog, objArrPara).ToString();
        }

        /// <summary>
        /// 转单操作
        /// </summary>
        /// <param name="ssid"></param>
        /// <param name="ftype"></param>
        /// <param name="dPoints"></param>
        /// <returns></returns>
        public string ConvertSStoSB(int ssid,int ftype,decimal dPoints)
        {
            // The slot order is the output name, ssid, the tenant ids as LoginHelper returns them,
            // ftype, then dPoints as a decimal.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          ssid,
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          ftype,
                                          dPoints
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "销售单id：" + ssid + "。";
            // Uses the ExecuteNonQuery overload that takes a leading integer 1, the procedure name
            // and the output name; the result is returned as a string.
            return _oracleDataAccess.ExecuteNonQuery(1, "up_salShoppingbill_Convert", "rMessage", objArrPara).ToString();
        }

        /// <summary>
        /// 根据ID查询报销单主表信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetSaleInfoById(string id, string strLog)
        {
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          XFrame.Util._c.ToInt(id)
                                      };
            // The caller's strLog leads the log text, followed by the time, operator and bill id;
            // only the first result table is returned.
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "报销单id：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet("up_Shoppingbill_GetInFo", strLog + strOperateLog, objArrPara).Tables[0];
        }


        /// <summary>
        /// 根据ID查询报销单明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetSaledetailInfoById(string id, string strLog)
        {
            // Takes the same arguments as GetSaleInfoById but calls up_Shoppingbilldetail_GetInFo,
            // and returns the first table of its result.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          XFrame.Util._c.ToInt(id)
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "报销单id：" + id + "。";
            return _oracleDataAccess.ExecuteDataSet("up_Shoppingbilldetail_GetInFo", strLog + strOperateLog, objArrPara).Tables[0];
        }


        /// <summary>
        /// 查询报销单主从信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetSaleDetailInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            int recordCount = 0;
            IPageDataHandle dataHandle = new DataHandleHelper();
            // A paged list over v_ShoppingBillDetail that reuses the master-table label text as
            // its description.
            DataTable dt = dataHandle.GetDataObject("v_ShoppingBillDetail", ref recordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询报销单主表信息", pagesize);
            pageCount = recordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 查询报销单主从信息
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
            IPageDataHandle dataHandle = new DataHandleHelper();
            // The DataSet form of the detail list, matching the master DataSet overload argument
            // for argument.
            DataSet ds = dataHandle.GetDataObject(ref intRecordCount, "v_ShoppingBillDetail", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }

        /// <summary>
        /// 新增报销单明细
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public string insertDetail(SAL_SHOPPINGBILLDETAILEntity de)
        {
            // The insert puts the operator id right after the output name and before the tenant
            // ids. It carries DOCNO, PRODID, WHID and VENDORID, which neither detail save sends.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          LoginHelper.UserId,
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          de.ID,
                                          de.DOCNO,
                                          de.PRODID,
                                          de.WHID,
                                          de.PRICE,
                                          de.ORPRICE,
                                          de.QTY,
                                          de.DISCOUNTRATE,
                                          de.GUIDEID,
                                          de.REMARKS,
                                          de.VENDORID
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            // The log text names de.ID in brackets and de.PRODID in quotes; ID 7 and product 300
            // give 新增销售手推车[7]从表'300'信息。 before the time and operator.
            string result = _oracleDataAccess.ExecuteNonQuery("up_ShoppingbillDetail_insert", "新增销售手推车[" + de.ID + "]从表'" + de.PRODID + "'信息。" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }


        /// <summary>
        /// 保存报销单主表信息
        /// </summary>
        /// <param name="ma"></param>
        /// <returns></returns>
        public string saveMaster(SAL_SHOPPINGBILLEntity ma)
        {
            // The tenant ids come before ma.ID, and the operator id sits between REMARKS and
            // DEPARTMENTID, so the array must follow up_SALShopingBill_edit's parameter order
            // exactly.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          ma.ID,
                                          ma.REFBILLCODE,
                                          ma.DATES,
                                          ma.EMPID,
                                          ma.PRIORITYID,
                                          ma.DELIVERID,
                                          ma.PAYMENTID,
                                          ma.TLWEIGHT,
                                          ma.DELIVERYADDR,
                                          ma.TAXTYPE,
                                          ma.TICKETNO,
                                          ma.TLAMT,
                                          ma.DECAMT,
                                          ma.AUTAMT,
                                          ma.REMARKS,
                                          LoginHelper.UserId,
                                          ma.DEPARTMENTID,
                                          ma.CUSTOMERID
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "主表id：" + ma.ID + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_SALShopingBill_edit", "保存报销单主表信息。" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 保存报销单明细信息
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public string saveDetail(SAL_SHOPPINGBILLDETAILEntity de)
        {
            // Sends only price, original price, quantity, discount rate, guide id and remarks for
            // row de.ID. The trailing comma after REMARKS adds no extra slot.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          LoginHelper.UserId,
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          de.ID,
                                          de.PRICE,
                                          de.ORPRICE,
                                          de.QTY,
                                          de.DISCOUNTRATE,
                                          de.GUIDEID,
                                          de.REMARKS,
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "从表id：" + de.ID + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_ShoppingbillDetail_edit", "保存报销单从表表信息。" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 保存非收银单明细信息
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public string saveDetailFor(SAL_SHOPPINGBILLDETAILEntity de)
        {
            // Uses the same leading slots as saveDetail, then adds the product fields from
            // PRODNAME to UNITNAME for up_ShoppingbillDetail_editFor.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          LoginHelper.UserId,
                                          LoginHelper.RentID,
                                          LoginHelper.ChainId,
                                          de.ID,
                                          de.PRICE,
                                          de.ORPRICE,
                                          de.QTY,
                                          de.DISCOUNTRATE,
                                          de.GUIDEID,
                                          de.REMARKS,
                                          de.PRODNAME,
                                          de.FITCAR,
                                          de.PRODAREA,
                                          de.SPEC,
                                          de.DROWINGNO,
                                          de.UNITNAME
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "从表id：" + de.ID + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_ShoppingbillDetail_editFor", "保存报销单从表表信息。" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 删除报销单明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteDetail(string id)
        {
            // The detail delete puts the tenant ids before the id and the operator id last. This
            // differs from the detail insert and saves, which send the operator id before the
            // tenant ids.
            object[] objArrPara = new object[]
                                      { 
                                          "rMessage",
                                          LoginHelper.RentID ,
                                          LoginHelper.ChainId,
                                          id,
                                          LoginHelper.UserId
                                      };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "从表id：" + id + "。";
            string result = _oracleDataAccess.ExecuteNonQuery("up_shoppingbilldetail_delete", "删除报销单明细。" + strOperateLog, "rMessage", objArrPara).ToString();
            return result;
        }
 

    }
}
