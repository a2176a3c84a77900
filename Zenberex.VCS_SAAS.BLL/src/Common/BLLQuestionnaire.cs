/*
 * Pages questionnaire rows from a table the caller names, and writes answers at two levels: a
 * master record, and detail rows that carry a master identifier. Both writers put tenant, chain,
 * user id and user name from the session and from BLLUser into slots 1 to 4. Each also adds an
 * operator log of the current time and user id, and returns the ExecuteNonQuery result as text.
 * The data-access field is declared last but is still initialised before any method runs.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Security.Cryptography;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 问卷调查
    /// </summary>
    public class BLLQuestionnaire
    {
        /// <summary>
        /// 获取需要调查的问卷
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetQuestionnaireInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize,string strTable)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // strTable comes straight from the caller, so one method serves any table or view.
            // pageSize is passed on unchanged, and the ref count becomes the returned PageCount
            // string.
            objDataTable = objDataHandle.GetDataObject(strTable, ref PageIndexCount, PageIndex,
                                strWhereCondition, SortField, SortDirectory, "获取附加项目",pageSize);
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }


        /// <summary>
        /// 插入问卷调查主表
        /// </summary>
        /// <param name="strRemarks"></param>
        /// <returns></returns>
        public string AddQuestionnaireMidInfo(string strRemarks)
        {
            // Slot 0 stays null. Session tenant, chain and user id fill slots 1 to 3, and a new
            // BLLUser supplies the name in slot 4.
            object[] objTemp = new object[6];
            objTemp[1] = LoginHelper.RentID;
            objTemp[2] = LoginHelper.ChainId;
            objTemp[3] = LoginHelper.UserId;
            objTemp[4] = new BLLUser().GetUserName();
            objTemp[5] = strRemarks;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "";
            //返回值
            string strResult = oracleDataAccess.ExecuteNonQuery("up_questionnaireMid_insert", "添加问卷调查信息主表" + strOperateLog, "rMessage", objTemp).ToString();
            return strResult;
        }

        /// <summary>
        /// 插入问卷调查子表
        /// </summary>
        /// <returns></returns>
        public string AddQuestionnaireDetailInfo(string Mid,string strQUESTIONNAIREID,string strANSWER,string strRemarks)
        {
            // Mid, the questionnaire id, the answer and the remarks follow the four session
            // values, in slots 5 to 8.
            object[] objTemp = new object[9];
            objTemp[1] = LoginHelper.RentID;
            objTemp[2] = LoginHelper.ChainId;
            objTemp[3] = LoginHelper.UserId;
            objTemp[4] = new BLLUser().GetUserName();
            objTemp[5] = Mid;
            objTemp[6] = strQUESTIONNAIREID;
            objTemp[7] = strANSWER;
            objTemp[8] = strRemarks;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "";
            //返回值
            string strResult = oracleDataAccess.ExecuteNonQuery("up_questionnairedetail_insert", "添加问卷调查信息子表表" + strOperateLog, "rMessage", objTemp).ToString();
            return strResult;
        }


        
        /// <summary>
        /// Field initialisers run before the constructor body, so declaring this last still gives
        /// every method a ready instance.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
