/*
 * Calls Oracle stored procedures that act on business bills: auditing, cancelling, deleting or
 * voiding them, recounting receivable and payable balances, and changing payment, customer,
 * supplier, tax type or delivery on a bill. Every procedure method runs through the one
 * data-access object created in the constructor, and most of them take tenant and chain from
 * LoginHelper, pass a memo as log text and return the procedure's message as a string. The page
 * helpers read the tenant's expand settings, cached per tenant, and use them to show, hide or
 * rename the numbered P1, P2, ... fields on grids and pages.
 */
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common {
    /// <summary>
    /// 业务审核主要包含审核业务单据的所有方法逻辑
    /// 参数：Zenberex.OLR库中sys_billtype表BillTypeID字段
    /// </summary>
    public class BLLAppCheck {
        /// <summary>
        /// Set once by whichever constructor runs and shared by every stored-procedure method
        /// below; the expand-setting and page helpers do not use it.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess;
        /// <summary>
        /// 指定企业编号的数据库帐号
        /// </summary>
        /// <param name="strRentId"></param>
        public BLLAppCheck(string strRentId) {
            // Binds the data access to the given tenant's database account. Most methods still
            // read tenant and chain from LoginHelper; only the eight-argument check overload takes
            // them as arguments.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLAppCheck() {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        /// <summary>
        /// 审核（ZenbeRex.OLR 业务中心SP）
        /// </summary>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="state">动作类型1、审核  0、取消审核，2、删除，3、作废（状态为已审核）4、作废单据（状态为新建、暂存）</param>
        /// <param name="logInfo">日志</param>
        /// <returns></returns>
        public string check(string billtypeid, int state, string docNo, string billid, string logInfo, string userId, string rentId, string chainId) {
            // Parameters here are named, so their list order does not tie them to the procedure.
            // aMessage is the only output, sized 200, and it carries the result text back. The
            // audit name is looked up through BLLUser for the given rentId before the procedure
            // runs, so each call makes that lookup first.
            List<OracleParameter> parmODes = new List<OracleParameter>()
            {
                new OracleParameter(){ParameterName="aMessage",OracleType= OracleType.VarChar ,Size=200,Direction=ParameterDirection.Output},
                new OracleParameter(){ParameterName="aRentid",OracleType= OracleType.Number,Value = _c.ToInt(rentId) },
                new OracleParameter(){ParameterName="aChainid",OracleType= OracleType.Number ,Value = _c.ToInt(chainId)},
                new OracleParameter(){ParameterName="aBilltypeid",OracleType=OracleType.VarChar,Value=billtypeid},
                new OracleParameter(){ParameterName="aState",OracleType=OracleType.Number,Value=state},
                new OracleParameter(){ParameterName="aAuditId",OracleType=OracleType.VarChar,Value=userId},
                new OracleParameter(){ParameterName="aBillCode",OracleType=OracleType.VarChar,Value=docNo},
                new OracleParameter(){ParameterName="aBillid",OracleType=OracleType.Number,Value=_c.ToInt(billid)},
                new OracleParameter(){ParameterName="aAuditname",OracleType=OracleType.VarChar,Value=new BLLUser(rentId).GetUserNameByUserId(_c.ToInt(userId))}
            };
            // The third argument names the output parameter whose value comes back as the result,
            // and logInfo is passed through as the call's log text.
            object result = _oracleDataAccess.ExecuteNonQuery("app_Check", logInfo, "aMessage", parmODes.ToArray());
            string returnResult = _c.ToString(result);
            // A bare "1" is widened to "1:审核成功". Any other text, such as a message from the
            // procedure, is returned unchanged, so a caller testing for success sees "1:审核成功"
            // rather than "1".
            if (_c.IfNull(returnResult) == "1")
            {
                returnResult = "1:审核成功";
            }

            return returnResult;
        }
        /// <summary>
        /// 审核（ZenbeRex.OLR 业务中心SP）
        /// </summary>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="state">动作类型1、审核  0、取消审核，2、删除，3、作废（状态为已审核）4、作废单据（状态为新建、暂存）</param>
        /// <param name="logInfo">日志</param>
        /// <returns></returns>
        public string check(string billtypeid, int state, string docNo, string billid, string logInfo) {
            // Fills user, tenant and chain from the session via LoginHelper. The eight-argument
            // overload is for callers that supply these values themselves.
            return check(billtypeid, state, docNo, billid, logInfo, LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId);
        }
        //This used for Receivable Recount
        public string AR_recount(string customerid, string billId, string billType) {
            // The values carry no names, so their order alone ties each one to a procedure
            // parameter: null first, then tenant, chain, customer, bill id, bill type and a
            // trailing 0.
            object[] parmValues = new object[]
			{
				null,
				LoginHelper.RentID,				
				LoginHelper.ChainId,
				customerid,
				billId,
				billType,
				0
			};

            // Builds the log text from the session user id, the user name looked up through
            // BLLUser and the inputs, e.g. "... customerid=12 BillID=345 BillType=101".
            string memo = "应收账款重算： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " customerid=" + customerid + " BillID=" + billId + " BillType=" + billType;
            // The value read back under aMessage is turned to text and returned as is.
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_billbalance_recount", memo, "aMessage", parmValues);
            string recountResult = returnResult.ToString();

            return recountResult;
        }
        public string CheckReceivable(string strBillCode, string strBillId, string strCode, string strId) {

            // Ten positional values: null, tenant, chain, an empty string, the fixed action 1, the
            // session user id, then bill code, bill id, strCode and strId. Unlike the recount
            // calls, it passes an empty log text.
            object[] parmValues = new object[]
			{
				null,
				LoginHelper.RentID,
				LoginHelper.ChainId,
				"",
				1,
				LoginHelper.UserId,
				strBillCode,
				strBillId,
				strCode,
				strId
			};

            object paraOut = _oracleDataAccess.ExecuteNonQuery("Up_check_Receivable", "", "aMessage", parmValues);
            string returnResult = paraOut.ToString();

            return returnResult;
        }

        public string CheckAccfullbillRecount(int recountid) {
            // Only four values: null, tenant, chain and the recount id. The log text is empty and
            // the result is read from aMessage.
            object[] parmValues = new object[]
			{
				null,
				LoginHelper.RentID,				
				LoginHelper.ChainId,
                recountid
			};

            object paraOut = _oracleDataAccess.ExecuteNonQuery("up_accfullbill_recount", "", "aMessage", parmValues);
            string returnResult = paraOut.ToString();

            return returnResult;
        }

        //This used for Payable Account Recount
        public string AP_recount(string customerid, string billId, string billType) {
            // Same value layout as AR_recount (null, tenant, chain, customer, bill id, bill type,
            // 0) but sent to up_paybillbalance_recount, with the memo built the same way.
            object[] parmValues = new object[]
			{
				null,
				LoginHelper.RentID,				
				LoginHelper.ChainId,
				customerid,
				billId,
				billType,
				0
			};
            string memo = "应收账款重算： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " customerid=" + customerid + " BillID=" + billId + " BillType=" + billType;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_paybillbalance_recount", memo, "aMessage", parmValues);
            string recountResult = returnResult.ToString();

            return recountResult;
        }
        /// <summary>
        /// 取配送单ID
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="pid"></param>
        /// <param name="billtypeid"></param>
        /// <returns></returns>
        public string setDRPID(string mid, string pid, string billtypeid) {
            // Six positional values: null, tenant, chain, mid, pid and billtypeid. The set...
            // methods that call up_sale_ procedures read their result from rMessage rather than
            // aMessage, so the output name must stay paired with its procedure.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					pid,
					billtypeid
				};
            string memo = "获取配送单ID： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " pid=" + pid + " billtypeid=" + billtypeid;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_sale_setDRPID", memo, "rMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        public string setSQDRPID(string mid, string pid, string billtypeid) {
            // Same values and memo as setDRPID, sent to up_sale_setSQDRPID.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					pid,
					billtypeid
				};
            string memo = "获取配送单ID： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " pid=" + pid + " billtypeid=" + billtypeid;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_sale_setSQDRPID", memo, "rMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        public string setSQGradeID(string mid, string pid, string billtypeid, string remark) {
            // Here remark comes before billtypeid in the array, the reverse of the method's
            // parameter list. Because values are matched by position, swapping the two would send
            // each one to the other's procedure parameter.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					pid,
					remark,
                    billtypeid
				};
            string memo = "获取配送单ID： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " pid=" + pid + " billtypeid=" + billtypeid;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_sale_setSQGradeID", memo, "rMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        /// <summary>
        /// 插入版本表
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="pid"></param>
        /// <param name="billtypeid"></param>
        /// <returns></returns>
        public string setGradeID(string mid, string pid, string billtypeid, string remark) {
            // Same layout as setSQGradeID, with remark ahead of billtypeid, sent to
            // up_sale_setGradeID with rMessage as the output.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					pid,
					remark,
                    billtypeid
				};
            string memo = "获取配送单ID： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " pid=" + pid + " billtypeid=" + billtypeid;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_sale_setGradeID", memo, "rMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;

        }

        /// <summary>
        /// 改变支付方式
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="paymentid">支付方式ID</param>
        /// <param name="bt">销售单：101，退货：103</param>
        /// <returns></returns>
        public string setSalPayment(string mid, string paymentid, string drpid, string bt) {
            // Order is null, tenant, chain, mid, paymentid, drpid, bt, and then the session user
            // id last. drpid is the third method argument but sits in the sixth slot, between
            // paymentid and bt.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					paymentid,
                    drpid,
                    bt,
                    LoginHelper.UserId
				};
            string memo = "更改销售单或退货单的支付方式： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " paymentid=" + paymentid + " bt=" + bt;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_salPayment_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }


        /// <summary>
        /// 修改客户
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="newCustomerId">客户Id</param>
        /// <param name="bt">销售单：101，退货：103</param>
        /// <returns></returns>
        public string setSalCustomerId(string mid, string newCustomerId, string bt) {
            // Seven values ending with bt and the session user id. Unlike setSalPayment, no
            // distribution id is sent.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					newCustomerId,
                    bt,
                    LoginHelper.UserId
				};
            string memo = "更改销售单或退货单的客户： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " NewCustomerID=" + newCustomerId + " bt=" + bt;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_salCustomer_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        /// <summary>
        /// 修改供应商
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="newSupplyId">供应商Id</param>
        /// <param name="bt">单据类型</param>
        /// <returns></returns>
        public string setPurSupplyId(string mid, string newSupplyId, string bt) {
            // Same seven-value layout as setSalCustomerId, with the supplier id in the fifth slot,
            // sent to up_PurSupply_change.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					newSupplyId,
                    bt,
                    LoginHelper.UserId
				};
            string memo = "更改采购订单供应商： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " NewSupplyID=" + newSupplyId + " bt=" + bt;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_PurSupply_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        /// <summary>
        /// 修改税率类型
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="taxtype">税率类型</param>
        /// <returns></returns>
        public string setPurTaxtype(string mid, string taxtype) {
            // Only five values: no bill type or user id is passed, and the memo carries just the
            // user and mid.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					taxtype
				};
            string memo = "更改销售单或退货单的客户： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_purtaxtype_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }

        /// <summary>
        /// 修改支付方式
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="paymentid">支付方式Id</param>
        /// <param name="bt">销售单：101，退货：103</param>
        /// <returns></returns>
        public string setPurPayment(string mid, string paymentid, string bt) {
            // Same seven-value layout as setSalCustomerId, with the payment id in the fifth slot,
            // sent to up_purPayment_change.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					paymentid,
                    bt,
                    LoginHelper.UserId
				};
            string memo = "更改采购单或采购退货单的支付方式： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " paymentid=" + paymentid + " bt=" + bt;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_purPayment_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }
        /// <summary>
        /// 修改运输方式
        /// </summary>
        /// <param name="mid">表头Id</param>
        /// <param name="newDiliverId">运输方式Id</param>
        /// <param name="bt">销售单：101，退货：103</param>
        /// <param name="strDrpId">配送单Id</param>
        /// <returns></returns>
        public string setSalDiliverId(string mid, string newDiliverId, string bt, string strDrpId) {
            // Eight values: null, tenant, chain, mid, the new delivery id, strDrpId, bt and the
            // session user id. strDrpId is the fourth argument but goes in the sixth slot.
            object[] parmValues = new object[]
				{
					null,
					LoginHelper.RentID,
					LoginHelper.ChainId,	
					mid,
					newDiliverId,
                    strDrpId,
                    bt,
                    LoginHelper.UserId
				};
            string memo = "更改销售单或退货单的运输方式： UserId=" + LoginHelper.UserId + " UserName=" + (new BLLUser()).GetUserName() + " mid=" + mid + " NewDiliverID=" + newDiliverId + " bt=" + bt;
            object returnResult = this._oracleDataAccess.ExecuteNonQuery("up_salDELIVER_change", memo, "aMessage", parmValues);
            string insertResult = returnResult.ToString();
            return insertResult;
        }
        /// <summary>
        /// 根据租户编码获取扩展列
        /// </summary>
        /// <param name="ftype">订单类型</param>
        /// <param name="rentId">租户编码</param>
        /// <returns></returns>
        public DataTable getExpandSetting(int ftype, string rentId) {

            int recordcount = 0;
            IPageDataHandle pagedata = (new DataHandleHelper());
            // The key holds only the tenant, e.g. rentId "25" gives EXPANDSETTING + "_25", so
            // ftype plays no part here. The cached table carries every ftype row for the tenant,
            // and the callers pick theirs with Select.
            string cacheKey = ComCacheEntity.EXPANDSETTING + "_" + _c.ToInt(rentId);
            // On a cache miss it reads page 1 of the EXPANDSETTING source filtered by rentid,
            // stores that table under the EXPANDSETTINGTAG tag and returns it, and the record
            // count is discarded. Later calls for the same tenant get the cached table.
            if (CacheHelper.IsValueNull(cacheKey))
            {
                DataTable dtsource = pagedata.GetDataObject(ComCacheEntity.EXPANDSETTING, ref recordcount, 1, " and rentid=" + _c.ToInt(rentId), "", "", "查询客户信息");
                CacheHelper.AddCache(dtsource, ComCacheEntity.EXPANDSETTINGTAG, cacheKey);
                return dtsource;
            }
            else { return CacheHelper.GetDataTable(cacheKey); }
        }
        /// <summary>
        /// 适用于已有GridView中的Header
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="ftype"></param>
        /// <param name="rentId"></param>
        public void initHeaderText(GridView gv, int ftype, string rentId) {
            DataTable dtsource = getExpandSetting(ftype, rentId);
            // A null table or no row for this ftype leaves the grid as it was; only the first
            // matching row is used.
            if (dtsource == null) return;
            DataRow[] dr = dtsource.Select("ftype=" + ftype);
            if (dr.Length == 0) { return; }
            // num counts placeholder columns and advances only on a match, so P1, P2, ... must
            // appear in that order among the grid columns, and a P3 met before P2 is skipped.
            // Example: with columns Name, P1, P2 and a row holding P1 = "颜色" and P2 empty, P1 is
            // shown with the header 颜色 and P2 is hidden.
            int num = 1;
            foreach (DataControlField dc in gv.Columns)
            {
                if (dc.HeaderText == "P" + num)
                {
                    if (dr[0]["P" + num].ToString() != "")
                    {
                        dc.HeaderText = dr[0]["P" + num].ToString();
                        dc.Visible = true;
                    }
                    else
                    {
                        dc.Visible = false;
                    }
                    num++;
                }

            }
        }
        /// <summary>
        /// 根据页面Page 来初始化页面的信息
        /// </summary>
        /// <param name="p"></param>
        /// <param name="rentId"></param>
        public void initInfoEdit(System.Web.UI.Page p, int ftype, string rentId) {
            DataTable dtsource = getExpandSetting(ftype, rentId);
            DataRow[] dr = dtsource.Select("ftype=" + ftype);
            if (dr.Length == 0) return;
            // Walks the settings table's own columns. Each column named P1, P2, ... in sequence
            // drives the page controls lblP{n} and txtP{n}, which must exist with those ids and
            // types for the casts to hold.
            int num = 1;
            foreach (DataColumn dc in dtsource.Columns)
            {
                if (dc.ColumnName == "P" + num)
                {
                    // A non-empty setting becomes the label text followed by a full-width colon
                    // and shows the text box; an empty one clears the label and hides the text
                    // box.
                    if (dr[0][dc.ColumnName].ToString() != "")
                    {
                        ((Label)p.FindControl("lblP" + num)).Text = dr[0][dc.ColumnName] + "：";
                        ((TextBox)p.FindControl("txtP" + num)).Visible = true;

                    }
                    else
                    {
                        ((Label)p.FindControl("lblP" + num)).Text = "";
                        ((TextBox)p.FindControl("txtP" + num)).Visible = false;
                    }
                    num++;
                }
            }

        }
        /// <summary>
        /// 初始化高级查询
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ftype"></param>
        /// <param name="rentId"></param>
        public void initWhereCondi(System.Web.UI.Page p, int ftype, string rentId) {
            DataTable dtsource = getExpandSetting(ftype, rentId);
            DataRow[] dr = dtsource.Select("ftype=" + ftype);
            if (dr.Length == 0) return;
            // Same walk as initInfoEdit, but it toggles a whole query row trP{n}. lblP{n} is
            // filled only when the setting is non-empty; an empty setting hides the row and leaves
            // the label as it was.
            int num = 1;
            foreach (DataColumn dc in dtsource.Columns)
            {
                if (dc.ColumnName == "P" + num)
                {
                    if (dr[0][dc.ColumnName].ToString() != "")
                    {
                        p.FindControl("trP" + num).Visible = true;
                        ((Label)p.FindControl("lblP" + num)).Text = dr[0][dc.ColumnName] + "：";
                    }
                    else
                    {
                        p.FindControl("trP" + num).Visible = false;
                    }
                    num++;
                }
            }

        }
    }
}
