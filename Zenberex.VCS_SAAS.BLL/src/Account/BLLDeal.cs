/*
 * Business-layer calls for receipts, payments and merged receivable notes. Each method turns its
 * arguments into a query or stored-procedure call through one Oracle data-access object. The list
 * methods read views or tables through DataHandleHelper and return the rows as a DataTable. The
 * write methods pass an object array to a named procedure and return its result as a string or
 * count. Most procedure calls add RentID and ChainId from LoginHelper, so each call is scoped to
 * the current login. Methods taking a DbTransaction run inside the caller's transaction, so a
 * header insert, its detail rows and a pay step commit or roll back together; the rest run on
 * their own.
 */
using System.Data;
using XFrame;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;


namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 收付款
    /// </summary>
    public class BLLDeal
    {
        /// <summary>
        /// Created once per BLLDeal object and used by every stored-procedure and raw SQL call in
        /// the class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 销售结算主表
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <returns></returns>
        public DataTable GetMasterInFo(string strWhereCondition, string sortField)
        {
            int totalCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Reads the v_getarbill_forga view filtered by the caller's where clause, ordered by
            // dates ascending.
            DataTable dtResult = pageDataHandle.GetDataObject("v_getarbill_forga", ref totalCount, 1, strWhereCondition, "dates", "asc", "查询销售结算信息", 9999999);
            return dtResult;
        } /// <summary>
        /// 销售结算主表
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <returns></returns>
        public DataTable GetMasterCashInFo(string strWhereCondition, string sortField)
        {
            int totalCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Same query shape as GetMasterInFo but against v_getarbill_forgacash, so the two
            // methods differ only in the view they read.
            DataTable dtResult = pageDataHandle.GetDataObject("v_getarbill_forgacash", ref totalCount, 1, strWhereCondition, "dates", "asc", "查询销售结算信息", 9999999);
            return dtResult;
        }

        /// <summary>
        /// 收款欠条合并
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <returns></returns>
        public DataTable GetReceiveMasterInFo(string strWhereCondition, string sortField)
        {
            int totalCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Rows from v_getreceivemerge come back ordered by REFBILLCODE ascending rather than
            // by date.
            DataTable dtResult = pageDataHandle.GetDataObject("v_getreceivemerge", ref totalCount, 1, strWhereCondition, "REFBILLCODE", "asc", "获取欠条合并明细", 9999999);
            return dtResult;
        }

        /// <summary>
        /// 获取合并欠条
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetAccIouMerge(string strWhereCondition)
        {
            int totalCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            // Reads the acc_receivemerge table directly, with empty sort field, sort direction and
            // log text.
            DataTable dtResult = pageDataHandle.GetDataObject("acc_receivemerge", ref totalCount, 1, strWhereCondition, "", "", "", 9999999);
            return dtResult;
        }

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="id"></param>
        /// <param name="amt"></param>
        /// <param name="objTransaction"></param>
        /// <returns></returns>
        public string PayMoney(string billtype,string id, decimal amt,DbTransaction objTransaction)
        {
                // The values are given without names, so their order in the array must line up
                // with up_Deal_pay's parameter list; moving an entry shifts every later value into
                // the wrong slot.
                object[] paramters = { null, LoginHelper.RentID, LoginHelper.ChainId, billtype, id, amt, null, null, null, null, null };
                // rMessage is passed alongside the parameters, and the call's result is converted
                // with ToString, so callers receive text rather than a count.
                string strReturn = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Deal_pay", "付款作业", "rMessage", paramters).ToString();
            return strReturn;
        }
        /// <summary>
        /// 新增收款表头
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="objTransaction"></param>
        /// <returns></returns>
        public string AddAccGatheringInFo(ACC_GATHERINGEntity entity, DbTransaction objTransaction)
        {
            // Rent and chain IDs are converted to int here, while the other procedure calls pass
            // them as they come. The creator is recorded as the current UserId plus the name from
            // a new BLLUser's GetUserName.
            object[] paramters = { null, XFrame.Util._c.ToInt( LoginHelper.RentID), XFrame.Util._c.ToInt(LoginHelper.ChainId), entity.CUSTOMERID, entity.PAYMENTID, entity.ACCOUNTID, entity.VOUCHERNO, entity.EMPID, entity.EMPNAME, LoginHelper.UserId, new BLLUser().GetUserName(), entity.REMARKS };
            string s = _oracleDataAccess.ExecuteNonQuery(objTransaction, "up_AccGathering_Insert", "[仓库移货模块] 新增仓库移货单", "rMessage", paramters).ToString();
            return s;
        }
        /// <summary>
        /// 新增费用
        /// </summary>
        /// <param name="paymentid"></param>
        /// <param name="accountid"></param>
        /// <param name="amt"></param>
        /// <param name="objTransaction"></param>
        /// <returns></returns>
        public string AddCostInfo(int paymentid, int accountid, decimal amt, DbTransaction objTransaction)
        {
            return null;
        }
        /// <summary>
        /// 新增收款作业明细
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public int AddAccGatheringDetailInFo(ACC_GATHERINGDETAILEntity entity, DbTransaction dbTransaction, string strOrderRefbillid)
        {
            // Same parameter layout as AddAccGatheringDetailInFos, with strOrderRefbillid appended
            // last after the login's rent and chain IDs.
            object[] paramters = { null, entity.REFBILLID, entity.REFBILLCODE, entity.REFBILLTYPEID, entity.MID, entity.AMT, entity.REBATEAMT, entity.TLAMT, LoginHelper.RentID, LoginHelper.ChainId, entity.REMARKS, strOrderRefbillid };
            // This overload takes no message name and returns the numeric result. Use
            // AddAccGatheringDetailInFos when the caller needs the procedure's message text.
            int i = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_AccGatheringDetail_Insert", paramters);
            return i;
        }

        /// <summary>
        /// 新增收款作业明细
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddAccGatheringDetailInFos(ACC_GATHERINGDETAILEntity entity, DbTransaction dbTransaction, string strOrderREFBILLID)
        {
            object[] paramters = { null, entity.REFBILLID, entity.REFBILLCODE, entity.REFBILLTYPEID, entity.MID, entity.AMT, entity.REBATEAMT, entity.TLAMT, LoginHelper.RentID, LoginHelper.ChainId, entity.REMARKS, strOrderREFBILLID };
            // Calls the same procedure as AddAccGatheringDetailInFo but with the rMessage name, so
            // the caller gets a string result to inspect.
            string i = _oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_AccGatheringDetail_Insert", "添加收款作业明细", "rMessage", paramters).ToString();
            return i;
        }

        /// <summary>
        /// 获取收款表具体明细
        /// </summary>
        /// <param name="id"></param>
        /// <param name="customerid"></param>
        /// <param name="beginData"></param>
        /// <param name="endData"></param>
        /// <returns></returns>
        public DataTable GetGatheringDetailInfoByMid(string id, decimal customerid, string beginData, string endData)
        {
            object[] paramters = { null, id, 0, customerid, LoginHelper.RentID, LoginHelper.ChainId, beginData, endData };
            // Only the first table of the returned DataSet is used. Indexing Tables[0] throws if
            // the procedure produces no table at all.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("Up_deal_GETINFO", "获得收款祥单信息", paramters).Tables[0];
            return dt;

        }

        /// <summary>
        /// 获取收款表头信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetGatheringInfo(string id)
        {
            object[] paramters = { null, XFrame.Util._c.ToInt(LoginHelper.RentID), XFrame.Util._c.ToInt(LoginHelper.ChainId), id, 1 };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_AccGathering_GetInFo", "获取收款作业信息", paramters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 编辑更新收款表头信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string EditAccGatheringInfo(ACC_GATHERINGEntity entity)
        {
            // Unlike the insert, no rent or chain ID is sent. The row is picked by entity.ID, and
            // the editor ID and name come from the entity rather than LoginHelper.
            object[] paramters ={ null,
                                  entity.ID,
                                  entity.PAYMENTID,
                                  entity.ACCOUNTID,
                                  entity.VOUCHERNO,
                                  entity.EMPID,
                                  entity.EMPNAME,
                                  entity.EDITER,
                                  entity.EDITNAME,
                                  entity.REMARKS
                              };

            // Runs without a transaction, so the header update commits on its own, apart from any
            // detail changes.
            string s = _oracleDataAccess.ExecuteNonQuery("Up_AccGathering_Edit", "修改收款作业表头", paramters).ToString();
            return s;

        }

        /// <summary>
        ///欠款单生成合并单头
        /// </summary>
        public string AccReceiveMergeInfo(decimal amt, int billid, string billcode, string billtypeid, int customerId, string aRDOCNO, string REFBILLCODE, int REFBILLID, int Aid, DbTransaction objTransaction)
        {
            // Each call passes one receivable's bill fields and source-document fields, together
            // with Aid and the current UserId, into UP_AccReceiveMerge_INSERT within the caller's
            // transaction.
            object[] paramters = {null, amt, billid, billcode, billtypeid, customerId, aRDOCNO,
                                  REFBILLCODE,REFBILLID,LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId,Aid};
            string s = _oracleDataAccess.ExecuteNonQuery(objTransaction,"UP_AccReceiveMerge_INSERT", "应收款单合并", "rMessage", paramters).ToString();
            return s;
        }
        /// <summary>
        /// 执行合并单
        /// </summary>
        public string AccReceiveMergeRunInfo(int Aid, int Paymentid, int Accountid, string Remarks, DbTransaction objTransaction)
        {
            object[] paramters =  {null, Aid, LoginHelper.UserId,Paymentid, Accountid,LoginHelper.RentID, LoginHelper.ChainId, Remarks};
            // Takes an Aid as AccReceiveMergeInfo does, plus payment and account IDs. No message
            // name is passed, so the string is the plain ExecuteNonQuery result.
            string s = _oracleDataAccess.ExecuteNonQuery(objTransaction, "UP_AccReceiveMerge_Run", "应收款单合并", paramters).ToString();
            return s;
        }


        /// <summary>
        /// 删除收款作业明细
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DeleteAccGatheringDetailInFo(string mid)
        {
            object[] paramters = { null, mid };
            // mid is the only value sent besides the leading null, and the call runs outside any
            // transaction.
            string i = _oracleDataAccess.ExecuteNonQuery("up_dealDetail_Delete", "rmessage", paramters).ToString();
            return i;
        }

        /// <summary>
        /// 在合并清单表查询当前单据中的BillID
        /// </summary>
        /// <param name="id">清单表ID</param>
        /// <returns>返回BillID(BillID是单头的主键ID)</returns>
        public string GetBillID(string id)
        {
            string BillID = "";
            long mergeId;
            // Parsing to long first means only a number is spliced into the SQL text. A
            // non-numeric id such as "12a" returns the empty string without querying.
            if (!long.TryParse(id, out mergeId))
            {
                return BillID;
            }
            string strSql = "select BillID from acc_receivemerge where id=" + mergeId;
            DataSet ds = _oracleDataAccess.ExecuteDataSet(strSql);
            // Both checks make a missing row end in the empty string rather than an exception.
            // With several matching rows, only the first BillID is read.
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    BillID = dt.Rows[0][0].ToString();
                }
            }
            return BillID;
        }

        /// <summary>
        /// 修改合并欠条单中清单ID串字段MerageIDs
        /// </summary>
        /// <param name="id">单头的主键ID</param>
        /// <returns>是否修改成功</returns>
        public bool UpdMerageIDs(string id, string merageids)
        {
            bool bln = false;
            long billId;
            if (!long.TryParse(id, out billId))
            {
                return bln;
            }
            // Single quotes are doubled so the value stays inside the SQL string literal; for
            // example, a'b becomes a''b. A null merageids is formatted as an empty string by
            // string.Format, so the column is set to ''.
            string safeMerageIds = merageids == null ? null : merageids.Replace("'", "''");
            string strSql = string.Format("update acc_receivable set merageids='{0}' where id={1}", safeMerageIds, billId);
            // Returns true only when at least one acc_receivable row with that id was updated. An
            // unknown id, or an id that fails to parse, gives false.
            if (_oracleDataAccess.ExecuteNonQuery(strSql) > 0)
            {
                bln = true;
            }
            return bln;
        }

    }
}
