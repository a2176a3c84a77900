/*
 * Lists and edits customer visits and follow-up visits, and pages vendor accounts. The paged
 * readers query fixed views or tables through DataHandleHelper, newest id first, and return the
 * page count as a string. Single-record reads and writes pass positional arrays, with slot 0
 * unset, to the up_visit_* and up_SerVisit_edit procedures. Each of these also builds an operator
 * log of the time, the user id, and the record id or detail text. Visit insert and edit return the
 * raw int result, while follow-up edit and delete return it as a string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 客户拜访
    /// </summary>
    public class BLLVisit
    {
        /// <summary>
        /// 获取客户拜访列表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetVisitInFo(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Sorting is fixed to id descending, so callers set only the filter and the page
            // index. PageIndexCount receives the total number of pages by ref.
            objDataTable = objDataHandle.GetDataObject("v_getvisitinfo", ref PageIndexCount, PageIndex,
                                strWhereCondition, "id", "desc", "邮件信息");
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }

        /// <summary>
        /// 获取客户回访列表信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetSerVisitInFo(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Same paging and fixed order as GetVisitInFo, over v_GetSerVisitInfo.
            objDataTable = objDataHandle.GetDataObject("v_GetSerVisitInfo", ref PageIndexCount, PageIndex,
                                strWhereCondition, "id", "desc", "客户拜访记录");
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }
        /// <summary>
        /// 获取客户拜访信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetVisitInfo(string id, string strOperateLog)
        {
            object[] objTemp = new object[2];
            objTemp[1] = id;

            //日志
            string strOperateLog1 = "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog1 = strOperateLog1 + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog1 = strOperateLog1 + "客户拜访信息ID：" + id + "。";

            // Tables[0] throws if the procedure returns no result set.
            return oracleDataAccess.ExecuteDataSet("up_visit_GetInFo", strOperateLog + strOperateLog1, objTemp).Tables[0];
        }
        /// <summary>
        /// 新增拜访客户信息
        /// </summary>
        /// <param name="objVisit"></param>
        /// <returns></returns>
        public int AddVisitInfoInFo(BAS_VISITEntity objVisit)
        {
            // Slots 1 to 12 hold tenant, chain, begin and end dates, contact method, session user,
            // customer, DETAIL, ISNOTE, LINKMAINID, next contact date and visit date. Slot 0 is
            // left unset.
            object[] objTemp = new object[13];
            objTemp[1] = LoginHelper.RentID;
            objTemp[2] = LoginHelper.ChainId;
            objTemp[3] = objVisit.BEGINDATE;
            objTemp[4] = objVisit.ENDDATE;
            objTemp[5] = objVisit.CONTACTMETHODID;
            objTemp[6] = LoginHelper.UserId;
            objTemp[7] = objVisit.CUSTOMERID;
            objTemp[8] = objVisit.DETAIL;
            objTemp[9] = objVisit.ISNOTE;
            objTemp[10] = objVisit.LINKMAINID;
            objTemp[11] = objVisit.NEXTCONTACTDATE;
            objTemp[12] = objVisit.VISITDATE;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            // The whole DETAIL text is copied into the log, so a long detail makes a long log
            // entry.
            strOperateLog = strOperateLog + "客户拜访信息DETAIL：" + objVisit.DETAIL + "。";

            int strResult = oracleDataAccess.ExecuteNonQuery("up_Visit_Insert", "新增拜访客户信息。" + strOperateLog, objTemp);
            return strResult;

        }
        /// <summary>
        /// 修改拜访明细
        /// </summary>
        /// <param name="objVisit"></param>
        /// <returns></returns>
        public int EditVisitInfoInFo(BAS_VISITEntity objVisit)
        {
            // Slots 1 to 12 match AddVisitInfoInFo one for one, and the record ID is added in slot
            // 13. Changing either layout means changing its procedure too.
            object[] objTemp = new object[14];
            objTemp[1] = LoginHelper.RentID;
            objTemp[2] = LoginHelper.ChainId;
            objTemp[3] = objVisit.BEGINDATE;
            objTemp[4] = objVisit.ENDDATE;
            objTemp[5] = objVisit.CONTACTMETHODID;
            objTemp[6] = LoginHelper.UserId;
            objTemp[7] = objVisit.CUSTOMERID;
            objTemp[8] = objVisit.DETAIL;
            objTemp[9] = objVisit.ISNOTE;
            objTemp[10] = objVisit.LINKMAINID;
            objTemp[11] = objVisit.NEXTCONTACTDATE;
            objTemp[12] = objVisit.VISITDATE;
            objTemp[13] = objVisit.ID;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "客户拜访信息ID：" + objVisit.ID + "。";

            int strResult = oracleDataAccess.ExecuteNonQuery("up_Visit_Edit", "新增拜访客户信息(添加联系人信息)。" + strOperateLog, objTemp);
            return strResult;

        }
        /// <summary>
        /// 编辑客户回访
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="objVisit"></param>
        /// <returns></returns>
        public string EditSerVisitInfoInFo(string strID, string[] objVisit)
        {
            // objVisit is read by position from 0 to 7, so it needs at least eight elements, or
            // the indexing throws IndexOutOfRangeException.
            object[] objTemp = new object[13];
            objTemp[1] = LoginHelper.RentID;
            objTemp[2] = LoginHelper.ChainId;
            // The first element is parsed as a date and written back as yyyy-MM-dd text, which
            // drops any time part. A null element becomes DateTime.MinValue, and text that cannot
            // be parsed throws FormatException.
            objTemp[3] = Convert.ToDateTime(objVisit[0]).ToString("yyyy-MM-dd");
            // Elements 1, 2, 3 and 5 go through _c.ToInt, while elements 4, 6 and 7 are passed as
            // raw strings.
            objTemp[4] = _c.ToInt(objVisit[1]);
            objTemp[5] = _c.ToInt(objVisit[2]);
            objTemp[6] = _c.ToInt(objVisit[3]);
            objTemp[7] = objVisit[4];
            objTemp[8] = _c.ToInt(objVisit[5]);
            objTemp[9] = objVisit[6];
            // Here the user id goes through _c.ToInt; the other methods in this class send
            // LoginHelper.UserId as it is.
            objTemp[10] = _c.ToInt(LoginHelper.UserId);
            // strID sits in slot 11, after the user, and element 7 comes last in slot 12. Element
            // 7 therefore does not follow element 6 directly in the procedure's order.
            objTemp[11] = strID;
            objTemp[12] = objVisit[7];
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "客户拜访信息ID：" + strID + "。";

            string strResult = oracleDataAccess.ExecuteNonQuery("up_SerVisit_edit", "编辑客户回访信息(添加联系人信息)。" + strOperateLog, objTemp).ToString();
            return strResult;

        }
        /// <summary>
        ///删除拜访信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string deleteVisit(string id)
        {
            object[] objTemp = new object[2];
            objTemp[1] = id;
            //日志
            string strOperateLog = "   操作时间：";
            strOperateLog = strOperateLog + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "客户拜访信息ID：" + id + "。";

            // "rmessage" is passed after the log text, and the result is returned as a string.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Visit_delete", "删除客户拜访信息" + strOperateLog, "rmessage", objTemp).ToString();
            return strResult;

        }

        /// <summary>
        /// 获取供应商账户信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public DataTable GetVendorAccountInFo(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Vendor accounts are read straight from BAS_VENDORACCOUNT, newest id first. The page
            // count comes back the same way as in the visit lists.
            objDataTable = objDataHandle.GetDataObject("BAS_VENDORACCOUNT", ref PageIndexCount, PageIndex,
                                strWhereCondition, "id", "desc", "获取供应商账户信息");
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }
        /// <summary>
        /// Initialised before any method runs, even though it is declared after them.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
