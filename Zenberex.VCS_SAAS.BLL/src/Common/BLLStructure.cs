/*
 * Manages structure (module) master records and their customer links. Paged reads go through
 * DataHandleHelper over views, while lookups, inserts, edits, deletes and copies call stored
 * procedures through one OracleDataAccess instance. ValidateStructureCodeIsExit builds on the
 * procedure-based GetMasterByID and chooses flag 3 or 4 by whether an ID is given.
 * AddStructureInFo runs with a transaction supplied by the caller, while the other writes take
 * none.
 */
using System;
using System.Data;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLStructure
    {
        public System.Data.DataTable GetStructureInfo(ref string PageCount, int PageIndex, string strWhereCondition,
           string SortField, string SortDirectory, int pageSize)
        {
            // GetDataObject fills this through ref with the total count, which is returned as text
            // in PageCount.
            int intCount = 0;
            Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtSource = new DataTable();
            // pageSize is passed through; GetStructureInfoByProdID omits it and uses the
            // seven-argument form.
            dtSource = objDataHandle.GetDataObject("v_GetStructureInFo"
                , ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息", pageSize);
            PageCount = intCount.ToString();
            return dtSource;
        }
        public System.Data.DataTable GetStructureInfoByProdID(ref string PageCount, int PageIndex, string strWhereCondition,
        string SortField, string SortDirectory)
        {
            int intCount = 0;
            Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtSource = new DataTable();
            dtSource = objDataHandle.GetDataObject("v_GetStructureByProdid"
                , ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息");
            PageCount = intCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// Reads from the same view as GetStructureInfo by passing " and id=" plus the ID as the
        /// condition, so ID 7 gives " and id=7". It asks for page 1 with no sort and discards the
        /// count returned through ref.
        /// </summary>
        public System.Data.DataTable GetMasterByID(int ID)
        {
            int intCount = 0;
            Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtSource = new DataTable();
            dtSource = objDataHandle.GetDataObject("v_GetStructureInFo"
                , ref intCount, 1, " and id=" + ID, "", "", "根据ID查询模块管理主表信息");
            return dtSource;
        }
        /// <summary>
        /// The ID and flag come before the logged-in tenant and chain, and strCode goes last;
        /// ValidateStructureCodeIsExit calls this with flags 3 and 4.
        /// </summary>
        public DataTable GetMasterByID(int intID, string strOperateLog, int intFlag, string strCode)
        {
            object[] objSql ={
                                "0",
                                intID,
                                intFlag,
                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                strCode
                             };
            return oracleDataAccess.ExecuteDataSet("up_structure_GetInFo", strOperateLog, objSql).Tables[0];


        }

        /// <summary>
        /// Set at construction, before any method runs, even though it is declared mid-class.
        /// </summary>
        private DAL.OracleDataAccess oracleDataAccess = DAL.OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// The caller supplies the transaction and owns it: this method neither commits nor rolls
        /// it back.
        /// </summary>
        public string AddStructureInFo(Entity.BAS_STRUCTUREEntity objStructure, System.Data.Common.DbTransaction objTransaction)
        {
            // Slot order must match up_Structure_Insert. The creator ID and name come from the
            // entity, while the tenant and chain come from LoginHelper through _c.ToInt.
            object[] objSql ={
                                "0",
                                objStructure.CODE,
                                objStructure.NAME,
                                objStructure.KIND,
                                objStructure.STATE,
                                objStructure.PRODID,
                                objStructure.VERSIONS,
                               objStructure.TYPEID,
                                objStructure.REMARS,
                                objStructure.CREATER,
                                objStructure.CREATERNAME,
                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId)
                             };
            string strMessage = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_Structure_Insert", "[模块管理] 新增产品", "rMessage", objSql).ToString();
            return strMessage;

        }

        public string SaveMaster(Zenberex.VCS_SAAS.Entity.BAS_STRUCTUREEntity ma)
        {
            // ma.ID picks the row. The editor comes from LoginHelper.UserId and the name from
            // BLLUser.GetUserName; VERSIONS and TYPEID are not sent.
            object[] objSql ={
                                "0", ma.ID, ma.CODE,ma.NAME,
                                ma.KIND, ma.STATE, ma.PRODID,
				                ma.REMARS, Zenberex.VCS_SAAS.Common.LoginHelper.UserId, new BLLUser().GetUserName()
                             };
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_Structure_Edit", "编辑线路设定基础信息", objSql).ToString();

            return strMessage;
        }
        public string DeleteStructureInFo(string strID)
        {
            object[] objSql ={
                                 "0",XFrame.Util._c.ToInt(strID)
                             };
            // Uses the ExecuteNonQuery form whose first argument is the int 1 and which takes no
            // log text; CopyStructureInFo calls the same form.
            string strMessage = oracleDataAccess.ExecuteNonQuery(1, "up_Structure_Delete", "rMessage", objSql).ToString();
            return strMessage;
        }

        #region 新工程-客户关系

        public System.Data.DataTable GetStructureCustomerInFo(ref string PageCount, int PageIndex, string strWhereCondition,
          string SortField, string SortDirectory)
        {
            int intCount = 0;
            Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtSource = new DataTable();
            // Pages over v_getStructurecustomerinfo, where the caller's strWhereCondition selects
            // the rows.
            dtSource = objDataHandle.GetDataObject("v_getStructurecustomerinfo"
                , ref intCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取模块管理的客户明细");
            PageCount = intCount.ToString();
            return dtSource;
        }

        public string DeleteStructureCustomerInFo(string mid, string CustomerID)
        {
            // All four IDs pass through _c.ToInt here, whereas AddStructureCustomerInFo sends the
            // tenant and chain as read from LoginHelper.
            object[] objSql ={
                                "0",
                                XFrame.Util._c.ToInt(mid),
                                XFrame.Util._c.ToInt(CustomerID),
                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId)
                             };
            // The log holds only the time and user ID, not the structure or customer IDs.
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";

            string strMessage = oracleDataAccess.ExecuteNonQuery("UP_BasStructureCustomer_Delete", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }

        public string AddStructureCustomerInFo(string mid, string CustomerID, int intTypeid)
        {
            // The tenant and chain are not converted, and intTypeid goes last.
            object[] objSql ={
                                "0",
                                XFrame.Util._c.ToInt(mid),
                                XFrame.Util._c.ToInt(CustomerID),
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,
                                intTypeid
                             };
            string strlog = "   操作时间：";
            strlog += System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";

            string strMessage = oracleDataAccess.ExecuteNonQuery("up_BasStructureCustomer_Insert", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }

        #endregion

        public bool ValidateStructureCodeIsExit(string strCode, string strID)
        {
            // An empty strID sends ID 0 with flag 3; any other value, null included, goes through
            // _c.ToInt and is sent with flag 4. Either way the result is true exactly when the
            // lookup returns at least one row.
            if (strID == "")
            {
                if (GetMasterByID(0, "验证项模块编码", 3, strCode).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                if (GetMasterByID(XFrame.Util._c.ToInt(strID), "验证项模块编码", 4, strCode).Rows.Count > 0)
                    return true;
                else
                    return false;
            }

        }

        #region//复制模块管理
        public string CopyStructureInFo(string strID)
        {
            // Only the converted ID is sent, with no log text.
            object[] objSql ={
                                 "0",XFrame.Util._c.ToInt(strID)
                             };
            string strMessage = oracleDataAccess.ExecuteNonQuery(1, "up_Structure_Copy", "rMessage", objSql).ToString();
            return strMessage;
        }
        #endregion
    }
}
