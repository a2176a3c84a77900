/*
 * Reads and changes bank records through Oracle stored procedures and a paged view, for a web
 * layer that lists banks, edits them and fills drop-down lists. Each write method packs its
 * arguments into an object array and passes it to the one data-access instance held by the class,
 * returning the procedure's "rMessage" result as a string. Inserts take the tenant, chain and user
 * from LoginHelper rather than from the entity. The drop-down binding reuses the by-ID lookup, so
 * both depend on the same procedure.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Interface.DAL_Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 开户银行设定
    /// </summary>
    public class BLLACCBank
    {
        /// <summary>
        /// 获得银行资料信息
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排定搜索字段</param>
        /// <param name="sortDirectory">排定方向:升序和降序</param>
        /// <returns>DataTable</returns>
        public DataTable GetBankListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Sorting is fixed here as "id" descending. The helper writes the total row count into
            // countID by reference, while the returned table holds only the rows for pageIndex.
            DataTable dtDataInfo = objDataHandle.GetDataObject("V_GETBANKINFO", ref countID, pageIndex, strWhereCondition, "id", "desc", "查询银行资料信息");
            // The caller gets the total count as a string through the ref parameter, for example
            // 37 becomes "37".
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }

        /// <summary>
        ///  删除银行信息
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public string DeleteBank(string id)
        {
            // The first slot is left empty, as in every other procedure call in this class, and
            // the key to delete follows it.
            object[] param = { string.Empty, id };
            string strMessage = (_oracleDataAccess.ExecuteNonQuery("up_accbank_delete", "删除银行信息", "rMessage", param)).ToString();
            return strMessage;
        }

        /// <summary>
        /// 添加银行信息
        /// </summary>
        /// <param name="entity">开户银行设定实体</param>
        /// <returns>成功为1，其他为异常</returns>
        public string InsertBank(BAS_ACCBANKEntity entity)
        {
            // Values come in the order the procedure expects. RentID and ChainId tie the new row
            // to the logged-in tenant and chain, and the last two entries record the current
            // user's ID and name.
            object[] param = { string.Empty,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               entity.CODE,
                               entity.NAME,
                               entity.ADDRESS,
                               entity.REFMARKS,
                               LoginHelper.UserId,
                               new BLLUser().GetUserName()
                             };
            string strMessage = (_oracleDataAccess.ExecuteNonQuery("up_accbank_insert", "添加银行信息", "rMessage", param)).ToString();
            return strMessage;
        }

        /// <summary>
        /// 修改银行信息
        /// </summary>
        /// <param name="entity">开户银行设定实体</param>
        /// <returns>成功为1，其他为异常</returns>
        public string EditBank(BAS_ACCBANKEntity entity)
        {
            // Unlike insert, no tenant or chain is sent here. The row is found by entity.ID.
            object[] param = { string.Empty,
                               entity.ID,
                               entity.CODE,
                               entity.NAME,
                               entity.ADDRESS,
                               entity.REFMARKS,
                               LoginHelper.UserId,
                               new BLLUser().GetUserName()
                             };
            string strMessage = (_oracleDataAccess.ExecuteNonQuery("up_accbank_edit", "修改银行信息", "rMessage", param)).ToString();
            return strMessage;
        }

        /// <summary>
        /// 根据银行ID获取信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="flag">查询标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetBankInFo(string id, int flag)
        {
            object[] param = { string.Empty, id, flag };
            // Only the first table of the returned DataSet is used, and indexing Tables[0] throws
            // if the procedure returns none.
            return _oracleDataAccess.ExecuteDataSet(" up_bank_getinfo", "通过ID号获得银行信息", param).Tables[0];
        }

        /// <summary>
        /// 与DropDownList绑定
        /// </summary>
        /// <param name="ddl">下拉控件</param>
        public void BindDropDownList(ref DropDownList ddl)
        {
            // This passes an empty ID and flag 2 to the same lookup used for single records.
            DataTable dt = GetBankInFo("", 2);
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind, because binding replaces
            // the existing items and would otherwise remove it.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// A single instance is created with each object and shared by every database call in the
        /// class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
