/*
 * Maintains the repair-tool register through a paged read over ser_servicetools plus insert, edit,
 * read-by-ID and delete calls to Oracle stored procedures. Writes pack their arguments into
 * positional object arrays with slot 0 unset and return the call result as a string. Tenant, chain
 * and operator IDs come from LoginHelper at call time.
 */
using System;
using System.Linq;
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
    /// 维修工具
    /// </summary>
    public class BLLServiceTools
    {
        /// <summary>
        /// Shared by every stored-procedure call in this class; the paged read creates its own
        /// DataHandleHelper.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 维修工具信息管理
        /// <summary>
        /// 获取维修工具信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetServiceToolsInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int RecordsCount = 0;
            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The source is an inline subquery that adds strdate, the DATAS column formatted as
            // yyyy-mm-dd text, so each row has a date-only text column next to the raw value.
            // RecordsCount comes back through ref and is copied into PageCount as text.
            dt = ds.GetDataObject("(select a.*,to_char(a.DATAS,'yyyy-mm-dd') as strdate from ser_servicetools a)", ref RecordsCount, PageIndex, strWhereCondition, SortField, SortDirectory, "维修工具信息管理", pageSize);
            PageCount = RecordsCount.ToString();
            return dt;
        }
        /// <summary>
        /// 添加维修工具信息
        /// </summary>
        /// <param name="obj">实体类</param>
        /// <returns></returns>
        public string AddServiceToolsInfo(SER_SERVICETOOLSEntity obj)
        {
            // The 17 slots must follow the parameter order of up_servicetools_insert. The operator
            // ID in slot 15 comes from LoginHelper, separate from obj.EMPID in slot 12.
            object[] objs = new object[17];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = obj.CODE;
            objs[4] = obj.NAME;
            objs[5] = obj.UNITNAME;
            objs[6] = obj.DATAS;
            objs[7] = obj.FPRICE;
            objs[8] = obj.QTY;
            objs[9] = obj.STKID;
            objs[10] = obj.DEPRECIATION;
            objs[11] = obj.DEPRECIATIONPRICE;
            objs[12] = obj.EMPID;
            objs[13] = obj.CUSTOMERID;
            objs[14] = obj.CUSTOMERNAME;
            objs[15] = _c.ToInt(LoginHelper.UserId);
            objs[16] = obj.REMARK;
            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            string result = this.oracleDataAccess.ExecuteNonQuery("up_servicetools_insert", "添加维修工具信息管理" + strRemark, "rmessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 编辑维修工具信息 
        /// </summary>
        /// <param name="obj">实体类</param>
        /// <returns></returns>
        public string EditServiceToolsInfo(SER_SERVICETOOLSEntity obj)
        {
            // Slots 1 to 16 repeat the insert layout exactly, with obj.ID appended at slot 17. A
            // field added to one method needs the same slot in the other.
            object[] objs = new object[18];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = obj.CODE;
            objs[4] = obj.NAME;
            objs[5] = obj.UNITNAME;
            objs[6] = obj.DATAS;
            objs[7] = obj.FPRICE;
            objs[8] = obj.QTY;
            objs[9] = obj.STKID;
            objs[10] = obj.DEPRECIATION;
            objs[11] = obj.DEPRECIATIONPRICE;
            objs[12] = obj.EMPID;
            objs[13] = obj.CUSTOMERID;
            objs[14] = obj.CUSTOMERNAME;
            objs[15] = _c.ToInt(LoginHelper.UserId);
            objs[16] = obj.REMARK;
            objs[17] = obj.ID;

            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            string result = this.oracleDataAccess.ExecuteNonQuery("up_servicetools_Edit", "编辑维修工具信息管理" + strRemark, "rmessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 获取维修工具信息 
        /// </summary>
        /// <param name="strID">维修工具ID</param>
        /// <param name="intFlag">查询方式</param>
        /// <returns></returns>
        public DataTable GetServiceToolsInFoByID(string strID, int intFlag)
        {
            // intFlag in slot 2 is passed as given, and only the first table of the returned
            // DataSet is handed back.
            object[] objs = new object[3];
            objs[1] = strID;
            objs[2] = intFlag;
            DataSet ds = this.oracleDataAccess.ExecuteDataSet("Up_servicetools_GETINFO", objs);
            return ds.Tables[0];
        }
        /// <summary>
        /// 删除维修工具
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string DeleteServiceToolsInfo(int ID)
        {
            // The tool ID is sent as an int here, while the by-ID read takes it as a string. The
            // description again carries the time and operator ID.
            object[] objs = new object[2];
            objs[1] = ID;
            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            string result = this.oracleDataAccess.ExecuteNonQuery("up_servicetools_Delete", "删除维修工具信息管理" + strRemark, "rmessage", objs).ToString();
            return result;
        }
        #endregion
    }
}
