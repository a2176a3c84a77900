/*
 * Lists, adds, edits and deletes report condition values. The list goes through DataHandleHelper
 * on v_getconditionvalueview, and the page count is returned as a string through ref. Each of the
 * three writes fills a positional object array from index 1, calls its UP_conditionValue procedure
 * with "rMessage", and returns the result as text. None of these methods sends RentID or ChainId.
 */
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.Job
{
    /// <summary>
    ///  描 述 ：报表条件值BLL（报表条件值业务逻辑层）
    ///  功能说明：增，删，该，查报表条件值及其它相关功能
    ///  创建日期：2011年2月28日
    ///  更新时间：2011年2月28
    /// </summary>
    public class BLLReprotConditionValue
    {
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

       

        #region 报表条件值BLL接口

        /// <summary>
        /// 描述:分页获取报表条件值信息 
        /// 参数：分页参数，where条件（可选）
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向（ASC或DESC）</param>
        /// <returns>DataTable</returns>
      
        public DataTable GetReportConditionValueInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // GetDataObject fills pageCount through ref; it is copied into the caller's string
            // once the query has run.
            int pageCount = 0;

            IPageDataHandle db = new DataHandleHelper();

            DataTable dt = new DataTable();

            dt = db.GetDataObject("v_getconditionvalueview", ref pageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询报表信息");

            PageCount = pageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 增加报表条件值信息
        /// </summary>
        /// <param name="MID">主表ID</param>
        /// <param name="NAME">名称</param>
        /// <param name="IDs">ID集</param>
        /// <returns>执行结果</returns>
        public string AddReportConditionValue(int MID, string  NAME, string IDs)
        {
            // The order is name, ID list, then master ID. The edit below sends id, MID, NAME, IDs
            // instead, so each array must match its own procedure.
            object[] objValue = new object[4];
            objValue[1] = NAME;
            objValue[2] = IDs ;
            objValue[3] = MID;
            string strInfo = oracleDataAccess.ExecuteNonQuery("UP_conditionValue_Insert", "", "rMessage", objValue).ToString();

            return strInfo;
        }

        /// <summary>
        /// 编辑报表条件值信息
        /// </summary>
        /// <param name="id">报表条件值ID</param>
        /// <param name="MID">主表ID</param>
        /// <returns></returns>
        public string EditReportConditionValue(int id,int MID,  string NAME,  int IDs)
        {
            // Here IDs is an int, while the insert sends it as a string.
            object[] objValue = new object[5];
            objValue[1] = id;
            objValue[2] = MID;
            objValue[3] = NAME;
            objValue[4] = IDs;
            string strInfo = oracleDataAccess.ExecuteNonQuery("UP_conditionValue_update", "", "rMessage", objValue).ToString();
            return strInfo;
        }
        /// <summary>
        /// 删除报表条件值
        /// </summary>
        /// <param name="strid">报表条件值ID</param>
        /// <returns></returns>
        public string DeleteReportConditionValue(string  strid)
        {
            object[] objValue = new object[2];
           
            // strid is sent as the raw string in slot 1, with no parsing.
            objValue[1] = strid;
            string strInfo = oracleDataAccess.ExecuteNonQuery("UP_CONDITIONVALUE_DELETE", "", "rMessage", objValue).ToString();
            return strInfo;
        }

        #endregion
    }
}
