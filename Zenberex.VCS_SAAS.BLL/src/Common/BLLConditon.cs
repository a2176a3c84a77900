/*
 * Stores and reads saved query conditions. It covers a paged list, binding that list into a
 * drop-down, insert and delete, fetching one saved where text, and listing the current user's
 * saved conditions for a module. BindsDropDownList takes its rows from GetConditonInFo and always
 * asks for page 1 sorted by id descending. The fallback " and 1=1" from GetConditonSqlwhere starts
 * with "and", so the returned text is shaped to follow an existing condition.
 */
using System.Linq;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using System.Web.UI.WebControls;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 类名：Bll自定义查询器
    /// </summary>
    public class BLLConditon
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 方法(Method)

        /// <summary>
        /// 绑定自定义查询器到下拉列表。
        /// </summary>
        public void BindsDropDownList(ref DropDownList ddl, string strWhere)
        {
            string pageCount = "0";
            // pageCount is a local that is never read afterwards. Only the first page of matching
            // rows ends up in the list.
            DataTable dt = this.GetConditonInFo(ref pageCount, 1, strWhere, "id", "Desc");
            ddl.DataSource = dt;
            ddl.DataTextField = "sqlname";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // A blank item with value 0 is inserted at index 0 after binding, so it stays first.
            // Inserting it before DataBind would be lost, because DataBind rebuilds Items unless
            // AppendDataBoundItems is set.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        public DataTable GetConditonInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intPageCount = 0;
            Interface.Common.IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // The caller's sort field and direction are passed to the paging helper along with a
            // fixed description text.
            DataTable dt = dataHandle.GetDataObject("bas_conditon", out intPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取查询条件信息");
            pageCount = intPageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 删除查询条件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteConditon(string id)
        {
            object[] parameters = { id };
            // This call starts with the int 1 rather than a procedure name, so it uses a different
            // ExecuteNonQuery overload from the other classes.
            string result = _oracleDataAccess.ExecuteNonQuery(1,
                                                   "up_CONDITON_delet", "rMessage", parameters).ToString();
            return result;
        }

        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="sqlwhere"></param>
        /// <param name="sqlname"></param>
        /// <param name="moduleid"></param>
        /// <returns></returns>
        public string AddConditon(string sqlwhere, string sqlname, int moduleid)
        {
            // The owner ids come from the login context in the order tenant, chain, user. Then
            // come the where text, its display name and the module id.
            object[] parameters = { LoginHelper.RentID, LoginHelper.ChainId, LoginHelper.UserId, sqlwhere, sqlname, moduleid };
            string result = _oracleDataAccess.ExecuteNonQuery(1,
                                                   "up_CONDITON_insert", "rMessage", parameters).ToString();
            return result;
        }

        /// <summary>
        /// 获取自定义查询器查询where
        /// </summary>
        /// <param name="id"></param>
        public string GetConditonSqlwhere(string id)
        {
            object[] parameters = { id };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_conditon_select", parameters).Tables[0];
            // Only the first row's sqlwhere is used. With no row, the neutral " and 1=1" is
            // returned, so an appended condition still parses.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["sqlwhere"].ToString();
            }
            else
            {
                return " and 1=1";
            }
        }
        /// <summary>
        /// 获取当前用户在指定模块下的自定义查询器
        /// </summary>
        /// <param name="moduleId"></param>
        public DataTable GetMyExpressions(string moduleId)
        {
            // The ids are formatted into the SQL text rather than bound, and an empty moduleId
            // becomes 0. For example, user 7, tenant 3, chain 5 and an empty module give
            // "userid=7", "rentid=3", "chainid=5", "moduleid=0".
            string strSql = string.Format(" select this_.* " +
                                                "\r\n" + "                                               from bas_conditon this_ " +
                                                "\r\n" + "                                              where this_.userid={0} " +
                                                "\r\n" + "                                                and this_.rentid={1} " +
                                                "\r\n" + "                                                and this_.chainid={2} " +
                                                "\r\n" + "                                                and this_.moduleid={3} ",
                                                _c.ToInt(LoginHelper.UserId), _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), _v.IsEmpty(moduleId) ? "0" : _c.ToInt(moduleId).ToString());
            DataSet dt = _oracleDataAccess.ExecuteDataSet(strSql);
            // Returns null rather than an empty table when no set or no table comes back, so
            // callers must check for null.
            if (dt != null && dt.Tables.Count > 0)
            {
                return dt.Tables[0];
            }
            return null;
        }
        #endregion
    }
}
