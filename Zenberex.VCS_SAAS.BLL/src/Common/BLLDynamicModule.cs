/*
 * Runs the dynamic-module stored procedures on Oracle and offers one paged read. The read goes
 * through the IPageDataHandle helper. Each of the six write methods fills a positional object
 * array, builds a log text with a timestamp and passes both to this instance's OracleDataAccess.
 * Each write returns the ToString of ExecuteNonQuery's result, with the output name rmessage or
 * rMessage. The log texts label up_modulecolumn_delete and the UP_modulecolumu_* calls as
 * master-table work and up_column_delete as detail-table work.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 动态模块生成类
    /// </summary>
    public class BLLDynamicModule
    {
        #region 模块查询
        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="RowCount">总行数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="StrWhere">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">升序/降序</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="viewName">模块显示名</param>
        /// <returns></returns>
       public DataTable GetModule(ref string RowCount, int pageIndex, string StrWhere, string SortField, string SortDirectory,int pageSize, string viewName)
        {
            // The helper fills iRecordCount through ref. The value is copied into the ref RowCount
            // as text only after the query returns, so callers get a string count, not an int.
            int iRecordCount = 0;
            IPageDataHandle dao = new DataHandleHelper();
            DataTable objDt = new DataTable();
            objDt = dao.GetDataObject(viewName, ref iRecordCount, pageIndex, StrWhere, SortField,
                                      SortDirectory, "获取模块信息",pageSize);
            RowCount = iRecordCount.ToString();
            return objDt;
        }
        #endregion

        /// <summary>
        /// 添加模块信息
        /// </summary>
        /// <returns></returns>
       public string AddModuleInfoInFo(string strMID, string strModuleid, string strOrderid, string strTxtname, string strSelectedValue, string strTxtfields)
       {
           // Nine slots: index 0 is left null and values run from 1 to 8 in the order the
           // procedure takes them. A new argument needs a larger array and the next free index.
           object[] objParams = new object[9];
           objParams[1] = LoginHelper.RentID;
           objParams[2] = LoginHelper.ChainId;
           objParams[3] = strMID;
           // Convert.ToInt32 throws FormatException for non-numeric module or order ids and
           // returns 0 for null. A bad form value therefore fails here, before anything is sent to
           // the database.
           objParams[4] = Convert.ToInt32(strModuleid);
           objParams[5] = Convert.ToInt32(strOrderid);
           objParams[6] = strTxtname;
           objParams[7] = strSelectedValue;
           objParams[8] = strTxtfields;
           // DateTime.Now is turned into text with the current culture's format, so the log text
           // depends on the server's culture settings.
           string strLogContent = "   操作时间：" + DateTime.Now + "。";
           strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
           string strError =
               oracledataAccess.ExecuteNonQuery("up_DynamicModule_insert",
                                                "新增联系人信息。" + strLogContent, "rmessage",
                                                objParams).ToString();



           return strError;
       }

        ///<summary>
       /// 编辑模块信息
       /// </summary>
       /// <returns></returns>
       public string EditModuleInfoInFo(string strMID,string strModuleid,string strOrderid,string strTxtname,string strSelectedValue,string strTxtfields)
       {
           // Same value order as the insert, but without the rent and chain slots, so each value
           // sits two indexes lower. Here the module and order ids are passed as strings, not
           // converted to int.
           object[] objParams = new object[7];
           objParams[1] = strMID; 
           objParams[2] = strModuleid;
           objParams[3] = strOrderid;
           objParams[4] = strTxtname;
           objParams[5] = strSelectedValue;
           objParams[6] = strTxtfields;
           string strLogContent = "   操作时间：" + DateTime.Now + "。";
           strLogContent += "操作者ID：" + LoginHelper.UserId + "。";
           string strError =
               oracledataAccess.ExecuteNonQuery("up_DynamicModule_edit",
                                                "编辑人信息。" + strLogContent, "rmessage",
                                                objParams).ToString();
           return strError;
       }

        /// <summary>
       /// 删除主表模块明细
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
       public string DeleteModuleInFo(string strId)
       {
           // Only slot 1 is filled; the id goes through as a string. This log text holds just the
           // timestamp, not the user id.
           object[] objParams = new object[2];
           objParams[1] = strId;
           
           
           string strLogContent = "   操作时间：" + DateTime.Now;
           
           string strError =
               oracledataAccess.ExecuteNonQuery("up_modulecolumn_delete",
                                                "删除主表明显。" + strLogContent, "rmessage",
                                                objParams).ToString();
           return strError;
       }

        /// <summary>
        /// Takes an int despite the str prefix, so slot 1 holds a boxed int here, not the string id
        /// used by DeleteModuleInFo.
        /// </summary>
        public string DeleteModuleEdit(int strId)
       {
           object[] objParams = new object[2];
           objParams[1] = strId;
           string strLogContent = "   操作时间：" + DateTime.Now;

           string strError =
               oracledataAccess.ExecuteNonQuery("up_column_delete",
                                                "删除从表明显。" + strLogContent, "rmessage",
                                                objParams).ToString();
           return strError;
       }


        /// <summary>
        /// 添加模块信息
        /// </summary>
        /// <returns></returns>
       public string AddmoduleinfoMange(string strID, string strmodulename, string strcode)
       {
           // Slots 1 and 2 tie the new record to the logged-in rent and chain; module name and
           // code follow in slots 3 and 4.
           object[] objParams = new object[5];
           objParams[1] = LoginHelper.RentID;
           objParams[2] = LoginHelper.ChainId;
           objParams[3] = strmodulename;
           objParams[4] = strcode;
           string strLogContent = "   操作时间：" + DateTime.Now;
           
           string strError =
               oracledataAccess.ExecuteNonQuery("UP_modulecolumu_Insert",
                                                "插入主表信息。" + strLogContent, "rMessage",
                                                objParams).ToString();
           return strError;
       }

        /// <summary>
        /// 编辑模块信息
        /// </summary>
        /// <returns></returns>
       public string EditmoduleinfoMange(string strID, string strmodulename, string strcode)
       {
           // The record is picked by strID in slot 1. No rent or chain id is sent with the edit.
           object[] objParams = new object[4];
           objParams[1] = strID;
           objParams[2] = strmodulename;
           objParams[3] = strcode;
           
           string strLogContent = "   操作时间：" + DateTime.Now;

           string strError =
               oracledataAccess.ExecuteNonQuery("UP_modulecolumu_edit",
                                                "插入主表信息。" + strLogContent, "rMessage",
                                                objParams).ToString();
           return strError;
       }
        #region 参数
        /// <summary>
        /// Created by the field initializer when each BLLDynamicModule is constructed, and shared
        /// by all methods of that instance.
        /// </summary>
        private OracleDataAccess oracledataAccess = OracleDataAccess.CreateDataAccess();
        #endregion
    }
}
