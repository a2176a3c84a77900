/*
 * Business layer for supplier contracts. It offers stored-procedure calls to add, edit and delete
 * a contract, a lookup of contracts for a supplier, and a paged contract list. Add, edit and
 * delete each build a log text from the current time and the user id. They pass that text where
 * other classes pass a fixed description. Argument arrays leave index 0 empty and mix session
 * tenant, store and user with entity fields. Add carries the creation date and vendor id, which
 * edit does not send.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Basis;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 功能描述:供应商合同相关业务逻辑
    /// </summary>
    public class BLLContract
    {
        #region "构造函数"

        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 添加合同

        /// <summary>
        /// 功能描述：添加合同
        /// </summary>
        /// <param name="objEntity">合同实体</param>
        /// <returns>返回提示信息</returns>
        public string AddContract(BAS_CONTRACTEntity objEntity)
        {
            // Eighteen slots with 1 to 17 filled; the vendor id at 16 ties the contract to a
            // supplier, and the plan quantity comes last.
            object[] param = new object[18];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = LoginHelper.UserId;
            // CREATEDATE is taken from the entity, while the log text below uses the server clock.
            param[4] = objEntity.CREATEDATE;
            param[5] = new BLLUser().GetUserName();
            param[6] = objEntity.CONTRACTTIME;
            param[7] = objEntity.PAYMENT;
            param[8] = objEntity.TRANSPORTATION;
            param[9] = objEntity.TYPEPAYMENT;
            param[10] = objEntity.PAVEDMOUNT;
            param[11] = objEntity.TASK;
            param[12] = objEntity.RETUREPOLICY;
            param[13] = objEntity.LNTEENTIME;
            param[14] = objEntity.FREIGHTPAYMENT;
            param[15] = objEntity.DELIVERYCONTRACT;
            param[16] = objEntity.VENDORID;
            param[17] = objEntity.PLANTASKQUANITTY;

            // For user 12 the text reads '   操作时间：<current time>。操作者ID：12。'. DateTime.Now is
            // formatted by the current culture when it is concatenated.
            string strMessage = "   操作时间：" + DateTime.Now + "。";
            strMessage += "操作者ID：" + LoginHelper.UserId + "。";

            string message = _oracleDataAccess.ExecuteNonQuery("up_contract_Insert", strMessage, "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 编辑合同

        /// <summary>
        /// 功能描述：编辑合同
        /// </summary>
        /// <param name="objEntity">合同实体</param>
        /// <returns>返回提示信息</returns>
        public string EditContract(BAS_CONTRACTEntity objEntity)
        {
            object[] param = new object[17];
            // The contract id leads, followed by tenant, store and user. CREATEDATE and VENDORID
            // are not sent, so an edit does not pass those two values on.
            param[1] = objEntity.ID;
            param[2] = LoginHelper.RentID;// 租户ID
            param[3] = LoginHelper.ChainId;//门店ID
            param[4] = LoginHelper.UserId;
            param[5] = new BLLUser().GetUserName();
            param[6] = objEntity.CONTRACTTIME;
            param[7] = objEntity.PAYMENT;
            param[8] = objEntity.TRANSPORTATION;
            param[9] = objEntity.TYPEPAYMENT;
            param[10] = objEntity.PAVEDMOUNT;
            param[11] = objEntity.TASK;
            param[12] = objEntity.RETUREPOLICY;
            param[13] = objEntity.LNTEENTIME;
            param[14] = objEntity.FREIGHTPAYMENT;
            param[15] = objEntity.DELIVERYCONTRACT;
            param[16] = objEntity.PLANTASKQUANITTY;

            string strMessage = "   操作时间：" + DateTime.Now + "。";
            strMessage += "操作者ID：" + LoginHelper.UserId + "。";

            string message = _oracleDataAccess.ExecuteNonQuery("up_Contract_Edit", strMessage, "rMessage", param).ToString();
            return message;
        }

        #endregion

        #region 删除合同

        /// <summary>
        /// 功能描述：删除合同
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回提示信息</returns>
        public string DeleteContract(int id)
        {
            object[] param = new object[4];
            // Delete sends tenant and store along with the id, unlike the id-only deletes in the
            // account classes.
            param[1] = id;
            param[2] = LoginHelper.RentID;
            param[3] = LoginHelper.ChainId;

            string strMessage = "   操作时间：" + DateTime.Now + "。";
            strMessage += "操作者ID：" + LoginHelper.UserId + "。";

            string message = _oracleDataAccess.ExecuteNonQuery("up_contract_Delete", strMessage, "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 获取合同信息
        /// <summary>
        /// 功能描述：获取合同信息
        /// </summary>
        /// <param name="intFlag">查询标志</param>
        /// <param name="vendorid">供应商ID</param>
        /// <returns></returns>
        public DataTable GetContracto(int intFlag,int vendorid)
        {

            object[] param = new object[5];
            // Tenant and store pass through _c.ToInt, while intFlag and vendorid are forwarded
            // unchanged.
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = intFlag;
            param[4] = vendorid;
            // Only the first table of the result is returned.
            return _oracleDataAccess.ExecuteDataSet("up_Contracto_GetInFo", "获取合同信息", param).Tables[0];
        }
        #endregion

        #region 获取供应商合同信息
        /// <summary>
        /// 功能描述：获取供应商合同信息
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">当前第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升序降序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetContractoInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Unlike the account lists, the caller's sort field and direction are forwarded. The
            // session store id goes as an extra trailing argument, with 'Contract' in the
            // description position.
            DataTable dt = iDataHandle.GetDataObject("v_contractinfo", ref iPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, LoginHelper.UserId, "Contract", LoginHelper.ChainId);
            pageCount = iPageCount.ToString();
            return dt;
        }
        #endregion
    }
}
