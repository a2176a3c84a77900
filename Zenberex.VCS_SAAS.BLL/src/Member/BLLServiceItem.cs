/*
 * Manages service item definitions in MBR_SERVICEITEM. Insert, save and delete call stored
 * procedures with the tenant and operator from LoginHelper. The list and by-id reads go through
 * IPageDataHandle.GetDataObject, with LoginHelper.whereSQL placed before the filter. Code
 * validation runs up_SERVICEITEM_GetInFo with a flag chosen by whether an id is given, and reports
 * true when any row comes back. The write arrays put "rMessage" in the last slot, where the repair
 * and sale classes put it first.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Entity.Member;
using Zenberex.VCS_SAAS.Entity.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Member
{
	public class BLLServiceItem
    { 
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 基本操作
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string insert(MBR_SERVICEITEMEntity ent)
        {
            // RentID and ChainId lead, the operator id follows UNITNAME, and "rMessage" comes
            // last; this order must match up_MBR_SERVICEITEM_insert. The log text is a fixed label
            // with no time or user.
            object[] objArrPara = new object[]
                                      { 
                                          LoginHelper.RentID ,
                                          LoginHelper.ChainId,
                                          ent.ITEMCODE,
                                          ent.ITEMNAME,
                                          ent.FAMT,
                                          ent.AMT,
                                          ent.UNITNAME,
                                          LoginHelper.UserId,
                                          "rMessage"
                                      };

            string result = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICEITEM_insert", "新增。", "rMessage",objArrPara).ToString();

            return result;
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public string save(MBR_SERVICEITEMEntity ent)
        {
            // Matches the insert layout except that ent.ID is inserted after the tenant ids to
            // select the row being saved.
            object[] objArrPara = new object[]
                                      { 
                                          LoginHelper.RentID ,
                                          LoginHelper.ChainId,
                                          ent.ID,
                                          ent.ITEMCODE,
                                          ent.ITEMNAME,
                                          ent.FAMT,
                                          ent.AMT,
                                          ent.UNITNAME,
                                          LoginHelper.UserId,
                                          "rMessage"
                                      };

            string result = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICEITEM_edit", "保存。", "rMessage", objArrPara).ToString();
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ServiceItemID"></param>
        /// <returns></returns>
        public string delete(string ServiceItemID)
        {
            // ServiceItemID is sent as the raw string, without the parsing that GetServiceItemByID
            // applies.
            object[] objArrPara = new object[]
                                      { 
                                          LoginHelper.RentID ,
                                          LoginHelper.ChainId,
                                          ServiceItemID,
                                          "rMessage"
                                      };

            string result = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICEITEM_delete", "删除。","rMessage", objArrPara).ToString();
            return result;
        }
        #endregion






        /// <summary>
        /// 获取服务项目定义
        /// </summary>
        /// <returns></returns>
        public DataTable GetServiceItem(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int RecordCount = 0;
            IPageDataHandle factory = new DataHandleHelper();
            DataTable dt = new DataTable();

            // strWhereCondition is joined to LoginHelper.whereSQL with no separator, so it must be
            // a fragment that can directly follow it. The isdelete=0 condition is then appended,
            // so only rows whose isdelete is 0 are listed.
            string whereSQL = LoginHelper.whereSQL + strWhereCondition;

            // oby is passed as the sort field with an empty sort direction, and pageNumber fills
            // the page-size position, so it sets how many rows a page holds. PageCount receives
            // the count written to RecordCount.
            dt = factory.GetDataObject("MBR_SERVICEITEM", ref RecordCount, pageIndex, whereSQL + " and isdelete=0 ", oby, "", "获取服务项目定义", pageNumber);
            PageCount = RecordCount;
            return dt;
        }


        /// <summary>
        /// 获取服务项目定义 根据 ID
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public DataTable GetServiceItemByID(string p)
        {
            int RecordCount = 0;
            IPageDataHandle factory = new DataHandleHelper();
            DataTable dt = new DataTable();

            long id;
            // A value that fails to parse leaves id at 0; input such as "abc" yields the filter
            // "and id=0". Only the parsed number is placed into the SQL text.
            long.TryParse(p, out id);
            string whereSQL = LoginHelper.whereSQL + " and id=" + id;

            // Requests page 1 with a page size of 1; the record count is not returned to the
            // caller.
            dt = factory.GetDataObject("MBR_SERVICEITEM", ref RecordCount, 1, whereSQL, "", "", "根据ID获取服务项目定义", 1);
            return dt;
        }


        /// <summary>
        /// 获取服务项目定义
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetServiceItemInFo(string strId, string strCode, string strOperateLog, int intFlag)
        {
            // The slot order is "Retcode", the tenant ids, intFlag, then strCode and strId. The
            // log text is the caller's description followed by the time and operator.
            object[] objArrPara = new object[]
                                      { 
                                          "Retcode",
                                          XFrame.Util._c.ToInt(LoginHelper.RentID),
                                          XFrame.Util._c.ToInt(LoginHelper.ChainId),
                                          intFlag,
                                          strCode,
                                          strId
                                      };
            string strOperateLogPlus = "   操作时间：" + DateTime.Now + "。";
            strOperateLogPlus = strOperateLogPlus + "操作者ID：" + LoginHelper.UserId + "。";
            return oracleDataAccess.ExecuteDataSet("up_SERVICEITEM_GetInFo", strOperateLog + strOperateLogPlus, objArrPara).Tables[0];
        }


        /// <summary>
        /// 验证服务项目定义信息是否存在
        /// </summary>
        /// <param name="strCode"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool ValidateServiceItemCodeIsExit(string strCode, string strID)
        {
            // An empty strID takes the first branch with flag 2 and id "0"; any other value,
            // including null, takes flag 3 with the given id. For example, strCode "A01" with
            // strID "" queries with flag 2 and returns true if at least one row comes back.
            if (strID == "")
            {
                if (GetServiceItemInFo("0", strCode, "验证服务项目定义信息", 2).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (GetServiceItemInFo(strID, strCode, "验证服务项目定义信息", 3).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

    }
}
