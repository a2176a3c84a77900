/*
 * Manages custom desktop templates. It reads and writes desk records and their detail rows through
 * Oracle stored procedures and binds desk and desk-function lists to web DropDownLists. Each call
 * packs positional arguments into an object array with slot 0 unset, mostly scoped by RentID and
 * ChainId from LoginHelper. The two insert methods take a DbTransaction from the caller, who must
 * commit or roll it back; the edit and delete methods run without one. The current user's desk is
 * read and changed by user ID.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL.OADAL;
using XFrame.DataAccess.SQLHelper;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.OA
{
    /// <summary>
    /// 自定义桌面管理
    /// </summary>
    public class BLLOACustomizeDesktop
    {
        /// <summary>
        /// Shared by every stored-procedure call in the class.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 模板信息管理
        /// <summary>
        /// 下拉列表绑定信息
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownList( ref System.Web.UI.WebControls.DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Fetches with an empty id and flag 2, then binds each row's name column as the text
            // and its id as the value.
            dt = this.GetDesktFunctionInFo("", 2);
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        /// <summary>
        /// 模板信息分配
        /// 2014-09-09
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetDesktFunctionInFo(string id, int flag)
        {
            object[] objs = new object[5];
            objs[1] = id;
            objs[2] = flag;
            //具体业务添加
            objs[3] = LoginHelper.RentID;
            objs[4] = LoginHelper.ChainId;
            // Only the first table of the returned DataSet is handed back.
            DataSet ds = this.oracleDataAccess.ExecuteDataSet("Up_DeskFunction_GETINFO", "通过ID号获得我的桌面功能信息", objs);
            return ds.Tables[0];
        }
        #endregion
        #region 往桌面添加
        /// <summary>
        /// 往xt_desk添加数据
        /// </summary>
        /// <param name="modulename"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddXtDeskInFo(string modulename, DbTransaction dbTransaction)
        {
            // The transaction is supplied and owned by the caller; this method neither commits nor
            // rolls it back, and it passes an empty description.
            object[] objs = new object[4];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = modulename;
            string result = this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "Up_Desk_Insert", "", "rMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 往xt_deskdetail添加数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="moduleid"></param>
        /// <param name="orderid"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddXtDeskDetailInFo(string mid, string moduleid, int orderid, DbTransaction dbTransaction)
        {
            object[] objs = new object[4];
            // mid and moduleid arrive as strings and are converted with _c.ToInt, orderid goes to
            // slot 3 as given, and the caller's transaction is passed through.
            objs[1] = _c.ToInt(mid);
            objs[2] = _c.ToInt(moduleid);
            objs[3] = orderid;
            string result = this.oracleDataAccess.ExecuteNonQuery(dbTransaction, "Up_DeskDetail_Insert", "", "rMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 下拉列表绑定桌面信息
        /// </summary>
        /// <param name="ddl"></param>
        public void BindDropDownListDesk( ref System.Web.UI.WebControls.DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Same pattern as BindDropDownList but over desks, binding MODULENAME as the text and
            // id as the value.
            dt = this.GetDeskInFo("", 2);
            ddl.DataSource = dt;
            ddl.DataTextField = "MODULENAME";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        

        /// <summary>
        /// xt_desk信息获取
        /// 2014-09-09
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetDeskInFo(string id, int flag)
        {
            object[] objs = new object[5];
            objs[1] = id;
            objs[2] = flag;
            //具体业务添加
            objs[3] = LoginHelper.RentID;
            objs[4] = LoginHelper.ChainId;
            DataSet ds = this.oracleDataAccess.ExecuteDataSet("Up_Desk_GETINFO", "通过ID号获得模板信息", objs);
            return ds.Tables[0];
        }
        /// <summary>
        /// 获取桌面流水表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetDeskDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordsCount = 0;
            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = new DataTable();
            // This paging call passes no page-size argument, unlike the repair and tool lists, and
            // RecordsCount is returned as text in PageCount.
            dt = ds.GetDataObject("XT_DESKDETAIL", ref RecordsCount, PageIndex, strWhereCondition, SortField, SortDirectory, "");
            PageCount = RecordsCount.ToString();
            return dt;
        }
        #endregion
        #region 自定义管理 修改删除数据
        /// <summary>
        /// xt_desk数据修改
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="modulename"></param>
        /// <returns></returns>
        public string EditDeskInFo(string mid, string modulename)
        {
            object[] objs = new object[5];
            // The desk ID is paired with tenant and chain from LoginHelper, and the call runs
            // outside any transaction.
            objs[1] = _c.ToInt(mid);
            objs[2] = _c.ToInt(LoginHelper.RentID);
            objs[3] = _c.ToInt(LoginHelper.ChainId);
            objs[4] = modulename;
            string result = this.oracleDataAccess.ExecuteNonQuery("Up_Desk_Edit", "", "rMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// xt_Deskdetail 修改数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="moduleid"></param>
        /// <param name="orderid"></param>
        /// <returns></returns>
        public string EditDeskDetailInFo(string mid,string moduleid, int orderid)
        {
            object[] objs = new object[4];
            // Same slot layout as AddXtDeskDetailInFo, but with no transaction.
            objs[1] = _c.ToInt(mid);
            objs[2] = _c.ToInt(moduleid);
            objs[3] = orderid;
            string result = this.oracleDataAccess.ExecuteNonQuery("Up_Deskdetail_Edit", "", "rMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// xt_desk 删除数据
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string DeleteDeskInFo(string mid)
        {
            // Slots 1 to 3 carry the desk ID, tenant and chain, so the delete is scoped to the
            // current tenant and chain.
            object[] objs = new object[4];
            objs[1] = _c.ToInt(mid);
            objs[2] = _c.ToInt(LoginHelper.RentID);
            objs[3] = _c.ToInt(LoginHelper.ChainId);
            string result = this.oracleDataAccess.ExecuteNonQuery("Up_Desk_Delete", "", "rMessage", objs).ToString();
            return result;
        }
        #endregion

        #region  自定义桌面设置
        /// <summary>
        ///通过当前用户id获得信息
        /// </summary>
        /// <returns> </returns>
        public DataTable GetUserDeskInFo()
        {
            object[] objs = new object[4];
            // The user ID comes first, then tenant and chain, all without conversion; only the
            // first table is returned.
            objs[1] = LoginHelper.UserId;
            objs[2] = LoginHelper.RentID;
            objs[3] = LoginHelper.ChainId;
            DataSet ds = this.oracleDataAccess.ExecuteDataSet("Up_userdeskid_GETINFO", "通过当前用户获取deskid信息", objs);
            return ds.Tables[0];
        }

        /// <summary>
        /// 修改当前用户的桌面
        /// </summary>
        /// <returns></returns>
        public string EditUserDeskInFo(string deskid)
        {
            object[] objs = new object[5];
            // deskid is sent as text in slot 1, followed by the current user, tenant and chain as
            // LoginHelper returns them.
            objs[1] = deskid;
            objs[2] = LoginHelper.UserId;
            //具体业务添加
            objs[3] = LoginHelper.RentID;
            objs[4] = LoginHelper.ChainId;
            string result = this.oracleDataAccess.ExecuteNonQuery("Up_UserDeskid_update", "", "rMessage", objs).ToString();
            return result;
        }
        #endregion
    }
}
