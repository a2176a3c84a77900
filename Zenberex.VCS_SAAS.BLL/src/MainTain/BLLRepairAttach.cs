/*
 * Handles repair attachment items: a paged list from view v_getRepairAttachinfo, a lookup by ID,
 * and insert, edit and delete through stored procedures on the shared OracleDataAccess. Insert and
 * edit send the LoginHelper tenant and chain plus the entity's name, attachment ID, balance type,
 * quantity, prices and amount. The lookup and the delete send no tenant or chain values. The
 * lookup sends the ID and a flag, and the delete sends only the ID.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Xml;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.ExceptionHandling;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLRepairAttach
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        //维修附加项目页面
        public DataTable GetRepairAttachInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int iCount = 0;
            IPageDataHandle objIPageDataHandle = new DataHandleHelper();
            DataTable RetDT = new DataTable();
            // The count that GetDataObject writes into iCount comes back as text through
            // PageCount.
            RetDT = objIPageDataHandle.GetDataObject("v_getRepairAttachinfo", ref iCount, PageIndex, strWhereCondition, SortField, SortDirectory, "维修附加项目信息管理", pageSize);
            PageCount = iCount.ToString();
            return RetDT;
        }
        /// <summary>
        /// 添加维修附件
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddRepairAttachInfo(SER_REPAIRATTACHEntity obj)
        {
            // Slots 1 to 10 hold tenant, chain, ATTACHNAME, ATTACHID, BALANCETYPEID, QTY, PRICE,
            // FPRICE, MID and AMT. The operator ID appears only in the description.
            object[] objSqlParamArray = new object[11];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = obj.ATTACHNAME;
            objSqlParamArray[4] = obj.ATTACHID;
            objSqlParamArray[5] = obj.BALANCETYPEID;
            objSqlParamArray[6] = obj.QTY;
            objSqlParamArray[7] = obj.PRICE;
            objSqlParamArray[8] = obj.FPRICE;
            objSqlParamArray[9] = obj.MID;
            objSqlParamArray[10] = obj.AMT;
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_REPAIRATTACH_insert", "添加维修附件项目信息管理" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
        /// <summary>
        /// 编辑维修附件
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string EditRepairAttachInfo(SER_REPAIRATTACHEntity obj)
        {
            // Same length as the insert array, but MID is not sent. AMT moves to slot 9 and the
            // record ID takes slot 10, so the two layouts are not interchangeable.
            object[] objSqlParamArray = new object[11];
            objSqlParamArray[1] = _c.ToInt(LoginHelper.RentID);
            objSqlParamArray[2] = _c.ToInt(LoginHelper.ChainId);
            objSqlParamArray[3] = obj.ATTACHNAME;
            objSqlParamArray[4] = obj.ATTACHID;
            objSqlParamArray[5] = obj.BALANCETYPEID;
            objSqlParamArray[6] = obj.QTY;
            objSqlParamArray[7] = obj.PRICE;
            objSqlParamArray[8] = obj.FPRICE;
            objSqlParamArray[9] = obj.AMT;
            objSqlParamArray[10] = obj.ID;
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_REPAIRATTACH_Edit", "编辑维修附加项目信息管理" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
        public DataTable GetRepairAttachInFoByID(string strID, int intFlag)
        {
            // The ID arrives as a string and is sent unchanged, alongside the flag, through the
            // ExecuteDataSet overload that takes no description.
            object[] objSqlParamArray = new object[3];
            objSqlParamArray[1] = strID;
            objSqlParamArray[2] = intFlag;
            // Tables[0] throws if the procedure returns no table.
            DataTable dataTable = oracleDataAccess.ExecuteDataSet("Up_REPAIRATTACH_GETINFO", objSqlParamArray).Tables[0];
            return dataTable;
        }
        public string DeleteRepairAttachInfo(int ID)
        {
            // Deletes by ID alone. The operator appears only in the description text.
            object[] objSqlParamArray = new object[2];
            objSqlParamArray[1] = ID;
            string strLogText = "   操作时间：" + DateTime.Now;
            strLogText = strLogText + "操作者ID：" + LoginHelper.UserId;
            string strErrText = oracleDataAccess.ExecuteNonQuery("up_REPAIRATTACH_Delete", "删除维修附加项目信息管理" + strLogText, "rmessage", objSqlParamArray).ToString();
            return strErrText;
        }
    }
}
