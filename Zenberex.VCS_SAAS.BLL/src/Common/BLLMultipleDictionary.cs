/*
 * Maintains data dictionary entries for the logged-in tenant and chain. Add, edit and delete call
 * ExecuteNonQuery with a log text and return its result as a string. Several GetMenuInfo variants
 * call up_Multiplemenu_GetInFo with the same eight-slot array; they differ in where the tenant and
 * chain come from and in whether the code filter is wrapped in quotes and percent signs. The Bind
 * methods fill ASP.NET DropDownList controls from these queries, showing the menuname column and
 * using menuid as the value. The print-bill list uses BILLNAME and TYPEID instead.
 */
using System;
using System.Data;

using System.Data.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLMultipleDictionary
    {
        /// <summary>
        /// The name and remark come from objMenu, and the logged-in tenant and chain are sent as
        /// read from LoginHelper, without _c.ToInt. The log ends with the entry's name.
        /// </summary>
        public string AddMenu(Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity objMenu, string strTypeID,string strParentID)
        {
            object[] objSql ={
                                 "0",objMenu.MENUNAME,objMenu.REMARK,Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                  Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,strTypeID,strParentID
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(添加数据字典表)名称：" + objMenu.MENUNAME;
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenu_Insert", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }
        /// <summary>
        /// Same as AddMenu but appends OrderBy as the last slot and calls
        /// up_MultipleMenuFor_Insert.
        /// </summary>
        public string AddMenuFor(Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity objMenu, string strTypeID, string strParentID,int OrderBy)
        {
            object[] objSql ={
                                 "0",objMenu.MENUNAME,objMenu.REMARK,Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                  Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,strTypeID,strParentID,OrderBy
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(添加数据字典表)名称：" + objMenu.MENUNAME;
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenuFor_Insert", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }
        /// <summary>
        /// The entry's ID, parent ID and code come from objMenu and are placed before tenant and
        /// chain, so this layout differs from the insert arrays; OrderBy goes last.
        /// </summary>
        public string EditMenuFor(Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity objMenu, string strTypeID,int OrderBy)
        {
            object[] objSql ={
                                 "0",objMenu.MENUNAME,objMenu.REMARK,objMenu.MENUID,objMenu.PARENTID,objMenu.MENUCODE,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,strTypeID,OrderBy
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(修改数据字典表)ID：" + objMenu.MENUID;
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenuFor_Edit", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }
        /// <summary>
        /// Same slot layout as EditMenuFor without OrderBy, sent to up_MultipleMenu_Edit.
        /// </summary>
        public string EditMenu(Zenberex.VCS_SAAS.Entity.BAS_MULTIPLEMENUEntity objMenu, string strTypeID)
        {
            object[] objSql ={
                                 "0",objMenu.MENUNAME,objMenu.REMARK,objMenu.MENUID,objMenu.PARENTID,objMenu.MENUCODE,
                                  Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                  Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,strTypeID
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(修改数据字典表)ID：" + objMenu.MENUID;
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenu_Edit", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }
        /// <summary>
        /// Only the ID is sent, and the log records that ID where the add methods put the name.
        /// </summary>
        public string DeleteMenu(string strMenuId)
        {
            object[] objSql ={
                                 "0",strMenuId
                             };
            string strlog = "   操作时间：" + System.DateTime.Now + "。";
            strlog += "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId + "。";
            strlog += "(删除数据字典表)名称：" + strMenuId;
            string strMessage = oracleDataAccess.ExecuteNonQuery("up_MultipleMenu_Delete", strlog, "rMessage", objSql).ToString();
            return strMessage;
        }
        /// <summary>
        /// Field initializers run at construction wherever they appear in the class, so every
        /// method above can use this instance.
        /// </summary>
        private DAL.OracleDataAccess oracleDataAccess = DAL.OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 菜单查询
        /// </summary>
        /// <param name="strMenuID">菜单ID</param>
        /// <param name="intFlag">查询标志</param>
        /// <returns></returns>
        public System.Data.DataTable GetMenuInfo(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid)
        {

            // Slot order is "0", menu ID, tenant, chain, flag, parent ID, code filter, type ID. An
            // empty strParentID sends a literal 0 without calling _c.ToInt; any other value, null
            // included, goes through _c.ToInt. strCode is wrapped with the quotes inside the
            // value: "A1" is sent as '%A1%', and an empty code as '%%'.
            object[] objSql ={
                                 "0",
                                 strMenuID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID),
                                 "'%"+strCode+"%'",typeid
                             };
            // strOperateLog is the log text, and only the first table of the DataSet is returned.
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objSql).Tables[0];
        }

        /// <summary>
        /// Sends MID with the logged-in tenant and chain to a different procedure from the other
        /// queries, with an empty log text.
        /// </summary>
        public System.Data.DataTable GetMenuInfo2(string MID)
        {

            object[] objSql ={
                                 "0",
                                 MID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.ChainId
                             };
            return oracleDataAccess.ExecuteDataSet("up_MultiplKPICHEUSER_GetInFo", "", objSql).Tables[0];
        }

        /// <summary>
        /// Same as the six-argument GetMenuInfo, except that the tenant and chain come from the
        /// caller instead of LoginHelper.
        /// </summary>
        public System.Data.DataTable GetMenuInfo(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid, string strRentId, string strChainid)
        {
            object[] objSql ={
                                 "0",
                                 strMenuID,
                                 strRentId,
                                 strChainid,
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID),
                                 "'%"+strCode+"%'",typeid
                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objSql).Tables[0];
        }
        /// <summary>
        /// Uses the logged-in tenant with the caller's chain, and passes strCode as given, without
        /// the quote-and-percent wrapping the GetMenuInfo overloads apply.
        /// </summary>
        public System.Data.DataTable GetMenuInfo1(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid, string strChainid)
        {
            object[] objSql ={
                                 "0",
                                 strMenuID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 strChainid,
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID),
                                 strCode,typeid
                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objSql).Tables[0];
        }
        /// <summary>
        /// Same array as GetMenuInfo1, except that the tenant also comes from the caller.
        /// </summary>
        public System.Data.DataTable GetMenuInfoForProductType(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid, string rentID, string strChainid)
        {
            object[] objSql ={
                                 "0",
                                 strMenuID,
                                 rentID,
                                 strChainid,
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID),
                                 strCode,typeid
                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objSql).Tables[0];
        }
        /// <summary>
        /// Calls a different procedure with a five-slot array that has no menu ID, code or type.
        /// The chain goes through _c.ToInt, while the tenant is sent as read from LoginHelper.
        /// </summary>
        public System.Data.DataTable GetMenuInfoByChainID(int intFlag, string strOperateLog, string strParentID, string strChainid)
        {
            object[] objSql ={
                                 "0",
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 XFrame.Util._c.ToInt(strChainid),
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID)

                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_ByRentID", strOperateLog, objSql).Tables[0];
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        /// <param name="DdlMenu">下拉列表</param>
        /// <param name="strTypeID">数据字典类型</param>
        public void BindDropDownList(ref System.Web.UI.WebControls.DropDownList DdlMenu, string strTypeID)
        {
            // Calls the six-argument GetMenuInfo with flag 4 and only strTypeID filled, so the
            // parent slot gets 0 and the code slot gets '%%'.
            DdlMenu.DataSource = GetMenuInfo("", 4, "", "", "", strTypeID);
            DdlMenu.DataTextField = "menuname";
            DdlMenu.DataValueField = "menuid";
            DdlMenu.DataBind();
            // Inserted after DataBind because binding rebuilds the Items list and would drop an
            // item added earlier; the blank first entry carries the value "0".
            DdlMenu.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", "0"));
        }

        public void BindPurDropDownList(ref System.Web.UI.WebControls.DropDownList DdlMenu, string strTypeID)
        {
            // Same query as BindDropDownList but with no blank entry, so the first bound entry is
            // selected by default.
            DdlMenu.DataSource = GetMenuInfo("", 4, "", "", "", strTypeID);
            DdlMenu.DataTextField = "menuname";
            DdlMenu.DataValueField = "menuid";
            DdlMenu.DataBind();
        }
       

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDepartMentByUser(ref System.Web.UI.WebControls.DropDownList Ddl)
        {
            // Uses flag 9 and passes the logged-in user ID in the slot the other callers use for
            // the type ID.
            Ddl.DataSource = GetMenuInfo("", 9, "", "", "", Zenberex.VCS_SAAS.Common.LoginHelper.UserId);
            Ddl.DataTextField = "menuname";
            Ddl.DataValueField = "menuid";
            Ddl.DataBind();
            Ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", "0"));
        }
        public void BindDropDownList(ref System.Web.UI.WebControls.DropDownList DdlMenu, string strTypeID, string strRentID,string strChainID)
        {
            DdlMenu.DataSource = GetMenuInfo("", 4, "", "", "", strTypeID,strRentID,strChainID);
            DdlMenu.DataTextField = "menuname";
            DdlMenu.DataValueField = "menuid";
            DdlMenu.DataBind();
            // Items.Insert with a string creates an item whose text and value are both empty, so
            // in this overload the blank entry's value is "" rather than "0".
            DdlMenu.Items.Insert(0, "");
        }

        /// <summary>
        /// Same as the six-argument GetMenuInfo, but the caller supplies the chain as an int.
        /// </summary>
        public System.Data.DataTable GetMenuInfo(string strMenuID, int intFlag, string strOperateLog, string strParentID, string strCode, string typeid,int intchainid)
        {
            object[] objSql ={
                                 "0",
                                 strMenuID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 intchainid,
                                 intFlag,
                                 strParentID==""?0:XFrame.Util._c.ToInt(strParentID),
                                 "'%"+strCode+"%'",typeid
                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemenu_GetInFo", strOperateLog, objSql).Tables[0];
        }

        public void BindDropDownPrintList(ref System.Web.UI.WebControls.DropDownList DdlMenu)
        {
            // Passes "0" as the id, which GetMenuPrintBillTypeInfo runs through _c.ToInt.
            DdlMenu.DataSource = GetMenuPrintBillTypeInfo("0");
            DdlMenu.DataTextField = "BILLNAME";
            DdlMenu.DataValueField = "TYPEID";
            DdlMenu.DataBind();
            // The blank entry is added after binding, for the same reason as in BindDropDownList,
            // and its value is "".
            DdlMenu.Items.Insert(0, "");
        }


        /// <summary>
        /// 查询打印单据类型
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public System.Data.DataTable GetMenuPrintBillTypeInfo(string id)
        {

            object[] objSql ={
                                 "0",
                                 XFrame.Util._c.ToInt(id)
                             };
            return oracleDataAccess.ExecuteDataSet("up_MultPrintBillType_GetInFo", "", objSql).Tables[0];
        }


         public System.Data.DataTable GetMultiplemodular(string vflag, string vtypeid)
        {

            // vflag and vtypeid are sent as unconverted strings after the logged-in tenant and
            // chain, with an empty log text.
            object[] objSql ={
                                 "0",
                                 Zenberex.VCS_SAAS.Common.LoginHelper.RentID,
                                 Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,
                                 vflag,
                                 vtypeid
                             };
            return oracleDataAccess.ExecuteDataSet("up_Multiplemodular_GetInFo", "", objSql).Tables[0];
        }
    }
}
