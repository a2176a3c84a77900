/*
 * Reads and edits the SMS platform settings of an account, opens new SMS accounts and queues
 * outgoing messages. Reads use DataHandleHelper paging over two views and the xt_smsuser table.
 * Writes, setup and the system parameter read go through stored procedures on an OracleDataAccess
 * field. The parameterless GetSMSUser, EditSMSUser and insertMessage take RentID and ChainId from
 * LoginHelper. The GetSMSUser overload with arguments and insertSMSUser take them from the caller.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 短信平台配置信息
    /// </summary>
    public class BLLSMSInfo
    {
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 短信平台信息
        /// </summary>
        /// <param name="PageCount">符合条件记录总数</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询条件- 传入空 为全查</param>
        /// <param name="SortField">排序字段 传入空 为默认排序</param>
        /// <param name="SortDirectory">排序方向Default 为默认排序</param>
        /// <returns></returns>
        public DataTable GetSMSInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField,
            string SortDirectory)
        {
            // The page size is fixed at 10 rows. The total from the ref argument returns as text
            // in PageCount, so 25 matching rows give "25", which is three pages.
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = new DataTable();
            objData = iPageDataHandle.GetDataObject("v_GetSmsmessageinfo", ref inoutcount, PageIndex,
                strWhereCondition, SortField, SortDirectory, "查询短信平台信息", 10);
            PageCount = inoutcount.ToString();
            return objData;
        }

        /// <summary>
        /// 查询可用电话号码
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetSMSNumInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField,
            string SortDirectory)
        {
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = new DataTable();
            // Same paging as GetSMSInFo, but over the v_sms_numberList view.
            objData = iPageDataHandle.GetDataObject("v_sms_numberList", ref inoutcount, PageIndex,
                strWhereCondition, SortField, SortDirectory, "查询可用电话号码", 10);
            PageCount = inoutcount.ToString();
            return objData;
        }



        /// <summary>
        /// 短信平台信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSMSUser()
        {
            var inoutcount = 0;
            var PageIndex = 1;
            // The condition text begins with "and"; with RentID 12 and ChainId 3 it reads "and
            // rentid=12 and chainid=3". Page 1 with 999999 rows per page returns every match in
            // one call, and the count is not handed back.
            var strWhereCondition = "and rentid=" + LoginHelper.RentID + " and chainid=" + LoginHelper.ChainId;
            var SortField = "";
            var SortDirectory = "";
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = new DataTable();
            objData = iPageDataHandle.GetDataObject("xt_smsuser", ref inoutcount, PageIndex, strWhereCondition,
                SortField, SortDirectory, "查询短信平台信息", 999999);
            return objData;
        }
          /// <summary>
        /// 获取短信平台信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSMSUser(string rentid,string chainid)
        {
            var inoutcount = 0;
            var PageIndex = 1;
            // The string arguments are converted with ToInt before they go into the condition, so
            // only their integer values reach the text.
            var strWhereCondition = "and rentid=" + rentid.ToInt() + " and chainid=" + chainid.ToInt();
            var SortField = "";
            var SortDirectory = "";
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = new DataTable();
            objData = iPageDataHandle.GetDataObject("xt_smsuser", ref inoutcount, PageIndex, strWhereCondition,
                SortField, SortDirectory, "查询短信平台信息", 999999);
            return objData;
        }

        /// <summary>
        /// 编辑短信平台
        /// </summary>
        /// <param name="MOBILEREAD"></param>
        /// <param name="PHONE"></param>
        /// <param name="EMAILREAD"></param>
        /// <param name="EMAIL"></param>
        /// <param name="AUTOFW"></param>
        /// <param name="FWCONTENT"></param>
        /// <returns></returns>
        public string EditSMSUser(string MOBILEREAD, string PHONE, string EMAILREAD, string EMAIL,
            string AUTOFW, string FWCONTENT)
        {
            var objParameters = new object[9];
            // The three flag arguments are converted with ToInt, while phone, email and forward
            // content are passed as given. Rent and chain come last, at indexes 7 and 8.
            objParameters[1] = MOBILEREAD.ToInt();
            objParameters[2] = PHONE;
            objParameters[3] = EMAILREAD.ToInt();
            objParameters[4] = EMAIL;
            objParameters[5] = AUTOFW.ToInt();
            objParameters[6] = FWCONTENT;
            objParameters[7] = LoginHelper.RentID;
            objParameters[8] = LoginHelper.ChainId;
            var strLogMesg = "   操作时间：" + DateTime.Now + "。";
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId + "。";
            var strMessage = oracleDataAccess.ExecuteNonQuery("up_SMSUser_Edit", "编辑短信平台信息" + strLogMesg,
                "rMessage", objParameters);
            return strMessage.ToString();
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <returns>结果</returns>
        public string insertMessage(string Phones, string Content, int SendType, string PostFixNumber, int ftype, int JobID,string ErrPhones,int StockReduced)
        {
            // Index 0 stays null. The arguments fill indexes 1 to 8 in their own order, followed
            // by RentID and ChainId from LoginHelper. Unlike the edit, the description is only
            // "发送短信", with no time or user.
            var objParameters = new object[11];
            objParameters[1] = Phones;
            objParameters[2] = Content;
            objParameters[3] = SendType;
            objParameters[4] = PostFixNumber;
            objParameters[5] = ftype;
            objParameters[6] = JobID;
            objParameters[7] = ErrPhones;
            objParameters[8] = StockReduced;
            objParameters[9] = LoginHelper.RentID;
            objParameters[10] = LoginHelper.ChainId;
            var strMessage = oracleDataAccess.ExecuteNonQuery("up_smsmessage_insert", "发送短信",
                "rMessage", objParameters).ToString();
            return strMessage;
        }

        /// <summary>
        /// 开通子帐套
        /// </summary>
        /// <param name="RentID"></param>
        /// <param name="ChainId"></param>
        /// <returns></returns>
        public DataTable insertSMSUser(string RentID, string ChainId)
        {
            var objParameters = new object[3];
            objParameters[1] = RentID;
            objParameters[2] = ChainId;
            // Unlike the other writes, this uses ExecuteDataSet and returns the first table of the
            // result, so the caller gets rows back.
            var dt = oracleDataAccess.ExecuteDataSet("up_SMSUser_insert", "新增子帐套", objParameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 得到系统参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetSysParam()
        {
            // Nothing is set in the one-element array, so the procedure receives no input values.
            var objParameters = new object[1];
            var dt = oracleDataAccess.ExecuteDataSet("up_SMSUser_GetSysParam", "得到系统参数", objParameters).Tables[0];
            return dt;
        }
    }
}
