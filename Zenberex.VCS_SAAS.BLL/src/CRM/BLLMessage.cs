/*
 * Stores and reads short messages for a CRM. The insert and update methods pack an entity or ids
 * into an object array by index, build a readable log line, and pass both to the shared
 * OracleDataAccess instance. They return its result as a string. Most calls read the tenant, chain
 * and operator from LoginHelper; AddMessageByOutter takes tenant and chain from its caller
 * instead. Paged listings create a new DataHandleHelper per call and pass a view name, a sort and
 * sometimes a page size, then copy the row count back through a ref string. Content lookups call
 * up_Message_GetInfo and keep only its first table.
 */
using System;
using Zenberex.BelreMex.Contract.Data;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.CRM
{
        /// <summary>
        /// 短信管理
        /// 短信管理操作
        /// </summary>
    public class BLLMessage
        {
        /// <summary>
        /// Oracle数据库操作类实例
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 添加短信信息
        /// </summary>
        /// <param name="objMessage">短信信息实体类</param>
        public string AddMessage(CRM_MESSAGEEntity objMessage)
            {
            // Slot 0 is never assigned and stays null, and the five values sit at indexes 1 to 5.
            // They are placed by index, so reordering them changes which position each one reaches
            // ExecuteNonQuery in.
            object[] paraValue = new object[6];
            paraValue[1] = objMessage.CONTENT;
            paraValue[2] = objMessage.CREATOR;
            paraValue[3] = objMessage.RECEIVER;
            paraValue[4] = LoginHelper.RentID;
            paraValue[5] = LoginHelper.ChainId;
            string strNowTime = "";
            // DateTime.Now becomes text through string concatenation, so the time format in the
            // log follows the current culture.
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            //操作内容使用者incontent
            strNowTime = strNowTime + "Content：" + objMessage.CONTENT + "。";
            // Content, creator and receiver are copied into the log text unaltered, so a long
            // message body makes an equally long log line.
            strNowTime = strNowTime + "CREATOR：" + objMessage.CREATOR + "。";
            strNowTime = strNowTime + "RECEIVER：" + objMessage.RECEIVER + "。";
            // Whatever ExecuteNonQuery returns is converted with ToString and returned with no
            // checking here; what it holds is decided by the procedure and the data layer.
            string result = oracleDataAccess.ExecuteNonQuery("up_Message_Insert", "[短信管理模块] 添加短信信息。" + strNowTime, "rMessageid", paraValue).ToString();
            return result;
            }

        /// <summary>
        /// 添加短信信息
        /// </summary>
        /// <param name="objMessage">短信信息实体类</param>
        public string AddMessageByOutter(CRM_MESSAGEEntity objMessage, string RentID, string ChainId)
            {
            // Uses the same slot layout as AddMessage, but tenant and chain come from the
            // arguments rather than LoginHelper.
            object[] paraValue = new object[6];
            paraValue[1] = objMessage.CONTENT;
            paraValue[2] = objMessage.CREATOR;
            paraValue[3] = objMessage.RECEIVER;
            paraValue[4] = RentID;
            paraValue[5] = ChainId;
            string strNowTime = "";
            // Unlike AddMessage, this log holds no operator ID, and its module text marks the call
            // as external.
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作内容使用者incontent
            strNowTime = strNowTime + "Content：" + objMessage.CONTENT + "。";
            strNowTime = strNowTime + "CREATOR：" + objMessage.CREATOR + "。";
            strNowTime = strNowTime + "RECEIVER：" + objMessage.RECEIVER + "。";
            string result = oracleDataAccess.ExecuteNonQuery("up_Message_Insert", "[短信管理模块] 添加来至外部调用的短信信息。" + strNowTime, "rMessageid", paraValue).ToString();
            return result;
            }

        /// <summary>
        /// 添加短信接收者信息
        /// </summary>
        /// <param name="MessageId">短信ID</param>
        /// <param name="ReceiverID">接收者ID</param>
        public string AddMessageReceiver(string MessageId, string ReceiverID, int intIsSystem)
            {
            object[] paraValue = new object[6];
            // Both ids pass through _c.ToInt before they are stored, while the log lines below
            // keep the strings exactly as received.
            paraValue[1] = _c.ToInt(MessageId);
            paraValue[2] = _c.ToInt(ReceiverID);
            paraValue[3] = LoginHelper.RentID;
            paraValue[4] = LoginHelper.ChainId;
            // intIsSystem goes last, after tenant and chain, so this order differs from
            // AddMessage, where tenant and chain close the list.
            paraValue[5] = intIsSystem;
            string strNowTime = "";
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            //操作内容使用者incontent
            strNowTime = strNowTime + "MessageId：" + MessageId + "。";
            strNowTime = strNowTime + "ReceiverID：" + ReceiverID + "。";
            // Calls up_MessageReceiver_Insert with "rMessage" as the third argument, where the
            // message insert used "rMessageid".
            string result = oracleDataAccess.ExecuteNonQuery("up_MessageReceiver_Insert", "[短信管理模块] 添加短信信息。" + strNowTime, "rMessage", paraValue).ToString();
            return result;
            }

        /// <summary>
        /// 添加修改短信的阅读状态
        /// </summary>
        /// <param name="Messageid">短信ID</param>
        public string EditMessageIsRead(string Messageid)
            {
            object[] paraValue = new object[5];
            // The LoginHelper user id goes in slot 2 beside the message id, so the caller cannot
            // choose which user the update names.
            paraValue[1] = _c.ToInt(Messageid);
            paraValue[2] = LoginHelper.UserId;
            paraValue[3] = LoginHelper.RentID;
            paraValue[4] = LoginHelper.ChainId;
            string strNowTime = "";
            strNowTime = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            //操作内容使用者incontent
            strNowTime = strNowTime + "MessageId：" + Messageid + "。";
            // The log keeps the message id as received, before _c.ToInt, with the time and
            // operator.
            string result = oracleDataAccess.ExecuteNonQuery("up_Message_EditByIsRead", "[短信管理模块] 更新短信已阅读。" + strNowTime, "rMessage", paraValue).ToString();
            return result;
            }

        /// <summary>
        /// 获取短信信息
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        public DataTable GetMessageInFo(ref string PageCount, int PageIndex, string strWhereCondition)
            {
            // GetDataObject fills iPageCount through its ref parameter, and the value is then
            // copied into the caller's PageCount as text. No page size is passed here, unlike in
            // the receiver listings.
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            dtbl = iDataHandle.GetDataObject("v_getmessageinfo", ref iPageCount, PageIndex, strWhereCondition, "id", "desc", "短信信息");
            PageCount = iPageCount.ToString();
            return dtbl;
            }

        /// <summary>
        /// 获取短信信息
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        /// <param name="intPageCount">每页记录数</param>
        public DataTable GetMessageReceiverInFo(ref string PageCount, int PageIndex, string strWhereCondition, int intPageCount)
            {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // Sorts by id descending and uses the page size the caller gives.
            dtbl = iDataHandle.GetDataObject("v_GetMessageReceiverInfo", ref iPageCount, PageIndex, strWhereCondition, "id", "desc", "接收短信信息", intPageCount);
            PageCount = iPageCount.ToString();
            return dtbl;
            }


        /// <summary>
        /// 获取按临时创建时间排序的短信信息
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        /// <param name="intPageCount">每页记录数</param>
        public DataTable GetMessageForCreateInFo(ref string PageCount, int PageIndex, string strWhereCondition, int intPageCount)
            {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // Reads the same view as GetMessageReceiverInFo but orders by createdate ascending, so
            // the oldest rows come first.
            dtbl = iDataHandle.GetDataObject("v_GetMessageReceiverInfo", ref iPageCount, PageIndex, strWhereCondition, "createdate", "asc", "接收短信信息", intPageCount);
            PageCount = iPageCount.ToString();
            return dtbl;
            }

        /// <summary>
        /// 获取短信信息
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        public DataTable GetNoReadMessageInFo(ref string PageCount, int PageIndex, string strWhereCondition)
            {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // The page size is fixed at 6 and this method adds no filter of its own, so which rows
            // come back rests entirely on strWhereCondition.
            dtbl = iDataHandle.GetDataObject("v_GetMessageReceiverInfo", ref iPageCount, PageIndex, strWhereCondition, "id", "desc", "接收短信信息", 6);
            PageCount = iPageCount.ToString();
            return dtbl;
            }

        /// <summary>
        /// 获取短信内容
        /// </summary>
        /// <param name="Messageid">短信ID</param>
        /// <param name="strOperateLog">日志</param>
        /// <param name="intFlag">1 读取短信未读 0 读取短信已读</param>
        /// <returns></returns>
        public DataTable GetContentInFo(string Messageid, string strOperateLog, int intFlag)
            {
            // The slots hold tenant, chain, message id, current user id and intFlag, in that
            // order. Each of the first four passes through _c.ToInt.
            object[] paraValue = new object[6];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = _c.ToInt(Messageid);
            paraValue[4] = _c.ToInt(LoginHelper.UserId);
            paraValue[5] = intFlag;
            // Only the first table of the returned DataSet is kept, and strOperateLog is passed on
            // as the log text.
            DataTable dtbl = oracleDataAccess.ExecuteDataSet("up_Message_GetInfo", strOperateLog, paraValue).Tables[0];
            return dtbl;
            }

        /// <summary>
        /// Calls up_Message_GetInfo as GetContentInFo does, but with a fixed message id of 0, a
        /// flag of 2 and an empty log string; the LoginHelper tenant, chain and user fill the other
        /// slots.
        /// </summary>
        public DataTable GetUnReadMessage()
            {
            string strOperateLog = "";
            object[] paraValue = new object[6];
            paraValue[1] = _c.ToInt(LoginHelper.RentID);
            paraValue[2] = _c.ToInt(LoginHelper.ChainId);
            paraValue[3] = 0;
            paraValue[4] = _c.ToInt(LoginHelper.UserId);
            paraValue[5] = 2;
            DataTable dtbl = oracleDataAccess.ExecuteDataSet("up_Message_GetInfo", strOperateLog, paraValue).Tables[0];
            return dtbl;
            }

        /// <summary>
        /// 获取操作栏中操作成功并发送的短信
        /// </summary>
        /// <param name="PageCount">数据表记录数量（传址）</param>
        /// <param name="PageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        public DataTable GetQuoteMessageInFo(ref string PageCount, int PageIndex, string strWhereCondition)
            {
            int iPageCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            DataTable dtbl = new DataTable();
            // Reads view v_salquote with a page size of 10000, so one page can carry far more rows
            // than the 6 used by GetNoReadMessageInFo.
            dtbl = iDataHandle.GetDataObject("v_salquote", ref iPageCount, PageIndex, strWhereCondition, "id", "desc", "接收短信信息", 10000);
            PageCount = iPageCount.ToString();
            return dtbl;
            }

        }
}
