/*
 * Handles product lines (product id, code, name, quantity, price) kept under a master record
 * identified by MID. Reads go through the paging helper or up_claimproduct_GetInFo. Add, edit,
 * payment write-back and delete call their procedures on the instance's data-access object and
 * return the rMessage output. Each write appends the current time and the LoginHelper user id to
 * the text passed as the operation log, and fills its array from index 1.
 */
using System;
using System.Data;
using System.Data.Common;

using XFrame.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLClaimProduct
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取维修套餐对应维修项目信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetClaimProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = new DataTable();
            // The caller's pageSize is passed through, and the record count comes back in
            // PageCount as text.
            dtSource = handler.GetDataObject("v_getclaimproductinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取维修套餐对应维修项目信息", pageSize);
            PageCount = intRecordCount.ToString();
            return dtSource;
        }



        /// <summary>
        /// 根据ID获取维修套餐对应维修项目
        /// </summary>
        /// <returns></returns>
        public DataTable GetClaimProductInFo(int intID, string strOperateLog, int intFlag)
        {
            // Slot 1 is the id and slot 2 the caller's flag; the caller also supplies the log
            // text, and only the first result table is returned.
            object[] param = new object[3];
            param[1] = intID;
            param[2] = intFlag;
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_claimproduct_GetInFo", strOperateLog, param).Tables[0];
            return dt;
        }




        /// <summary>
        /// 添加维修套餐对应维修项目
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string AddClaimProductInfo(SER_CLAIMPRODUCTEntity objEntity)
        {
            // Slots 1-2 are tenant and chain, 3 is the master id MID, and 4-8 are product id,
            // code, name, quantity and price.
            object[] param = new object[9];

            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = objEntity.MID;
            param[4] = objEntity.PRODID;
            param[5] = objEntity.PRODCODE;
            param[6] = objEntity.PRODNAME;
            param[7] = objEntity.QTY;
            param[8] = objEntity.PRICE;

            // Log suffix built from the default string form of the current local time and the
            // LoginHelper user id; the same three steps recur in every write method.
            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;

            string s = oracleDataAccess.ExecuteNonQuery("up_claimproduct_Insert", "添加维修索赔对应的领用配件信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 更新维修套餐对应维修项目
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditClaimProductInfo(SER_CLAIMPRODUCTEntity objEntity)
        {
            object[] param = new object[10];
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            // Edit addresses the row by entity ID in slot 3 and moves MID to slot 9, after the
            // product fields.
            param[3] = objEntity.ID;
            param[4] = objEntity.PRODID;
            param[5] = objEntity.PRODCODE;
            param[6] = objEntity.PRODNAME;
            param[7] = objEntity.QTY;
            param[8] = objEntity.PRICE;
            param[9] = objEntity.MID;


            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;


            string s = oracleDataAccess.ExecuteNonQuery("up_claimproduct_Edit", "编辑维修索赔对应的领用配件信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 回写维修套餐对应维修项目
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string UpdateClaimProductInfo(SER_CLAIMPRODUCTEntity objEntity)
        {
            object[] param = new object[10];
            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = objEntity.ID;
            // Only payment fields are written back here: pay date, quantity, price, remark and
            // customer-paid amount, with ID in slot 3 and MID in slot 9.
            param[4] = objEntity.PAYDATE;
            param[5] = objEntity.PAYQTY;
            param[6] = objEntity.PAYPRICE;
            param[7] = objEntity.REMARK;
            param[8] = objEntity.CUSTOMERPAYAMT;
            param[9] = objEntity.MID;


            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;


            string s = oracleDataAccess.ExecuteNonQuery("up_claimproduct_Update", "赔付:维修索赔对应的领用配件信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }


        /// <summary>
        /// 删除维修套餐对应维修项目
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public string DeleteClaimProductInfo(int intID, int intMid)
        {
            object[] param = new object[3];
            param[1] = intID;
            param[2] = intMid;


            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;

            // The deleted id is also written into the log text, and MID goes to the procedure in
            // slot 2 beside it.
            string s = oracleDataAccess.ExecuteNonQuery("up_claimproduct_Delete", "删除维修索赔对应的领用配件信息ID为'" + intID + "'的信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }
    }
}
