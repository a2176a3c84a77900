/*
 * Handles the detail rows of an accessory package. Paged searches go through DataHandleHelper,
 * while single-row lookup, insert, edit and delete use stored procedures on the shared
 * OracleDataAccess. The insert either joins a caller-supplied transaction or runs on its own. The
 * delete turns any result other than "1" into an exception, whereas the insert and edit hand their
 * result back, so callers handle failure differently on each path.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLStructureDetail
    {
        #region 字段
        /// <summary>
        /// Shared by the lookup and write methods; the searches build their own DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region GetStructureProductInFo (获取查询配件信息)
        /// <summary>
        /// 获取查询配件信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStructureProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, string strTableName, int intDisplayNum)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // strTableName picks the source, so the same method can search any table or view;
            // intDisplayNum is the page size, and the description is empty.
            dt = ipdh.GetDataObject(strTableName, ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "",intDisplayNum);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion

        #region GetStructureDetailInFo (获取结构明细信息)
        /// <summary>
        /// 获取结构明细信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetStructureDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // No page size is passed, so DataHandleHelper's default page length applies.
            dt = ipdh.GetDataObject("v_GetStructureDetailInfo", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询管理模块信息");
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion

        #region GetStructureDetailInFoByID (根据ID获取结构明细明细信息)
        /// <summary>
        /// 根据ID获取结构明细明细信息
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public DataTable GetStructureDetailInFoByID(int intID, string strOperateLog, int intFlag,string Whid)
        {
            // Slots 1 to 5 carry ID, flag, tenant, chain and the warehouse ID; Whid is passed as a
            // string, and intFlag is passed through unchanged.
            object[] objValue = new object[6];
            objValue[1] = intID;
            objValue[2] = intFlag;
            objValue[3] =_c.ToInt(LoginHelper.RentID);
            objValue[4] = _c.ToInt(LoginHelper.ChainId);
            objValue[5] = Whid;
            return this.oracleDataAccess.ExecuteDataSet("up_StructureDetail_getinfo", strOperateLog, objValue).Tables[0];
        }
        #endregion

        #region AddStructureDetailInFo (增加配件套餐明细信息)
        /// <summary>
        /// 增加配件套餐明细信息
        /// </summary>
        /// <returns></returns>
        public string AddStructureDetailInFo(BAS_STRUCTUREDETAILEntity objStructureDetail, DbTransaction dbTransaction)
        {
            // Slots 1 to 6 come from the entity in the order shown, and slots 7 and 8 hold the
            // session's tenant and chain.
            object[] objValue = new object[9];
            objValue[1] = objStructureDetail.MID;
            objValue[2] = objStructureDetail.PRODID;
            objValue[3] = objStructureDetail.REMARKS;
            objValue[4] = objStructureDetail.QTY;
            objValue[5] = objStructureDetail.FLAG;
            objValue[6] = objStructureDetail.IORDER;
            objValue[7] = _c.ToInt(LoginHelper.RentID);
            objValue[8] = _c.ToInt(LoginHelper.ChainId);
            string returnValue = "";
            // With a transaction, the overload taking a leading false and the transaction is used.
            // Without one, the plain overload runs the insert on its own with an empty
            // description. Both paths return the result as text.
            if (dbTransaction != null)
            {
                returnValue = this.oracleDataAccess.ExecuteNonQuery(false, dbTransaction, "up_StructureDetail_Insert", "rMessage", objValue).ToString();
            }
            else
            {
                returnValue = this.oracleDataAccess.ExecuteNonQuery("up_StructureDetail_Insert", "", "rMessage", objValue).ToString();
            }
            return returnValue;
        }
        #endregion

        #region EditStructureDetailInFo(编辑明细)
        /// <summary>
        /// 编辑明细
        /// </summary>
        /// <param name="intID"></param>
        /// <param name="intQty"></param>
        /// <param name="strRemark"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public int EditStructureDetailInFo(int intID, int intQty, string strRemark, int intFlag)
        {
            // Slots 1 to 4 hold ID, quantity, remark and flag. The int from ExecuteNonQuery is
            // returned directly, not converted to text as in the other writes here.
            object[] objValue = new object[5];
            objValue[1] = intID;
            objValue[2] = intQty;
            objValue[3] = strRemark;
            objValue[4] = intFlag;
            return this.oracleDataAccess.ExecuteNonQuery("up_StructureDetailInFo_Update", objValue);
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public bool DeleteStructureDetailInFo(int intID)
        {
            object[] objValue = new object[4];
            objValue[1] = intID;
            objValue[2] = _c.ToInt(LoginHelper.RentID);
            objValue[3] = _c.ToInt(LoginHelper.ChainId);

            string returnValue = this.oracleDataAccess.ExecuteNonQuery(true, "up_StructureDetail_Delete", "rMessage", objValue).ToString();
            // Only the exact string "1" counts as success. Any other result is thrown as the
            // Exception message, so this method returns true or throws and never returns false.
            if (returnValue == "1")
            {
                return true;
            }
            else
            {
                throw new Exception(returnValue);
            }
        }
        #endregion
    }
}
