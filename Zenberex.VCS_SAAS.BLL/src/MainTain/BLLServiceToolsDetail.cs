/*
 * Records repair-tool stock movements through a paged read over the v_GetSERVICETOOLSDETAILInfo
 * view and an insert through one stored procedure. Tenant, chain and operator IDs come from
 * LoginHelper.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL.OADAL;
using XFrame.DataAccess.SQLHelper;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修工具出入库明细
    /// </summary>
    public class BLLServiceToolsDetail
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 维修工具出入库信息管理
        /// <summary>
        /// 获取维修工具出入库明细信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetServiceToolsDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int RecordsCount = 0;
            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = new DataTable();
            // RecordsCount is filled through ref and returned as text in PageCount; the sort field
            // and direction pass through unchanged.
            dt = ds.GetDataObject("v_GetSERVICETOOLSDETAILInfo", ref RecordsCount, PageIndex, strWhereCondition, SortField, SortDirectory, "维修工具出入库信息管理", pageSize);
            PageCount = RecordsCount.ToString();
            return dt;
        }
        /// <summary>
        /// 添加维修工具出入库明细信息
        /// </summary>
        /// <param name="obj">实体类</param>
        /// <returns></returns>
        public string AddServiceToolsDetailInfo(SER_SERVICETOOLSSTKDETAILEntity obj,string Inqty,string Outty,int FlagID)
        {
            // The quantities come from the Inqty and Outty strings, converted with _c.ToInt into
            // slots 4 and 14, not from the entity. FlagID sits in slot 13 between REMARK and the
            // out quantity, so the slot order must match up_SERVICETOOLSDETAIL_insert.
            object[] objs = new object[15];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = obj.INOUTTYPE;
            objs[4] = _c.ToInt(Inqty);
            objs[5] = obj.PRICE;
            objs[6] = obj.DATAS;
            objs[7] = _c.ToInt(LoginHelper.UserId);
            objs[8] = obj.EMPID;
            objs[9] = obj.CUSTOMEID;
            objs[10] = obj.CUSTOMENAME;
            objs[11] = obj.TOOLSID;
            objs[12] = obj.REMARK;
            objs[13] = FlagID;
            objs[14] = _c.ToInt(Outty);
            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            // The description built from the current time and operator ID goes as the second
            // argument, and the call result is returned as text.
            string result = this.oracleDataAccess.ExecuteNonQuery("up_SERVICETOOLSDETAIL_insert", "添加维修工具出入库信息管理" + strRemark, "rmessage", objs).ToString();
            return result;
        }
        #endregion
    }
}
