/*
 * Handles sales-return bills, warranty (三包) tracking bills and their event-tracking rows. Inserts,
 * edits, deletes and audits call up_salReturn* and up_SalreturnTrack* stored procedures, passing
 * "rMessage" or "aMessage" as the message name, and turn ExecuteNonQuery's result into text. The
 * methods differ in what they do with that text: some throw it, some return it, and some pass it
 * on unchecked. Each insert method takes a DbTransaction owned by the caller, so any thrown
 * exception leaves the rollback decision to that caller. Lists come from DataHandleHelper paging
 * over views, single bills from up_*_GetInFo procedures, and auditing is delegated to BLLAppCheck;
 * the remark update issues direct SQL.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL ;
using Zenberex.VCS_SAAS.Common ;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Interface.Sale;


namespace Zenberex.VCS_SAAS.BLL.Sale
{
    /// <summary>
    /// 【销售退货界面】新增新的销售退货单
    /// </summary>
    public class BLLSale_Return
    {
        /// <summary>
        /// A readonly data-access object shared by every call in this class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();


        public string AddSaleReturnInFo(SAL_RETURNEntity objDetail, DbTransaction dbTransaction)
        {
            // Slots 1 and 2 take tenant and chain from the session through _c.ToInt; slots 3 to 19
            // take the entity's fields in order. Slot 0 is left unset.
            object[] objArrayParam = new object[20];
            objArrayParam[1] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[2] = _c.ToInt(LoginHelper.ChainId);
            objArrayParam[3] = objDetail.CUSTOMERID;
            objArrayParam[4] = objDetail.PRIORITYID;
            objArrayParam[5] = objDetail.DELIVERID;
            objArrayParam[6] = objDetail.PAYMENTID;
            objArrayParam[7] = objDetail.EMPID;
            objArrayParam[8] = objDetail.REMARKS;
            objArrayParam[9] = objDetail.CREATER;
            objArrayParam[10] = objDetail.CREATERNAME;
            objArrayParam[11] = objDetail.ACCID;
            objArrayParam[12] = objDetail.ACCCUSTOMERID;
            objArrayParam[13] = objDetail.DECAMT;
            objArrayParam[14] = objDetail.TAXTYPE;
            objArrayParam[15] = objDetail.TICKETNO;
            objArrayParam[16] = objDetail.RETURNTYPE;
            objArrayParam[17] = objDetail.DEPARTMENTID;
            objArrayParam[18] = objDetail.DRPID;
            objArrayParam[19] = objDetail.DRPCODE;
            // ExecuteNonQuery runs on the caller's dbTransaction with "rMessage" as the message
            // name, and its result is converted to text for the check below.
            string strMessage = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_salReturn_Insert", "[销售退货模块] 新增 销售退货单 客户ID为'" + objDetail.CUSTOMERID + "'的信息。", "rMessage", objArrayParam).ToString();
            // Any message that starts with "0" is thrown as the exception text, so "0…" aborts
            // while "1…" or any other start is returned. A throw stops the caller's remaining
            // steps on dbTransaction.
            if (strMessage.StartsWith("0"))
            {
                throw new Exception(strMessage);
            }
            return strMessage;
        }


        /// <summary>
        /// 【销售退货界面】新增新添加三包跟踪单
        /// </summary>
        /// <param name="objDetail"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddSaleReturnTrackInFo(SAL_RETURNTRACKEntity objDetail, DbTransaction dbTransaction)
        {
            // Ten values: session tenant and chain, then customer, employee, remarks, creator,
            // return type, department and vendor.
            object[] objArrayParam = new object[11];
            objArrayParam[1] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[2] = _c.ToInt(LoginHelper.ChainId);
            objArrayParam[3] = objDetail.CUSTOMERID;
            objArrayParam[4] = objDetail.EMPID;
            objArrayParam[5] = objDetail.REMARKS;
            objArrayParam[6] = objDetail.CREATER;
            objArrayParam[7] = objDetail.CREATERNAME;
            objArrayParam[8] = objDetail.RETURNTYPE;
            objArrayParam[9] = objDetail.DEPARTMENTID;
            objArrayParam[10] = objDetail.VENDORID;
            // Unlike the return-bill insert, this message is returned without any check, so the
            // caller must inspect it.
            string strMessage = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_salReturnTrack_Insert","[销售三包跟踪模块] 新增 三包跟踪单客户ID为'" + objDetail.CUSTOMERID + "'的信息。","rMessage", objArrayParam).ToString();
            return strMessage;
        }

        /// <summary>
        /// 【销售退货界面】【销售退货单、销售三包退货单的编辑（主）】 编辑销售退货主数据信息
        /// </summary>
        /// <param name="objDetail"></param>
        /// <returns></returns>
        public string EditSaleReturnInFo(SAL_RETURNEntity objDetail)
        {
            object[] objArrayParam = new object[17];
            // Tenant and chain are not sent. The bill is identified by objDetail.ID in slot 14,
            // and the EDITER and EDITNAME fields take the place of the creator fields used on
            // insert.
            objArrayParam[1] = objDetail.CUSTOMERID;
            objArrayParam[2] = objDetail.PRIORITYID;
            objArrayParam[3] = objDetail.DELIVERID;
            objArrayParam[4] = objDetail.PAYMENTID;
            objArrayParam[5] = objDetail.EMPID;
            objArrayParam[6] = objDetail.REMARKS;
            objArrayParam[7] = objDetail.EDITER;
            objArrayParam[8] = objDetail.EDITNAME;
            objArrayParam[9] = objDetail.ACCID;
            objArrayParam[10] = objDetail.ACCCUSTOMERID;
            objArrayParam[11] = objDetail.DECAMT;
            objArrayParam[12] = objDetail.TAXTYPE;
            objArrayParam[13] = objDetail.TICKETNO;
            objArrayParam[14] = objDetail.ID;
            objArrayParam[15] = objDetail.DRPID;
            objArrayParam[16] = objDetail.DEPARTMENTID;

            string operatelog = "";
            operatelog = "[销售退货模块] 修改 销售退货单ID为'" + objDetail.ID + "'的信息。";

            string strSql = _oracleDataAccess.ExecuteNonQuery("up_Salreturn_edit", operatelog, "aMessage", objArrayParam).ToString();
            // Succeeds only when the message starts with "1": "1" or "1ok" are returned, while
            // "0", "" or "21" (IndexOf gives 0, -1 and 1) are thrown as the exception text.
            if (strSql.IndexOf("1",StringComparison.OrdinalIgnoreCase)!=0)
            {
                throw new Exception(strSql);
            }
            return strSql;
        }


        public void EditSaleReturnTrackInFo(SAL_RETURNTRACKEntity objDetail)
        {

            object[] objArrayParam = new object[8];
            objArrayParam[1] = objDetail.CUSTOMERID;
            objArrayParam[2] = objDetail.EMPID;
            objArrayParam[3] = objDetail.REMARKS;
            objArrayParam[4] = objDetail.EDITER;
            objArrayParam[5] = objDetail.EDITNAME;
            objArrayParam[6] = objDetail.VENDORID;
            objArrayParam[7] = objDetail.ID;

            string strSql = _oracleDataAccess.ExecuteNonQuery("up_SalreturnTrack_edit", "[销售三包跟踪模块] 修改 三包跟踪ID为：'" + objDetail.ID + "'的信息。", "aMessage", objArrayParam).ToString();
            // The comparison is exact, so "1 " or "10" throws here even though EditSaleReturnInFo
            // would accept them. The method returns nothing on success.
            if (strSql != "1")
            {
                throw new Exception(strSql);
            }
        }



        /// <summary>
        /// 【销售退货界面】删除销售退货单
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DeleteSaleReturnInFo(string mid)
        {
            object[] objArrayParam = new object[2];
            objArrayParam[1] = _c.ToInt(mid);

            string strSql = _oracleDataAccess.ExecuteNonQuery("up_Salreturn_Delete", "[销售退货模块] 删除 退货单信息 ID为：'" + mid + "'", "aMessage", objArrayParam).ToString();
            // Failure text is returned instead of thrown, and success always yields the literal
            // "1", so callers compare the result with "1".
            if (strSql != "1")
            {
                return strSql;
            }
            return "1";
        }



        public void DeleteSaleReturnTrackInFo(string mid)
        {
            object[] objArrayParam = new object[2];
            objArrayParam[1] = _c.ToInt(mid);

            string strSql = _oracleDataAccess.ExecuteNonQuery("up_SalreturnTrack_Delete", "[销售三包跟踪模块] 删除 三包跟踪ID为：'" + mid + "'的信息。", "aMessage", objArrayParam).ToString();
            // The tracking delete throws on any message other than exactly "1", unlike
            // DeleteSaleReturnInFo, which returns it.
            if (strSql != "1")
            {
                throw new Exception(strSql);
            }
        }
        /// <summary>
        /// 【销售退货TStripOJSN数据】【根据销售退货ID查询销售退货信息】
        /// </summary>
        /// <param name="id">销售退货单ID</param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetSrReturnInfo(int id,string strOperateLog)
        {
            object[] objArrayParam = new object[2];
            objArrayParam[1] = id;
            // Calls up_SaleReturn_GetInFo with the id only, without tenant or chain.
            // GetSaleReturnInFo(int, string, int) below calls the differently spelled
            // up_SalReturn_GetInFo.
            return _oracleDataAccess.ExecuteDataSet("up_SaleReturn_GetInFo", strOperateLog, objArrayParam).Tables[0];
        }

        /// <summary>
        /// 【销售退货界面】【根据客户ID查询销售退货信息 】【绑定销售退货列表】
        /// </summary>
        /// <param name="pageCount">分页的记录总数</param>
        /// <param name="pageIndex">当前的页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序的字段</param>
        /// <param name="sortDirectory">排序的方向</param>
        /// <returns></returns>
        public DataTable GetSaleReturnInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int pageCount1 = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable tmpDataTable = new DataTable();
            // The total from GetDataObject comes back by ref and is given to the caller as a
            // string.
            tmpDataTable = iPageDataHandle.GetDataObject("v_getsalereturninfo", ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售退货信息");
            pageCount = pageCount1.ToString();
            return tmpDataTable;
        }

        /// <summary>
        /// 【销售退货界面】 随机调用查询(筛选相关单据列表)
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
        public DataSet GetSaleReturnDataSetInFo(ref int intRecordCount, int intPageIndex,int pageSize,
                                              string strWhereCondition, string strSortExpression, string strSortDirection,
                                              string strAggregate, string strGroupBy)
        {
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Uses the DataSet overload of GetDataObject, which also takes page size, aggregate
            // and group-by text and fills intRecordCount by ref.
            DataSet tmpDataTable = iPageDataHandle.GetDataObject(ref intRecordCount, "v_getsalereturninfo", intPageIndex, pageSize,
                strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);

            return tmpDataTable;
        }

        /// <summary>
        /// 【销售三包跟踪界面】【根据客户ID查询销售三包退货信息 】【绑定销售退货列表】
        /// </summary>
        /// <param name="pageCount">分页的记录总数</param>
        /// <param name="pageIndex">当前的页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序的字段</param>
        /// <param name="sortDirectory">排序的方向</param>
        /// <returns></returns>
        public DataTable GetSaleReturnTrackInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int pageCount1 = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable tmpDataTable = new DataTable();
            tmpDataTable = iPageDataHandle.GetDataObject("v_getsalereturntrackinfo", ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售三包退货信息");
            pageCount = pageCount1.ToString();
            return tmpDataTable;
        }

        /// <summary>
        /// 【销售退货界面】【根据销售退货ID查询销售退货信息】
        /// </summary>
        /// <param name="intFlag">0：按ID查询   1：按销售退货单ID查询</param>
        /// <param name="intId">销售退货单、销售三包跟踪单ID</param>
        /// <returns></returns>
        public DataTable GetSaleReturnInFo(int intFlag, string strOperateLog, int intId)
        {
            object[] objArrayParam = new object[5];
            objArrayParam[1] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[2] = _c.ToInt(LoginHelper.ChainId);
            objArrayParam[3] = intId;
            // intFlag is the first argument but goes into the last slot, 4, after tenant, chain
            // and id.
            objArrayParam[4] = intFlag;

            return _oracleDataAccess.ExecuteDataSet("up_SalReturn_GetInFo", strOperateLog, objArrayParam).Tables[0];
        }

        /// <summary>
        ///【销售三包跟踪界面】【根据销售退货ID查询销售退货信息】
        /// </summary>
        /// <param name="intFlag">0：按ID查询   1：按销售退货单ID查询</param>
        /// <param name="intId">销售退货单、销售三包跟踪单ID</param>
        /// <returns></returns>
        public DataTable GetSaleReturnTrackInFo(int intFlag, string strOperateLog, int intId)
        {
            object[] objArrayParam = new object[5];
            objArrayParam[1] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[2] = _c.ToInt(LoginHelper.ChainId);
            objArrayParam[3] = intId;
            objArrayParam[4] = intFlag;

            // Same slot layout as the return-bill lookup above, sent to the tracking procedure.
            return _oracleDataAccess.ExecuteDataSet("up_SalReturnTrack_GetInFo", strOperateLog, objArrayParam).Tables[0];
        }

        /// <summary>
        /// 【销售退货界面】【销售退货单、销售三包退货单审核界面】 销售退货单、销售三包退货单审核入库 
        /// </summary>
        /// <param name="intState">1：审核  2：终审</param>
        /// <param name="strBillCode">销售退货单、销售三包退货单单号</param>
        /// <param name="intBillId">销售退货单、销售三包退货单MID</param>
        /// <returns></returns>
        public string AuditingSaleReturnInFo(int intState, string strBillCode, int intBillId)
        {
            // The log records time, operator, bill code and bill MID before the work is handed on.
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "销售退货单号：" + strBillCode + "。";
            operateLog += "销售退货MID：" + intBillId + "。";
            // Hands the fixed code "ST", the state, the bill code and the bill id as text to
            // BLLAppCheck.check, and returns its result string unchanged.
            return new Zenberex.VCS_SAAS.BLL.Common.BLLAppCheck().check("ST", intState, strBillCode,
            intBillId.ToString(), operateLog);
        }

        /// <summary>
        /// A variant with an out count and an explicit pageSize; the count is returned as an int,
        /// not a string.
        /// </summary>
        public DataTable GetSaleReturnInFo(out int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable tmpDataTable = new DataTable();
            tmpDataTable = iPageDataHandle.GetDataObject("v_getsalereturninfo", ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售退货信息", pageSize);
            pageCount = pageCount1;
            return tmpDataTable;
        }


        public string updateIssend(string id)
        {
            object[] objArrayParam = new object[2];
            // id is passed as the string given, without conversion.
            objArrayParam[1] = id;

            // Runs with an empty log label, and the procedure's message is returned unchecked.
            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_salreturn_editISSEND", "", "rMessage", objArrayParam).ToString();
            return strMessage;
        }
        /// <summary>
        /// 销售三包退件事件跟踪单界面
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetEventTrankInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int pageCount1 = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Pages over v_geteventtrankinfo; the count comes back through pageCount as a string.
            DataTable tmpDataTable = iPageDataHandle.GetDataObject("v_geteventtrankinfo", ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询销售三包退货事件跟踪信息");
            pageCount = pageCount1.ToString();
            return tmpDataTable;
        }

        public string AddSaleReturnEventTrankInFo(SAL_RETURNEVENTTRANKEntity objDetail, DbTransaction dbTransaction)
        {
            object[] objArrayParam = new object[6];
            objArrayParam[1] = _c.ToInt(LoginHelper.RentID);
            objArrayParam[2] = _c.ToInt(LoginHelper.ChainId);
            objArrayParam[3] = objDetail.MID;
            objArrayParam[4] = objDetail.STATENAME;
            objArrayParam[5] = objDetail.CREATERNAME;
            // Adds an event row for MID on the caller's transaction with an empty log label; the
            // message is returned unchecked.
            string strMessage = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_salReturnEventTrank_Insert", "", "rMessage", objArrayParam).ToString();
            return strMessage;
        }

        public string CheckSalreturnTrackRun(string billid,string State)
        {
            object[] objArrayParam = new object[6];
            // User, tenant and chain come from LoginHelper without _c.ToInt, followed by the bill
            // id and the requested state.
            objArrayParam[1] = LoginHelper.UserId;
            objArrayParam[2] = LoginHelper.RentID;
            objArrayParam[3] = LoginHelper.ChainId;
            objArrayParam[4] = billid;
            objArrayParam[5] = State;
            string strMessage = _oracleDataAccess.ExecuteNonQuery("up_SalreturnTrack_Run", "[销售三包跟踪模块] 审核 三包跟踪审核ID为：'" + billid + "'", "aMessage", objArrayParam).ToString();
            // The audit message is returned as it is; deciding what counts as success is left to
            // the caller.
            return strMessage;
        }

        /// <summary>
        /// 【销售退货单TStripOJSN数据】 修改备注
        /// </summary>
        /// <param name="remark"></param>
        /// <param name="rentid"></param>
        /// <param name="chained"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public int UpdateReturnInFoViewRemark(string remark, string rentid, string chained, string mid)
        {
            // A null remark becomes empty, and each single quote is doubled so it stays inside the
            // quoted SQL literal: it's becomes it''s.
            string safeRemark = (remark ?? "").Replace("'", "''");
            // Tenant, chain and id go through _c.ToInt before being formatted into the statement,
            // and only the remarks column is changed.
            string strSql = string.Format("update sal_return t set t.remarks='{0}' where t.rentid={1} and t.chainid={2} and t.id={3}", safeRemark, _c.ToInt(rentid), _c.ToInt(chained), _c.ToInt(mid));
            // Returns ExecuteNonQuery's integer result for the statement.
            return _oracleDataAccess.ExecuteNonQuery(strSql);
        }
    }
}
