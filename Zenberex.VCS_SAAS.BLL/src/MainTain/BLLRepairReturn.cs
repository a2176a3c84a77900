/*
 * Reads and writes repair-return records for the signed-in tenant and chain. The three paged
 * methods send a view name, filter, sort and page settings to DataHandleHelper and pass back the
 * record count as a string through the ref PageCount argument. The by-ID lookup, insert, edit and
 * delete methods call Oracle stored procedures through one shared OracleDataAccess field. Each of
 * these builds a positional parameter array filled from index 1, with index 0 left unset, and adds
 * a log text. Insert and edit run inside a transaction the caller supplies, while delete runs on
 * its own.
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
    public class BLLRepairReturn
    {
        /// <summary>
        /// Created once per BLLRepairReturn instance and used only by the stored-procedure methods;
        /// the paged queries use their own handler.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获取领料退货信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairReturnInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            // A fresh handler is created on each call, so no paging state is kept between calls.
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = new DataTable();
            dtSource = handler.GetDataObject("v_getrepairreturninfo", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取领料退货信息", pageSize);
            // The count written into intRecordCount comes back as text, so 42 matching records
            // gives PageCount "42"; if the handler writes nothing, the caller gets "0".
            PageCount = intRecordCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 获取领料退货信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairReturnDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = new DataTable();
            // Same pattern as the header query, but it reads the return-detail view.
            dtSource = handler.GetDataObject("v_RepairReturnDetail", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取领料退货信息", pageSize);
            PageCount = intRecordCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 获取领料退货信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetRepairReturnProductDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = new DataTable();
            // Reads the detail view again, with the product-info label passed to the handler as
            // its log text.
            dtSource = handler.GetDataObject("v_repairreturndetail", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取领料产品信息", pageSize);
            PageCount = intRecordCount.ToString();
            return dtSource;
        }
        /// <summary>
        /// 根据ID获取领料退货
        /// </summary>
        /// <returns></returns>
        public DataTable GetRepairReturnInFo(int intID, string strOperateLog, int intFlag)
        {
            // Five slots, with 1 to 4 filled; intFlag goes to the procedure unchanged.
            object[] param = new object[5];
            param[1] = intID;
            param[2] = _c.ToInt(LoginHelper.RentID);
            param[3] = _c.ToInt(LoginHelper.ChainId);
            param[4] = intFlag;

            // Only the first table of the returned DataSet is used, so any further result sets are
            // dropped.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_repairreturn_GetInFo", strOperateLog, param).Tables[0];
            return dt;
        }


        /// <summary>
        /// 添加领料退货
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string AddRepairReturnInFo(SER_REPAIRRETURNEntity objEntity, DbTransaction objTransaction)
        {
            // Twelve values in slots 1 to 12. Their positions must stay in this order, because the
            // array is matched to the procedure by position, not by name.
            object[] param = new object[13];

            param[1] = _c.ToInt(LoginHelper.RentID);
            param[2] = _c.ToInt(LoginHelper.ChainId);
            param[3] = objEntity.REPAIRCODE;
            param[4] = objEntity.RECEIVECODE;
            param[5] = objEntity.EMPID;
            param[6] = objEntity.EMPNAME;
            param[7] = objEntity.TLAMT;
            param[8] = objEntity.DETAIL;
            param[9] = LoginHelper.UserId;
            // A new BLLUser is created on each call to get the current user's name, which is
            // stored next to the user ID.
            param[10] = new Common.BLLUser().GetUserName();
            param[11] = objEntity.REPAIRID;
            param[12] = objEntity.RECEIVEID;


            // The time is added using DateTime's default format for the current culture, so the
            // log text changes with the server's locale.
            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;

            // Running inside objTransaction leaves commit or rollback to the caller. The
            // ExecuteNonQuery result is turned into a string and returned.
            string s = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_repairreturn_Insert", "添加领料退货信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 更新领料退货
        /// </summary>
        /// <param name="objEntity"></param>
        /// <returns></returns>
        public string EditRepairReturnInFo(SER_REPAIRRETURNEntity objEntity, DbTransaction objTransaction)
        {
            // Only the record ID, the employee fields and the operator's ID and name are sent, so
            // no other fields can change here.
            object[] param = new object[6];

            param[1] = objEntity.ID;
            param[2] = objEntity.EMPID;
            param[3] = objEntity.EMPNAME;
            param[4] = LoginHelper.UserId;
            param[5] = new Common.BLLUser().GetUserName();



            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;


            string s = oracleDataAccess.ExecuteNonQuery(objTransaction, "up_repairreturn_Edit", "编辑领料退货信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }

        /// <summary>
        /// 删除领料退货
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public string DeleteRepairReturnInfo(int intID)
        {
            object[] param = new object[2];
            param[1] = intID;


            string operatorinfo = "   操作时间：";
            operatorinfo += DateTime.Now;
            operatorinfo += "操作者ID：" + LoginHelper.UserId;

            // Uses no transaction, so the delete stands alone. The ID is put into the log text,
            // for example ID 7 gives "删除领料退货ID为'7'的信息".
            string s = oracleDataAccess.ExecuteNonQuery("up_RepairReturn_Delete", "删除领料退货ID为'" + intID + "'的信息" + operatorinfo, "rMessage", param).ToString();
            return s;
        }




    }
}
