/*
 * Records staff evaluation scores. A paged listing reads v_getEvaluationScoresinfo through
 * DataHandleHelper, AddEvaluationScores inserts one score for an evaluation, employee and item,
 * and UpdateKPICHECKUSER calls a procedure for an evaluation and employee pair. Both writes log
 * the time and the operator and return the data layer's result as text.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.KPI
{
    /// <summary>
    /// 员工考核分数明细表管理
    /// 员工考核分数明细表管理操作
    /// </summary>
    public class BLLEvaluationScores
    {
        /// <summary>
        /// Oracle数据库操作类实例
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
       
        
        /// <summary>
        /// 获取员工考核分数明细表信息
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        /// <param name="SortField">排序字段（不含Order By）</param>
        /// <param name="SortDirectory">[ASC|DESC]递增递减</param>
        public DataTable getEvaluationScoresInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // The sort field and direction are passed on exactly as the caller gives them.
            dtbl = iDataHandle.GetDataObject("v_getEvaluationScoresinfo", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "[考核模块] 获取员工考核分数明细表信息");
            PageCount = iPageCount.ToString();
            return dtbl;
        }


        /// <summary>
        /// 添加员工考核分数明细表
        /// </summary>
        /// <param name="mid">考核ID</param>
        /// <param name="userid">员工ID</param>
        /// <param name="kpiid">考核项ID</param>
        /// <param name="grade">分数</param>
        public string AddEvaluationScores(int mid, int userid, int kpiid, float grade)
        {
            object[] paraValue = new object[6];
            paraValue[1] = mid;
            paraValue[2] = userid;
            paraValue[3] = kpiid;
            // grade is a float and is boxed as one into the array; the LoginHelper operator id
            // follows in slot 5.
            paraValue[4] = grade;
            paraValue[5] = LoginHelper.UserId;
            string strNowTime = "";
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            // The third argument here is lower-case "rmessage", unlike the "rMessage" used in the
            // other files.
            string result = oracleDataAccess.ExecuteNonQuery("UP_CHECHKGRADEINFO_Insert", "添加员工考核分数" + strNowTime, "rmessage", paraValue).ToString();
            return result;
        }


        /// <summary>
        /// 修改员工考核分数考核状态
        /// </summary>
        public string UpdateKPICHECKUSER(int mid, int userid)
        {
            object[] paraValue = new object[3];
            // Only the evaluation and employee ids are sent; no tenant, chain or state value goes
            // with them.
            paraValue[1] = mid;
            paraValue[2] = userid;
            string strNowTime = "";
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            string result = oracleDataAccess.ExecuteNonQuery("up_KPICHECKUSER_update", "修改是否已经考核过的状态" + strNowTime, "rmessage", paraValue).ToString();
            return result;
        }

    }
}
