/*
 * Manages the employee assessor settings for the KPI module: a user ID, an auditing ID and a
 * weight. The add, edit and delete methods each fill an object array from index 1, run one stored
 * procedure through the shared oracleDataAccess, and return its result as text.
 * GetEvaluationSetsInfo reads pages from the v_EvaluationSetsGetinfo view. Add and edit take
 * tenant and chain from LoginHelper rather than from arguments.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

using Zenberex.VCS_SAAS.Entity;
using System;

using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Core;
using BLLCommonServices = Zenberex.VCS_SAAS.BLL.Common.BLLCommonServices;

namespace Zenberex.VCS_SAAS.BLL.KPI
{
    public class BLLEvaluationSets
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();   

        #region 删除员工考核人设置
        /// <summary>
        /// 删除员工考核人设置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteEvaluationSetsInfo(int id)
        {
            object[] objParam = new object[2];
            objParam[1] = id;
            //写日志
            string logRemark = "   操作时间：";
            logRemark = logRemark + DateTime.Now + "。";
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId + "。";
            //执行存储过程
            string rMessage = oracleDataAccess.ExecuteNonQuery("UP_userchecker_DELETE", "删除员工考核人设置为'" + id + "'的信息" + logRemark, objParam).ToString();
            return rMessage;

        }
        #endregion

        #region 添加员工考核人设置
        /// <summary>
        /// 添加员工考核人设置
        /// </summary>
        /// <returns></returns>
        public string AddEvaluationSets(int userid, int auditingid, float weight)
        {
            object[] objParam = new object[7];
            objParam[1] = userid;
            objParam[2] = auditingid;
            // The float weight is passed as is; no range check is made here, so zero or a negative
            // value reaches the procedure unchanged.
            objParam[3] = weight;
            objParam[4] = LoginHelper.RentID;
            objParam[5] = LoginHelper.ChainId;
            // Slot 6 gets the operator's user ID, while EditEvaluationSets puts the user name in
            // its last slot.
            objParam[6] = LoginHelper.UserId;
            //写日志
            string logRemark = "   操作时间：";
            logRemark = logRemark + DateTime.Now + "。";
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId + "。";
            //执行存储过程
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_UserChecker_Insert", "添加员工考核人设置" + logRemark, "rmessage", objParam).ToString();
            return rMessage;

        }
        #endregion

        #region 修改员工考核人设置
        /// <summary>
        /// 修改员工考核人设置
        /// </summary>
        /// <returns></returns>
        public string EditEvaluationSets(int id,int userid, int auditingid, float weight)
        {
            object[] objParam = new object[8];
            objParam[1] = id;
            objParam[2] = userid;
            objParam[3] = auditingid;
            objParam[4] = weight;
            objParam[5] = LoginHelper.RentID;
            objParam[6] = LoginHelper.ChainId;
            // Creates a new BLLUser on each call just to read the current user name.
            objParam[7] = new BLL.Common.BLLUser().GetUserName();
            //写日志
            string logRemark = "   操作时间：";
            logRemark = logRemark + DateTime.Now + "。";
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId + "。";
            //执行存储过程
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_UserChecker_Edit", "修改员工考核人设置" + logRemark, "rmessage", objParam).ToString();
            return rMessage;

        }
        #endregion

        #region 查询员工考核人设置信息
        public DataTable GetEvaluationSetsInfo(ref String PageCount,
            int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalCount = 0;
            IPageDataHandle myHandle = new DataHandleHelper();

            DataTable myDT = new DataTable();
            // No page size is passed, so the shorter GetDataObject overload decides the page
            // length; totalCount is filled by reference and copied into PageCount as text.
            myDT = myHandle.GetDataObject("v_EvaluationSetsGetinfo", ref totalCount,
                PageIndex, strWhereCondition, SortField, SortDirectory, "[考核模块] 查询员工考核人设置信息");


            PageCount = totalCount.ToString();
            return myDT;
        }
        #endregion 

    }
}
