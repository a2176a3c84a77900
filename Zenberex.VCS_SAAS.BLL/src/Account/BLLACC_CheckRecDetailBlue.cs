/*
 * Business layer for the blue detail rows of a payment write-off. It offers one paged query over a
 * view and stored-procedure calls to add, delete, read and edit a row. Each procedure call fills
 * an object array from index 1 and leaves index 0 unset. The array holds login context and entity
 * fields in the positional order the procedure expects. The data layer's result comes back as a
 * message string or as the first result table. All methods share the one data-access field created
 * with the instance.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 功能描述：付款核销蓝单业务层
    /// </summary>
    public class BLLACC_CheckRecDetailBlue
    {
        #region "构造函数"
        /// <summary>
        /// The field initializer runs when the object is built, so each new instance calls the
        /// factory once.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region  查询付款核销蓝单信息
        /// <summary>
        /// 功能描述：查询付款核销蓝单信息
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">升序降序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetCheckDetailBlueInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Reads view v_acc_checkrecdetail2 sorted by id descending, passing the current user
            // id and a log description to the page helper.
            DataTable dt = iDataHandle.GetDataObject("v_acc_checkrecdetail2", ref iPageCount, pageIndex, strWhereCondition, "id", "desc", LoginHelper.UserId, "查询付款核销蓝单明细信息");
            // The helper reports the page count as an int through ref, and it is converted for the
            // caller's string ref parameter; for example 3 becomes "3".
            pageCount = iPageCount.ToString();
            return dt;
        }
        #endregion

        #region 添加付款核销蓝单
        /// <summary>
        /// 功能描述：添加付款核销蓝单
        /// </summary>
        /// <param name="objCheck">付款核销蓝单实体</param>
        /// <returns>返回提示信息</returns>
        public string AddCheckInfo(ACC_CHECKRECDETAIL2Entity objCheck)
        {
            object[] param = new object[8];
            // Tenant and store ids come from the login session through _c.ToInt, so the new row
            // belongs to the signed-in context. Entity fields follow at indexes 3 to 7.
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = objCheck.MID;//核销主表ID
            param[4] = objCheck.REFBILLID;//单据ID
            param[5] = objCheck.REFCODE;//单据号
            param[6] = objCheck.REFBILLTYPEID;//单据类型ID
            param[7] = objCheck.AMT;//金额
            // The description text and the name rMessage go to the data layer with the array, and
            // whatever it returns is converted to the message string.
            string message = _oracleDataAccess.ExecuteNonQuery("UP_accCheckRecDetail2_INSERT", "添加付款核销蓝单", "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 删除付款核销蓝单
        /// <summary>
        /// 功能描述：删除付款核销蓝单
        /// </summary>
        /// <param name="mid"></param>
        /// <returns>返回提示信息</returns>
        public string DeleteCheckInfo(string mid)
        {
            object[] param = new object[2];
            // Only the key is sent, at index 1, with no tenant or store id added.
            param[1] = mid;
            string message = _oracleDataAccess.ExecuteNonQuery("up_acccheckRecDetail2_delete", "删除付款核销蓝单", "rMessage", param).ToString();
            return message;
        }
        #endregion 

        #region 获得付款核销蓝单
        /// <summary>
        /// 功能描述：获得付款核销蓝单
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>返回付款核销蓝单信息</returns>
        public DataTable GetCheckInfo(string id)
        {
            object[] param = new object[2];
            param[1] = id;
            // Only the first table of the returned set is used, and any further tables are
            // dropped.
            return _oracleDataAccess.ExecuteDataSet(" up_accCheckRecDetail2_getinfo", "通过ID号获得付款核销蓝单信息", param).Tables[0];
        }
        #endregion 

        #region 修改付款核销蓝单
        /// <summary>
        /// 功能描述：修改付款核销蓝单
        /// </summary>
        /// <param name="checkId"></param>
        /// <param name="amt"></param>
        /// <returns>返回提示信息</returns>
        public string EditCheckInfo(decimal checkId, decimal amt)
        {
            object[] param = new object[3];
            // checkId and amt are decimals and are placed as-is at indexes 1 and 2.
            param[1] = checkId;//主表ID
            param[2] = amt;//金额
            string message = _oracleDataAccess.ExecuteNonQuery("UP_acccheckRecdetail2_Edit", "修改付款核销蓝单", "rMessage", param).ToString();
            return message;
        }
        #endregion 
    }
}
