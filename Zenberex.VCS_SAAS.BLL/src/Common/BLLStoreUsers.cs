/*
 * Links users to warehouses and fills Web Forms list controls with those links. GetStoreUserInfo
 * is the shared read that the three binding methods build on. Add and delete send positional
 * arrays to Oracle procedures along with a time and operator text, while the paged list goes
 * through the paging handler. Tenant, chain and operator come from LoginHelper, so a logged-in
 * context is expected.
 */
using System;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Web.UI.WebControls;
using XFrame.Util;
using Aliyun.OpenServices.OpenStorageService;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLStoreUsers
    {
        /// <summary>
        /// Created per instance from the default factory and used by every procedure call here.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 取得指定仓库的相关人员
        /// </summary>
        /// <param name="whid"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetStoreUserInfo(int whid, string strOperateLog)
        {
            // The store ID plus the current tenant and chain, with the first slot left null.
            object[] paras = new object[4] 
            {
                null,
                whid,
                LoginHelper.RentID,
                LoginHelper.ChainId
               
            };

            string strOrder = "   操作时间：" + System.DateTime.Now + "。";
            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";
            //仓库ID
            strOrder += "(仓库仓位)ID：" + whid + "。";
            return oracleDataAccess.ExecuteDataSet("up_storeusers_GetInFo", strOperateLog + strOrder, paras).Tables[0];
        }

        /// <summary>
        /// 取得仓库人员信息列表
        /// </summary>
        /// <param name="PageCount">ref：总页数</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方式</param>
        /// <returns></returns>
        public DataTable GetStoreUsersInfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int count = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle iPageDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dt = new DataTable();
            // No page size is passed, so the handler's default applies. The count written back is
            // returned as text through PageCount.
            dt = iPageDataHandle.GetDataObject("v_storeusersinfo", ref count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询仓库人员信息");
            PageCount = count.ToString();
            return dt;
        }

        /// <summary>
        /// 添加仓库关联员工信息
        /// </summary>
        /// <param name="objStoreUsers"></param>
        /// <returns></returns>
        public string AddStoreUsersInfo(BAS_STOREUSERSENTITY objStoreUsers)
        {
            // Nine positional values. The last two are the operator's ID and the name from
            // BLLUser.GetUserName, which is looked up on each add.
            object[] parames = new object[9] 
            {
                null,LoginHelper.RentID,LoginHelper.ChainId,
                objStoreUsers.Whid,objStoreUsers.Userid,objStoreUsers.Username,objStoreUsers.Isdefault,LoginHelper.UserId,
                new BLLUser().GetUserName()
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //仓库人员ID
            strOrder +="(仓库仓位)仓库人员ID：" + objStoreUsers.Userid + "。";

            //执行添加
            string strResult = this.oracleDataAccess.ExecuteNonQuery("up_storeusers_insert", "[仓库模块] 新增 仓库关联员工信息 仓库ID：'" + objStoreUsers.Whid + "'的信息。" + strOrder, "rMessage", parames).ToString();
            return strResult;
        }

        /// <summary>
        /// 删除指定的仓库关联员工信息
        /// </summary>
        /// <param name="whid">仓想的ID(库/仓位)</param>
        /// <returns></returns>
        public string DeleteStoreUsersInfo(int whid)
        {
            // No user ID is sent, only the store ID with the tenant and chain.
            object[] parames = new object[4] 
            { 
                null, 
                whid ,
                LoginHelper.RentID,
                LoginHelper.ChainId
            };
            //记录日志：(实体修改)
            string strOrder = "   操作时间：" + System.DateTime.Now + "。";

            //操作者ID
            strOrder += "操作者ID：" + LoginHelper.UserId + "。";

            //仓位ID
            strOrder += "(删除仓库人员信息)仓位ID：" + whid + "。";

            //执行删除
            string strResult = this.oracleDataAccess.ExecuteNonQuery("up_storeUsers_Delete", "[仓库模块] 删除 仓库关联员工信息 仓库ID：'" + whid + "'的信息。" + strOrder, "rMessage", parames).ToString();
            return strResult;
        }

        #region 关联人员相关

        /// <summary>
        /// 根据指定的仓库取得人员信息
        /// </summary>
        /// <param name="lstbx"></param>
        /// <param name="whid"></param>
        public void BindsSelectedListBox(ref ListBox lstbx, int whid)
        {
            BLLUser bllUser = new BLLUser();
            // Fetches users with the argument 6 for the current tenant and chain. Those already
            // linked to the store are removed in the loop below.
            DataTable dtUserInfo = bllUser.GetUserInFo(LoginHelper.RentID, LoginHelper.ChainId, 6);
            DataTable dtStoreInfo = GetStoreUserInfo(whid, "");
            // Walks backwards so RemoveAt does not shift rows not yet visited. With five users of
            // which two are linked, three remain in the list.
            for (int i = dtUserInfo.Rows.Count - 1; i >= 0; i--)
            {
                foreach (DataRow dr in dtStoreInfo.Rows)
                {
                    if (dtUserInfo.Rows[i]["userid"].ToString() == dr["userid"].ToString())
                    {
                        dtUserInfo.Rows.RemoveAt(i);
                        // One match is enough to drop the user, so the inner scan stops there.
                        break;
                    }
                }
            }
            lstbx.DataSource = dtUserInfo;
            lstbx.DataTextField = "username";
            lstbx.DataValueField = "userid";
            lstbx.DataBind();

        }

        public void BindsShowListBox(ref ListBox lstbx, int whid, ref System.Web.UI.HtmlControls.HtmlInputHidden hf)
        {
            DataTable dtStoreInfo = GetStoreUserInfo(whid, "");

            lstbx.DataSource = dtStoreInfo;
            lstbx.DataTextField = "username";
            lstbx.DataValueField = "userid";
            lstbx.DataBind();

            // Appends to hf's existing value without clearing it. A row with username X and userid
            // 7 adds "_X_7", so names and IDs alternate after underscores.
            foreach (DataRow dr in dtStoreInfo.Rows)
            {
                hf.Value = hf.Value + "_" + dr["username"] + "_" + dr["userid"];
            }
        }

        /// <summary>
        /// 根据仓位绑定下拉框
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="whid"></param>
        public void BindsUsersOnRights(ref DropDownList ddl, int whid)
        {
            //根据仓位获取可以负责人
            DataTable dt = GetStoreUserInfo(whid, "");
            ddl.DataSource = dt;
            ddl.DataTextField = "username";
            ddl.DataValueField = "userid";
            ddl.DataBind();
        }
        #endregion
    }
}
