/*
 * Business logic for voucher types and vouchers in the finance module. Manual and automatic
 * voucher-type inserts, type edits, and single audit and posting calls go straight to stored
 * procedures through the instance's shared data-access object and return the rMessage output.
 * Paged lookups go through the paging helper. The batch overloads open their own connection and
 * transaction, run the procedure once per voucher with one reused parameter array, and commit only
 * if every result starts with "1".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using XFrame.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLVouchertype
    {
        /// <summary>
        /// Shared by all methods of the instance; the batch methods also ask it for a fresh
        /// connection.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 单位暂定默认为角
        /// 添加凭证类型手动
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public string AddVouchertype(string word, string name, int limittype)
        {
            // Slots 1-5 hold word, name, tenant, chain and limit type; AddVouchertypeed builds the
            // identical array and differs only in calling UP_VOUCHERTYPE_Inserted.
            object[] param = new object[6];

            param[1] = word;
            param[2] = name;
            param[3] = LoginHelper.RentID;
            param[4] = LoginHelper.ChainId;
            param[5] = limittype;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_VOUCHERTYPE_Insert", "添加凭证类型", "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 单位暂定默认为角
        /// 添加凭证类型自动
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public string AddVouchertypeed(string word, string name, int limittype)
        {
            object[] param = new object[6];

            param[1] = word;
            param[2] = name;
            param[3] = LoginHelper.RentID;
            param[4] = LoginHelper.ChainId;
            param[5] = limittype;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_VOUCHERTYPE_Inserted", "添加凭证类型", "rMessage", param).ToString();
            return s;
        }


        /// <summary>
        /// 查询凭证类型
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = handler.GetDataObject("v_getcwvouchertypeinfo", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询凭证类型信息");
            pageCount = intRecordCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 凭证类型修改
        /// </summary>
        /// <returns></returns>
        public string EditVouchertype(int voucherid, int limittype, string v_limitsubject, string remark)
        {
            // Only the voucher id, limit type, limit subject and remark are sent; tenant and chain
            // are not part of this call.
            object[] param = new object[5];
            param[1] = voucherid;
            param[2] = limittype;
            param[3] = v_limitsubject;
            param[4] = remark;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_VOUCHERTYPE_Edit", "修改凭证类型", "rMessage", param).ToString();
            return s;
        }



        /// <summary>
        /// 查询凭证信息
        /// </summary>
        public DataTable GetVoucherInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = handler.GetDataObject("v_cw_voucherinfo this_", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取凭证信息", 9999999);
            pageCount = intRecordCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 查询凭证信息
        /// </summary>
        public DataTable GetVoucherInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strTable)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            // The caller picks the view or table by name in strTable; otherwise this matches the
            // overload above.
            DataTable dtSource = handler.GetDataObject(strTable, ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取凭证信息", 9999999);
            pageCount = intRecordCount.ToString();
            return dtSource;
        }
        /// <summary>
        /// 单张审核凭证
        /// </summary>
        public string BatchVoucherinfo(int vFlag, int vvoucherid, int vIsQjsy)
        {
            // Slot 3 carries vIsQjsy and slot 4 the current user id; the batch overload below
            // fixes slot 3 at 1.
            object[] param = new object[5];
            param[1] = vFlag;
            param[2] = vvoucherid;
            param[3] = vIsQjsy;
            param[4] = _c.ToInt(LoginHelper.UserId);
            string s = _oracleDataAccess.ExecuteNonQuery("up_cw_VoucherCheck", "审核凭证", "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 批量审核凭证
        /// </summary>
        /// <returns></returns>
        public string BatchVoucherinfo(int flag, List<int> ids)
        {
            string s="";
            // One array is reused for every voucher: slots 1, 3 and 4 are set once here, and only
            // slot 2 changes per id.
            object[] param = new object[5];
            param[1] = flag;
            param[3] = 1;
            param[4] = _c.ToInt(LoginHelper.UserId);

            DbConnection myConn = _oracleDataAccess.CrerateConnection();
            myConn.Open();
            // All audits run inside this one transaction, so a failure rolls back the audits
            // already run in it.
            DbTransaction tran = myConn.BeginTransaction();
            foreach (int id in ids)
            {
                param[2] = id;
                try
                {
                    s = _oracleDataAccess.ExecuteNonQuery(tran, "up_cw_VoucherCheck", "审核凭证", "rMessage", param).ToString();
                }
                catch
                {
                    // An exception is turned into a message starting with "0", so it takes the
                    // same rollback path as a failure reported by the procedure.
                    s = "0:审核异常";
                }
                // Example: for ids 5, 6 and 7, if 6 returns a message not starting with "1", the
                // audit of 5 is rolled back, 7 is never sent, and the message of 6 is returned.
                if (s.StartsWith("1"))
                {
                    continue;
                }
                else
                {
                    tran.Rollback();
                    myConn.Close();
                    return s;
                }
            }
            // With an empty list the loop never runs, an empty transaction is committed and "" is
            // returned; otherwise the last voucher's message is returned.
            tran.Commit();
            myConn.Close();
            return s;
        }

        /// <summary>
        /// 单张记账凭证
        /// </summary>
        /// <returns></returns>
        public string ChargeVoucherinfo(int vFlag, int vvoucherid,int vperiod)
        {
            // Unlike the audit call, slot 3 here is the user id and slot 4 the accounting period.
            object[] param = new object[5];
            param[1] = vFlag;
            param[2] = vvoucherid;
            param[3] = _c.ToInt(LoginHelper.UserId);
            param[4] = vperiod;
            string s = _oracleDataAccess.ExecuteNonQuery("up_cw_VoucherAudit", "记账", "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 批量记账凭证
        /// </summary>
        /// <returns></returns>
        public string ChargeVoucherinfo(int flag, List<VoucherId> ids)
        {
            // Each VoucherId supplies slot 2 (id) and slot 4 (period), while flag and user stay
            // fixed. Rollback follows the same rule as the batch audit: the first message not
            // starting with "1" undoes earlier postings in the transaction and is returned.
            string s = "";
            object[] param = new object[5];
            param[1] = flag;
            param[3] = _c.ToInt(LoginHelper.UserId);//操作工号

            DbConnection myConn = _oracleDataAccess.CrerateConnection();
            myConn.Open();
            DbTransaction tran = myConn.BeginTransaction();
            foreach (var id in ids)
            {
                param[2] = id.Id;
                param[4] = id.Period;
                try
                {
                    s = _oracleDataAccess.ExecuteNonQuery(tran, "up_cw_VoucherAudit", "凭证登账", "rMessage", param).ToString();
                }
                catch
                {
                    s = "0:登账异常";
                }
                if (s.StartsWith("1"))
                {
                    continue;
                }
                else
                {
                    tran.Rollback();
                    myConn.Close();
                    return s;
                }
            }
            tran.Commit();
            myConn.Close();
            return s;
        }


    }

    /// <summary>
    /// Pairs a voucher id with its accounting period so the batch posting call can send both per
    /// voucher.
    /// </summary>
    public class VoucherId
    {
        private int id;
        private int period;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Period
        {
            get { return period; }
            set { period = value; }
        }
    }
}
