/*
 * Maintains flow-level records for the current tenant and company. Besides a lookup by id and a
 * paged list over v_flowlevelinfo, it offers insert, edit, delete, a duplicate-name check and a
 * scan call, each sent as one stored procedure through the class's OracleDataAccess. Insert and
 * edit take six range bounds as strings and turn each into a decimal via _c.ToDecimal, or into
 * null when empty, before building the positional array. Several calls append text with the
 * current time and the session user id to their description.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 流动级别操作类
    /// </summary>
    public class BLLFlowLevel
    {
        //Oracle数据库访问对象
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();


        /// <summary>
        /// 获取流动级别信息
        /// </summary>
        /// <param name="id"></param>
        /// <remarks>查询条件是ID</remarks>
        /// <since>2010/06/2</since>
        public DataTable GetFlowLevelInfo(int id, string strOperateLog)
        {
            // The caller's strOperateLog is placed before the built text, which opens with spaces
            // so the two read as one line.
            object[] parameters ={null, id
                                       };
            // DateTime.Now is turned into text with the current culture, so the time format in the
            // log follows the server's settings.
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "流动级别ID：" + id;
            // Only the first table of the result is returned.
            return oracleDataAccess.ExecuteDataSet("up_FlowLevel_GetInFo", strOperateLog + operateLog, parameters).Tables[0];
        }


        /// <summary>
        /// 获取流动级别列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        /// <since>2010/06/02</since>
        public DataTable GetFlowLevelInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intPageCount = 0;

            //获取数据处理对象
            IPageDataHandle objPageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dt = new DataTable();

            //获取分页后的数据
            dt = objPageDataHandle.GetDataObject("v_flowlevelinfo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询流动级别信息");

            // The helper's int page count is handed back as text through the ref parameter.
            PageCount = intPageCount.ToString();

            return dt;
        }

        /// <summary>
        /// 添加流动级别
        /// </summary>
        /// <returns>返回暂时无用,0成功，-1失败</returns>
        /// <since>2010/06/02</since>
        public int AddFlowLevel(BAS_FLOWLEVELEntity objFlowLevel, string strAVGBEGINOUTMONTHQTY, string strAVGENDOUTMONTHQTY, string strAVGBEGINOUTMONTHCOUNTS,
            string strAVGENDOUTMONTHQTYCOUNTS, string strAVGBEGINPRICE, string strAVGENDPRICE)
        {
            // For each bound, an empty string becomes null and any other value, null included
            // since null is not equal to "", is passed to _c.ToDecimal; the (object) cast gives
            // both branches of the conditional a common type. Level name and notes sit between the
            // count bounds and the price bounds, not in the method's parameter order.
            object[] parameters ={  null, LoginHelper.RentID,LoginHelper.ChainId,
                                        (strAVGBEGINOUTMONTHQTY == "") ? null : (object)_c.ToDecimal(strAVGBEGINOUTMONTHQTY),
                                        (strAVGENDOUTMONTHQTY == "") ? null : (object)_c.ToDecimal(strAVGENDOUTMONTHQTY),
                                        (strAVGBEGINOUTMONTHCOUNTS == "") ? null : (object)_c.ToDecimal(strAVGBEGINOUTMONTHCOUNTS),
                                        (strAVGENDOUTMONTHQTYCOUNTS == "") ? null : (object)_c.ToDecimal(strAVGENDOUTMONTHQTYCOUNTS),
                                        objFlowLevel.FLOWLEVEL,  objFlowLevel.NOTES,
                                      (strAVGBEGINPRICE == "") ? null : (object)_c.ToDecimal(strAVGBEGINPRICE),
                                       (strAVGENDPRICE == "") ? null : (object)_c.ToDecimal(strAVGENDPRICE)
                                       };

            // Returns the call's int result unchanged, with only a fixed description.
            int results = oracleDataAccess.ExecuteNonQuery("up_FlowLevel_Insert", "添加新流动级别", parameters);
            return results;
        }

        /// <summary>
        /// 删除流动级别
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <since>2010/06/02</since>
        public string DeleteFlowLevel(int id)
        {
            object[] parameters ={null, id};
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";

            // The id is written into the description text ahead of the time and user suffix.
            string results = (oracleDataAccess.ExecuteNonQuery("up_FlowLevel_Delete", "删除流动级别ID为'" + id + "'的信息" + operateLog, parameters)).ToString();
            return results;
        }



        /// <summary>
        /// Sends session tenant and company, the id and a fixed "0"; this overload takes no
        /// description text, and the result is returned as text.
        /// </summary>
        public string ScanFlowLevel(int id)
        {
            object[] parameters = { null, LoginHelper.RentID, LoginHelper.ChainId, id , "0" };

            string results = (oracleDataAccess.ExecuteNonQuery("up_FlowLevel_scan", parameters)).ToString();
            return results;
        }
        /// <summary>
        /// 修改流动级别
        /// </summary>
        /// <returns></returns>
        /// <since>2010/06/02</since>
        public int EditFlowLevel(BAS_FLOWLEVELEntity objFlowLevel, string strAVGBEGINOUTMONTHQTY, string strAVGENDOUTMONTHQTY, string strAVGBEGINOUTMONTHCOUNTS,
            string strAVGENDOUTMONTHQTYCOUNTS, string strAVGBEGINPRICE, string strAVGENDPRICE
            )
        {
            // Same empty-to-null conversions and slot order as AddFlowLevel, but the record id
            // takes the place of the tenant and company ids.
            object[] parameters ={
                                        null,
                                        objFlowLevel.ID,(strAVGBEGINOUTMONTHQTY == "") ? null : (object)_c.ToDecimal(strAVGBEGINOUTMONTHQTY),
                                        (strAVGENDOUTMONTHQTY == "") ? null : (object)_c.ToDecimal(strAVGENDOUTMONTHQTY),
                                        (strAVGBEGINOUTMONTHCOUNTS == "") ? null : (object)_c.ToDecimal(strAVGBEGINOUTMONTHCOUNTS),
                                        (strAVGENDOUTMONTHQTYCOUNTS == "") ? null : (object)_c.ToDecimal(strAVGENDOUTMONTHQTYCOUNTS),
                                       objFlowLevel.FLOWLEVEL,objFlowLevel.NOTES,
                                     (strAVGBEGINPRICE == "") ? null : (object)_c.ToDecimal(strAVGBEGINPRICE),
                                       (strAVGENDPRICE == "") ? null : (object)_c.ToDecimal(strAVGENDPRICE)
                                       };
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";

            // The record id is written into the description text ahead of the time and user
            // suffix.
            int results = oracleDataAccess.ExecuteNonQuery("up_FlowLevel_Edit", "修改流动级别ID为'" + objFlowLevel.ID+ "'的信息" + operateLog, parameters);
            return results;
        }


        /// <summary>
        /// 验证流动级别的名称是否有重复
        /// </summary>
        /// <param name="flowLevel"></param>
        /// <returns></returns>
        /// <since>2010/06/02</since>
        public int ValidateFlowLevel(string flowLevel)
        {
            // Name first, then session tenant and company.
            object[] parameters ={null, flowLevel,LoginHelper.RentID,LoginHelper.ChainId};
            string operateLog = "   操作时间：" + DateTime.Now + "。";
            operateLog = operateLog + "操作者ID：" + LoginHelper.UserId + "。";
            operateLog = operateLog + "流动级别名称：" + flowLevel;

            DataTable dt = oracleDataAccess.ExecuteDataSet("up_FlowLevel_Validate", "验证级别是否有重复" + operateLog, parameters).Tables[0];
            // Only the first row's id is returned, so with several matches the rest are ignored;
            // an empty table gives -1.
            if (dt.Rows.Count > 0)
            {
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            }
            else
            {
                return -1;
            }
        }
    }
}
