/*
 * Reads and writes roles through stored procedures, filling each parameter array from slot 1.
 * Every query goes through GetRoleInFo, which selects rows by an integer flag. GetRoleInFoByRoleId
 * uses flag 2 for a single role, and BindsDropDownList uses flag 1 with role ID 0 to fill a
 * WebForms DropDownList. Insert and edit return the procedure result as a string. DeleteRole
 * returns an int and runs in the caller's transaction, as BLLModuleAndRole.DeleteModuleAndRoleInFo
 * does.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using System.Web.UI.WebControls;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 说明：角色业务逻辑实体
    /// </summary>
  public class BLLRole
{     
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();       
    
        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="objRole">角色实体对象</param>
        /// <returns>返回影响行数</returns>
        public string AddRole(XT_ROLEEntity  objRole,string OrganizeID)
        {
            // Slot 0 stays null. Slots 1 to 8 hold name, code and remark, then the login's RentID,
            // ChainId and UserId, then TYPEID and the caller's OrganizeID.
            object[] arrParam = new object[9];
            arrParam[1] = objRole.ROLENAME;
            arrParam[2] = objRole.ROLECODE;
            arrParam[3] = objRole.REMARK;
            arrParam[4] = LoginHelper.RentID;
            arrParam[5] = LoginHelper.ChainId;
            arrParam[6] = LoginHelper.UserId;
            arrParam[7] = objRole.TYPEID;
            arrParam[8] = OrganizeID; 

            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";
            
            // The log text passed to the data layer names the role and appends the time and
            // operator; the numeric result is returned in its string form.
            string intResult = oracleDataAccess.ExecuteNonQuery("up_Role_Insert", "新增角色'" + objRole.ROLENAME + "'的信息。" + operateLog, arrParam).ToString();
            return intResult;
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="objRole">角色实体对象</param>
        /// <returns>返回影响行数</returns>
        public string EditRole(XT_ROLEEntity objRole,string OrganizeID)
        {
            // Unlike AddRole, no login IDs are sent. ROLEID in slot 4 identifies the row, followed
            // by TYPEID and OrganizeID.
            object[] arrParam = new object[7];           
            arrParam[1] = objRole.ROLENAME;
            arrParam[2] = objRole.ROLECODE;
            arrParam[3] = objRole.REMARK;
            arrParam[4] = objRole.ROLEID;
            arrParam[5] = objRole.TYPEID;
            arrParam[6] = OrganizeID;
          
            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            string intResult = oracleDataAccess.ExecuteNonQuery("up_Role_Edit", "修改角色名为'" + objRole.ROLENAME + "'的信息。" + operateLog, arrParam).ToString();
            return intResult;

        }

        /// <summary>
        /// 根据角色Id查询角色信息
        /// </summary>
        /// <param name="strRoleId">角色Id</param>
        /// <returns>返回角色信息表</returns>
        public DataTable GetRoleInFoByRoleId(string strRoleId)
        {
            DataTable flowList = new DataTable();                      
            
            // The empty table created above is replaced by this result. Flag 2 and type "0" are
            // fixed here, and strRoleId passes through _c.ToInt because GetRoleInFo takes an int.
            flowList = GetRoleInFo(_c.ToInt( strRoleId), 2, "浏览角色ID：" + strRoleId + "详细信息。","0");
            return flowList;
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="strRoleId">角色Id</param>
        /// <param name="dbTransaction">连接事务</param>
        /// <returns>影响行数</returns>
        public int DeleteRole(string strRoleId, DbTransaction dbTransaction)
        {
            object[] arrParam = new object[2];           
            arrParam[1] = strRoleId;
                    
            string operateLog = "   操作时间：" + System.DateTime.Now + "。";
            operateLog += "操作者ID：" + LoginHelper.UserId + "。";

            // The transaction comes from the caller, and this method neither commits nor rolls it
            // back; it only adds the delete to it.
            int intResult = oracleDataAccess.ExecuteNonQuery(dbTransaction, "up_Role_Delete", "删除角色ID为'" + strRoleId + "'的信息。" + operateLog, arrParam);
            return intResult;
        }
        

        /// <summary>
        /// 得到角色表的相关数据
        /// </summary>
        /// <param name="intRoleID">角色ID</param>
        /// <param name="intFlag">查询标识</param>
        /// <param name="strOperateLog">操作说明</param>
        /// <returns>返回查询到的表</returns>
        public DataTable GetRoleInFo(int intRoleID, int intFlag, string strOperateLog,string TypeID)
        {
            DataTable tableRole = new DataTable();
            // Slot order is RentID, role ID, flag, ChainId, then TypeID, which passes through
            // _c.ToInt as RentID does.
            object[] arrParam = new object[6];
            arrParam[1] = _c.ToInt(LoginHelper.RentID);
            arrParam[2] = intRoleID;
            arrParam[3] = intFlag;
            arrParam[4] = LoginHelper.ChainId;
            arrParam[5] = _c.ToInt(TypeID);

            tableRole = oracleDataAccess.ExecuteDataSet("up_Role_GetInFo",
                strOperateLog, arrParam).Tables[0];
            return tableRole;
        }

        /// <summary>
        /// 绑定下拉菜单
        /// </summary>
        /// <param name="ddl">下拉菜单控件</param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable dtl = new DataTable();
            // Passes role ID 0, flag 1 and type "0". The rolename and roleid columns of the result
            // become each item's text and value.
            dtl = GetRoleInFo(0,1,"","0");
            ddl.DataSource = dtl;
            ddl.DataTextField = "rolename";
            ddl.DataValueField = "roleid";
            ddl.DataBind();
            // Inserted after DataBind, because binding with the default AppendDataBoundItems=false
            // replaces existing items. The blank first entry carries the value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
   
  }
}
