/*
 * Wraps the Oracle stored procedures and paged views behind vendor payment work: listing payable
 * bills and merge details, inserting a payment header and its detail rows, editing and deleting
 * them, and merging payables and running the payment. Each instance owns one OracleDataAccess, and
 * most calls add the tenant values LoginHelper.RentID and LoginHelper.ChainId to their arguments.
 * Methods that take a DbTransaction run inside the caller's transaction, so a header insert, its
 * detail inserts and the merge and run steps can commit or roll back as one unit. EditAccPayMent
 * and DeleteAccPaymentDetailInFo run without a transaction. Every argument array is positional and
 * must match the procedure's parameter order.
 */
using System.Data;
using System.Data.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLDealToVendor
    {
        /// <summary>
        /// Created once per instance and shared by every procedure call below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public BLLDealToVendor()
        {
        }

        /// <summary>
        /// 返回主表查询数据
        /// </summary>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <returns></returns>
        public DataTable GetMasterInFo(string strWhereCondition, string sortField)
        {
            // Asks for page 1 with a page size of 9999999, so in practice every matching row comes
            // back in one page. The sort is fixed to "dates" ascending, and pageCount receives the
            // page total by ref.
            int pageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable dt = iPageDataHandle.GetDataObject("v_getapbill_forpa", ref pageCount, 1, strWhereCondition, "dates", "asc", "查询销售结算信息", 9999999);
            return dt;
        }
        /// <summary>
        /// Uses the same single-page approach against the merge-detail view, sorted by REFBILLCODE
        /// ascending.
        /// </summary>
        public DataTable GetPayMasterInFo(string strWhereCondition, string sortField)
        {
            int pageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable dt = iPageDataHandle.GetDataObject("v_getPaymerge", ref pageCount, 1, strWhereCondition, "REFBILLCODE", "asc", "获取欠条合并明细", 9999999);
            return dt;
        }

        /// <summary>
        /// 付款作业Bybill
        /// </summary>
        public string PayMoney(string billtype, string id, decimal amt, DbTransaction objTransaction)
        {
            // The order is the literal "4", tenant, chain, bill type, id, then amount. The
            // procedure's message comes back as a string for the caller to check.
            object[] objParams = { "4", LoginHelper.RentID, LoginHelper.ChainId, billtype, id, amt };
            string str = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Deal_pay", "付款作业", "rMessage", objParams).ToString();
            return str;
        }
        /// <summary>
        /// 新增付款交易单表头
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string AddAccPayMentInFo(ACC_PAYMENTEntity entity, DbTransaction objTransaction)
        {
            // The leading null fills the procedure's first slot. The user id and the user name
            // from BLLUser are taken at call time, so the header records whoever is logged in.
            object[] objParams = { null, _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), entity.VENDORID, entity.PAYMENTID, 
                                     entity.ACCOUNTID,entity.VOUCHERNO, entity.EMPID,entity.EMPNAME, LoginHelper.UserId, 
                                     new BLLUser().GetUserName(), entity.REMARKS,entity.ACCTOUNTVENDORID };
            string str = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_AccPayMent_Insert", "[付款作业模块] 新增付款作业", "rMessage", objParams).ToString();
            return str;
        }
        /// <summary>
        /// 新增付款交易单明细
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddAccPayMentDetailInFo(ACC_PAYMENTDETAILEntity entity, DbTransaction dbTransaction)
        {
            // Here the tenant values come after the amounts, unlike in the header insert, so each
            // position has to follow this procedure's own order.
            object[] objParams = { null, entity.REFBILLID, entity.REFBILLCODE, entity.REFBILLTYPEID, entity.MID,entity.AMT,
                                     entity.REBATEAMT, entity.TLAMT,LoginHelper.RentID, LoginHelper.ChainId,entity.REMARKS };

            // This overload passes no description or message name, and the int result goes
            // straight back to the caller.
            return _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_AccPayMentDetail_Insert", objParams);
        }
        /// <summary>
        /// 获取修改付款作业明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPaymentDetailInfoByMid(string id,decimal customerid)
        {
            // The literal 1 sits between the id and the customer id. Only the first table of the
            // returned DataSet is used.
            object[] objParams ={
                                   null,
                                   id,
                                   1,
                                   customerid,
                                   LoginHelper.RentID,
                                   LoginHelper.ChainId
                               };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("Up_deal_GETINFO", "获得收款祥单信息", objParams).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取修改付款作业表头——供应商余额
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPaymentInfo(string id)
        {
            // The tenant values come before the id here, the reverse of the detail lookup above.
            object[] objParams ={
                                   null,
                                   _c.ToInt(LoginHelper.RentID),
                                   _c.ToInt(LoginHelper.ChainId),
                                    id,1
                               };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccPayment_GetInFo", "获取收款作业信息", objParams).Tables[0];
            return dt;
        }
        /// <summary>
        /// 修改付款作业表头
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string EditAccPayMent(ACC_PAYMENTEntity entity)
        {
            // The editor's id and name come from the entity rather than from LoginHelper, so the
            // caller must fill EDITER and EDITNAME.
            object[] objParams ={
                                    null,
                                    entity.ID,entity.PAYMENTID,entity.ACCOUNTID,entity.VOUCHERNO,
                                    entity.EMPID,entity.EMPNAME,entity.EDITER,entity.EDITNAME,
                                    entity.REMARKS,entity.ACCTOUNTVENDORID
                                };
            string str = _oracleDataAccess.ExecuteNonQuery("Up_AccPayMent_Edit", "修改付款作业表头", objParams).ToString();
            return str;
        }
        /// <summary>
        /// 删除付款作业明细
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DeleteAccPaymentDetailInFo(string mid)
        {
            // Runs on its own connection outside any transaction.
            object[] objparms = { null, mid };
            string str = _oracleDataAccess.ExecuteNonQuery("up_dealtovendorDetail_Delete", "rmessage", objparms).ToString();
            return str;
        }

        public DataTable GetAccPAYMERGE(string strWhereCondition)
        {
            int pageCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // Reads ACC_PAYMERGE with an empty sort field, sort direction and description, and the
            // same single-page size as above.
            DataTable dt = iPageDataHandle.GetDataObject("ACC_PAYMERGE", ref pageCount, 1, strWhereCondition, "", "", "", 9999999);
            return dt;
        }
        public string AccPayMergeInfo(decimal Amt, int Billid, string Billcode, string Billtypeid, int CustomerID, string ARDOCNO, string REFBILLCODE, int REFBILLID, int Aid, DbTransaction objTransaction)
        {
            // Tenant, chain and user id sit between REFBILLID and Aid. The trailing comma is legal
            // C# and adds no element.
            object[] objParams = 
            { 
                null,
                Amt,Billid,Billcode,Billtypeid,
                CustomerID,ARDOCNO,REFBILLCODE,
                REFBILLID,LoginHelper.RentID,
                LoginHelper.ChainId ,LoginHelper.UserId,Aid,
                
            };
            return _oracleDataAccess.ExecuteNonQuery(objTransaction, "UP_ACCPAYMERGE_INSERT", "应付款单合并", "rMessage", objParams).ToString();
        }
        public string AccAccPayRunInfo(int Aid, int Paymentid, int Accountid, string Remarks, DbTransaction objTransaction)
        {
            // Aid comes first so it can be matched to the rows written by AccPayMergeInfo inside
            // the same transaction.
            object[] objParams = { null, Aid, LoginHelper.UserId, Paymentid, Accountid, LoginHelper.RentID, LoginHelper.ChainId, Remarks };
            return _oracleDataAccess.ExecuteNonQuery(objTransaction, "UP_accpayable_Run", "付款信息合并", objParams).ToString();
        }
    }
}
