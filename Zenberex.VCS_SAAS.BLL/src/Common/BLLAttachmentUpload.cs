/*
 * Wraps three attachment operations for the current login. Deleting and inserting call stored
 * procedures through one OracleDataAccess created with each instance, and listing runs a
 * DataHandleHelper paging query over v_getattachment. Tenant, chain and user values are read from
 * the static LoginHelper each time a method runs.
 */
using System;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.SqlClient;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLAttachmentUpload
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess(); 
        /// <summary>
        /// 删除附件
        /// </summary>
        /// <param name="vId">附件ID</param>
        public string DeleteAttachmentInfo(string vId)
        {
            // Only index 1 is filled; index 0 stays null, as in every parameter array in this
            // class.
            object[] obj = new object[2];
            obj[1] = vId;
            #region 日志
            // DateTime.Now is turned into text with the current culture's format, so the
            // timestamp's shape in the log text depends on server settings.
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "被删除的附件ID：" + vId;
            #endregion
            // The log text built above goes along as the second argument, and the procedure's
            // result object is returned as a string.
            return _oracleDataAccess.ExecuteNonQuery("UP_attachment_Delete", strParam, "rMessage", obj).ToString();
        }
        /// <summary>
        /// 添加附件信息
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="typeId">TYPE_ID</param>
        /// <param name="sizes">SIZES</param>
        /// <param name="name">名称</param>
        /// <param name="objectId">所属对象ID</param>
        public string AddAttachment(string url, string typeId, int sizes, string name, string objectId)
        {

            // Values start at index 1: the login's tenant and chain come first, then the
            // attachment fields.
            object[] obj = new object[8];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = url;
            obj[4] = typeId;
            obj[5] = sizes;
            obj[6] = name;
            obj[7] = objectId;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            #endregion
            // A fixed description is put in front of the log text before it is passed.
            return _oracleDataAccess.ExecuteNonQuery("UP_attachment_INSERT", "添加附件信息" + strParam, "rMessage", obj).ToString();
        }
        /// <summary>
        /// 获取附件信息
        /// </summary>
        public DataTable GetAttachmentInFo(ref string pageCount, int pageIndex, string strWhereCondition)
        {
            int recordCountOut = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dtReceipt = pageDataHandle.GetDataObject("v_getattachment", out recordCountOut,
                                                               pageIndex, strWhereCondition, "id", "desc", "附件信息");
            // pageCount receives the total record count that GetDataObject reports, not a number
            // of pages; rows are ordered by id, descending.
            pageCount = recordCountOut.ToString();
            return dtReceipt;
        }
    }


}
