/*
 * Manages version update remarks. A paged list is read from BAS_VERSIONREMARK through
 * DataHandleHelper. Adding, editing and single-record lookup each call one Oracle stored procedure
 * on the shared oracleDataAccess instance. Add and edit build the same argument array, tag the
 * call with an action description plus the operator and time, and return the procedure call's
 * result as text.
 */
using System;
using System.Data.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 类名：版本更新内容表
    /// 功能：版本更新内容管理
    /// </summary>
    public class BLLVersionRemarks
    {
        #region 构造函数

        /// <summary>
        /// One data access instance is created per BLLVersionRemarks object and shared by the add,
        /// edit and lookup methods; the paged list does not use it.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 公共方法

        /// <summary>
        /// 方法名称：GetVersionRemarksInFo 
        /// 功    能：显示版本更新内容信息
        /// 输    入：int PageIndex
        ///      ：string strWhereCondition
        /// 输    出：string PageCount
        /// </summary>		
        public DataTable GetVersionRemarksInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle dataObj = new DataHandleHelper();
            DataTable dtTable = new DataTable();
            // GetDataObject fills intRecordCount through ref, and that number goes back to the
            // caller as text in PageCount; the returned table is the page GetDataObject selects
            // for PageIndex and pageSize.
            dtTable = dataObj.GetDataObject("BAS_VERSIONREMARK", ref intRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "版本更新内容列表", pageSize);
            PageCount = intRecordCount.ToString();
            return dtTable;
        }

        /// <summary>
        /// 方法名称：AddVersionRemarksInfo 
        /// 功    能：添加版本更新内容信息
        /// 输    入：string strCode, string strRemarks
        /// 输    出：String
        /// </summary>		
        public string AddVersionRemarksInfo(string strCode, string strRemarks)
        {
            string strReturn = string.Empty;
            // The suffix joins the current time and LoginHelper.UserId onto the action text sent
            // with the procedure call, so each add or edit records who ran it and when.
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            // Only slots 1 and 2 are filled and slot 0 stays null, the same layout the edit and
            // lookup calls use.
            object[] infos = new object[3];
            infos[1] = strCode;
            infos[2] = strRemarks;
            strReturn = oracleDataAccess.ExecuteNonQuery("up_VersionRemarks_insert", "添加版本更新内容列表" + strLog, "rMessage", infos).ToString();
            return strReturn;
        }

        /// <summary>
        /// 方法名称：EditVersionRemarksInfo 
        /// 功    能：修改版本更新内容信息
        /// 输    入：string strCode, string strRemarks
        /// 输    出：String
        /// </summary>		
        public string EditVersionRemarksInfo(string strCode, string strRemarks)
        {
            string strReturn = string.Empty;
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            object[] infos = new object[3];
            infos[1] = strCode;
            infos[2] = strRemarks;
            strReturn = oracleDataAccess.ExecuteNonQuery("up_VersionRemarks_Edit", "编辑版本更新内容列表" + strLog, "rMessage", infos).ToString();
            return strReturn;
        }

        /// <summary>
        /// 方法名称：GetVersionRemarksInFoByID 
        /// 功    能：取得版本更新内容信息
        /// 输    入：string strCode
        /// 输    出：DataTable
        /// </summary>		
        public DataTable GetVersionRemarksInFoByID(string strCode)
        {
            object[] infos = new object[2];
            infos[1] = strCode;
            // Indexing Tables[0] requires the procedure to return at least one result table; with
            // none, the indexer throws.
            return oracleDataAccess.ExecuteDataSet("Up_VersionRemarks_GETINFO", infos).Tables[0];
        }
        #endregion
    }
}
