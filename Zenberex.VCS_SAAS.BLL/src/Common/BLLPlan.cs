/*
 * Reads and writes delivery plans (配送单) for web pages. Paged list reads go through
 * DataHandleHelper against two views. Inserts, edits, state changes, reassignment, deletion, audit
 * and lookups call Oracle stored procedures through the one OracleDataAccess instance held in a
 * field. Most procedure calls fill an object array from slot 1 onward and start it with the
 * logged-in tenant (RentID) and chain (ChainId) from LoginHelper, so those calls depend on
 * LoginHelper already holding the current session. Write methods hand back the data-access result
 * as text, several naming an output called rMessage, and the dropdown binders reuse the lookup
 * methods. UpdatePlanInfo is the only method here that builds its own SQL text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL.Common;
using System.Collections.Generic;
using XFrame.Util;
using System.Web.UI.WebControls;
using System.Text;
using System.Text.RegularExpressions;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 配送模块业务逻辑层
    /// </summary>

    public class BLLPlan
    {

        /// <summary>
        /// Created once per BLLPlan instance and shared by every stored-procedure call and by
        /// UpdatePlanInfo; the paged list methods create their own DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 获取配送单数据列表

        /// <summary>
        /// 获取配送单数据列表
        /// </summary>
        /// <param name="PageCount">总条数</param>
        /// <param name="PageIndex">当前第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回数据列表</returns>
        public DataTable GetPlanInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // Receives the record count through ref, which is then turned into the string the
            // caller's ref parameter expects.
            int intPageCount = 0;
            IPageDataHandle handle = new DataHandleHelper();
            DataTable dtData = new DataTable();
            // Reads the v_getPlaninfo view; the last argument is the operation log text recorded
            // for this query.
            dtData = handle.GetDataObject("v_getPlaninfo", ref intPageCount, PageIndex, strWhereCondition, SortField,
                                          SortDirectory, "[配送模块] 查询配送单信息");
            // The count is written back only after the query returns, so if GetDataObject throws,
            // the caller's PageCount keeps its old value.
            PageCount = intPageCount.ToString();

            return dtData;
        }
        #endregion


        #region 获取配送数据列表
        /// <summary>
        /// 获取配送数据列表
        /// </summary>
        /// <param name="intRecordCount">计数</param>
        /// <param name="intPageIndex">页码</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="strSortExpression">字段</param>
        /// <param name="strSortDirection">排序方式</param>
        /// <param name="strAggregate">统计</param>
        /// <param name="strGroupBy">分组</param>
        /// <returns>数据集</returns>
        public DataSet GetPlanInfo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression,
    string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle handle = new DataHandleHelper();
            DataSet dtData = new DataSet();
            // Same view as the string-count overload, but the caller picks the page size and may
            // pass aggregate and group-by text, and the count goes straight into the caller's int.
            dtData = handle.GetDataObject(ref intRecordCount, "v_getPlaninfo", intPageIndex, pageSize, strWhereCondition, strSortExpression,
                                          strSortDirection,strAggregate,strGroupBy);
          

            return dtData;
        }
        #endregion

        /// <summary>
        /// 向数据库新增配送单的基础信息
        /// </summary>
        /// <param name="objPlan">所要插入的记录实体类</param>
        /// <param name="dbTransaction">事务对象</param>
        /// <returns>插入结果</returns>
        public string AddPlanInFo(DRP_PLANEntity objPlan,DbTransaction dbTransaction)
        {
            // The values are placed by position in slots 1 to 19, and slot 0 is left null. A field
            // added to the insert means growing the array and keeping the slot order in step with
            // up_Plan_Insert.
            object[] oParam = new object[20];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = objPlan.DATES;
            oParam[4] = objPlan.DRIVERID;
            oParam[5] = objPlan.DRIVERNAME;
            oParam[6] = objPlan.EMPID;
            oParam[7] = objPlan.EMPNAME;
            oParam[8] = objPlan.CARID;
            oParam[9] = objPlan.CARNO;
            oParam[10] = objPlan.CREATER;
            oParam[11] = objPlan.CREATERNAME;
            oParam[12] = objPlan.ROUTEID;
            oParam[13] = objPlan.CONSIGNMENTID;
            oParam[14] = objPlan.ARRANGEID;
            oParam[15] = objPlan.ARRANGENAME;
            oParam[16] = objPlan.REMARKS;
            oParam[17] = objPlan.SENDDATES;
            oParam[18] = objPlan.RETURNDATES;
            oParam[19] = objPlan.DEPARTMENTID;
            string result= "";
            // With a transaction, the overload that takes 0 and the DbTransaction is used, so the
            // insert runs inside the caller's transaction. Without one, an empty log text is
            // passed instead.
            if (dbTransaction != null)
            {
                result = oracleDataAccess.ExecuteNonQuery(0, dbTransaction,"up_Plan_Insert","rMessage",oParam).ToString();
            }
            else
            {
                result = oracleDataAccess.ExecuteNonQuery("up_Plan_Insert", "", "rMessage", oParam).ToString();
            }

            // Whatever the call returns, converted to text, is handed back unchanged; no success
            // check is made here.
            return result;
        }

        /// <summary>
        /// 获取配送单数据列表的ubc存储过程
        /// </summary>
        /// <param name="intFlag">判断条件</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intId">所要查询的id</param>
        /// <returns>数据表</returns>
        public DataTable GetPlanInFo(int intFlag, string strOperateLog, int intId)
        {
            // Slots 1 to 4 hold tenant, chain, plan id and flag; slot 0 stays null.
            object[] oParam = new object[5];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = intId;
            oParam[4] = intFlag;
            // Tables[0] requires the procedure to return at least one result table.
            return oracleDataAccess.ExecuteDataSet(  "up_Plan_GetInFo", strOperateLog, oParam).Tables[0];
        }

        /// <summary>
        /// 绑定配送单下拉框信息
        /// </summary>
        /// <param name="ddl">下拉框控件</param>
        /// <param name="intFlag">判断条件</param>
        public void BindsDropDownList(ref DropDownList ddl, int intFlag)
        {
            BindsDropDownList(ref ddl, intFlag, "");
        }

        /// <summary>
        /// 绑定配送单下拉框信息
        /// </summary>
        /// <param name="ddl">下拉框控件名</param>
        /// <param name="intFlag">判断条件</param>
        /// <param name="mid">id</param>
        public void BindsDropDownList(ref DropDownList ddl, int intFlag, string mid)
        {
            DataTable dt = new DataTable();
            // An empty mid is sent as id 0. Any other text is converted with _c.ToInt before the
            // lookup.
            if (mid != "")
            {
                dt = GetPlanInFo(intFlag,"",_c.ToInt(mid));
            }
            else
            {
                dt = GetPlanInFo(intFlag, "", 0);
            }
            // Items show DOCNO and carry the id column as their value, so both column names must
            // exist in the procedure's result.
            ddl.DataSource = dt;
            ddl.DataTextField = "DOCNO";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // Inserted after DataBind because binding replaces the list's items by default. It
            // becomes the first entry, blank with value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 获取根据客户id的配送单数据列表的ubc存储过程
        /// </summary>
        /// <param name="intFlag">判断条件</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intCustomerID">客户id</param>
        /// <param name="intMid">主表id</param>
        /// <returns>数据表</returns>
        public DataTable GetPlanByCustomerIDInFo(int intFlag, string strOperateLog, int intCustomerID, int intMid)
        {
            // Six slots: tenant, chain, customer id, flag, then the main plan id in slot 5.
            object[] oParam = new object[6];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = intCustomerID;
            oParam[4] = intFlag;
            oParam[5] = intMid;
            return oracleDataAccess.ExecuteDataSet( "up_Plan_ByCustomerID", strOperateLog, oParam).Tables[0];
        }

        /// <summary>
        /// 绑定配送单下拉框信息
        /// </summary>
        /// <param name="ddl">下拉框控件名</param>
        /// <param name="intCustomerID">客户id</param>
        /// <param name="intMid">主表id</param>
        public void BindsDropDownList(ref DropDownList ddl, int intCustomerID, int intMid)
        {
            DataTable dt = new DataTable();
            // The flag is fixed at 1 for this overload, so callers cannot choose another lookup
            // mode here.
            dt = GetPlanByCustomerIDInFo(1, "", intCustomerID, intMid);
            ddl.DataSource = dt;
            ddl.DataTextField = "DOCNO";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }


        /// <summary>
        /// 更新配送单主表
        /// </summary>
        /// <param name="ma">更新所需要的记录实体</param>
        /// <returns>更新结果</returns>
        public string SaveMaster(DRP_PLANEntity ma)
        {
            // The slot order differs from AddPlanInFo. ID sits in slot 3, driver and car come
            // before the staff fields, EDITER and EDITNAME take the creator's slots, and ROUTEID
            // is not sent, so the route cannot change through this method.
            object[] oParam = new object[20];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = ma.ID;
            oParam[4] = ma.DRIVERID;
            oParam[5] = ma.DRIVERNAME;
            oParam[6] = ma.CARID;
            oParam[7] = ma.CARNO;
            oParam[8] = ma.EMPID;
            oParam[9] = ma.EMPNAME;
            oParam[10] = ma.DATES;
            oParam[11] = ma.EDITER;
            oParam[12] = ma.EDITNAME;
            oParam[13] = ma.CONSIGNMENTID;
            oParam[14] = ma.ARRANGEID;
            oParam[15] = ma.ARRANGENAME;
            oParam[16] = ma.REMARKS;
            oParam[17] = ma.SENDDATES;
            oParam[18] = ma.RETURNDATES;
            oParam[19] = ma.DEPARTMENTID;
            return oracleDataAccess.ExecuteNonQuery(  "up_Plan_Edit", "编辑配送单基础信息", oParam).ToString();
        }

        /// <summary>
        /// 改派配送单
        /// </summary>
        /// <param name="intUpdateID">需要更改的配送单ID</param>
        /// <param name="intAccReceiverID">应收款ID</param>
        /// <param name="intMid">被更改的配送单ID</param>
        /// <param name="intCustomerID">客户ID</param>
        /// <returns>更新结果</returns>
        public string UpdatePlanAccReceiverInFo(int intUpdateID, int intAccReceiverID, int intMid, int intCustomerID)
        {
            // Unlike most calls here, no tenant or chain is sent; only the four ids fill slots 1
            // to 4.
            object[] oParam = new object[5];
            oParam[1] = intUpdateID;
            oParam[2] = intAccReceiverID;
            oParam[3] = intMid;
            oParam[4] = intCustomerID;
            // The log text joins the current time, the operator's user id and the three ids. It is
            // appended to the fixed "改派配送单线路" label passed below.
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "被更改的配送单ID：" + intMid;
            strOperateLog += "需要更改的配送单ID：" + intUpdateID;
            strOperateLog += "应收款ID：" + intAccReceiverID;

            return oracleDataAccess.ExecuteNonQuery(  "up_PlanDetailD_Update", "改派配送单线路" + strOperateLog,
                                     "rmessage", oParam).ToString();
        }

        /// <summary>
        /// 更改配送单状态信息
        /// </summary>
        /// <param name="intID">更改的配送单ID</param>
        /// <param name="intFlag">更改的方向</param>
        /// <returns>更新结果</returns>
        public string UpdatePlanState(int intID, int intFlag)
        {
            // The flag chooses the direction of the state change inside up_PlanState_Update, and
            // the plan id goes in slot 3.
            object[] oParam = new object[5];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = intID;
            oParam[4] = intFlag;
            return oracleDataAccess.ExecuteNonQuery(  "up_PlanState_Update", "改派配送单状态信息",
                                     "rMessage", oParam).ToString();
        }

        /// <summary>
        /// 删除配送单的基础数据
        /// </summary>
        /// <param name="strMid">主表id（批量删除）</param>
        /// <returns>删除结果</returns>
        public string DeletePlanInFo(string strMid)
        {
            // The whole strMid text goes in slot 1 as one value. This method does not split or
            // check it, so its batch format is whatever up_Plan_Delete accepts.
            object[] oParam = new object[2];
            oParam[1] = strMid;
            return oracleDataAccess.ExecuteNonQuery(1,  "up_Plan_Delete", "rMessage", oParam).ToString();
        }

        /// <summary>
        /// 审核配送单
        /// </summary>
        /// <param name="intMid">配送单id</param>
        /// <returns>审核结果</returns>
        public string ValidatePlan(int intMid)
        {
            // Sends only tenant, chain and plan id; the procedure's reply comes back through
            // rMessage as text.
            object[] oParam = new object[4];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = intMid;
            return oracleDataAccess.ExecuteNonQuery(1,  "up_Plan_Validate", "rMessage", oParam).ToString();
        }

        /// <summary>
        /// 更新配送单是否允许部分出库
        /// </summary>
        /// <param name="intID">配送单ID</param>
        /// <param name="intConsignmentID">货运公司ID</param>
        /// <param name="intFlag">更改方向</param>
        /// <returns>更新结果</returns>
        public string UpdatePlanIsStore(int intID,int intConsignmentID,int intFlag)
        {
            // Slot 4 carries the consignment id and slot 5 the flag that sets which way the
            // allow-partial-outbound setting moves.
            object[] oParam = new object[6];
            oParam[1] = _c.ToInt(LoginHelper.RentID);
            oParam[2] = _c.ToInt(LoginHelper.ChainId);
            oParam[3] = intID;
            oParam[4] = intConsignmentID;
            oParam[5] = intFlag;
            return oracleDataAccess.ExecuteNonQuery(  "up_PlanIsStore_Update", "是否允许仓库拣货的更新", oParam).ToString();
        }

        /// <summary>
        /// 根据配送单的主键查询配送单信息(查询是否已经覆核)
        /// </summary>
        /// <param name="intMid">主键</param>
        /// <param name="intFlag">方向</param>
        /// <returns>数据记录表</returns>
        public DataTable GetStkOutIsCheckByMid(int intMid, int intFlag)
        {
            object[] oParam = new object[5];
            // RentID and ChainId are passed as they come from LoginHelper, not through _c.ToInt as
            // in the methods above, so the procedure receives whatever type LoginHelper gives.
            oParam[1] = LoginHelper.RentID;
            oParam[2] = LoginHelper.ChainId;
            oParam[3] = intMid;
            oParam[4] = intFlag;
            DataTable dt = new DataTable();
            // Uses the ExecuteDataSet overload without log text, and reads only the first table
            // returned.
            dt = oracleDataAccess.ExecuteDataSet(  "UP_StkOutIsCheckByMid_GetInFo", oParam).Tables[0];
            return dt;
        }




        #region 配送管理

        /// <summary>
        /// 获取配送管理数据列表
        /// </summary>
        /// <param name="PageCount">总条数</param>
        /// <param name="PageIndex">当前第几页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <param name="PageSize">每页显示条数</param>
        /// <returns>数据集</returns>
        public DataTable GetPlanDeliverymanagementInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int PageSize)
        {
            int intPageCount = 0;
            IPageDataHandle handle = new DataHandleHelper();
            DataTable dtData = new DataTable();
            // Reads the v_getdeliverymanagement view with a caller-chosen page size; the total
            // comes back through intPageCount and is then turned into text for PageCount.
            dtData = handle.GetDataObject("v_getdeliverymanagement", ref intPageCount, PageIndex, strWhereCondition, SortField,
                                          SortDirectory, "[配送模块] 查询获得所有配送单前台信息", PageSize);
            PageCount = intPageCount.ToString();

            return dtData;
        }


        /// <summary>
        /// 来自线路的新增配送单
        /// </summary>
        /// <param name="routeid">线路ID</param>
        /// <returns>成功执行返回1，否则返回其他字符</returns>
        public string NewPlanBillByRoutid(string routeid)
        {
            object[] oParam = new object[6];
            // Slots 1 to 5 hold tenant, chain, current user id, that user's name and the route id,
            // all passed without conversion.
            oParam[1] = LoginHelper.RentID;
            oParam[2] = LoginHelper.ChainId;
            oParam[3] = LoginHelper.UserId;
            // A new BLLUser is made on each call only to fetch the current user's name for the
            // procedure.
            oParam[4] = new BLLUser().GetUserName();
            oParam[5] = routeid;
            string strValue = oracleDataAccess.ExecuteNonQuery("up_plan_insertByRouteID", "按线路自动新增配送单", "rMessage", oParam).ToString();
            return strValue;
        }

        /// <summary>
        /// 修改销售单发货区
        /// </summary>
        /// <param name="SaleID">销售单ID</param>
        /// <param name="DELIVERYAREA">发货区ID</param>
        /// <returns>成功执行返回1，否则返回其他字符</returns>
        public string UpdateDeliveryAreaEdit(string SaleID, string DELIVERYAREA)
        {
            object[] oParam = new object[5];
            // SaleID and DELIVERYAREA go through as strings; any conversion to numbers is left to
            // Up_DeliveryAreaEdit.
            oParam[1] = LoginHelper.RentID;
            oParam[2] = LoginHelper.ChainId;
            oParam[3] = SaleID;
            oParam[4] = DELIVERYAREA;
            string strValue = oracleDataAccess.ExecuteNonQuery("Up_DeliveryAreaEdit", "修改销售单发货区", "rMessage", oParam).ToString();
            return strValue;
        }
        #endregion

        #region 自定义单据
        /// <summary>
        /// 更新配送单表部分信息
        /// </summary>
        /// <param name="infos">列名-值对</param>
        /// <param name="id">配送单ID</param>
        /// <returns>执行状态</returns>
        public bool UpdatePlanInfo(Dictionary<string, object> infos, int id)
        {
            // The edit time and editor are set first, so any successful call stamps them even when
            // infos is empty. The user id is added to the SQL text directly.
            StringBuilder strBuilder = new StringBuilder("update drp_plan this_ set this_.editdate=sysdate, this_.editer="+LoginHelper.UserId);

            foreach (string key in infos.Keys)
            {
                // Each column name must start with a letter or underscore and hold only letters,
                // digits and underscores. The first name that fails returns false before any SQL
                // runs, and the partly built statement is dropped.
                if (!Regex.IsMatch(key, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    return false;
                }
                // Each value passes through _c.IfNull and _c.ConvertQuotation and is wrapped in
                // single quotes, so every column gets a string literal that Oracle must convert to
                // the column's type.
                strBuilder.AppendFormat(", this_.{0}='{1}'", key, _c.ConvertQuotation(_c.IfNull(infos[key])));
            }

            // The filter also matches the session's tenant and chain. For example, infos {REMARKS:
            // v} and id 5 give "... this_.REMARKS='v' where this_.id=5 and this_.rentid=R and
            // this_.chainid=C", where v is the converted value.
            strBuilder.AppendFormat(" where this_.id={0} and this_.rentid={1} and this_.chainid={2}",
                                    id, LoginHelper.RentID, LoginHelper.ChainId);

            // Any database error becomes false, and the exception is not passed on, so callers
            // learn only that the update did not run.
            try
            {
                oracleDataAccess.ExecuteNonQuery(strBuilder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
