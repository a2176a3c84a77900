/*
 * Stored-value card management. Each write method (insert, save, open, prepaid, nullify, delete)
 * calls one up_MBR_CARD_ procedure with the current rent and chain ids first and returns its
 * rMessage output as text. The reads query v_getcard and v_getcardfullbill through the generic
 * paging helper. Each read puts LoginHelper.whereSQL in front of its condition, and the conditions
 * added here start with " and ".
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Member;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Member
{
    public class BLLCARD
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 管理

        /// <summary>
        /// 新增。
        /// </summary>
        public String insert(MBR_CARDEntity ent)
        {
            // No card id is sent. After rent and chain come the card code, customer, class,
            // current user, employee, guide, payment and account ids, in that order.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_insert", "新增。", "rMessage",
                LoginHelper.RentID, LoginHelper.ChainId,
                ent.CARDCODE, ent.CUSTOMERID, ent.CLASSID, LoginHelper.UserId, ent.EMPID, ent.GUIDEID,
                ent.PAYMENTID, ent.ACCOUNTID).ToString();
            return rMessage;
        }

        /// <summary>
        /// 保存。
        /// </summary>
        public String save(MBR_CARDEntity ent)
        {
            // The card is found by CARDID. Code and class are not sent, so a save cannot change
            // them, and the current user id comes last here.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_edit", "保存。", "rMessage",
                LoginHelper.RentID, LoginHelper.ChainId, ent.CARDID, ent.CUSTOMERID, ent.EMPID, ent.GUIDEID,
                ent.PAYMENTID, ent.ACCOUNTID, LoginHelper.UserId).ToString();
            return rMessage;
        }

        /// <summary>
        /// 储值卡开通操作。
        /// </summary>
        public String open(String CARDID)
        {
            // CARDID is passed as the given string, unlike GetCardByID, which passes its id
            // through c.ToInt.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_open", "储值卡开通操作。", "rMessage", LoginHelper.RentID, LoginHelper.ChainId, CARDID, LoginHelper.UserId).ToString();
            return rMessage;
        }

        /// <summary>
        /// 充值操作。
        /// </summary>
        public String prepaid(String CARDID, decimal amt)
        {
            // The amount goes between the card id and the user id.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_prepaid", "充值操作。", "rMessage", LoginHelper.RentID, LoginHelper.ChainId, CARDID, amt, LoginHelper.UserId).ToString();
            return rMessage;
        }

        /// <summary>
        /// 状态操作。
        /// </summary>
        public String nullify(String CARDID)
        {
            // Same argument shape as open, but calls the nullify procedure.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_nullify", "状态操作。", "rMessage", LoginHelper.RentID, LoginHelper.ChainId, CARDID, LoginHelper.UserId).ToString();
            return rMessage;
        }

        /// <summary>
        /// 删除。
        /// </summary>
        public String delete(String CARDID)
        {
            // Unlike the other write procedures, delete sends no user id.
            String rMessage = oracleDataAccess.ExecuteNonQuery("up_MBR_CARD_delete", "删除。", "rMessage", LoginHelper.RentID, LoginHelper.ChainId, CARDID).ToString();
            return rMessage;
        }

        /// <summary>
        /// 获取储值卡
        /// </summary>
        public DataTable GetCard(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();
            // The caller's condition is appended directly, so it must begin with its own connector
            // such as " and ".
            string whereSql = LoginHelper.whereSQL + strWhereCondition;

            objInfo = iPageDataHandle.GetDataObject(@"v_getcard", out intRecordCount, pageIndex, whereSql, oby, "", "获取储值卡", pageNumber);
            // PageCount receives the helper's out value held in intRecordCount.
            PageCount = intRecordCount;
            return objInfo;
        }
        /// <summary>
        /// 获取储值卡
        /// </summary>
        public DataTable GetCardByID(string ID)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();
            // Asks for page 1 with a page size of 1, so at most one row comes back.
            string whereSql = LoginHelper.whereSQL + " and cardid=" + c.ToInt(ID);

            objInfo = iPageDataHandle.GetDataObject(@"v_getcard", out intRecordCount, 1, whereSql, "", "", "根据ID获取储值卡", 1);
            return objInfo;
        }

        /// <summary>
        /// 获取储值卡流水帐
        /// </summary>
        public DataTable GetCardFullbill(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();
            string whereSql = LoginHelper.whereSQL + strWhereCondition;

            // Same paging call as GetCard, but over the running-account view; oby is the sort
            // field and the direction is left empty.
            objInfo = iPageDataHandle.GetDataObject(@"v_getcardfullbill", out intRecordCount, pageIndex, whereSql, oby, "", "获取储值卡流水账", pageNumber);
            PageCount = intRecordCount;
            return objInfo;
        }
        /// <summary>
        /// 根据编码查询储值卡是否已经存在
        /// </summary>
        public DataTable GetCardByCODE(string code)
        {
            int intRecordCount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable objInfo = new DataTable();
            // Single quotes in the code are doubled and a null code becomes an empty string.
            // Callers check existence by whether the returned table, at most one row, has a row.
            string whereSql = LoginHelper.whereSQL + " and cardcode='" + (code ?? "").Replace("'", "''") + "'";

            objInfo = iPageDataHandle.GetDataObject(@"v_getcard", out intRecordCount, 1, whereSql, "", "", "根据CODE获取储值卡", 1);
            return objInfo;
        }
        #endregion
    }
}
