/*
 * Reads and maintains accessory package master records. Paged lists come from views through
 * DataHandleHelper. Single-record lookup, insert, edit and delete call stored procedures through
 * the shared OracleDataAccess, using positional arrays whose slot 0 is left unset.
 * ValidateProductPackageCodeIsExit reuses the procedure-based GetMasterByID overload with a flag
 * to check whether a code is already taken. The insert runs inside a transaction that the caller
 * supplies.
 */
using System.Data;

using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLProductPackage
    {
        #region OracleDataAccess对象
        /// <summary>
        /// Shared by the lookup, insert, edit and delete methods; the paged reads build their own
        /// DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region GetProductPackageInfo(获取配件套餐信息)
        /// <summary>
        /// 获取配件套餐信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductPackageInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Unlike GetProductPackageInfoByProdID, this passes pageSize explicitly; PageCount
            // receives the total row count as text.
            dt = ipdh.GetDataObject("v_getproductpackageinfo", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息", pageSize);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region GetProductPackageInfoByProdID(根据母配件Id查询结构信息)
        /// <summary>
        /// 根据母配件Id查询结构信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductPackageInfoByProdID(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // No page size is passed, so the page length is whatever DataHandleHelper uses by
            // default.
            dt = ipdh.GetDataObject("v_GetStructureByProdid", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息");
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region GetMasterByID (根据ID获取配件套餐主表信息)
        public DataTable GetMasterByID(int ID)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Reads page 1 with the condition " and id=" plus ID, e.g. ID 7 gives " and id=7". The
            // total count is discarded, and an unknown ID gives an empty table.
            dt = ipdh.GetDataObject("v_getproductpackageinfo", ref recordCount, 1, " and id=" + ID, "", "", "根据ID查询配件套餐管理主表信息");
            return dt;
        }
        #endregion
        #region GetMasterByID (根据ID获取配件套餐主表信息)
        /// <summary>
        /// 根据ID获取产品信息
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public DataTable GetMasterByID(int intID, string strOperateLog, int intFlag,string strCode)
        {
            // Slots 1 to 5 hold ID, flag, tenant, chain and code; intFlag is passed through
            // unchanged, and ValidateProductPackageCodeIsExit calls this with 3 or 4.
            object[] objValue = new object[6];
            objValue[1] = intID;
            objValue[2] = intFlag;
            objValue[3] = _c.ToInt(LoginHelper.RentID);
            objValue[4] = _c.ToInt(LoginHelper.ChainId);
            objValue[5] = strCode;
            // Only the first table of the returned DataSet is used, and the caller's strOperateLog
            // is the log text.
            return this.oracleDataAccess.ExecuteDataSet("up_ProductPackage_GetInFo", strOperateLog, objValue).Tables[0];
        }
        #endregion
        #region  获取产品套餐关联信息
        /// <summary>
        /// 获取产品套餐关联信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetProductBindsInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The description argument is empty here, unlike the other reads in this class.
            dt = ipdh.GetDataObject("v_getproductbindsinfo", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "");
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion
        #region AddProductPackageInFo (增加配件套餐信息)
        /// <summary>
        /// 增加配件套餐信息
        /// </summary>
        /// <returns></returns>
        public string AddProductPackageInFo(BAS_STRUCTUREEntity objStructure, DbTransaction objTransaction)
        {
            // Slots 1 to 7 come from the entity, including its creator ID and name; tenant and
            // chain come from the login session, not from the entity.
            object[] objValue = new object[10];
            objValue[1] = objStructure.CODE;
            objValue[2] = objStructure.NAME;
            objValue[3] = objStructure.STATE;
            objValue[4] = objStructure.PRODID;
            objValue[5] = objStructure.REMARS;
            objValue[6] = objStructure.CREATER;
            objValue[7] = objStructure.CREATERNAME;
            objValue[8] = _c.ToInt(LoginHelper.RentID);
            objValue[9] = _c.ToInt(LoginHelper.ChainId);
            // Runs within objTransaction, so this insert commits or rolls back together with the
            // caller's other work in that transaction.
            string returnValue = this.oracleDataAccess.ExecuteNonQuery(objTransaction, "up_ProductPackage_Insert", "[配件套餐管理] 新增产品", "rMessage", objValue).ToString();
            return returnValue;
        }
        #endregion
        #region 编辑套餐信息
        public string SaveMaster(BAS_STRUCTUREEntity ma)
        {
            // The editor's ID comes from the session and the name from BLLUser, so the entity's
            // creator fields are not sent.
            object[] objValue = new object[9];
            objValue[1] = ma.ID;
            objValue[2] = ma.CODE;
            objValue[3] = ma.NAME;
            objValue[4] = ma.STATE;
            objValue[5] = ma.PRODID;
            objValue[6] = ma.REMARS;
            objValue[7] = LoginHelper.UserId;
            objValue[8] = new BLLUser().GetUserName(); 

            // Uses the overload without an rMessage argument; its result is converted to text
            // as-is.
            return this.oracleDataAccess.ExecuteNonQuery("up_ProductPackage_edit", "编辑配件套餐管理信息", objValue).ToString();
        }
        #endregion

        #region DeleteProductPackageInFo(删除套餐信息)
        /// <summary>
        /// 删除套餐信息
        /// </summary>
        /// <returns></returns>
        public string DeleteProductPackageInFo(string strID)
        {
            object[] objValue = new object[2];

            objValue[1] = _c.ToInt(strID);
            // Calls the overload with a leading true and no log description, passing only the
            // converted ID in slot 1.
            return this.oracleDataAccess.ExecuteNonQuery(true, "up_ProductPackage_Delete", "rMessage", objValue).ToString();
        }
        #endregion
        #region 验证编码
        public bool ValidateProductPackageCodeIsExit(string strCode, string strID)
        {
            // An empty strID means a new record, so the code is checked with ID 0 and flag 3.
            // Otherwise the existing ID goes with flag 4, e.g. strID "15" and code "P01" call
            // GetMasterByID(15, ..., 4, "P01"). A null strID takes the second branch. Any returned
            // row means the code counts as taken.
            if (strID == "")
            {
                if (GetMasterByID(0, "验证项模块编码", 3, strCode).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (GetMasterByID(_c.ToInt(strID), "验证项模块编码", 4, strCode).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
