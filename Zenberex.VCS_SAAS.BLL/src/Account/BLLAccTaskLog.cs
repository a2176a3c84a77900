/*
 * Records and lists log entries for collection tasks against an Oracle database. InsertTaskLog
 * packs the logged-in rent, chain and user ids together with the entity's text and state into a
 * positional array for a stored procedure, and returns the procedure's message as text.
 * GetAccTaskLogInFo reads one page of the task log view through the shared paging helper.
 */
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    ///Acc_taskloginfo的所有操作
    ///</summary>
    public class BLLAccTaskLog
    {
        /// <summary>
        /// One data-access object per BLLAccTaskLog instance, built by CreateDataAccess when the
        /// instance is created and used by the insert.
        /// </summary>
        readonly Zenberex.VCS_SAAS.DAL.OracleDataAccess _oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        #region 添加收款任务日志信息
        /// <summary>
        /// 添加收款任务日志信息
        /// </summary>
        /// <param name="entity">收款任务日志信息实体类</param>
        /// <param name="strMid">任务主表ID</param>
        /// <returns></returns>
        public string InsertTaskLog(ACC_TASKLOGEntity entity, string strMid)
        {
            // Values go in by position starting at slot 1. The rent, chain and user ids are read
            // from LoginHelper at call time, so only CONTENTS, STATE and strMid come from the
            // arguments.
            object[] myPara = new object[7];
            myPara[1] = LoginHelper.RentID;//租赁单位
            myPara[2] = LoginHelper.ChainId;//部门
            myPara[3] = LoginHelper.UserId;//创建人ID
            myPara[4] = entity.CONTENTS;//任务描述
            myPara[5] = strMid;//收款任务主表
            myPara[6] = entity.STATE;//任务状态
            string msg = _oracleDataAccess.ExecuteNonQuery("UP_ACCTasklog_INSERT", "添加收款任务日志信息", "rMessage", myPara).ToString();
            return msg;
        }
        #endregion

        #region 获取收款任务日志信息
        /// <summary>
        /// 获取收款任务日志信息
        /// </summary>
        /// <param name="PageCount">返回总记录数</param>
        /// <param name="PageIndex">页面索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升降序</param>
        /// <param name="pageNumber">显示记录条数</param>
        /// <returns></returns>
        public System.Data.DataTable GetAccTaskLogInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageNumber)
        {
            int _count = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // The helper is asked for the v_getacctaskLoginfo view with the order values "id" and
            // "desc" as written here. It writes the total row count into _count through ref.
            System.Data.DataTable objDT = handle.GetDataObject("v_getacctaskLoginfo", ref _count,
                PageIndex, strWhereCondition, "id", "desc", "获取收款任务日志信息", pageNumber);
            // PageCount gets that total as text, so a total of 37 becomes "37".
            PageCount = _count.ToString();
            return objDT;
        }
        #endregion

    }
}
