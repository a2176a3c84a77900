/*
 * Reads and writes repair material-return detail rows for the business layer. One method pages
 * rows out of a database view through the paging helper. Three others pass positional values to
 * stored procedures through one shared data-access object. Add and edit run inside a transaction
 * the caller supplies, while delete takes none. Each write builds log text from the current time
 * and the logged-in user ID, and returns the procedure call's result as a string.
 */
using System;
using System.Data.Common;
using System.Data;
using XFrame;
using Util = XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 类名：领料退货明细表
    /// 功能：领料退货明细
    /// </summary>
    public class BLLRepairReturnDetail
    {
        #region 构造函数

        /// <summary>
        /// Created once per instance and shared by the add, edit and delete methods.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 公共方法

        /// <summary>
        /// 方法名称：GetRepairReturnDetailInFo 
        /// 功    能：显示领料退货明细信息
        /// 输    入：int PageIndex
        ///      ：string strWhereCondition
        /// 输    出：string PageCount
        /// </summary>		
        public DataTable GetRepairReturnDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            // The paging helper gets the view name, filter, sort field, direction and page size,
            // and fills intRecordCount by reference with the total row count.
            IPageDataHandle dataObj = new DataHandleHelper();
            DataTable dtTable = new DataTable();
            dtTable = dataObj.GetDataObject("v_getrepairreturndetalinfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取领料退货明细信息", pageSize);
            // PageCount receives that total record count, not a page count; for example, a count
            // of 37 comes back as "37".
            PageCount = intRecordCount.ToString();
            return dtTable;
        }

        /// <summary>
        /// 方法名称：AddRepairReturnDetailInFo 
        /// 功    能：添加领料退货明细信息
        /// 输    入：SER_REPAIRRETURNDETALEntity objEntity
        /// </summary>		
        public string AddRepairReturnDetailInFo(SER_REPAIRRETURNDETALEntity objEntity, DbTransaction objTransaction)
        {
            string strReturn = string.Empty;
            // Appended to the operation description sent with the procedure call, giving the time
            // followed by the user ID.
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            // Slot 0 stays null. Slots 1 and 2 take the rent and chain IDs from the login context
            // through Util._c.ToInt, and slots 3 to 13 take entity fields in a fixed order.
            object[] infos = new object[14];
            infos[1] = Util._c.ToInt(LoginHelper.RentID);
            infos[2] = Util._c.ToInt(LoginHelper.ChainId);
            infos[3] = objEntity.MID;
            infos[4] = objEntity.PRODID;
            infos[5] = objEntity.REFDOCNO;
            infos[6] = objEntity.REFIORDER;
            infos[7] = objEntity.REFBILLTYPE;
            infos[8] = objEntity.QTY;
            infos[9] = objEntity.PRICE;
            infos[10] = objEntity.GUIDEID;
            infos[11] = objEntity.GUIDERNAME;
            infos[12] = objEntity.WHID;
            infos[13] = objEntity.VENDORID;
            // Runs the insert procedure inside the caller's transaction with the name "rMessage",
            // and converts the call's result to a string.
            strReturn = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_repairreturnDetail_Insert", "添加领料退货明细信息" + strLog, "rMessage", infos).ToString();
            return strReturn;
        }

        /// <summary>
        /// 方法名称：EditRepairReturnDetailInFo 
        /// 功    能：编辑领料退货明细信息
        /// 输    入：SER_REPAIRRETURNDETALEntity objEntity
        /// </summary>		
        public string EditRepairReturnDetailInFo(SER_REPAIRRETURNDETALEntity objEntity, DbTransaction objTransaction)
        {
            string strReturn = string.Empty;
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            // Only ID, quantity, price, MID and warehouse ID are sent, in slots 1 to 5; slot 0
            // stays null as in the add method.
            object[] infos = new object[6];
            infos[1] = objEntity.ID;
            infos[2] = objEntity.QTY;
            infos[3] = objEntity.PRICE;
            infos[4] = objEntity.MID;
            infos[5] = objEntity.WHID;
            strReturn = (String)oracleDataAccess.ExecuteNonQuery(objTransaction, "up_repairreturnDetail_Edit", "编辑领料退货明细信息" + strLog, "rMessage", infos).ToString();
            return strReturn;
        }

        /// <summary>
        /// 方法名称：DeleteRepairReturnDetailInfo 
        /// 功    能：删除领料退货明细信息
        /// 输    入：int intID
        /// 输    出：String
        /// </summary>
        public String DeleteRepairReturnDetailInfo(int intID, int intMid)
        {
            string strReturn = string.Empty;
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            object[] infos = new object[3];
            infos[1] = intID;
            infos[2] = intMid;
            // Unlike add and edit, this call passes no transaction, and the detail ID is written
            // into the log description.
            strReturn = (String)oracleDataAccess.ExecuteNonQuery("up_repairreturnDetail_Delete", "删除领料退货明细ID为'" + intID + "'的信息" + strLog, "rMessage", infos).ToString();
            return strReturn;
        }
        #endregion
    }
}
