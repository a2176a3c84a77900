/*
 * Manages notices. Insert, edit and delete call stored procedures and return the call's result as
 * a string. Receiver chains are recorded one call at a time through AddNoticeReceiverInfo. Two
 * paged lists read views through DataHandleHelper, both sorted by id descending, and write the
 * total row count into the caller's PageCount. Single lookups return the first table of
 * up_notice_GetInFo; the chains already linked to a notice come back as a JSON string. The author
 * name comes from a new BLLUser on each add or edit.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using XFrame.Json;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Notice
{
    /// <summary>
    /// 说明：公告管理模块业务逻辑实体
    /// </summary>
    public class BLLNotice
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 公告管理

        /// <summary>
        /// 新增公告
        /// </summary>
        /// <param name="objNotice">公告实体对象</param>
        /// <returns>返回新增后的主键</returns>
        public string AddNoticeInfo(BAS_NOTICEEntity objNotice)
        {
            
            // Slot 0 stays null. Slots 1 to 7 hold title, content and attachment URL, then the
            // author's UserId and the name from BLLUser.GetUserName, then RentID and ChainId.
            object[] arrParam = new object[8];

            arrParam[1] = objNotice.Title;
            arrParam[2] = objNotice.Content;
            arrParam[3] = objNotice.AttachmentUrl;
            arrParam[4] = LoginHelper.UserId;
            arrParam[5] = new BLLUser().GetUserName();
            arrParam[6] = LoginHelper.RentID;
            arrParam[7] = LoginHelper.ChainId;

            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            // The "rMessage" argument sits before the array, and the call's return value is
            // converted to a string and returned.
            string rMessage = oracleDataAccess.ExecuteNonQuery("up_notice_Insert",
                                  "[公告管理模块] 添加公告信息。" + operateLog, "rMessage", arrParam).ToString();
            return rMessage;


        }

        /// <summary>
        /// 新增公告接受者
        /// </summary>
        /// <param name="mid">公告编号</param>
        /// <param name="chainid">公告接受者连锁编号</param>
        /// <returns>返回新增后的主键</returns>
        public string AddNoticeReceiverInfo(string mid,string chainid)
        {

            // Records one receiver chain per call, so a notice for several chains needs one call
            // per chain ID, each with the same mid and the login's RentID.
            object[] arrParam = new object[4];

            arrParam[1] = mid;
            arrParam[2] = chainid;
            arrParam[3] = LoginHelper.RentID;

            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string rMessage = oracleDataAccess.ExecuteNonQuery("up_noticereceiver_Insert",
                                  "[公告管理模块] 添加公告接受者信息。" + operateLog, "rMessage", arrParam).ToString();
            return rMessage;


        }

        /// <summary>
        ///  编辑公告
        /// </summary>
        /// <param name="objNotice">公告实体对象</param>
        /// <returns>返回新增后的主键</returns>
        public string EditNoticeInfo(BAS_NOTICEEntity objNotice)
        {
            // Same layout as AddNoticeInfo in slots 1 to 7, with the notice Id added in slot 8 to
            // pick the row. The author fields are taken again from the current login.
            object[] arrParam = new object[9];

            arrParam[1] = objNotice.Title;
            arrParam[2] = objNotice.Content;
            arrParam[3] = objNotice.AttachmentUrl;
            arrParam[4] = LoginHelper.UserId;
            arrParam[5] = new BLLUser().GetUserName();
            arrParam[6] = LoginHelper.RentID;
            arrParam[7] = LoginHelper.ChainId;
            arrParam[8] = objNotice.Id;

            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string rMessage = oracleDataAccess.ExecuteNonQuery("up_notice_edit",
                                  "[公告管理模块]编辑公告信息。" + operateLog, "rMessage", arrParam).ToString();
            return rMessage;
        }

        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="id">公告类别ID</param>
        /// <returns>返回影响的行数</returns>
        public string DeleteNoticeInfo(string id)
        {
            object[] arrParam = new object[2];
            // Only the ID is sent; it is also added to the log text.
            arrParam[1] = id;
                   
            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            operateLog += "公告ID：" + id;
          
            string rMessage = oracleDataAccess.ExecuteNonQuery("UP_notice_DELETE",
                           "删除公告信息" + operateLog, "rMessage", arrParam).ToString();
            return rMessage;
        }

        /// <summary>
        /// 获取公告信息列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回记录集</returns>
        public DataTable GetNoticeInFo(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Sorting is fixed to id descending, and this GetDataObject overload takes no page
            // size, so callers control only the page index and filter.
            returnValue = pageDataHandle.GetDataObject("v_getnoticeinfo", ref intRecordCount, PageIndex, strWhereCondition,
               "id", "desc", "短信信息");
            PageCount = intRecordCount.ToString();
            return returnValue;
        }

        /// <summary>
        /// 获取公告信息列表
        /// </summary>
        /// <param name="PageCount"> 返回的总记录</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回记录集</returns>
        public DataTable GetNoticeChainInFo(ref string PageCount, int PageIndex, string strWhereCondition)
        {
            int intRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable returnValue = new DataTable();
            // Same as GetNoticeInFo, but reads view v_getnoticeforchaininfo.
            returnValue = pageDataHandle.GetDataObject("v_getnoticeforchaininfo", ref intRecordCount, PageIndex, strWhereCondition,
               "id", "desc", "短信信息");
            PageCount = intRecordCount.ToString();
            return returnValue;
        }

        /// <summary>
        /// 获取已经接受的连锁信息
        /// </summary>
        public string GetChainInfo(string noticeId)
        {
            // RentID and the notice ID fill slots 1 and 2. The first table is serialized with
            // JsonUtil.ObjectToJson, so the caller gets a JSON string instead of a DataTable.
            object[] arrParam = new object[3];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = noticeId;
            DataTable returnValue = oracleDataAccess.ExecuteDataSet("up_chainfornotice_GetInFo", "获取连锁信息", arrParam).Tables[0];
            return JsonUtil.ObjectToJson(returnValue);
        }

        /// <summary>
        /// 根据Id查询公告信息
        /// </summary>
        /// <param name="noticeId">公告ID</param>
        /// <param name="chainid">人员所属连锁ID</param>
        public DataTable GetNoticeInfo(string noticeId,string chainid)
        {
            // The notice and chain IDs are passed as strings, without conversion.
            object[] arrParam = new object[3];
            arrParam[1] = noticeId;
            arrParam[2] = chainid;
            DataTable returnValue = oracleDataAccess.ExecuteDataSet("up_notice_GetInFo", "获取连锁信息", arrParam).Tables[0];
            return returnValue;
        }

        /// <summary>
        /// 根据公告Id获取公告信息
        /// </summary>
        /// <param name="noticeId">公告ID</param>
        public DataTable GetNoticeInfo(string noticeId)
        {
            object[] arrParam = new object[3];
            arrParam[1] = noticeId;
            // Passes -1 in the chain slot instead of a caller's chain ID; otherwise it matches the
            // two-argument overload.
            arrParam[2] = -1;
            DataTable returnValue = oracleDataAccess.ExecuteDataSet("up_notice_GetInFo", "获取连锁信息", arrParam).Tables[0];
            return returnValue;
        }


        #endregion
    }
}
