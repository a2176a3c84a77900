/*
 * Business layer for cashier accounts. It offers a paged account list, a balance summary for a
 * date range, single-account lookup, and add, edit and delete through stored procedures, and it
 * fills a web drop-down with accounts. Every procedure call builds an object array whose first
 * slot is left empty and whose later slots must match the procedure's parameter order. Insert and
 * edit carry largely the same fields but in different positions. The balance summary has two
 * overloads that differ only in whether tenant and store come from the login session or from the
 * caller. BindDropDownList reuses GetAccountInFo, so changes to that lookup's columns affect the
 * list.
 */
using System.Data;
using System.Web.UI.WebControls;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Entity.Basis;
using Zenberex.VCS_SAAS.Interface.Common;


namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 功能描述：出纳账户业务层
    /// </summary>
    public class BLLAccount
    {
        #region "构造函数"
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion "构造函数"

        #region 查询出纳账户信息
        /// <summary>
        /// 功能描述：查询账户信息
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">查询字段</param>
        /// <param name="sortDirectory">升序降序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetAccountListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Empty strings go in for sort field and direction, so any ordering comes from the
            // helper or the view.
            DataTable dt = iDataHandle.GetDataObject("v_getaccountinfo", ref iPageCount, pageIndex, strWhereCondition, "", "", LoginHelper.UserId, "查询出纳账户资料信息");
            pageCount = iPageCount.ToString();
            return dt;
        }

        #endregion

        #region 查询账户期初余额信息
        /// <summary>
        /// 功能描述：查询账户期初余额信息
        /// </summary>
        /// <param name="bDate">开始日期</param>
        /// <param name="eDate">结束日期</param>
        /// <param name="isdelete">账户状态：-1删除的账户，1正常账户</param>
        /// <returns>返回数据表</returns>

        public DataSet GetAccountDetailListInFo(string bDate, string eDate, string isdelete)

        {

            // The array has seven slots with indexes 1 to 5 set, so indexes 0 and 6 stay null.
            object[] param = new object[7];
            // Tenant and store come from the session through _c.ToInt. The overload below takes
            // them as arguments instead and sends the same procedure the same layout.
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = bDate;
            param[4] = eDate;
            param[5] = isdelete;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_account_sum", "获取出纳账户信息2", param);

            return ds;
        }

        /// <summary>
        /// 功能描述：查询账户期初余额信息
        /// </summary>
        /// <param name="bDate">开始日期</param>
        /// <param name="eDate">结束日期</param>
        /// <param name="isdelete">账户状态：-1删除的账户，1正常账户</param>
        /// <param name="intRentid">租户ID</param>
        /// <param name="intChainid">门店ID</param>
        /// <returns>返回数据</returns>
        public DataSet GetAccountDetailListInFo(string bDate, string eDate, string isdelete, int intRentid, int intChainid)
        {

            object[] param = new object[7];
            // Same layout as the first overload, but with caller-supplied tenant and store ids at
            // indexes 1 and 2 instead of session values.
            param[1] = intRentid;
            param[2] = intChainid;
            param[3] = bDate;
            param[4] = eDate;
            param[5] = isdelete;
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_account_sum", "获取出纳账户信息2", param);

            return ds;
        }

        #endregion

        #region 获得账户信息
        /// <summary>
        /// 功能描述：获得账户信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag">查询标志</param>
        /// <returns>返回账户信息</returns>
        public DataTable GetAccountInFo(string id, int flag)
        {
            object[] param = new object[5];
            // id is passed as a string; BindDropDownList sends an empty string here together with
            // flag 2.
            param[1] = id;
            param[2] = flag;//0全部账户(不包括状态为-1且没有单据的账户)，1为正常账户，-1为删除账户
            param[3] = LoginHelper.RentID;
            param[4] = LoginHelper.ChainId;
            // Only the first table of the result set is returned.
            return _oracleDataAccess.ExecuteDataSet(" up_account_getinfo", "通过ID号获得账户信息", param).Tables[0];
        }

        #endregion

        #region 添加账户
        /// <summary>
        /// 功能描述：添加账户
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>返回提示信息</returns>
        public string InsertAccount(BAS_ACCOUNTEntity entity, int intIsdelete, string strSubjectid,string cortolUserId)
        {
            // Thirteen slots, with 1 to 12 used. FKIND sits at index 4 here but at index 10 in
            // EditAccount, so the two layouts are not interchangeable.
            object[] param = new object[13];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = entity.NAME;//账户名称
            param[4] = entity.FKIND;//账户类型  
            param[5] = entity.BANKNAME;//开户行名称
            param[6] = entity.BANKER;//账户
            param[7] = entity.BANKNO;//编号
            param[8] = LoginHelper.UserId;//操作用户
            param[9] = new BLLUser().GetUserName();//登录姓名
            // Status, subject id and control user id are separate arguments rather than entity
            // fields, and they occupy the last three slots.
            param[10] = intIsdelete;
            param[11] = strSubjectid;
            param[12] = cortolUserId;


            string message = _oracleDataAccess.ExecuteNonQuery("up_account_insert", "添加账户", "rMessage", param).ToString();
            return message;
        }
        #endregion

        #region 修改账户
        /// <summary>
        /// 功能描述：修改账户
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>返回提示信息</returns>

        public string EditAccount(BAS_ACCOUNTEntity entity, int intIsdelete, string strSubjectid,string cortolUserId)
        {
            object[] param = new object[12];
            // Edit starts with the account id and drops tenant and store, which shifts every later
            // field relative to InsertAccount.
            param[1] = entity.ID;
            param[2] = entity.NAME;//账户名称
            param[3] = entity.BANKNAME;//开户行名称
            param[4] = entity.BANKER;//账户
            param[5] = entity.BANKNO;//编号
            param[6] = LoginHelper.UserId;//操作用户
            param[7] = new BLLUser().GetUserName();//登录姓名
            param[8] = intIsdelete;
            param[9] = strSubjectid;
            param[10] = entity.FKIND;
            param[11] = cortolUserId;


            string message = _oracleDataAccess.ExecuteNonQuery("UP_Account_Edit", "修改出纳账户", "rMessage", param).ToString();

            return message;
        }

        #endregion

        #region 删除账户
        /// <summary>
        /// 功能描述：删除账户
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回提示信息</returns>
        public string DeleteAccount(string id)
        {
            object[] param = new object[2];
            // Only the id is sent, with no tenant, store or operator.
            param[1] = id;//ID
            string message = _oracleDataAccess.ExecuteNonQuery("up_account_delete", "删除出纳账户", "rMessage", param).ToString();

            return message;
        }
        #endregion

        #region 绑定账户列表
        /// <summary>
        /// 功能描述：绑定账户列表
        /// </summary>
        /// <param name="ddl">下拉控件ID</param>
        public void BindDropDownList(ref DropDownList ddl)
        {
            // Asks GetAccountInFo for rows with an empty id and flag 2, using the session tenant
            // and store.
            DataTable dt = GetAccountInFo("", 2);//0全部账户(不包括状态为-1且没有单据的账户)，1为正常账户，-1为删除账户
            ddl.DataSource = dt;
            // The rows must carry name and id columns: name is shown, and id is the value
            // submitted with the list.
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        #endregion
    }
}
