/*
 * Maintains maintenance grade records and feeds them to a drop-down list. The paged list reads
 * table SER_MAINTAINGRADE through IPageDataHandle. Insert, edit, delete and the single-record read
 * call stored procedures with values packed from slot 1 of an object array. BindsDropDownList
 * reuses GetSermaintaingradeInFo with flag 2 and then prepends a blank choice.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Xml;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.ExceptionHandling;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLMainTainGrade
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public DataTable GetMainTainGradeInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // Reads the table directly rather than a view, and the count comes back as text
            // through PageCount.
            RetDT = objIPageDataHandle.GetDataObject("SER_MAINTAINGRADE", ref iCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取保养级别信息", pageSize);
            PageCount = iCount.ToString();
            return RetDT;
        }
        public string AddMainTainGradeInfo(SER_MAINTAINGRADEEntity obj)
        {
            object[] objSqlParamArray = new object[6];
            // Slots 1 to 5 hold tenant, chain, NAME, DRIVEDATE and the operator ID.
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = obj.NAME;
            objSqlParamArray[4] = obj.DRIVEDATE;
            objSqlParamArray[5] = _c.ToInt(LoginHelper.UserId);
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_SERMAINTAINGRADE_insert", "添加保养级别" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public string EditMainTainGradeInfo(SER_MAINTAINGRADEEntity obj)
        {
            object[] objSqlParamArray = new object[7];
            // The edit puts the record ID first, ahead of tenant and chain, so its order differs
            // from the insert's.
            objSqlParamArray[1] = obj.ID;
            objSqlParamArray[2] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[3] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[4] = obj.NAME;
            objSqlParamArray[5] = obj.DRIVEDATE;
            objSqlParamArray[6] = _c.ToInt(LoginHelper.UserId);
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_SERMAINTAINGRADE_Edit", "编辑保养级别'" + obj.ID.ToString() + "'的信息" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public string DeleteMainTainGradeInfo(int ID)
        {
            // Deletes by record ID and operator only, with no tenant or chain values.
            object[] objSqlParamArray = new object[3];
            objSqlParamArray[1] = ID;
            objSqlParamArray[2] = _c.ToInt(LoginHelper.UserId);
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_SERMAINTAINGRADE_Delete", "删除保养级别ID为'" + ID + "'的信息" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public DataTable GetSermaintaingradeInFo(int intID, string strOperateLog, int intFlag)
        {
            object[] objSqlParamArray = new object[5];
            objSqlParamArray[1] = intID;
            objSqlParamArray[2] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[3] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[4] = intFlag;
            // Returns the first table and throws if the procedure yields none.
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("up_SERMAINTAINGRADE_GetInFo", strOperateLog, objSqlParamArray).Tables[0];
            return dataTable;
        }
        /// <summary>
        /// 下拉框绑定
        /// </summary>
        public void BindsDropDownList(ref System.Web.UI.WebControls.DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Passes ID 0, an empty description and flag 2. The returned table must have the
            // columns name and id for the binding below.
            dt = GetSermaintaingradeInFo(0, "", 2);  //下拉框
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind. DataBind rebuilds the item
            // list and would drop an item added earlier unless AppendDataBoundItems is set.
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", "0"));
        }
    }
}
