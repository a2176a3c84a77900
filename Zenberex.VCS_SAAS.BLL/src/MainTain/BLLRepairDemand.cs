/*
 * Maintains repair demand lines. The paged read queries an inline subquery that joins each demand
 * to its warehouse name and labels its settlement type. Insert, delete, edit and single-record
 * lookup call stored procedures on the shared OracleDataAccess with positional arrays whose slot 0
 * is unset. The three writes add the current time and operator ID to the log description and
 * return the procedure's result as text.
 */
using System;
using System.Data;

using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLRepairDemand
    {
        #region 字段
        /// <summary>
        /// Shared by the insert, delete, edit and lookup methods; the paged read uses its own
        /// DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region GetRepairDemandInFo(获取维修需求信息)
        public DataTable GetRepairDemandInFo(ref string PageCount, int PageIndex, string strWhereCondition,string SortField,string SortDirectory,int pageSize)
        {
            // This local receives the total record count, which is then returned as text through
            // PageCount.
            int pageCount = 0;
            //创建数据处理的对象
            IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The source is a parenthesised subquery. BALANCETYPEID values 1, 2 and 3 each get
            // their own label, and any other value, including null, falls to the P label. The left
            // join keeps demands whose whid has no bas_store row, with name null.
            dt = ipdh.GetDataObject("(select t.*,case when BALANCETYPEID=1 then 'C-客户账' when BALANCETYPEID=2 then 'I-内部账' when BALANCETYPEID=3 then 'W-原厂索赔' else 'P-保险索赔' end BALANCEName,a.name from ser_repairdemand t left join bas_store a on a.id=t.whid)", ref pageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "维修需求信息管理", pageSize);
            PageCount = pageCount.ToString();
            return dt;
        }
        #endregion
        #region AddRepairDemandInfo(添加维修需求信息管理)
        /// <summary>
        /// 添加维修需求信息管理
        /// </summary>
        /// <returns>维修需求信息管理标识</returns>
        public string AddRepairDemandInfo( SER_REPAIRDEMANDEntity obj ,string StrVENDORID)
        {
            string returnValue = "";
          
            // Slots 1 and 2 come from the session, slots 3 to 20 from the entity in the order
            // shown, and slot 21 is the vendor ID.
            object[] objValue = new object[22];
            objValue[1] = _c.ToInt(LoginHelper.RentID);
            objValue[2] = _c.ToInt(LoginHelper.ChainId);
            objValue[3] = obj.MID;
            objValue[4] = obj.PRODCODE;
            objValue[5] = obj.PRODID;
            objValue[6] = obj.PRODNAME;
            objValue[7] = obj.SPEC;
            objValue[8] = obj.UNITNAME;
            objValue[9] = obj.FITCAR;
            objValue[10] = obj.BRANDNAME;
            objValue[11] = obj.PRODAREA;
            objValue[12] = obj.DROWINGNO;
            objValue[13] = obj.WHID;
            objValue[14] = obj.STKID;
            objValue[15] = obj.QTY;
            objValue[16] = obj.PRICE;
            objValue[17] = obj.SINGLEWEIGHT;
            objValue[18] = obj.TOTALWEIGHT;
            objValue[19] = obj.AMT;
            objValue[20] =obj.BALANCETYPEID;
            // Only an empty string is replaced, so "" sends 0 and "12" sends 12; a null is passed
            // to the conversion as is.
            objValue[21] = _c.ToInt(StrVENDORID == "" ? "0" : StrVENDORID); //供应商Id

            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;

            // The output name is given in lower case here, as rmessage.
            returnValue = oracleDataAccess.ExecuteNonQuery("up_REPAIRDEMAND_insert", "添加维修需求信息管理" + strOperateLog, "rmessage", objValue).ToString();
            return returnValue;
        }
        #endregion
        #region DeleteRepairDemandInfo(删除维修需求信息管理信息)
        /// <summary>
        /// 删除维修需求信息管理信息
        /// </summary>
        /// <returns></returns>
        public string DeleteRepairDemandInfo(int ID)
        {
            string returnValue = "";
            object[] objValue = new object[2];
            // Only the ID is sent; no tenant or chain scope is added to the delete.
            objValue[1] = ID;

            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            returnValue = oracleDataAccess.ExecuteNonQuery("up_REPAIRDEMAND_Delete", "删除维修需求信息管理" + strOperateLog, "rmessage", objValue).ToString();
            return returnValue; 
        }
        #endregion
        #region EditRepairDemandInfo(编辑维修需求信息管理信息)
        /// <summary>
        /// 编辑维修需求信息管理信息
        /// </summary>
        /// <returns></returns>
        public string EditRepairDemandInfo(SER_REPAIRDEMANDEntity obj)
        {
            string returnValue = "";
            // Only ID, quantity and price are sent; other entity fields such as AMT or TOTALWEIGHT
            // are not part of this call.
            object[] objValue = new object[4];
            objValue[1] = obj.ID;
            objValue[2] = obj.QTY;
            objValue[3] = obj.PRICE;

            string strOperateLog = "   操作时间：" + System.DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            returnValue = oracleDataAccess.ExecuteNonQuery("up_REPAIRDEMAND_Edit", "编辑维修需求信息管理" + strOperateLog, "rmessage", objValue).ToString();
            return returnValue; 
        }
        #endregion

        #region GetRepairDemandInFoByID(获取维修需求信息)
        public DataTable GetRepairDemandInFoByID(string strID, int intFlag)
        {
            object[] objValue = new object[3];
            objValue[1] = strID;
            objValue[2] = intFlag;
            // No log description is passed, and only the first table of the result is returned;
            // strID goes as a string, and intFlag is passed through unchanged.
            return this.oracleDataAccess.ExecuteDataSet("Up_REPAIRDEMAND_GETINFO", objValue).Tables[0];
        }
        #endregion
    }
}
