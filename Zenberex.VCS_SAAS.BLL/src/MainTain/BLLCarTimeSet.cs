/*
 * Labour-hour unit prices per vehicle class: a paged read of the SER_CARTIMESET table, a procedure
 * lookup by id, insert, edit and delete through the instance's OracleDataAccess, and a helper that
 * fills a DropDownList from the paged read. Tenant and chain come from LoginHelper, and the insert
 * and edit calls also send the current user id and a user name fetched from a new BLLUser. Each
 * procedure array leaves index 0 null. Writers build a description string ending with the current
 * time and user id, and return the call result as a string.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OracleClient;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 车类工时单价业务逻辑层
    /// </summary>
    public class BLLCarTimeSet
    {
        #region 变量
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 查找车类工时单价信息
        /// <summary>
        /// 查找车类工时单价信息。
        /// </summary>
        /// <param name="PageCount">传出，总页数</param>
        /// <param name="PageIndex">传入，页码</param>
        /// <param name="strWhereCondition">传入，查询条件</param>
        /// <param name="SortField">传入，排序字段</param>
        /// <param name="SortDirectory">传入，排序方式</param>
        /// <param name="pageSize">每页显示记录数</param>
        /// <returns></returns>
        public DataTable GetCarTimeSetInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();

            // Where, sort and page size pass straight to the helper, and the total count returns
            // as text in PageCount.
            dt = PageData.GetDataObject("SER_CARTIMESET", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
            PageCount = recordCount.ToString();

            return dt;
        }
        #endregion

        #region 查找车类工时单价信息
        /// <summary>
        /// 查找车类工时单价信息。
        /// </summary>
        /// <param name="intID">ID</param>
        /// <param name="strOperateLog">说明</param>
        /// <param name="intFlag">传入，查询类型</param>
        /// <returns></returns>
        public DataTable GetCarTimeSetInFo(int intID, string strOperateLog, int intFlag)
        {
            object[] objParams = new object[5];

            objParams[1] = intID;
            // Tenant and chain ids are passed through _c.ToInt before sending, with the query type
            // in slot 4.
            objParams[2] = _c.ToInt(LoginHelper.RentID);
            objParams[3] = _c.ToInt(LoginHelper.ChainId);
            objParams[4] = intFlag;
            // strOperateLog is the description argument, and only the first result table is
            // returned.
            return oracleDataAccess.ExecuteDataSet("up_CarTimeSet_GetInFo", strOperateLog, objParams).Tables[0];
        }
        #endregion

        #region 新增车类工时单价信息
        /// <summary>
        /// 新增车类工时单价信息
        /// </summary>
        /// <param name="objCarTimeSet"></param>
        /// <returns></returns>
        public string AddCarTimeSetInfo(SER_CARTIMESETEntity objCarTimeSet)
        {
            object[] objParams = new object[10];

            // Slots 1 and 2 take tenant and chain, 3 to 7 the name and the four account values,
            // and 8 and 9 the user id and name.
            objParams[1] = _c.ToInt(LoginHelper.RentID);
            objParams[2] = _c.ToInt(LoginHelper.ChainId);
            objParams[3] = objCarTimeSet.NAME;
            objParams[4] = objCarTimeSet.CACCOUNT;
            objParams[5] = objCarTimeSet.IACCOUNT;
            objParams[6] = objCarTimeSet.WACCOUNT;
            objParams[7] = objCarTimeSet.PACCOUNT;
            objParams[8] = LoginHelper.UserId;
            objParams[9] = new BLLUser().GetUserName();
            // The log text joins a label, DateTime.Now formatted in the current culture and the
            // user id, so for user 15 it ends with 操作者ID：15.
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_CarTimeSet_Insert", "添加车类工时单价设置信息" + strOperateLog, "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 修改通用车类工时单价信息
        /// <summary>
        /// 修改车类工时单价信息
        /// </summary>
        /// <param name="objCarTimeSet"></param>
        /// <returns></returns>
        public string EditCarTimeSetInfo(SER_CARTIMESETEntity objCarTimeSet)
        {
            object[] objParams = new object[9];

            // Edit puts ID where insert has the tenant values and sends no tenant or chain; the
            // remaining fields follow the insert order shifted down by one slot.
            objParams[1] = objCarTimeSet.ID;//id号;
            objParams[2] = objCarTimeSet.NAME;
            objParams[3] = objCarTimeSet.CACCOUNT;
            objParams[4] = objCarTimeSet.IACCOUNT;
            objParams[5] = objCarTimeSet.WACCOUNT;
            objParams[6] = objCarTimeSet.PACCOUNT;
            objParams[7] = LoginHelper.UserId;
            objParams[8] = new BLLUser().GetUserName();
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            // The description names the edited ID in quotes before the time and user suffix.
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_CarTimeSet_Edit", "修改车类工时单价设置ID为'" + objCarTimeSet.ID.ToString() + "'的信息" + strOperateLog, "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 删除车类工时单价信息
        /// <summary>
        /// 删除车类工时单价信息
        /// </summary>
        /// <param name="intID">ID</param>
        /// <returns></returns>
        public string DeleteCarTimeSetInfo(int intID)
        {
            object[] objParams = new object[2];

            // Only the id is sent, in slot 1, and the description embeds it the same way as edit.
            objParams[1] = intID;//id号;
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_CarTimeSet_Delete", "删除车类工时单价设置ID为'" + intID + "'的信息" + strOperateLog, "rMessage", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 绑定DropDownList
        /// <summary>
        /// 绑定DropDownList
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            // This empty table is replaced by the read below.
            DataTable dt = new DataTable();
            string recordCount = "0";

            int PageIndex = 1;
            // Only the first page of up to 1000 rows is read, so rows beyond 1000 do not appear in
            // the list.
            int pageSize = 1000;
            // The filter is a text fragment starting with " and" that keeps rows with isdelete=0
            // for the login's RentID and ChainId; sort field and direction are empty.
            dt = GetCarTimeSetInFo(ref recordCount, PageIndex, " and isdelete=0 and rentid="+LoginHelper.RentID+" and ChainID="+LoginHelper.ChainId, "", "", pageSize);

            ddl.DataSource = dt;
            // Each item shows the Name column and carries id as its value, so the result must
            // contain both columns.
            ddl.DataTextField = "Name";
            ddl.DataValueField = "id";

            ddl.DataBind();
        }
        #endregion
    }
}
