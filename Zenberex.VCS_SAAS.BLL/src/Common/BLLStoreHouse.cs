/*
 * Reads and writes warehouse storage-location records for the tenant and chain of the current
 * login session. Lookups use one of three routes: a hand-built SELECT, stored procedures named
 * up_StoreHouse_*, or paging over the v_storehouseinfo view through DataHandleHelper. Add, delete
 * and edit each build a log text of time and operator ID and pass it, with positional values, to
 * ExecuteNonQuery, returning its integer result. ValidateHouseName reports the id of a matching
 * location or -1. BindDropDownList loads the procedure-based lookup into a DropDownList and puts a
 * blank item first.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Common ;
using Zenberex.VCS_SAAS.DAL ;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLStoreHouse
    {
        /// <summary>
        /// Created by the CreateDataAccess factory when the object is built and shared by every
        /// method of this instance.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 【仓位用户信息JOSN数据】【编辑仓位详细信息】 根据仓库仓位 ID 查询仓库仓位信息
        /// </summary>
        /// <param name="id">仓库ID</param>
        /// <returns></returns>
        public DataTable GetStoreHouseInfoById(int id, string strOperateLog)
        {
            object[] objArrayParam = new object[2];
            objArrayParam[1] = id;

            string operatelog = "   操作时间：" + DateTime.Now + "。";
            operatelog = operatelog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            operatelog += "(仓库仓位)ID：" + id +"。";

            // Tenant and chain come from LoginHelper through _c.ToInt, so only rows of the
            // session's rent and chain with isdelete=1 can match; id is an int, so only a number
            // is formatted into the query.
            string strSql = string.Format( " select * from bas_store bs_ where bs_.isdelete=1 and bs_.rentid={0} and bs_.chainid={1} and bs_.id={2}", _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), id);
            DataSet dsStoreHouse = oracleDataAccess.ExecuteDataSet(strSql);
            // Returns null instead of an empty table when the data set is null or has no tables,
            // so callers must check for null.
            return (dsStoreHouse != null && dsStoreHouse.Tables.Count > 0) ? dsStoreHouse.Tables[0] : null ;
        }

        /// <summary>
        /// 【仓位用户信息JOSN数据】【编辑仓位详细信息】 根据仓库仓位 ID 查询仓库仓位信息
        /// </summary>
        /// <param name="dictId">仓位</param>
        /// <returns></returns>
        public DataTable GetStoreHouseInfo(int dictId, string strOperateLog)
        {
            // Values are placed by position from index 1 and slot 0 is left unset, the same layout
            // every procedure call in this class uses.
            object[] objArrayParam = new object[2];
            objArrayParam[1] = dictId;

            // The caller's strOperateLog is passed on as the log text, and the first table of the
            // result is returned directly.
            DataTable dtStoreHouse = oracleDataAccess.ExecuteDataSet("up_StoreHouse_GetInFo", strOperateLog, objArrayParam).Tables[0];
            return dtStoreHouse;
        }


        /// <summary>
        /// 【仓位用户信息】【库房管理】获取仓位信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStoreHouseInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // pageCount1 is filled by GetDataObject through ref and handed back to the caller as a
            // string through PageCount.
            int pageCount1 = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable tmpDataTable = new DataTable();
            tmpDataTable = iPageDataHandle.GetDataObject("v_storehouseinfo", ref pageCount1, PageIndex,
                strWhereCondition, SortField, SortDirectory, "查询仓库仓位别信息");
            PageCount = pageCount1.ToString();
            return tmpDataTable;
        }

        /// <summary>
        /// 【仓位用户信息】【新增、编辑仓库仓位信息】 增加仓位
        /// </summary>
        /// <param name="objStoreHouse"></param>
        /// <returns></returns>
        public int AddStoreHouse(BAS_STOREHOUSEEntity objStoreHouse)
        {
            object[] objArrayParam = new object[6];
            // Tenant and chain are taken from the login session, not from the entity; the entity
            // supplies HOUSENAME, DICTID and NOTES in slots 3 to 5.
            objArrayParam[1] = LoginHelper.RentID;
            objArrayParam[2] = LoginHelper.ChainId;
            objArrayParam[3] = objStoreHouse.HOUSENAME;
            objArrayParam[4] = objStoreHouse.DICTID;
            objArrayParam[5] = objStoreHouse.NOTES;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strOperateLog += "(仓库仓位)名称：" + objStoreHouse.HOUSENAME + "。";
            // The fixed action label goes in front of the time, operator and location name in the
            // log text.
            int intResult = oracleDataAccess.ExecuteNonQuery("up_StoreHouse_Insert", "添加新仓位" + strOperateLog, objArrayParam);
            return intResult;
        }

        /// <summary>
        /// 【仓位用户信息】【仓库仓位信息界面】删除仓位
        /// </summary>
        /// <param name="id">仓库仓位ID</param>
        /// <returns></returns>
        public int DeleteStoreHouse(int id)
        {
            object[] objArrayParam = new object[2];
            objArrayParam[1] = id;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";

            int intResult = oracleDataAccess.ExecuteNonQuery("up_StoreHouse_Delete", "删除仓位ID为'" + id + "'的信息" + strOperateLog, objArrayParam);
            return intResult;
        }

        /// <summary>
        /// 【仓位维护界面】修改仓位详细信息
        /// </summary>
        /// <param name="objStoreHouse"></param>
        /// <returns></returns>
        public int EditStoreHouse(BAS_STOREHOUSEEntity objStoreHouse)
        {
            // Only ID, name and notes are sent, so the dictionary id, tenant and chain are not
            // passed to up_StoreHouse_Edit.
            object[] objArrayParam = new object[4];
            objArrayParam[1] = objStoreHouse.ID;
            objArrayParam[2] = objStoreHouse.HOUSENAME;
            objArrayParam[3] = objStoreHouse.NOTES;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";

            int intResult = oracleDataAccess.ExecuteNonQuery("up_StoreHouse_Edit", "修改仓位ID为'" + objStoreHouse.ID + "'的信息" + strOperateLog, objArrayParam);
            return intResult;
        }

        /// <summary>
        /// 【仓位维护界面】验证仓位名是否有重复
        /// </summary>
        /// <param name="houseName"></param>
        /// <param name="dictId"></param>
        /// <returns></returns>
        public int ValidateHouseName(string houseName, int dictId)
        {
            object[] objArrayParam = new object[3];
            objArrayParam[1] = houseName;
            objArrayParam[2] = dictId;
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_StoreHouse_Validate", "验证仓位名是否有重复", objArrayParam).Tables[0];
            // A match returns the first row's id: an existing location with id 12 yields 12. When
            // no row is found the method returns -1.
            if (dt.Rows.Count > 0)
            {
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// ddl绑定仓库
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="storageId"></param>
        public void BindDropDownList(ref DropDownList ddl, int storageId)
        {
            // Uses the procedure-based GetStoreHouseInfo with storageId as the dictionary id and
            // an empty log text.
            ddl.DataSource = GetStoreHouseInfo(storageId, "");
            ddl.DataTextField = "housename";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind because binding replaces
            // the list's items unless AppendDataBoundItems is set, so an item inserted earlier
            // would be lost.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }


    }
}
