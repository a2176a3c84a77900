/*
 * Handles update-log records: insert, edit, paged list, single read and delete. All of these
 * except the paged list are scoped by tenant and chain ids from the login context; the list relies
 * on the caller's where text. Two methods share the name GetUpDateLogAdd: the entity overload
 * inserts, while the string overload reads one record by id.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.SystemPage
{
    public class BLLSysUpdateLog
    {
        /// <summary>
        /// 公共数据访问类	
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        ///增加日志状态--创建日志的时候
        /// </summary>
        /// <returns></returns>
        public string GetUpDateLogAdd(BAS_SYSUPDATELOGEntity Sysupdatelog)
        {
            // The creator id and name come from the entity, not from the login context, so the
            // caller must fill them before calling.
            object[] parameters = { 
                                    LoginHelper.RentID,
                                    LoginHelper.ChainId,
                                    Sysupdatelog.dates,
                                    Sysupdatelog.edition,
                                    Sysupdatelog.createrid,//创建人Id
                                    Sysupdatelog.creatername,//创建人名称                       
                                    Sysupdatelog.content
                                 };
            string result = oracleDataAccess.ExecuteNonQuery("up_DateLogEdit_Insert", "提交。", "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        ///修改日志状态
        /// </summary>
        /// <returns></returns>
        public string GetUpDateLogEdit(BAS_SYSUPDATELOGEntity Sysupdatelog)
        {
            // Same field order as the insert, with the row id placed right after tenant and chain.
            object[] parameters = { 
                                     LoginHelper.RentID,
                                     LoginHelper.ChainId,
                                     Sysupdatelog.id,
                                    Sysupdatelog.dates,
                                    Sysupdatelog.edition,
                                    Sysupdatelog.createrid,//创建人Id
                                    Sysupdatelog.creatername,//创建人名称                       
                                    Sysupdatelog.content
                                 };

            string result = oracleDataAccess.ExecuteNonQuery("UP_DATELOGEDIT_EDIT", "提交。", "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 列表基本信息
        /// </summary>
        /// <param name="RowCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="StrWhere"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetSysUpdateLogInFo(ref string RowCount, int pageIndex, string StrWhere, string SortField, string SortDirectory, int pageSize)
        {
            int intPageCount = 0;
            Interface.Common.IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            DataTable dt = new DataTable();
            // The caller's sort and page size are passed through, and the count returns as text
            // through RowCount.
            dt = dataHandle.GetDataObject("v_sysupdatelogview", out intPageCount, pageIndex, StrWhere, SortField, SortDirectory, "获dd", pageSize);
            RowCount = intPageCount.ToString();
            return dt;
        }
        /// <summary> 
        /// 根据id号来查询此条更新日志
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetUpDateLogAdd(string ID)
        {
            // Despite "Add" in its name, this overload only reads. It sends tenant, chain and the
            // id string, and returns the first result table.
            object[] parameters = { 
                                    LoginHelper.RentID,
                                    LoginHelper.ChainId,
                                    ID
                                 };
            return oracleDataAccess.ExecuteDataSet("up_DateLogEdit_getinfo", parameters).Tables[0];
        }

        /// <summary>
        /// 删除更新日志
        /// </summary>
        public string DeleteysUpdateLogInfo(int id)
        {

            object[] parameters = { LoginHelper.RentID,
                                      LoginHelper.ChainId,
                                      id};

            // Joins the time, user id and deleted id with no separators and appends them after a
            // fixed prefix. The DateTime.Now text follows the current culture.
            string strOperateLog = "   操作时间：" + DateTime.Now;
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId;
            strOperateLog = strOperateLog + "动态更新页面：" + id;
            string result = oracleDataAccess.ExecuteNonQuery("up_DateLogEdit_Delete", "编辑汽车服务档案信息。" + strOperateLog, "rmessage", parameters).ToString();
            return result;
        }
    }
}
