/*
 * Serves records read from ser_organize: a paged read of that source, two by-id reads through
 * up_Organize_GetInFo, two dropdown fills built on them, and insert, edit and delete through
 * stored procedures. Each pair of overloads differs only in where the rent and chain ids come
 * from. The short form takes them from LoginHelper, and the long form takes them from
 * caller-supplied strings. Writes fill an object array from slot 1, append a time and user-id
 * suffix to their log text, pass the output name rMessage, and return the call's result as a
 * string.
 */
using System;
using System.Data;
using XFrame.Util;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 回访项目设置
    /// </summary>
    public class BLLOrganize
    {

        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 回访项目信息

        /// <summary>
        /// 回访项目信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetOrganizeInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable tbData = new DataTable();
            // Reads ser_organize by name rather than through a v_ view, and the helper's int page
            // count is written back to PageCount as text.
            tbData = page.GetDataObject("ser_organize", ref  pageCount1, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
            PageCount = pageCount1.ToString();
            return tbData;
        }


        /// <summary>
        /// 根据ID号 获取回访项目信息
        /// </summary>
        /// <param name="intID">回访项目ID</param>
        /// <returns>回访项目信息</returns>
        public DataTable GetOrganizeInFo(int intID, string strOperateLog, int intFlag)
        {
            // Five slots: id, rent id, chain id and intFlag in slots 1 to 4, with strOperateLog
            // passed as the log text.
            object[] info = new object[5];
            info[1] = intID;
            info[2] = _c.ToInt(LoginHelper.RentID);
            info[3] = _c.ToInt(LoginHelper.ChainId);
            info[4] = intFlag;
            return oracleDataAccess.ExecuteDataSet("up_Organize_GetInFo", strOperateLog, info).Tables[0];
        }

        /// <summary>
        /// Same call as the overload above, but the rent and chain ids are converted from the
        /// caller's strings, so any rent and chain can be read, not only the logged-in one.
        /// </summary>
        public DataTable GetOrganizeInFo(int intID, string strOperateLog, int intFlag, string strRentID, string strChainID)
        {
            object[] info = new object[5];
            info[1] = intID;
            info[2] = _c.ToInt(strRentID);
            info[3] = _c.ToInt(strChainID);
            info[4] = intFlag;
            return oracleDataAccess.ExecuteDataSet("up_Organize_GetInFo", strOperateLog, info).Tables[0];
        }



        /// <summary>
        /// 绑定下拉菜单值
        /// </summary>
        /// <param name="ddl">下拉菜单</param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable tbOrganizeInFo = new DataTable();
            // Asks for id 0 with flag 2 and no log text, and every row returned goes into the
            // list.
            tbOrganizeInFo = GetOrganizeInFo(0, "", 2);

            //绑定下拉菜单
            ddl.DataSource = tbOrganizeInFo;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // The blank item with value "0" is inserted after DataBind because binding replaces
            // the list's items when AppendDataBoundItems is false, its default. An item added
            // before the bind would be lost; inserted here, it ends up first.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// Same binding and leading blank item as the overload above, reading through the overload
        /// that takes explicit rent and chain ids.
        /// </summary>
        public void BindsDropDownList(ref DropDownList ddl, string strRentID, string strChainID)
        {
            DataTable tbOrganizeInFo = new DataTable();
            tbOrganizeInFo = GetOrganizeInFo(0, "", 2, strRentID, strChainID);

            //绑定下拉菜单
            ddl.DataSource = tbOrganizeInFo;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }


        /// <summary>
        /// Organize1信息的增加
        /// </summary>
        /// <param name="strCode">编码</param>
        /// <param name="strName">名称</param>
        /// <param name="intRate">比率</param>
        /// <returns>增加是否成功</returns>
        public string AddOrganizeInfo(string strCode, string strName, double intRate)
        {
            // Eight slots: rent and chain ids, code, name and rate, then the user id as
            // LoginHelper holds it and the user name from a new BLLUser created for this call.
            object[] info = new object[8];
            info[1] = _c.ToInt(LoginHelper.RentID);
            info[2] = _c.ToInt(LoginHelper.ChainId);
            info[3] = strCode;
            info[4] = strName;
            info[5] = intRate;
            info[6] = LoginHelper.UserId;
            info[7] = new BLLUser().GetUserName();
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_Organize_Insert",
                                                  "添加回访项目设置信息" + logTimeStr,
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }

        public string EditOrganizeInfo(int intID, string strCode, string strName, double intRate)
        {
            // Seven slots with the id first and no rent or chain id; after the id, the values
            // follow the insert's order without its first two.
            object[] info = new object[7];
            info[1] = intID;
            info[2] = strCode;
            info[3] = strName;
            info[4] = intRate;
            info[5] = LoginHelper.UserId;
            info[6] = new BLLUser().GetUserName();
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            // The description quotes intID in single quotes before the time and user suffix, so id
            // 7 appears as '7'.
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_Organize_Edit",
                                                    "修改员工班组定义ID为'" + intID.ToString() + "'的信息" + logTimeStr,
                                                    "rMessage",
                                                    info).ToString();

            return (iReturn);
        }


        /// <summary>
        /// 删除Organize1的信息
        /// </summary>
        /// <param name="intID">回访项目ID</param>
        /// <returns>删除是否成功</returns>
        public string DeleteOrganizeInfo(int intID)
        {
            // Only the id is sent; no rent or chain id accompanies the delete.
            object[] info = new object[2];

            info[1] = intID;
            string logTimeStr = "   操作时间：";
            logTimeStr += DateTime.Now;
            logTimeStr += "操作者ID：" + LoginHelper.UserId;
            string iReturn = oracleDataAccess.ExecuteNonQuery("up_Organize_Delete",

                                                    "删除员工班组定义ID为'" + intID + "'的信息" + logTimeStr,
                                                    "rMessage",
                                                    info).ToString();

            return (iReturn);
        }
        #endregion
    }
}
