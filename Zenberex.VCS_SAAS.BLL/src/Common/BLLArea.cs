/*
 * Wraps the area stored procedures. Add, edit and delete each fill a parameter array from the
 * entity or id, build an operation-log text with LoginHelper.UserId and the current time, and
 * return the procedure's result as a string. Lookups go through GetAreaInfo, which adds
 * LoginHelper.UserId and LoginHelper.RentID. The parent, child and by-id helpers differ from it
 * only in the flag they pass. The all-areas query takes RentID and ChainId from LoginHelper, and
 * the purchasing-group query goes through a paging helper instead.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 区域类逻辑类
    /// </summary>
    public class BLLArea
    {
        /// <summary>
        /// One data-access instance per BLLArea object, shared by every method below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// AddArea
        /// </summary>
        /// <param name="objModule"></param>
        /// <returns></returns>
        public string AddArea(BAS_AREAEntity objModule)
        {
            // Values go into indexes 1 to 3 and slot 0 stays null; EditArea uses the same layout.
            object[] objParams = new object[4];
            objParams[1] = objModule.aREACODE;

            objParams[2] = objModule.aREANAME;
            objParams[3] = objModule.rEMARK;

            string strOperateLog = "操作时间：";
            strOperateLog += DateTime.Now;

            // The time is appended directly after the user id, e.g. 新增人ID：5操作时间：<now>. The return
            // value is whatever ExecuteNonQuery gives back, turned into a string.
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_Area_Insert", "[区域管理模块] 新增区域：'" + objModule.aREANAME+"'的信息。" + "新增人ID：" + LoginHelper.UserId + strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// EditArea
        /// </summary>
        /// <param name="objModule"></param>
        /// <returns></returns>
        public string EditArea(BAS_AREAEntity objModule)
        {

            object[] objParams = new object[4];
            objParams[1] = objModule.aREACODE;

            objParams[2] = objModule.aREANAME;
            objParams[3] = objModule.rEMARK;

            string strOperateLog = "操作时间：";
            strOperateLog += DateTime.Now;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_Area_Edit", "[区域管理模块] 编辑区域：'" + objModule.aREANAME + "'的信息。" + "修改人ID：" + LoginHelper.UserId + strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        /// DeleteArea
        /// </summary>
        /// <param name="strAreaId"></param>
        /// <returns></returns>
        public string DeleteArea(string strAreaId)
        {

            object[] objParams = new object[2];
            objParams[1] = strAreaId;
            string strOperateLog = "操作时间：";
            strOperateLog += DateTime.Now;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_Area_Delete", "[区域管理模块] 删除区域：'" + strAreaId + "'的信息。" + "删除人ID：" + LoginHelper.UserId + strOperateLog, "rMessage", objParams).ToString();
            return strResult;
        }
        /// <summary>
        /// GetAreaInfoByAreaID passes flag 1, GetParentAreaInfo 3 and GetChildAreaInfo 4, with
        /// empty strings for the arguments they do not use. Only the first table of the returned
        /// DataSet is read, so a result with no tables throws.
        /// </summary>
        public DataTable GetAreaInfo(string strAreaId, int intFlag, string strAreaCode, string strOperateLog) {
            object[] objParams = new object[6];
            objParams[1] = strAreaId;
            objParams[2] = intFlag;
            objParams[3] = strAreaCode;
            objParams[4] = LoginHelper .UserId ;
            objParams[5] = LoginHelper.RentID;
            DataTable objDT = _oracleDataAccess.ExecuteDataSet("up_Area_GetInfo", strOperateLog, objParams).Tables[0];
            return objDT;
        }
        public DataTable GetParentAreaInfo() {
            return GetAreaInfo("", 3, "","");
        }
        public DataTable GetChildAreaInfo(string strAreaid) 
        {
            return GetAreaInfo(strAreaid, 4, "", "");
        }
        public DataTable GetAreaInfoByAreaID(string strAreaId)
        {
            DataTable mytable = GetAreaInfo(strAreaId, 1, "", "");
            return mytable ;
        }

        /// <summary>
        /// 查询全部区域信息
        /// </summary>
        /// <param name="strFlag"></param>
        /// <param name="parentid"></param>
        /// <returns></returns>
        public DataTable GetAreaAllInFo(string strFlag, string parentid)
        {

            object[] objParams = new object[5];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = strFlag;
            objParams[4] = parentid;
            // Unlike GetAreaInfo, no log text is passed to ExecuteDataSet here.
            DataTable objDT = _oracleDataAccess.ExecuteDataSet("up_AreaAll_GetInFo", objParams).Tables[0];
            return objDT;
        }

        /// <summary>
        /// 查询采购分组信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public DataTable GetPurgroupAllInFo(ref string pageCount)
        {
            int PageCount = 0;
            IPageDataHandle PageDataHandle = new DataHandleHelper();
            // The paging helper writes the page count into the int, which is then copied into the
            // caller's string, so the value passed in through pageCount is never read.
            DataTable objDT = PageDataHandle.GetDataObject("BAS_PURMANGROUP", ref PageCount, 1, "", "id", "desc", "查询采购分组信息");
            pageCount = PageCount.ToString();
            return objDT;
        }
    }
}
