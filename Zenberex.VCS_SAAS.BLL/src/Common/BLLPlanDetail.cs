/*
 * Wraps Oracle stored procedures for delivery-plan customer lines and their detail rows: insert,
 * delete, update, settlement and posting, plus paged list queries through DataHandleHelper. Each
 * procedure call builds a positional object array filled from index 1 upward and hands it to the
 * shared OracleDataAccess instance. Where the procedure needs them, RentID and ChainId are taken
 * from LoginHelper. Insert and some update methods accept a DbTransaction so several writes can
 * join one caller-owned transaction. Calls that pass an output name such as "rMessage" return the
 * procedure's result as text. The bool delete and update methods treat "1" as success and throw an
 * Exception carrying any other text, while their "1"-suffixed twins return that text instead.
 */
using System;
using System.Data;
using System.Data.Common;

using System.Web;

using XFrame;
using XFrame.Util;

using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Holds no state besides its data-access instance, so each method call stands alone.
    /// </summary>
    public class BLLPlanDetail
    {
        /// <summary>
        /// Shared by every method of this object; transaction overloads pass the caller's
        /// DbTransaction through it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 配送单明细

        /// <summary>
        /// Inserts one customer line of a plan, with RENTID, CHAINID, MID, CUSTOMERID and CARORDER
        /// in positions 1 to 5 and index 0 left unassigned. With a transaction the call joins it;
        /// without one it runs alone with an empty log text. Either way the result text is returned
        /// for the caller to check.
        /// </summary>
        public string AddPlanDetailInFo(DRP_PALNDETAILEntity objPlanDetail, DbTransaction dbTransaction)
        {
            object[] objParams = new object[6];
            objParams[1] = objPlanDetail.RENTID;
            objParams[2] = objPlanDetail.CHAINID;
            objParams[3] = objPlanDetail.MID;
            objParams[4] = objPlanDetail.CUSTOMERID;
            objParams[5] = objPlanDetail.CARORDER;
            string strResult = "";
            if (dbTransaction != null)
            {
                strResult = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PlanDetail_Insert", "rMessage", objParams).ToString();
            }
            else
            {
                strResult = oracleDataAccess.ExecuteNonQuery("up_PlanDetail_Insert", "", "rMessage", objParams).ToString();
            }
            return strResult;
        }

        /// <summary>
        /// 配送单客户清单->配送单客户清单
        /// </summary>
        /// <param name="intFlag"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intMid"></param>
        /// <param name="intCustomerid"></param>
        /// <returns></returns>
        public DataTable GetPlanDetailInFo(int intFlag, string strOperateLog, int intMid, int intCustomerid)
        {
            // RentID and ChainId come from the current login rather than from the arguments;
            // intFlag is passed last, in position 5.
            object[] objParams = new object[6];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = intMid;
            objParams[4] = intCustomerid;
            objParams[5] = intFlag;

            // Only the first table of the returned DataSet is handed back.
            return oracleDataAccess.ExecuteDataSet("up_PlanDetail_GetInFo", strOperateLog, objParams).Tables[0];
        }

        /// <summary>
        /// 配送单客户清单->删除配送单客户清单
        /// </summary>
        /// <param name="intDID"></param>
        /// <param name="intMid"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public bool DeletePlanDetailInFo(int intDID, int intMid, int intCustomerID)
        {
            // Same three ids and positions as DeletePlanDetailInFo1; the two methods differ only
            // in how they report the outcome.
            object[] objParams = new object[4];
            objParams[1] = intDID;
            objParams[2] = intMid;
            objParams[3] = intCustomerID;

            string result = oracleDataAccess.ExecuteNonQuery(1, "up_PlanDetail_Delete", "rmessage", objParams).ToString();
            // Only the text "1" counts as success; any other result becomes the message of a plain
            // Exception, so callers must catch it to show the reason.
            if (result == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(result);
            }
        }

        /// <summary>
        /// 配送单客户清单->删除配送单客户清单
        /// </summary>
        /// <param name="intDID"></param>
        /// <param name="intMid"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public string DeletePlanDetailInFo1(int intDID, int intMid, int intCustomerID)
        {
            object[] objParams = new object[4];
            objParams[1] = intDID;
            objParams[2] = intMid;
            objParams[3] = intCustomerID;

            // Returns the procedure's result text instead of throwing, e.g. "1" on success; the
            // caller must test it.
            return oracleDataAccess.ExecuteNonQuery(1, "up_PlanDetail_Delete", "rmessage", objParams).ToString();
        }

        /// <summary>
        /// 配送单客户明细->添加配送单客户单
        /// </summary>
        /// <param name="objPlanDetailD"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddPlanDetailDInFo(DRP_PLANDETAILDEntity objPlanDetailD, DbTransaction dbTransaction)
        {
            // Positions 1 to 9 carry the bill and amount fields and positions 12 to 14 the
            // reference bill fields. Positions 10 and 11 are not assigned here and stay null.
            object[] objParams = new object[15];
            objParams[1] = objPlanDetailD.RENTID;
            objParams[2] = objPlanDetailD.CHAINID;
            objParams[3] = objPlanDetailD.BILLTYPEID;
            objParams[4] = objPlanDetailD.BILLID;
            objParams[5] = objPlanDetailD.BILLCODE;
            objParams[6] = objPlanDetailD.RECAMT;
            objParams[7] = objPlanDetailD.MID;
            objParams[8] = objPlanDetailD.REMARKS;
            objParams[9] = objPlanDetailD.CUSTOMERID;
            objParams[12] = objPlanDetailD.REFBILLID;
            objParams[13] = objPlanDetailD.REFBILLCODE;
            objParams[14] = objPlanDetailD.REFBILLTYPEID;

            string strResult = "";
            if (dbTransaction != null)
            {
                strResult = oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PlanDetailD_Insert", "rMessage", objParams).ToString();
            }
            else
            {
                strResult = oracleDataAccess.ExecuteNonQuery("up_PlanDetailD_Insert", "", "rMessage", objParams).ToString();
            }
            return strResult;
        }

        //查询允许结算的应收款单信息信息显示
        public DataTable GetAccReceivableInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strView, int intPageCount)
        {
            int RecordCount = 0;

            IPageDataHandle pagedatahandle = new DataHandleHelper();

            DataTable result = new DataTable();

            // The helper fills RecordCount through its ref argument; the fixed description text
            // and intPageCount are passed through unchanged.
            result = pagedatahandle.GetDataObject(strView, ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询允许结算的应收款单信息信息", intPageCount);

            // PageCount receives the record count as text, e.g. 57 matching rows gives "57".
            PageCount = RecordCount.ToString();
            return result;
        }

        //按客户汇总和按配送点汇总调用
        public DataSet GetPlanCustomerInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum, string strAggregate, string strGroupBy)
        {
            int RecordCount = 0;

            IPageDataHandle pagedatahandle = new DataHandleHelper();

            DataSet result = new DataSet();



            // This GetDataObject overload also takes aggregate and group-by expressions and
            // returns a whole DataSet. The caller's strAggregate and strGroupBy decide how rows
            // are combined.
            result = pagedatahandle.GetDataObject(ref RecordCount, strTableName, PageIndex, intDisplayNum, strWhereCondition, SortField, SortDirectory, strAggregate, strGroupBy);

            PageCount = RecordCount.ToString();

            return result;
        }

        /// <summary>
        /// Follows the same paging pattern as GetAccReceivableInFo, but passes an empty description
        /// text and takes the table name from the caller.
        /// </summary>
        public DataTable GetCustomerAccReceivableInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum)
        {
            int RecordCount = 0;

            IPageDataHandle pagedatahandle = new DataHandleHelper();

            DataTable result = new DataTable();

            result = pagedatahandle.GetDataObject(strTableName, ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", intDisplayNum);

            PageCount = RecordCount.ToString();
            return result;
        }

        //按客户汇总调用
        public DataSet GetCustomerAccReceivableForInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum, string strAggregate, string strGroupBy)
        {
            int RecordCount = 0;

            IPageDataHandle pagedatahandle = new DataHandleHelper();

            DataSet result = new DataSet();

            // Makes the same helper call as GetPlanCustomerInFo; only the table, aggregate and
            // group-by text supplied by the caller differ.
            result = pagedatahandle.GetDataObject(ref RecordCount, strTableName, PageIndex, intDisplayNum, strWhereCondition, SortField, SortDirectory, strAggregate, strGroupBy);

            PageCount = RecordCount.ToString();
            return result;
        }

        /// <summary>
        /// 配送单客户清单->配送单收银和结算
        /// </summary>
        /// <param name="intDID"></param>
        /// <param name="intMid"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public bool DeletePlanDetailDInFo(int intDID, int intMid, int intCustomerID)
        {
            object[] objParams = new object[4];
            objParams[1] = intDID;
            objParams[2] = intMid;
            objParams[3] = intCustomerID;

            string result = oracleDataAccess.ExecuteNonQuery(1, "up_PlanDetailD_Delete", "rmessage", objParams).ToString();
            // As with the customer-line delete, anything other than "1" is thrown as an Exception
            // message.
            if (result == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(result);
            }
        }

        /// <summary>
        /// 配送单客户清单->配送单收银和结算
        /// </summary>
        /// <param name="intDID"></param>
        /// <param name="intMid"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public string DeletePlanDetailDInFo1(int intDID, int intMid, int intCustomerID)
        {
            object[] objParams = new object[4];
            objParams[1] = intDID;
            objParams[2] = intMid;
            objParams[3] = intCustomerID;

            string result = oracleDataAccess.ExecuteNonQuery(1, "up_PlanDetailD_Delete", "rmessage", objParams).ToString();
            // Non-throwing variant: the caller receives the raw result text and must check for "1"
            // itself.
            return result;
        }

        /// <summary>
        /// Returns the int from ExecuteNonQuery directly; this overload gets neither a
        /// result-message name nor log text.
        /// </summary>
        public int EditPlanDetailInFo(int intdid, int intMid, int intCarorder)
        {
            object[] objParams = new object[4];
            objParams[1] = intdid;
            objParams[2] = intMid;
            objParams[3] = intCarorder;

            return oracleDataAccess.ExecuteNonQuery("up_PlanDetailInFo_Update", objParams);
        }
        
        /// <summary>
        /// Runs outside any transaction with an empty log text; decArrears goes to position 3 as a
        /// decimal.
        /// </summary>
        public string EditPlanDetailByArrears(int intMid, int intCustomerID, decimal decArrears)
        {
            object[] objParams = new object[4];
            objParams[1] = intMid;
            objParams[2] = intCustomerID;
            objParams[3] = decArrears;
            
            string strResult = oracleDataAccess.ExecuteNonQuery("up_PlanDetail_UpdateByArrears", "", "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// 配送单客户明细 更新配送单金额
        /// </summary>
        /// <param name="intMid"></param>
        /// <param name="intdetailid"></param>
        /// <param name="customerId"></param>
        /// <param name="strArDocno"></param>
        /// <returns></returns>
        public string EditPlanDetailDByArDocno(int intMid, int intdetailid, int customerId, string strArDocno)
        {
            object[] objParams = new object[5];
            objParams[1] = intMid;
            objParams[2] = intdetailid;
            objParams[3] = customerId;
            objParams[4] = strArDocno;

            // Sends plan id, detail id, customer id and strArDocno in positions 1 to 4 and returns
            // the result text; no transaction is involved.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_PlanDetaild_UpdateByArDocno", "", "rMessage", objParams).ToString();

            return strResult;
        }

        /// <summary>
        /// The array order differs from the argument order: login RentID and ChainId, then intdid,
        /// the amount, then intMid and intCustomerid. intRecAmt is a decimal.
        /// </summary>
        public string UpdataPlanDetailDByRecAmt(int intdid, int intMid, int intCustomerid, decimal intRecAmt)
        {
            object[] objParams = new object[7];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = intdid;
            objParams[4] = intRecAmt;
            objParams[5] = intMid;
            objParams[6] = intCustomerid;
            return oracleDataAccess.ExecuteNonQuery("up_PlanDetailD_UpdateByRecAmt", objParams).ToString();
        }

        /// <summary>
        /// Both EditPlanDetailDInFo overloads call the same procedure. This one sends nine values
        /// in positions 1 to 9 and returns the int result. The next adds decArrears at position 10
        /// and returns text.
        /// </summary>
        public int EditPlanDetailDInFo(DRP_PLANDETAILDEntity objPlanDetailD, int intPAYMENTID, int intACCOUNTID, DbTransaction dbTransaction)
        {
            object[] objParams = new object[10];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = objPlanDetailD.ID;
            objParams[4] = objPlanDetailD.REALAMT;
            objParams[5] = objPlanDetailD.REBATEAMT;
            objParams[6] = intPAYMENTID;
            objParams[7] = intACCOUNTID;
            objParams[8] = objPlanDetailD.MID;
            objParams[9] = objPlanDetailD.CUSTOMERID;

            // The transaction comes from the caller and is not committed or rolled back here.
            return oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PlanDetailDInFo_Update", objParams);
        }

        public string EditPlanDetailDInFo(DRP_PLANDETAILDEntity objPlanDetailD, int intPAYMENTID, int intACCOUNTID, decimal decArrears, DbTransaction dbTransaction)
        {
            object[] objParams = new object[11];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = objPlanDetailD.ID;
            objParams[4] = objPlanDetailD.REALAMT;
            objParams[5] = objPlanDetailD.REBATEAMT;
            objParams[6] = intPAYMENTID;
            objParams[7] = intACCOUNTID;
            objParams[8] = objPlanDetailD.MID;
            objParams[9] = objPlanDetailD.CUSTOMERID;
            objParams[10] = decArrears;

            // Same call as the int overload, with the extra arrears value; the int result is
            // converted to text.
            string strResult = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_PlanDetailDInFo_Update", objParams).ToString();

            return strResult;
        }

        /// <summary>
        /// 配送单客户清单->配送单客户收银和结算
        /// </summary>
        /// <param name="intMid"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public bool EditPlanDetailDInFoByAmt(int intMid, int intCustomerID)
        {
            object[] objParams = new object[5];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = intMid;
            objParams[4] = intCustomerID;

            // Only the plan and customer ids are sent, with RentID and ChainId from the login; a
            // result other than "1" is thrown.
            string result = oracleDataAccess.ExecuteNonQuery(1, "up_PlanDetailDInFo_ByAmtUpdate", "rmessage", objParams).ToString();
            if (result == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(result);
            }
        }


        /// <summary>
        /// 配送单客户明细 过账处理
        /// </summary>
        /// <param name="intBillid">配送单ID</param>
        /// <param name="intCustomerId">客户ID</param>
        public string CheckPlanDetail(int intBillid, int intCustomerId)
        {
            // Here RentID, ChainId and UserId are placed in the array as LoginHelper gives them,
            // without the _c.ToInt wrapper used elsewhere in this class.
            object[] objParams = new object[7];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = intBillid;
            objParams[4] = intCustomerId;
            objParams[5] = LoginHelper.UserId;
            // A new BLLUser is created for the parameter and another for the log text, so
            // GetUserName runs twice per call.
            objParams[6] = new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName();

            //日志
            string strOperLog = "配送单客户明细 过账处理： UserId=" + LoginHelper.UserId +
                                " UserName=" + new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName() +
                                " BillId=" + intBillid + " CustomerId=" + intCustomerId;

            // The output name here is "aMessage" rather than "rMessage"; the log line records user
            // id, user name, bill id and customer id.
            string strResult = oracleDataAccess.ExecuteNonQuery("app_check_planDetail", strOperLog, "aMessage", objParams).ToString();
            return strResult;
        }


        /// <summary>
        /// 配送单 收银处理
        /// </summary>
        /// <param name="strCustomer"></param>
        /// <param name="strMid"></param>
        /// <param name="strPAYMENTID"></param>
        /// <param name="strACCOUNTID"></param>
        /// <param name="decDiscountAmt"></param>
        /// <returns></returns>
        public string SettlePlan(string strCustomer, string strMid, string strPAYMENTID, string strACCOUNTID, decimal decDiscountAmt)
        {
            // Plan, customer, payment and account ids are taken as strings and passed unchanged;
            // decDiscountAmt is the only typed value.
            object[] objParams = new object[8];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = strMid;
            objParams[4] = strCustomer;
            objParams[5] = strPAYMENTID;
            objParams[6] = strACCOUNTID;
            objParams[7] = decDiscountAmt;

            //日志
            string strOperLog = "配送单客户明细 收银处理： UserId=" + LoginHelper.UserId +
                                " UserName=" + new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName() +
                                " BillId=" + strMid + " CustomerId=" + strCustomer;
            // The log text names strMid as BillId and strCustomer as CustomerId before the call
            // runs.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Plan_Settle", strOperLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// Passes thirteen values in positions 1 to 13, with RentID and ChainId from the login. The
        /// amounts travel as decimals and the remaining texts as strings.
        /// </summary>
        public string CheckPlanDetailCach(int intPAYMENTID, int intACCOUNTID, string amid, string acustomerid, decimal axjhk, decimal axjqk, decimal aysje, decimal athje, string ahkqt, string aqkqt, string qkrecssamt)
        {
            object[] objParams = new object[14];
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = intPAYMENTID;
            objParams[4] = intACCOUNTID;
            objParams[5] = amid;
            objParams[6] = acustomerid;
            objParams[7] = axjhk;
            objParams[8] = axjqk;
            objParams[9] = aysje;
            objParams[10] = athje;
            objParams[11] = ahkqt;
            objParams[12] = aqkqt;
            objParams[13] = qkrecssamt;

            // The log text joins the user id, plan id and customer id with dashes after a fixed
            // prefix, e.g. user 7, plan "15", customer "3" gives the prefix followed by "7-15-3".
            string strResult = oracleDataAccess.ExecuteNonQuery("drp_plandetailcash_cash", "收银操作" + LoginHelper.UserId + "-" + amid + "-" + acustomerid, "aMessage", objParams).ToString();
            return strResult;
        }

        #endregion
    }
}
