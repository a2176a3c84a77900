/*
 * Calls the voucher stored procedures of an Oracle database on behalf of the logged-in tenant and
 * chain. Each method fills an object array with LoginHelper's RentID, ChainId and often UserId
 * plus its own values, leaves index 0 empty, and hands the array to OracleDataAccess. Writing
 * calls name an rMessage output and return ExecuteNonQuery's result as text. SaveVoucher and
 * EditVoucher instead open one transaction with BeginTrans, push the header, bill-history and
 * detail rows through it, and read a leading "0" in any message as failure that rolls everything
 * back. FindVoucher rebuilds a Voucher from the header query GetVoucherInFo and the detail query
 * GetVoucherDetails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using XFrame.Core;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    /// <summary>
    /// 凭证信息
    /// </summary>
    public class BLLVoucher
    {
         /// <summary>
         /// Each instance holds one data-access object, and BeginTrans takes its connections from
         /// it, so the transactional writes and their transaction share this object.
         /// </summary>
         private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 查询

        /// <summary>
        /// 根据条件查询凭证信息
        /// </summary>
        /// <param name="voucherid">凭证id</param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetVoucherInFo(int voucherid, int intFlag)
        {
            // Index 0 stays null, and slots 1 to 4 carry the voucher id, tenant, chain and mode
            // flag. BindsDropDownList passes id 0 with flag 2, and FindVoucher passes flag 3 for a
            // main login and 1 otherwise.
            object[] objParam = new object[5];
            objParam[1] = voucherid;
            objParam[2] = _c.ToInt(LoginHelper.RentID);
            objParam[3] = _c.ToInt(LoginHelper.ChainId);
            objParam[4] = intFlag;
            // Only the first table of the result set is handed back.
            return _oracleDataAccess.ExecuteDataSet("up_Voucher_GetInFo", "", objParam).Tables[0];
        }

        #endregion

        #region 新增、编辑、删除

        /// <summary>
        /// 新增凭证
        /// </summary>
        /// <param name="objVoucher">凭证实体</param>
        /// <returns></returns>
        public String AddVoucher(CW_VOUCHEREntity objVoucher)
        {
            // The creator in slot 7 is the logged-in user, not a field of the entity, while code,
            // word, date, accessory, remark and period come from the entity.
            object[] objParam = new object[10];
            objParam[1] = _c.ToInt(LoginHelper.RentID);
            objParam[2] = _c.ToInt(LoginHelper.ChainId);
            objParam[3] = objVoucher.CODE;
            objParam[4] = objVoucher.WORD;
            objParam[5] = objVoucher.DATES;
            objParam[6] = objVoucher.ACCESSORY;
            objParam[7] = _c.ToInt(LoginHelper.UserId);
            objParam[8] = objVoucher.REMARK;
            objParam[9] = objVoucher.PERIOD;
            return _oracleDataAccess.ExecuteNonQuery("up_CWVoucher_Insert", "", "rMessage", objParam).ToString();
        }

        /// <summary>
        /// 编辑凭证
        /// </summary>
        /// <param name="objVoucher">凭证实体</param>
        /// <returns></returns>
        public String EditVoucher(CW_VOUCHEREntity objVoucher)
        {
            // Uses the same slot layout as AddVoucher, with the entity's ID added in slot 10 to
            // pick the row to change.
            object[] objParam = new object[11];
            objParam[1] = _c.ToInt(LoginHelper.RentID);
            objParam[2] = _c.ToInt(LoginHelper.ChainId);
            objParam[3] = objVoucher.CODE;
            objParam[4] = objVoucher.WORD;
            objParam[5] = objVoucher.DATES;
            objParam[6] = objVoucher.ACCESSORY;
            objParam[7] = _c.ToInt(LoginHelper.UserId);
            objParam[8] = objVoucher.REMARK;
            objParam[9] = objVoucher.PERIOD;
            objParam[10] = objVoucher.ID;
            return _oracleDataAccess.ExecuteNonQuery("up_CWVoucher_Edit", "", "rMessage", objParam).ToString();
        }

        /// <summary>
        /// 删除凭证
        /// </summary>
        /// <param name="strVoucherid">凭证id</param>
        /// <returns></returns>
        public String DeleteVoucher(string strVoucherid)
        {
            // The id arrives as text and is turned into an int by _c.ToInt before it goes to the
            // procedure.
            object[] objParam = new object[4];
            objParam[1] = _c.ToInt(strVoucherid);
            objParam[2] = _c.ToInt(LoginHelper.RentID);
            objParam[3] = _c.ToInt(LoginHelper.ChainId);
            return _oracleDataAccess.ExecuteNonQuery("up_CWVoucher_Delete", "", "rMessage", objParam).ToString();
        }

        #endregion

        #region 分页获取凭证主表

        /// <summary>
        /// 分页获取凭证主表信息
        /// </summary>
        public DataTable GetVoucherInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // DataHandleHelper reads the view v_getvoucherinfo with the caller's where-clause and
            // sort, and the page count it writes into iPageCount is handed back as text through
            // the ref parameter.
            int iPageCount = 0;
            IPageDataHandle objDataProc = new DataHandleHelper();
            DataTable dt = objDataProc.GetDataObject("v_getvoucherinfo", ref iPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询凭证主表信息");
            pageCount = iPageCount.ToString();
            return dt;
        }

        #endregion

        #region 获取会计期间，并绑定到下拉框
        /// <summary>
        /// 绑定到下拉框
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            // The rows bound here must carry a NAME column for the shown text and an id column for
            // the value.
            DataTable dt = GetVoucherInFo(0, 2);
            ddl.DataSource = dt;
            ddl.DataTextField = "NAME";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        #endregion

        #region 凭证重排
        /// <summary>
        /// 凭证重排
        /// </summary>
        public string ResortVoucher(int intPeriod)
        {
            // The period is the only caller value, and tenant and chain come from the login.
            object[] objParam = new object[4];
            objParam[1] = intPeriod;
            objParam[2] = _c.ToInt(LoginHelper.RentID);
            objParam[3] = _c.ToInt(LoginHelper.ChainId);
            return _oracleDataAccess.ExecuteNonQuery("up_voucher_Resort", "", "rMessage", objParam).ToString();
        }
        #endregion

        #region  获取发生额
        /// <summary>
        /// 获取发生额
        /// </summary>
        public DataTable GetAmt(int intFlag, string strBeginDate, string strEndDate)
        {
            // Both dates are passed as the caller's strings with no parsing here, so their format
            // is whatever up_VoucherAuto_GetAmt accepts.
            object[] objParam = new object[6];
            objParam[1] = intFlag;
            objParam[2] = _c.ToInt(LoginHelper.RentID);
            objParam[3] = _c.ToInt(LoginHelper.ChainId);
            objParam[4] = strBeginDate;
            objParam[5] = strEndDate;
            return _oracleDataAccess.ExecuteDataSet("up_VoucherAuto_GetAmt", "", objParam).Tables[0];
        }
        #endregion

        #region 自动凭证生成
        /// <summary>
        /// 自动凭证生成
        /// </summary>
        public string AutoInsertVoucher(int intFlag, string strBeginDate, string strEndDate, string strRemark, int intPeriod, string strWord, int intRentid, int intChainid, int intCreater)
        {
            // Tenant, chain and creator come from the arguments rather than LoginHelper, so this
            // method reads nothing from the login.
            object[] objParam = new object[10];
            objParam[1] = intRentid;
            objParam[2] = intChainid;
            objParam[3] = intFlag;
            objParam[4] = strBeginDate;
            objParam[5] = strEndDate;
            objParam[6] = strRemark;
            objParam[7] = intPeriod;
            objParam[8] = strWord;
            objParam[9] = intCreater;
            return _oracleDataAccess.ExecuteNonQuery("up_VoucherAuto_Insert", "", "rMessage", objParam).ToString();
        }
        #endregion

        #region 凭证余额重算
        /// <summary>
        /// 凭证余额重算
        /// </summary>
        /// <returns></returns>
        public string RecycleVoucher(int intPeriod)
        {
            // RentID and ChainId are passed as LoginHelper holds them, without the _c.ToInt
            // conversion the other methods apply.
            object[] objParam = new object[4];
            objParam[1] = intPeriod;
            objParam[2] = LoginHelper.RentID;
            objParam[3] = LoginHelper.ChainId;
            // The operation text carries the period, so period 3 gives 重算所有凭证科目余额 期间[3]. Several
            // other single calls pass an empty string here.
            return _oracleDataAccess.ExecuteNonQuery("up_Voucher_Recycle", string.Format("重算所有凭证科目余额 期间[{0}]", intPeriod), "rMessage", objParam).ToString();
        }
        #endregion

        #region 凭证上一张，下一张
        /// <summary>
        /// 凭证上一张，下一张
        /// </summary>
        /// <returns></returns>
        public DataTable GetNextVoucherId(int voucherid, int desc, int intFlag)
        {
            // The starting voucher id, desc and intFlag are passed through unchanged with tenant
            // and chain, and the first result table is returned.
            object[] objParam = new object[6];
            objParam[1] = voucherid;
            objParam[2] = desc;
            objParam[3] = _c.ToInt(LoginHelper.RentID);
            objParam[4] = _c.ToInt(LoginHelper.ChainId);
            objParam[5] = intFlag;
            return _oracleDataAccess.ExecuteDataSet("up_Voucher_GetNextId", "", objParam).Tables[0];
        }
        #endregion

        /// <summary>
        /// Writes a voucher header, its bill-history rows and its detail rows inside one
        /// transaction. Each later stage runs only while flag is still true, and the whole set is
        /// committed or rolled back together at the end.
        /// </summary>
        public string SaveVoucher(Voucher voucher)
        {
            // BeginTrans opens a fresh connection. This method owns that connection and closes it
            // after the commit or rollback.
            DbTransaction tran = BeginTrans();
            DbConnection conn = tran.Connection;
            var flag = true;
            string rtn;
            object[] objParam = new object[10];
            objParam[1] = _c.ToInt(LoginHelper.RentID);
            objParam[2] = _c.ToInt(LoginHelper.ChainId);
            objParam[3] = voucher.Code;
            objParam[4] = voucher.Word;
            // The date is sent as yyyy-MM-dd text, and the accessory slot gets an empty string
            // instead of a value from the voucher.
            objParam[5] = voucher.Dates.ToString("yyyy-MM-dd");
            objParam[6] = "";
            objParam[7] = _c.ToInt(LoginHelper.UserId);
            objParam[8] = voucher.Remark;
            objParam[9] = voucher.Period;
            string operation = string.Format("业务凭证生成[{0}]", voucher.Period);
            try
            {
                rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_CWVoucher_Insert", operation, "rMessage", objParam).ToString();
                // A message starting with 0 marks failure. The catch below builds the same "0:"
                // form from the exception text, so both cases stop the later stages.
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                rtn = "0:" + ex.Message;
                flag = false;
            }
            // A success message is split on ':'. For example, 1:57:0012 gives ID 57 and Code
            // "0012", which are stamped onto the voucher so the history and detail rows refer to
            // it.
            if (flag && rtn.StartsWith("1"))
            {
                var tempRtn = rtn.Split(':');
                voucher.ID = _c.ToInt(tempRtn[1]);
                voucher.Code = tempRtn[2];
            }
            // 插入凭证历史记录
            for (var i = 0; flag && i < voucher.RefBills.Count; i++)
            {
                // flag is part of the loop test, so the first failed history insert ends the loop.
                // With no RefBills this stage does nothing.
                var refBill = voucher.RefBills[i];
                refBill.VoucherSysId = voucher.ID;
                // The voucher code is stored on the bill as a number, so "0012" becomes 12.
                refBill.VoucherCode = _c.ToInt(voucher.Code);
                objParam = new object[19];
                objParam[1] = refBill.BillId;
                objParam[2] = refBill.BillType;
                objParam[3] = _c.ToInt(LoginHelper.RentID);
                objParam[4] = _c.ToInt(LoginHelper.ChainId);
                objParam[5] = _c.ToInt(LoginHelper.UserId);
                objParam[6] = refBill.VoucherCode;
                objParam[7] = refBill.TotalAmt;
                objParam[8] = refBill.BillName;
                objParam[9] = refBill.PayType;
                objParam[10] = refBill.Docno;
                objParam[11] = refBill.FAmt;
                objParam[12] = refBill.VoucherTypeId;
                objParam[13] = refBill.BillCode;
                // The history row uses the bill's own date, while the detail rows below use the
                // voucher's date.
                objParam[14] = refBill.Dates.ToString("yyyy-MM-dd");
                objParam[15] = refBill.CustomerId;
                objParam[16] = refBill.VoucherSysId;
                objParam[17] = refBill.InAmt;
                objParam[18] = refBill.Period;

                operation = string.Format("自动生成凭证之新增凭证历史记录， 凭证ID[{0}]", voucher.ID);
                try
                {
                    rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_voucher_Insert", operation, "rMessage", objParam).ToString();
                }
                catch (Exception ex)
                {
                    rtn = "0:" + ex.Message;
                }
                // A success message here is not parsed. Only a leading 0 matters, and it stops
                // both the remaining bills and all details.
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }

            foreach (VoucherDetail detail in voucher.Details)
            {
                // The flag check sits inside the loop, so a failed header or history insert skips
                // every detail, and a failed detail skips the rest.
                if (!flag)
                {
                    break;
                }
                objParam = new object[23];
                objParam[1] = voucher.ID;
                objParam[2] = detail.RefIdOrCode;
                // Amounts are rounded to two decimals with Math.Round's default to-even rule, so
                // 12.345 is sent as 12.34 and 12.355 as 12.36.
                objParam[3] = Math.Round(detail.DebitAmt, 2);
                objParam[4] = Math.Round(detail.CreditAmt, 2);
                objParam[5] = detail.Summary;
                objParam[6] = detail.ProjectId;
                objParam[7] = detail.CustomerId;
                // Slots 8, 14, 15, 16, 20 and 22 are always sent as fixed empty strings or zeros.
                objParam[8] = "";
                objParam[9] = detail.DepartmentId;
                objParam[10] = detail.UserId;
                objParam[11] = _c.ToInt(LoginHelper.UserId);
                objParam[12] = detail.TicketCode;
                // Every detail takes the voucher's date and, in slot 17, the voucher's period, not
                // values of its own.
                objParam[13] = voucher.Dates.ToString("yyyy-MM-dd");
                objParam[14] = 0;
                objParam[15] = 0;
                objParam[16] = "";
                objParam[17] = voucher.Period;
                objParam[18] = _c.ToInt(LoginHelper.RentID);
                objParam[19] = _c.ToInt(LoginHelper.ChainId);
                objParam[20] = 0;
                objParam[21] = detail.Direction;
                objParam[22] = "";
                operation = string.Format("自动生成凭证之明细记录， 凭证ID[{0}]", voucher.ID);
                try
                {
                    rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_CWVoucherDetail_Insert", operation, "rMessage", objParam).ToString();
                }
                catch (Exception ex)
                {
                    rtn = "0:" + ex.Message;
                }
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }
            // Commit happens only if no stage produced a message starting with 0 and no caught
            // exception occurred.
            if (flag)
            {
                tran.Commit();
            }
            else
            {
                tran.Rollback();
            }
            // The connection from BeginTrans is closed and disposed in both outcomes.
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
            }
            // Returns the last message produced. When details exist that is the last detail
            // insert's message, not the header's 1:id:code. On failure it is the "0" message that
            // stopped the run.
            return rtn;
        }

        /// <summary>
        /// Replaces a voucher in one transaction. It updates the header, deletes all of the
        /// voucher's old detail rows, then inserts voucher.Details again. A leading 0 at any step
        /// skips the later steps and rolls back the whole change.
        /// </summary>
        public string EditVoucher(Voucher voucher)
        {
            DbTransaction tran = BeginTrans();
            DbConnection conn = tran.Connection;
            var flag = true;
            string rtn;
            object[] objParam = new object[11];
            objParam[1] = _c.ToInt(LoginHelper.RentID);
            objParam[2] = _c.ToInt(LoginHelper.ChainId);
            objParam[3] = voucher.Code;
            objParam[4] = voucher.Word;
            objParam[5] = voucher.Dates.ToString("yyyy-MM-dd");
            // Unlike SaveVoucher, the accessory comes from the voucher instead of an empty string.
            objParam[6] = voucher.Accessory;
            objParam[7] = _c.ToInt(LoginHelper.UserId);
            objParam[8] = voucher.Remark;
            objParam[9] = voucher.Period;
            objParam[10] = voucher.ID;
            try
            {
                rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_CWVoucher_Edit", string.Format("编辑ID为[{0}]的凭证", voucher.ID), "rMessage", objParam).ToString();
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                rtn = string.Format("0:{0}", ex.Message);
                flag = false;
            }
            if (flag)
            {
                // The delete procedure receives the voucher id, a fixed flag of 2, tenant and
                // chain.
                objParam = new object[5];
                objParam[1] = voucher.ID;
                objParam[2] = 2;
                objParam[3] = _c.ToInt(LoginHelper.RentID);
                objParam[4] = _c.ToInt(LoginHelper.ChainId);
                rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_CWVoucherDetail_Delete", string.Format("编辑ID为[{0}]凭证时删除旧的明细", voucher.ID), "rMessage", objParam).ToString();
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }
            // Details are rebuilt from scratch, so any detail missing from voucher.Details is gone
            // after a commit.
            foreach (VoucherDetail detail in voucher.Details)
            {
                if (!flag)
                {
                    break;
                }
                // Uses the same 23-slot layout and fixed blanks as the detail insert in
                // SaveVoucher.
                objParam = new object[23];
                objParam[1] = voucher.ID;
                objParam[2] = detail.RefIdOrCode;
                objParam[3] = Math.Round(detail.DebitAmt, 2);
                objParam[4] = Math.Round(detail.CreditAmt, 2);
                objParam[5] = detail.Summary;
                objParam[6] = detail.ProjectId;
                objParam[7] = detail.CustomerId;
                objParam[8] = "";
                objParam[9] = detail.DepartmentId;
                objParam[10] = detail.UserId;
                objParam[11] = _c.ToInt(LoginHelper.UserId);
                objParam[12] = detail.TicketCode;
                objParam[13] = voucher.Dates.ToString("yyyy-MM-dd");
                objParam[14] = 0;
                objParam[15] = 0;
                objParam[16] = "";
                objParam[17] = voucher.Period;
                objParam[18] = _c.ToInt(LoginHelper.RentID);
                objParam[19] = _c.ToInt(LoginHelper.ChainId);
                objParam[20] = 0;
                objParam[21] = detail.Direction;
                objParam[22] = "";
                var operation = string.Format("编辑凭证， 凭证ID[{0}]", voucher.ID);
                rtn = _oracleDataAccess.ExecuteNonQuery(tran, "up_CWVoucherDetail_Insert", operation, "rMessage", objParam).ToString();
                if (rtn.StartsWith("0"))
                {
                    flag = false;
                }
            }
            if (flag)
            {
                tran.Commit();
            }
            else
            {
                tran.Rollback();
            }
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
            }
            // As in SaveVoucher, the result is the last step's message, which after a full success
            // is the last detail insert's.
            return rtn;
        }

        /// <summary>
        /// Slot 1 is 0 and slot 2 is the voucher id. Slot 5 is 3 when LoginHelper.IsMain trims to
        /// "1" and 2 otherwise.
        /// </summary>
        private DataTable GetVoucherDetails(int voucherId)
        {
            object[] objParam = new object[6];
            objParam[1] = 0;
            objParam[2] = voucherId;
            objParam[3] = _c.ToInt(LoginHelper.RentID);
            objParam[4] = _c.ToInt(LoginHelper.ChainId);
            objParam[5] = LoginHelper.IsMain.Trim() == "1" ? 3 : 2;
            return _oracleDataAccess.ExecuteDataSet("up_VoucherDetail_GetInFo", "", objParam).Tables[0];
        }

        /// <summary>
        /// 根据id查找凭证
        /// </summary>
        /// <param name="id">凭证id</param>
        public Voucher FindVoucher(int id)
        {
            // A main login (IsMain "1") reads the header with flag 3, and any other login with
            // flag 1.
            DataTable dt = GetVoucherInFo(id, (LoginHelper.IsMain.Trim() == "1" ? 3 : 1));
            // Returns null, not an empty voucher, when no header row is found.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = dt.Rows[0];
            // The word is always set to 记 here, not read from the row, and the subject list starts
            // empty. Header text fields go through _c.IfNull.
            var voucher = new Voucher("记", _c.ToDate(dr["dates"]), _c.IfNull(dr["remark"]), new List<BusinessSubject>())
                {
                    ID = _c.ToInt(dr["id"]), 
                    Accessory = _c.IfNull(dr["ACCESSORY"]),
                    Code = _c.IfNull(dr["CODE"]), 
                    Creator = _c.IfNull(dr["creatorname"]), 
                    Auditor = _c.IfNull(dr["auditorname"]), 
                    Teller = _c.IfNull(dr["tellername"]), 
                    Charger = _c.IfNull(dr["chargername"]),
                    Accountor = _c.IfNull(dr["acountname"]),
                    ChainName = _c.IfNull(dr["chainname"])
                };
            DataTable dt1 = GetVoucherDetails(id);

            // A null detail table still gives the header-only voucher.
            if (dt1 == null)
            {
                return voucher;
            }
            foreach (DataRow dr1 in dt1.Rows)
            {
                // Stored amounts are rounded to two places and then divided by 100, so 1234.567
                // becomes 1234.57 and then 12.3457.
                var detail = new VoucherDetail
                    {
                        Summary = _c.IfNull(dr1["SUMMARY"]),
                        SubjectId = _c.ToInt(dr1["SUBJECTID"]),
                        SubjectName = _c.IfNull(dr1["SUBJECTNAME"]),
                        DebitAmt = Math.Round(_c.ToDecimal(dr1["DEBITAMT"]), 2)/100,  //250/100 = 2.5
                         CreditAmt = Math.Round(_c.ToDecimal(dr1["CREDITAMT"]), 2)/100,
                        CustomerId = _c.ToInt(dr1["CUSTOMERID"]), 
                        UserId = _c.ToInt(dr1["USERID"]),
                        DepartmentId = _c.ToInt(dr1["DEPARTMENTID"]), 
                        ProjectId = _c.ToInt(dr1["PROJECTID"]),
                        CustomerName = _c.IfNull(dr1["customername"]), 
                        UserName = _c.IfNull(dr1["username"]),
                        DepartmentName = _c.IfNull(dr1["departmentname"]), 
                        ProjectName = _c.IfNull(dr1["projectname"])
                    };
                // Details are added in the order of the table rows.
                voucher.InsertDetail(detail);
            }

            return voucher;
        }

        /// <summary>
        /// 固定资产结转-增加凭证
        /// </summary>
        public string AutoInsertVoucher4Depre(string word,string remark,DateTime dates)
        {
            // The date goes in slot 4 as yyyy-MM-dd text. The period in slot 5 is the same date
            // formatted as yyyyMM and read as an int, which is year × 100 + month.
            object[] objParam = new object[8];
            objParam[1] = LoginHelper.RentID;
            objParam[2] = LoginHelper.ChainId;
            objParam[3] = remark;
            objParam[4] = dates.ToString("yyyy-MM-dd");
            objParam[5] = _c.ToInt(dates.ToString("yyyyMM"));
            objParam[6] = word;
            objParam[7] = LoginHelper.UserId;
            return _oracleDataAccess.ExecuteNonQuery("up_VoucherAuto_InsOfdepre", "固定资料折旧结转", "rMessage", objParam).ToString();
        }

        /// <summary>
        /// Opens a new connection and starts a transaction on it. The caller must commit or roll
        /// back and then close the connection reachable through trans.Connection, as SaveVoucher
        /// and EditVoucher do.
        /// </summary>
        public DbTransaction BeginTrans()
        {
            DbConnection conn = _oracleDataAccess.CrerateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            return trans;
        }
    }
}
