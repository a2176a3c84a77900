/*
 * Manages route records for the logged-in tenant and chain. It offers paged reads over a route
 * view, a deleted-route view and a recycle view, and stored-procedure calls to insert, edit,
 * delete, restore and purge routes. It also edits twelve monthly values and runs raw SQL lookups
 * for code uniqueness and per-tenant listing. Inserts, the URL edit and the master edit take
 * tenant, chain and user id from LoginHelper and the user name from BLLUser. Two helpers bind
 * ASP.NET drop-down lists from GetRouteInFo or from a per-customer procedure, and stored-procedure
 * arguments are positional arrays filled from index 1.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLRoute
    {
        //1.初始化数据库访问对象
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 获取线路设定信息,分页
        public DataTable GetRouteInfo( ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            Interface.Common.IPageDataHandle id = new DataHandleHelper();
            System.Data.DataTable dt = new DataTable();
            // Paged read of v_GetRouteInfo with the caller's sort; the pager's total row count
            // comes back in PageCount as text.
            dt = id.GetDataObject("v_GetRouteInfo", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "[配送模块] 查询线路设定信息");
            PageCount = RecordCount.ToString();
            return dt;
        }
        public DataTable GetRouteDeleteInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            Interface.Common.IPageDataHandle id = new DataHandleHelper();
            System.Data.DataTable dt = new DataTable();
            // Same paging contract over v_getroutedelinfo.
            dt = id.GetDataObject("v_getroutedelinfo", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "[配送模块] 查询线路设定信息");
            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 回收站
        /// </summary>
        public DataTable GetRouteRecycleInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int RecordCount = 0;
            Interface.Common.IPageDataHandle id = new DataHandleHelper();

            DataTable dt = new DataTable();
            // The recycle listing reads v_getrecycledellog with the same paging contract.
            dt = id.GetDataObject("v_getrecycledellog", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "[配送模块] 查询线路设定信息");
            PageCount = RecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 回收站执行恢复
        /// </summary>
        public string RunRouteDeleteInFo(string strMid)
        {
            object[] objValue = new object[2];
            objValue[1] = strMid;
            // Restores by mid through up_Route_Run, using the overload with a leading 1 (the same
            // form the clear and delete calls use); the procedure's rMessage is returned as text.
            string rMessage = oracleDataAccess.ExecuteNonQuery(1, "up_Route_Run", "rMessage", objValue).ToString();
            return rMessage;
        }

        /// <summary>
        /// 回收站执行清空
        /// </summary>
        public string RouteInFoClear(string strMid)
        {
            object[] objValue = new object[3];
            objValue[1] = strMid;
            // The purge passes the current user name as its second argument.
            objValue[2] = new BLLUser().GetUserName();
            string rMessage = oracleDataAccess.ExecuteNonQuery(1, "up_route_clear", "rMessage", objValue).ToString();
            return rMessage;
        }
        #endregion

        #region 根据ID获取线路设定信息
        public DataTable GetMasterByID(string ID)
        {

            int RecordCount = 0;
            Interface.Common.IPageDataHandle id = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The id filter is built as " and id=" plus an int conversion of ID, so only a number
            // reaches the SQL text; page 1 is read with no sort.
            dt = id.GetDataObject("v_GetRouteInfo", ref RecordCount, 1, " and id=" + XFrame.Util._c.ToInt(ID), "", "", "根据ID查询线路设定信息");
            return dt;

        }
        #endregion

        #region 增加线路设定
        /// <summary>
        /// 增加线路设定
        /// </summary>
        public string AddRouteInFo(DRP_ROUTEEntity objRoute, System.Data.Common.DbTransaction objTransaction, int intConsignmentID)
        {
            // Fifteen values fill slots 1 to 15 in the order up_Route_Insert expects: tenant and
            // chain are int-converted from the login, user id and name come from the login, and
            // intConsignmentID and DAYS go last.
            object[] objValue = new object[16];
            objValue[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[3] = objRoute.CODE;
            objValue[4] = objRoute.NAME;
            objValue[5] = objRoute.DETAILS;
            objValue[6] = objRoute.CARID;
            objValue[7] = objRoute.EMPID;
            objValue[8] = objRoute.EMPNAME;
            objValue[9] = objRoute.DRIVERID;
            objValue[10] = objRoute.DRIVERNAME;
            objValue[11] = objRoute.REMARKS;
            objValue[12] = LoginHelper.UserId;
            objValue[13] = new BLLUser().GetUserName();
            objValue[14] = intConsignmentID;
            objValue[15] = objRoute.DAYS;
            // Runs within objTransaction, so the insert commits or rolls back with the caller's
            // other work.
            string rMessage = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Route_Insert", "[配送模块] 新增线路设定", "rMessage", objValue).ToString();
            return rMessage;
        }

        /// <summary>
        /// Builds the same array as the transactional overload and runs without a transaction; a
        /// change to one array has to be made in both.
        /// </summary>
        public string AddRouteInFo(DRP_ROUTEEntity objRoute, int intConsignmentID)
        {
            object[] objValue = new object[16];
            objValue[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[3] = objRoute.CODE;
            objValue[4] = objRoute.NAME;
            objValue[5] = objRoute.DETAILS;
            objValue[6] = objRoute.CARID;
            objValue[7] = objRoute.EMPID;
            objValue[8] = objRoute.EMPNAME;
            objValue[9] = objRoute.DRIVERID;
            objValue[10] = objRoute.DRIVERNAME;
            objValue[11] = objRoute.REMARKS;
            objValue[12] = LoginHelper.UserId;
            objValue[13] = new BLLUser().GetUserName();
            objValue[14] = intConsignmentID;
            objValue[15] = objRoute.DAYS;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_Route_Insert", "[配送模块] 新增线路设定", "rMessage", objValue).ToString();
            return rMessage;
        }
        #endregion

        /// <summary>
        /// 编辑线路的相关URL地址(在线订货、订货文件管理、KEY文件管理)
        /// </summary>
        public string SaveOrUpdateRouteUrl(int id,string name,string orderUrl,string onlineUrl, string keyUrl)
        {
            // Slot 1 holds the route id, and tenant, chain, user id and user name are placed
            // around the three URLs.
            object[] objValue = new object[10];
            objValue[1] = id;
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[4] = name;
            objValue[5] = orderUrl;
            objValue[6] = onlineUrl;
            objValue[7] = keyUrl;
            objValue[8] = LoginHelper.UserId;
            objValue[9] = new BLLUser().GetUserName();
            return oracleDataAccess.ExecuteNonQuery("up_Route_UrlEdit", "[客户关系] 服务区域维护", "rMessage", objValue).ToString();
        }

        #region 编辑线路设定
        /// <summary>
        /// 编辑线路设定
        /// </summary>
        public string SaveMaster(DRP_ROUTEEntity ma,  int intConsignmentID)
        {

            // The edit array differs from the insert: ID sits at slot 3, and DETAILS and REMARKS
            // are not sent, so up_Route_Edit receives only these fields.
            object[] objValue = new object[15];
            objValue[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[3] = ma.ID;
            objValue[4] = ma.CODE;
            objValue[5] = ma.NAME;
            objValue[6] = ma.EMPID;
            objValue[7] = ma.EMPNAME;
            objValue[8] = ma.CARID;
            objValue[9] = ma.DRIVERID;
            objValue[10] = ma.DRIVERNAME;
            objValue[11] = LoginHelper.UserId;
            objValue[12] = new BLLUser().GetUserName();
            objValue[13] = intConsignmentID;
            objValue[14] = ma.DAYS;
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_Route_Edit", "编辑线路设定基础信息", "rMessage", objValue).ToString();
            return rMessage;
        }
        #endregion

        public string EditMonth(string strID, decimal Month1, decimal Month2, decimal Month3, decimal Month4, decimal Month5, decimal Month6,
            decimal Month7, decimal Month8, decimal Month9, decimal Month10, decimal Month11, decimal Month12)
        {
            // Slot 1 holds the route id and slots 2 to 13 hold the values for months 1 to 12, in
            // order.
            object[] objValue = new object[14];
            objValue[1] = XFrame.Util._c.ToInt(strID);
            objValue[2] = Month1;
            objValue[3] = Month2;
            objValue[4] = Month3;
            objValue[5] = Month4;
            objValue[6] = Month5;
            objValue[7] = Month6;
            objValue[8] = Month7;
            objValue[9] = Month8;
            objValue[10] = Month9;
            objValue[11] = Month10;
            objValue[12] = Month11;
            objValue[13] = Month12;
            // The call's return value is not read; the method returns "1" whenever the call
            // completes without throwing.
            oracleDataAccess.ExecuteNonQuery("up_RouteRate_Edit", objValue);
            return "1";
        }

        #region 删除线路设定
        /// <summary>
        /// 删除线路设定
        /// </summary>
        public string DeleteRouteInFo(string strMid)
        {
            object[] objValue = new object[2];
            objValue[1] = strMid;
            string rMessage = oracleDataAccess.ExecuteNonQuery(1, "up_Route_Delete", "rMessage", objValue).ToString();
            return rMessage;
        }
        #endregion



        /// <summary>
        /// 获得线路信息
        /// </summary>
        /// <param name="intFlag">1(获得某账套下所有线路),2(获得某账套下的动线路),4(获得某用户所对应那个账套下的对应的线路)
        /// ，5(获得所有账套和次账套下的所有的线路)，6(获得某账套下线路）</param>
        public DataTable GetRouteInFo(int intFlag, string strOperateLog, int intId)
        {
            object[] objValue = new object[5];
            // A null or empty RentID or ChainId is sent as 0 instead of being converted.
            objValue[1] = string.IsNullOrEmpty(LoginHelper.RentID) ? 0 : XFrame.Util._c.ToInt(LoginHelper.RentID);
            objValue[2] = string.IsNullOrEmpty(LoginHelper.ChainId) ? 0 : XFrame.Util._c.ToInt(LoginHelper.ChainId);
            objValue[3] = intId;
            objValue[4] = intFlag;
            return oracleDataAccess.ExecuteDataSet("up_Route_GetInFo", strOperateLog, objValue).Tables[0];
        }

        /// <summary>
        ///  绑定线路
        /// </summary>
        public void BindsDropDownList(ref System.Web.UI.WebControls.DropDownList ddl)
        {
            DataTable dt = new DataTable();
            dt = GetRouteInFo(2, "", 0);
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // The blank entry with value "0" is inserted after DataBind because binding rebuilds
            // the item list; it ends up as the first choice.
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", "0"));
        }


        /// <summary>
        /// URL界面绑定线路
        /// </summary>
        public void BindRouteByURL(ref System.Web.UI.WebControls.DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Binds the same flag-2 routes as BindsDropDownList but adds no blank entry, so the
            // first route is selected by default.
            dt = GetRouteInFo(2, "", 0);
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 根据客户获取客户的默认线路
        /// </summary>
        public void BindDdlRouteByCustomerInBill(string bt, string mid, ref System.Web.UI.WebControls.DropDownList ddl)
        {
            object[] objValue = new object[3];
            objValue[1] = bt;
            objValue[2] = mid;
            // bt and mid go to up_getDefaultRouteID, and its first result table is bound with name
            // as text and id as value.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_getDefaultRouteID", "获取单据中的客户所在线路", objValue).Tables[0];
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 检查编码是否重复
        /// </summary>
        public bool CheckCode(string code, int id)
        {
            // Matches rows in the current tenant and chain that have the same code but a different
            // id, so an edited route never collides with itself. For example, editing route 5 with
            // code R01 returns true only if another route in the chain already uses R01. The code
            // passes through ConvertQuotation before it is placed inside the quotes.
            string strSql = string.Format("select * from drp_route where rentid={0} and chainid={1} and code='{2}' and id<>{3}",
                LoginHelper.RentID, LoginHelper.ChainId, XFrame.Util._c.ConvertQuotation(code), id);
            System.Data.DataSet ds = oracleDataAccess.ExecuteDataSet(strSql);
            // Any matching row means the code is taken; no table or no rows means it is free.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 根据账套和客服ID获取线路信息
        /// </summary>
        public DataTable GetRouteInfoByRentIDChainID(string rentID, string chainID)
        {
            // Both ids are int-converted before formatting, so only numbers enter the SQL text.
            string strSql = string.Format("select * from drp_route where rentID={0} and chainID={1}", XFrame.Util._c.ToInt(rentID), XFrame.Util._c.ToInt(chainID));
            System.Data.DataSet ds = oracleDataAccess.ExecuteDataSet(strSql);
            // Returns the first table, or null if the query produced none, so callers must handle
            // null.
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }
    }
}
