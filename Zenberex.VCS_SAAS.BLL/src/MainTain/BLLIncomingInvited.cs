/*
 * Manages incoming-invitation records: a paged read of the v_getIncomingInvited view, insert, edit
 * and delete through stored procedures, and a read of one record by id. The three writes fill an
 * object array from slot 1 and build a log suffix from the current time and LoginHelper.UserId.
 * They append that suffix to an operation description, pass it with the output name rmessage, and
 * return the call's result as a string. Rent and chain ids from LoginHelper go into the insert and
 * edit only.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLIncomingInvited
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 入厂邀请

        /// <summary>
        /// 查询入厂邀请信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhereCondition">组合条件字符串</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <param name="pageSize">页大小</param>
        /// <returns>入厂邀请信息列表</returns>
        public DataTable GetIncomingInvitedInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            // The helper's int page count is written back to PageCount as text, and the empty
            // DataTable created above is replaced by the helper's result.
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable tbData = new DataTable();
            tbData = page.GetDataObject("v_getIncomingInvited", ref  pageCount1, PageIndex, strWhereCondition, SortField, SortDirectory, "获取附加项目", pageSize);
            PageCount = pageCount1.ToString();
            return tbData;
        }

        /// <summary>
        /// 增加入厂邀请
        /// </summary>
        /// <param name="obj">入厂邀请实体类</param>
        /// <returns>增加是否成功</returns>
        public string AddIncomingInvitedInfo(SER_INCOMINGINVITEDEntity obj)
        {
            // Slot 0 stays null, slots 1 and 2 hold the rent and chain ids, and slots 3 to 12 copy
            // the entity's fields from CUSTOMERID to SERVERID in the order shown.
            object[] info = new object[13];
            info[1] = _c.ToInt(LoginHelper.RentID);
            info[2] = _c.ToInt(LoginHelper.ChainId);
            info[3] = obj.CUSTOMERID;
            info[4] = obj.CUSTOMERNAME;
            info[5] = obj.LINKMANID;
            info[6] = obj.LINKMANNAME;
            info[7] = obj.BOOKDATE;
            info[8] = obj.ENDDATE;
            info[9] = obj.PLATENUMBER;
            info[10] = obj.BOOKPROJECT;
            info[11] = obj.REMARK;
            info[12] = obj.SERVERID;

            // The suffix is "   操作时间：", then DateTime.Now in the current culture's default format,
            // then "操作者ID：" and the user id. This puts the time and the acting user into the log
            // text.
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_IncomingInvited_Insert",
                                                  "添加入厂邀请" + logTimeStr,
                                                  "rmessage",
                                                  info).ToString();
            return (iReturn);
        }

        /// <summary>
        /// 编辑入厂邀请
        /// </summary>
        /// <param name="obj">入厂邀请实体类</param>
        /// <returns>编辑是否成功</returns>
        public string EditIncomingInvitedInfo(SER_INCOMINGINVITEDEntity obj)
        {
            // The record id takes slot 1, shifting every other value one place later than in the
            // insert, so the array grows to fourteen slots.
            object[] info = new object[14];
            info[1] = obj.ID;
            info[2] = _c.ToInt(LoginHelper.RentID);
            info[3] = _c.ToInt(LoginHelper.ChainId);
            info[4] = obj.CUSTOMERID;
            info[5] = obj.CUSTOMERNAME;
            info[6] = obj.LINKMANID;
            info[7] = obj.LINKMANNAME;
            info[8] = obj.BOOKDATE;
            info[9] = obj.ENDDATE;
            info[10] = obj.PLATENUMBER;
            info[11] = obj.BOOKPROJECT;
            info[12] = obj.REMARK;
            info[13] = obj.SERVERID;
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            // The description quotes the id in single quotes, so id 15 gives 编辑入厂邀请'15'的信息
            // followed by the time and user suffix.
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_IncomingInvited_Edit",
                                                    "编辑入厂邀请'" + obj.ID.ToString() + "'的信息" + logTimeStr,
                                                    "rmessage",
                                                    info).ToString();
            return (iReturn);
        }


        /// <summary>
        /// 删除入厂邀请信息
        /// </summary>
        /// <param name="ID">入厂邀请ID</param>
        /// <returns>删除是否成功</returns>
        public string DeleteIncomingInvitedInfo(int ID)
        {
            // Only the id is sent; the rent and chain ids are not part of the delete.
            object[] info = new object[2];

            info[1] = ID;
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_IncomingInvited_Delete",

                                                    "删除入厂邀请ID为'" + ID + "'的信息" + logTimeStr,
                                                    "rmessage",
                                                    info).ToString();

            return (iReturn);
        }


        /// <summary>
        /// 根据入厂邀请ID获取入厂邀请详细信息
        /// </summary>
        /// <param name="strID">入厂邀请ID</param>
        /// <returns>入厂邀请详细信息</returns>
        public DataTable GetIncomingInvitedInFoByID(string strID)
        {
            // The id goes in as the string received, and this ExecuteDataSet overload takes no log
            // text; the first table of the result is returned.
            object[] info = new object[2];
            info[1] = strID;

            return oracleDataAccess.ExecuteDataSet("up_IncomingInvited_GetInFo", info).Tables[0];
        }

        #endregion  
    }
}
