/*
 * Creates, lists, edits and deletes collection tasks. The write methods pass a positional object
 * array to an Oracle stored procedure and return whatever message the procedure gives back as a
 * string. The list method pages through the v_GetAccTaskInfo view through DataHandleHelper
 * instead. Tenant, chain and user values are read from LoginHelper at call time rather than taken
 * from the entity.
 */
using System.Web;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using XFrame.SmartDAO;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLAccTask
    {
          
        /// <summary>
        /// One data-access object per instance, shared by the insert, delete and edit calls; the
        /// list method builds its own DataHandleHelper.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 添加收款任务
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string InsertTask(ACC_TASKEntity entity)
        {
            // Slot 0 stays null and the values sit in slots 1 to 5; only the customer id comes
            // from the entity, the rest from LoginHelper.
            object[] objPara = new object[6];
            objPara[1] = LoginHelper.RentID;
            objPara[2] = LoginHelper.ChainId;
            objPara[3] = entity.CUSTOMERID;
            objPara[4] = LoginHelper.UserId;
            objPara[5] = "";

            // Whatever ExecuteNonQuery returns is turned into a string and handed back unchanged;
            // the second argument is the description text sent with the call.
            string rMessage = _oracleDataAccess.ExecuteNonQuery("UP_ACCTask_INSERT", "添加收款任务信息", "rMessage", objPara).ToString();

            return rMessage;
        }

        /// <summary>
        /// 取得收款任务信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public DataTable GetAccTaskInFo(ref string PageCount, int PageIndex, string strWhereCondition,
           string SortField, string SortDirectory, int pageNumber)
        {
            int iTotalRecords = 0;
            // The query is ordered by id descending. PageCount receives the total record count as
            // text, not a number of pages. pageNumber goes in the final position, where
            // GetExpensesInFo passes its page size.
            IPageDataHandle _dataHandleHelper = new DataHandleHelper();
            DataTable data = _dataHandleHelper.GetDataObject("v_GetAccTaskInfo", ref iTotalRecords, PageIndex, strWhereCondition, "id", "desc", "获取收款任务信息", pageNumber);
            PageCount = iTotalRecords.ToString();
            return data;
        }

        /// <summary>
        /// 删除收款任务
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteAccTask(string id)
        {
            // A two-slot array with slot 0 null and the id in slot 1.
            object[] objPara = new object[2];
            objPara[1] = id;

            string rMessage = _oracleDataAccess.ExecuteNonQuery("UP_AccTask_DELETE", "删除收款任务信息", "rMessage", objPara).ToString();

            return rMessage;
        }

        /// <summary>
        /// 编辑收款任务
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="strNextcontactdate"></param>
        /// <param name="FlagID"></param>
        /// <returns></returns>
        public string EditTask(ACC_TASKEntity entity, string strNextcontactdate, string FlagID)
        {
            // Slots 1 to 6 carry id, employee, state, remarks, the next contact date as given
            // text, and FlagID; unlike InsertTask, nothing here comes from LoginHelper.
            object[] objPara = new object[7];

            objPara[1] = entity.ID;
            objPara[2] = entity.EMPID;
            objPara[3] = entity.STATE;
            objPara[4] = entity.REMARKS;
            objPara[5] = strNextcontactdate;
            objPara[6] = FlagID;

            string rMessage = _oracleDataAccess.ExecuteNonQuery("UP_AccTask_Edit", "编辑收款任务表头信息", "rMessage", objPara).ToString();
            return rMessage;

        }

        
    }
}
