/*
 * Business methods for repair project detail rows. Reads go through the shared paging helper over
 * the v_getmaintainprojectDetailinfo view. Insert, edit and delete go through stored procedures on
 * a per-instance Oracle access object. Insert puts the login's RentID and ChainId ahead of the
 * entity fields, while edit picks the row by entity ID alone. Insert and edit join the caller's
 * DbTransaction when one is given and fall back to a standalone call otherwise, so several detail
 * rows can be committed or rolled back together.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修项目明细方法类
    /// </summary>
    public class BLLMainTainProjectDetail
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//多租户分开

        /// <summary>
        /// 查询维修项目明细信息-分页查询
        /// </summary>
        /// <param name="PageCount">页面数量</param>
        /// <param name="PageIndex">页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升序或降序条件</param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetMainTainProjectDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            // The helper fills count by ref with its total, and that total goes back to the caller
            // as text through PageCount, so a caller that needs a number must parse it again.
            int count = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            DataTable returnDataTable = new DataTable();
            // The helper does the paging over the view, and its result replaces the empty
            // DataTable created on the previous line.
            returnDataTable = iPageDataHandle.GetDataObject("v_getmaintainprojectDetailinfo", ref count, PageIndex, strWhereCondition, SortField, SortDirectory
                , "查询维修项目明细信息", pageSize);
            PageCount = count.ToString();
            return returnDataTable;
        }

        /// <summary>
        /// 新增维修项目
        /// </summary>
        /// <param name="objEntity"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string AddMainTainProjectDetailInFo(SER_MAINTAINPRODETAILEntity objEntity,DbTransaction dbTransaction)
        {
            // Values are bound by position, so reordering them changes which procedure argument
            // gets each one. Slot 0 is null, then come rent and chain IDs converted with _c.ToInt,
            // then MID, CARID, the four time and four amount fields, FLAGID and FPRICE.
            object[] objMyParam = new object[] { 
                                      null,
                                      _c.ToInt(LoginHelper.RentID),
                                      _c.ToInt(LoginHelper.ChainId),
                                      objEntity.MID,
                                      objEntity.CARID,
                                      objEntity.CTIME,
                                      objEntity.ITIME,
                                      objEntity.WTIME,
                                      objEntity.PTIME,
                                      objEntity.CAMT,
                                      objEntity.IAMT,
                                      objEntity.WAMT,
                                      objEntity.PAMT,
                                      objEntity.FLAGID,
                                      objEntity.FPRICE};

            string myString = "";

            // With a transaction, the overload taking 0 and the transaction runs the insert inside
            // the caller's unit of work. Without one, the standalone overload is used, with an
            // empty string as its second argument.
            if (dbTransaction != null)
            {
                myString = this.oracleDataAccess.ExecuteNonQuery(0,dbTransaction, "up_MainprojectDetail_Insert", "rMessage", objMyParam).ToString();
            }
            else
            {
                myString = this.oracleDataAccess.ExecuteNonQuery("up_MainprojectDetail_Insert", "", "rMessage", objMyParam).ToString();
            }

            // Whatever the access call returns is turned into text with ToString and passed back
            // unchanged, so the caller decides what counts as success.
            return myString;
        }

        /// <summary>
        /// 编辑维修项目
        /// </summary>
        /// <param name="objEntity"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public string EditMainTainProjectDetailInFo(SER_MAINTAINPRODETAILEntity objEntity, DbTransaction dbTransaction)
        {
            // Unlike insert, no rent or chain ID is sent. The row is picked by objEntity.ID, and
            // MID and CARID are not passed, so this call cannot change them.
            object[] objMyParam = new object[] {
                                    null,
                                    objEntity.ID,
                                    objEntity.CTIME,
                                    objEntity.ITIME,
                                    objEntity.WTIME,
                                    objEntity.PTIME,
                                    objEntity.CAMT,
                                    objEntity.IAMT,
                                    objEntity.WAMT,
                                    objEntity.PAMT,
                                    objEntity.FLAGID,
                                    objEntity.FPRICE
                                    };

            string myString = "";
            if (dbTransaction != null)
            {
                myString = this.oracleDataAccess.ExecuteNonQuery(0,dbTransaction, "up_MainprojectDetail_Edit", "rMessage", objMyParam).ToString();
            }
            else
            {
                myString = this.oracleDataAccess.ExecuteNonQuery("up_MainprojectDetail_Edit", "", "rMessage", objMyParam).ToString();
            }

            return myString;
        }

        /// <summary>
        /// 删除维修项目明细
        /// </summary>
        /// <param name="intID"></param>
        /// <returns></returns>
        public string DeleteMainTainProjectDetailInFo(int intID)
        {
            // Delete has no transaction overload and always runs as a standalone call with slot 0
            // null and the row ID in slot 1.
            object[] objMyParam = new object[] { null, intID };
            
            // A suffix is built from the current time and LoginHelper.UserId, for example '
            // 操作时间：<now>操作者ID：42' for user 42. It is appended to the description text naming the
            // deleted ID.
            string RMessage = "   操作时间：";
            RMessage += (System.DateTime.Now);
            RMessage += "操作者ID：" + LoginHelper.UserId;

            string myString = this.oracleDataAccess.ExecuteNonQuery("up_MaintainproDetail_Delete", "删除维修项目明细ID为'" + intID + "'的信息" + RMessage, "rMessage", objMyParam).ToString();
            return myString;
        }



    }
}
