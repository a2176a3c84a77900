/*
 * Business methods for collection-task detail rows. Two paged readers fetch from the
 * v_GetAccTaskDetailInfo view through a DataHandleHelper. A delete and an edit pack their
 * arguments into an object array and run a named stored procedure through the shared
 * OracleDataAccess field, returning the call's result as a string.
 */
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLAccTaskDetail
    {
        /// <summary>
        ///  获取收款任务明细信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"> </param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        ///<param name="pageCount"></param>
        /// <returns></returns>
        public DataTable GetAccTaskDetailInFo(ref string  PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageCount)
        {
            int recordCount = 0;

            IPageDataHandle PageData = new DataHandleHelper();
            // Rows are ordered by id descending, and pageCount is passed as the page size along
            // with a fixed description string.
            DataTable dt = PageData.GetDataObject("v_GetAccTaskDetailInfo", ref recordCount, PageIndex, strWhereCondition, "id", "desc", "获取收款任务信息", pageCount);
            // recordCount is filled by the helper through ref and handed back to the caller as
            // text in PageCount.
            PageCount = recordCount.ToString();

            return dt;
        }



        /// <summary>
        ///  获取收款任务明细信息
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"> </param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetAccTaskDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle PageData = new DataHandleHelper();
            // This overload passes sort, aggregate and group-by text straight to the helper, and
            // intRecordCount is set through ref.
            DataSet dt = PageData.GetDataObject(ref intRecordCount, "v_GetAccTaskDetailInfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }


        /// <summary>
        /// 删除收款任务明细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteAccTaskDetail(string id)
        {

            
            // Index 0 stays null and the id goes in index 1; the edit method below uses the same
            // start-at-one layout.
            object[] objParams = new object[2];

            objParams[1] = id;
            // The first string names the procedure, the second is a description and "rMessage" is
            // passed beside the array; ToString turns the returned object into this method's
            // string result.
            string strRecode = _oracleDataAccess.ExecuteNonQuery("UP_AccTaskDetail_DELETE", "删除收款任务明细信息", "rMessage", objParams).ToString();

            return strRecode;

        }


        /// <summary>
        /// Sends id, collection amount, discount amount and FlagID as strings in slots 1 to 4, with
        /// the id also written into the description text.
        /// </summary>
        public string EditAccTaskDetail(string strid, string strCollectionamt, string strDiscountAmt,  string FlagID)
        {

            object[] objParams = new object[5];
            objParams[1] = strid;
            objParams[2] = strCollectionamt;
            objParams[3] = strDiscountAmt;
            objParams[4] = FlagID;
            string strRecode = _oracleDataAccess.ExecuteNonQuery("UP_AccTaskDetail_Edit", "更新收款任务收款金额信息。id=" + strid, "rMessage", objParams).ToString();

            return strRecode;
        }

        /// <summary>
        /// One data-access object per instance, built by the CreateDataAccess factory and used by
        /// both writers.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

    }
}
