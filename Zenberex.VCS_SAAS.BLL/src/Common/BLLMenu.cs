/*
 * Handles menu (module) records: it adds, edits, deletes and validates them through Oracle stored
 * procedures, reads menu tables through one shared lookup, binds them to drop-down lists, and
 * renders the top navigation bar and its child panels as HTML. Almost every read goes through the
 * five-argument GetMenuInFo, which calls up_Module_GetInFo with a flag that picks the kind of
 * list, plus user, LoginHelper.RentID, chain and system-type values. Each write builds a log text
 * from the current time and LoginHelper.UserId and passes it with the procedure call. GetMenuInFo
 * and BinddMenuInFo read HttpContext.Current.Session, so they need a live request with session
 * state.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using XFrame;
using Util = XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Each instance holds one data-access object, and every read and write here goes through it
    /// except the paged GetMenuInFo. Beyond that object the class keeps no instance state, but it
    /// reads LoginHelper values and session entries on each call.
    /// </summary>
    public class BLLMenu
    {
        /// <summary>
        /// 创建oracle数据对象
        /// </summary>
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 添加菜单信息
        /// </summary>
        /// <param name="objModule"></param>
        /// <returns></returns>
        public string AddMenu(XT_MODULEEntity objModule)
        {
            // Values are passed by position: the first slot is left null and the module fields
            // follow it. This order ends with SORTID then SIMPLENAME, while EditMenu uses a
            // different order, so each array has to be kept in step with its own procedure and not
            // copied from the other.
            object[] parameters ={ null, objModule.MODULECODE, objModule.MODULENAME, objModule.MODULETYPEID, 
            objModule.PARENTID, objModule.MODULESHOW, objModule.URL, objModule.CREATER, objModule.REMARK, 
            objModule.ORDERBY,objModule.MODULENUM,objModule.SYSTEMTYPEID,objModule.RELATIVE,objModule.SORTID,
            objModule.SIMPLENAME };
            // The log suffix is the current time and the operator's LoginHelper.UserId. It is
            // appended to a description naming the menu and passed as the second argument, the
            // same slot that GetMenuInFo fills with strOperateLog.
            string strOperData = "   操作时间：" + DateTime.Now + "。";
            strOperData = strOperData + "操作者ID：" + LoginHelper.UserId
                + "。";
            // Besides the parameters, the call receives the name "rMessage". The method returns
            // whatever ExecuteNonQuery returns, converted with ToString and otherwise unchanged.
            String strOK = oracleDataAccess.ExecuteNonQuery("up_Module_Insert", "[菜单管理模块] 新增菜单：'" + objModule.MODULENAME + "'的信息。"
                + strOperData, "rMessage", parameters).ToString();
            return strOK;
        }

        /// <summary>
        /// 修改菜单信息
        /// </summary>
        /// <param name="objModule"></param>
        /// <returns></returns>
        public string EditMenu(XT_MODULEEntity objModule)
        {
            // Unlike AddMenu, this array carries MODULEID to identify the row and MODIFIER in
            // place of CREATER. It also places SIMPLENAME before SORTID.
            object[] parameters ={ null, objModule.MODULECODE, objModule.MODULENAME, objModule.MODULETYPEID, 
            objModule.PARENTID, objModule.MODULESHOW, objModule.URL, objModule.REMARK
            ,objModule.ORDERBY, objModule.MODULEID , objModule.MODIFIER,objModule.MODULENUM,objModule.SYSTEMTYPEID
            ,objModule.RELATIVE,objModule.SIMPLENAME,objModule.SORTID};
            string strOperData = "   操作时间：" + DateTime.Now + "。";
            strOperData = strOperData + "操作者ID：" + LoginHelper.UserId
                + "。";
            String strOK = oracleDataAccess.ExecuteNonQuery("up_Module_Edit", "[菜单管理模块] 修改菜单：'" + objModule.MODULENAME + "'的信息。"
                + strOperData, "rMessage", parameters).ToString();
            return strOK;
        }

        /// <summary>
        /// 根据菜单ID获取菜单信息
        /// </summary>
        /// <param name="strMenuID"></param>
        /// <returns></returns>
        public DataTable GetMenuInFoByMenuId(String strMenuID)
        {
            DataTable dt = new DataTable();
            // The flag MenuType.GetMenuInFo is used with an empty code and system type 0, so the
            // result is whatever rows that flag returns for this ID. The empty table created on
            // the line above is discarded.
            dt = GetMenuInFo(strMenuID, (int)MenuType.GetMenuInFo, "", "", 0);

            return dt;
        }

        /// <summary>
        /// 验证菜单编码
        /// </summary>
        /// <param name="strMenuID"></param>
        /// <param name="strModuleNum"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public bool ValidateModuleNum(string strMenuID, string strModuleNum, int Flag)
        {
            // Slot 1 stays null when no menu ID is given and holds the converted ID otherwise.
            // Slot 2 is the code to check and slot 3 is the caller's Flag, both passed unchanged.
            object[] parameters ={ null, null, strModuleNum, Flag };
            DataTable dt = new DataTable();
            string strOperData;
            // Only an empty string takes this branch. A null strMenuID goes to the else branch and
            // is passed through Util._c.ToInt.
            if (strMenuID == "")
            {

                strOperData = "   操作时间：" + DateTime.Now + "。";
                strOperData = strOperData + "操作者ID：" + LoginHelper.UserId + "。";
                strOperData = strOperData + "验证菜单编码：" + strModuleNum;
                dt = oracleDataAccess.ExecuteDataSet("up_Menu_ValidateModuleNum", strOperData, parameters).Tables[0];
                // Any row in the first returned table makes the result true. An empty table gives
                // false.
                if (dt.Rows.Count > 0)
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
                // Converting the ID is the only parameter difference between the two branches. The
                // log text also gains the menu ID.
                parameters[1] = Util._c.ToInt(strMenuID);
                strOperData = "   操作时间：" + DateTime.Now + "。";
                strOperData = strOperData + "操作者ID：" + LoginHelper.UserId + "。";
                strOperData = strOperData + "验证菜单编码：" + strModuleNum;
                strOperData = strOperData + "菜单ID：" + strMenuID;
                dt = oracleDataAccess.ExecuteDataSet("up_Menu_ValidateModuleNum", strOperData, parameters).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


        }

        /// <summary>
        /// 删除菜单记录
        /// </summary>
        /// <param name="strMenuId"></param>
        /// <returns></returns>
        public string DeleteMenuInFoByMenuId(string strMenuId)
        {
            // The ID is passed as the raw string here, not converted to an integer as it is in
            // ValidateModuleNum.
            object[] parameters = { null, strMenuId };
            string strOperData = "   操作时间：" + DateTime.Now + "。";
            strOperData = strOperData + "操作者ID：" + LoginHelper.UserId
                + "。";
            String strOK = oracleDataAccess.ExecuteNonQuery("up_module_delete", "[菜单管理模块] 删除菜单ID为：'" + strMenuId  + "'的信息。"
                + strOperData, "rMessage", parameters).ToString();
            return strOK;
        }

        /// <summary>
        /// 根据ID更新子菜单的菜单编码 
        /// </summary>
        public void BatchUpdateMenuCode(string strMenuID, string strParentID, string OriginallyMenuCode)
        {
            string parentModuleCode = "";
            string strMenucode = "";
            // A parent ID of exactly "0" does nothing at all. Any other value leads to child codes
            // being rewritten.
            if (strParentID == "0")
            {

            }
            else
            {
                // The new parent's code is read with a direct query on xt_module. strParentID goes
                // through Util._c.ToInt before it is placed in the SQL text.
                parentModuleCode = oracleDataAccess.ExecuteScalar("SELECT modulecode FROM xt_module WHERE moduleid=" + Util._c.ToInt(strParentID)).ToString();
                DataTable dtChild = new DataTable();
                // Flag 2 together with OriginallyMenuCode fetches the rows whose codes will be
                // rewritten. strMenuID takes no part in this query.
                dtChild = GetMenuInFo("", 2, OriginallyMenuCode, "", 0);
                if (dtChild.Rows.Count > 0)
                {
                    for (int i = 0; i < dtChild.Rows.Count; i++)
                    {
                        string strOldCode = dtChild.Rows[i]["modulecode"].ToString();
                        // Only the first ordinal occurrence of the old code is replaced by the
                        // parent's code. Example: old code 0103, parent code 02 and row code
                        // 010305 give 0205. A row whose code does not contain the old code keeps
                        // it, but that row is still written back.
                        int intCodePos = strOldCode.IndexOf(OriginallyMenuCode, StringComparison.Ordinal);
                        strMenucode = intCodePos < 0 ? strOldCode : strOldCode.Remove(intCodePos, OriginallyMenuCode.Length).Insert(intCodePos, parentModuleCode);

                        // Single quotes in the new code are doubled so the SQL literal stays
                        // closed. The moduleid cell is inserted as it is, and each row is updated
                        // by its own statement.
                        oracleDataAccess.ExecuteNonQuery("update xt_module set modulecode='" + strMenucode.Replace("'", "''") + "' where moduleid=" + dtChild.Rows[i]["moduleid"]);
                    }
                }
            }
        }

        /// <summary>
        /// 获取父菜单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetParentMenuInFo(int intSystemTypeID)
        {

            // Flag 3 with no menu ID and no code is used for the parent-menu list of the given
            // system type.
            return GetMenuInFo("", 3, "", "", intSystemTypeID);
        }

        /// <summary>
        ///获取全局的权限菜单 
        /// </summary>
        /// <returns></returns>
        public DataTable GetMenuInFo(int intSystemTypeID, int intFlag)
        {
            // These overloads put empty strings in the code and log arguments and reorder the rest
            // into the five-argument GetMenuInFo.
            return GetMenuInFo("", intFlag, "", "", intSystemTypeID);
        }

        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMenuInFo(int intSystemTypeID, int intFlag, string strMenuId)
        {
            return GetMenuInFo(strMenuId, intFlag, "", "", intSystemTypeID);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataFieldMenuInFo()
        {
            // Uses MenuType.GetDataFieldInFo with system type 0, the same query that
            // BindsDataFieldDropDownList binds.
            return GetMenuInFo("", (int)MenuType.GetDataFieldInFo, "", "", 0);
        }

        /// <summary>
        /// 绑定数据字典下拉菜单
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDataFieldDropDownList(ref DropDownList ddl)
        {
            DataTable dt = new DataTable();
            dt = GetMenuInFo("", (int)MenuType.GetDataFieldInFo, "", "", 0);
            ddl.DataSource = dt;
            ddl.DataTextField = "modulename";
            ddl.DataValueField = "moduleid";
            ddl.DataBind();
            // DataBind rebuilds the item list, so the blank entry must be inserted afterwards. It
            // becomes index 0 with value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 获取子菜单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildMenuInFo(string strMenuId, int intSystemTypeID)
        {

            // Flag 4 passes the given menu ID together with the system type.
            return GetMenuInFo(strMenuId, 4, "", "", intSystemTypeID);
        }

        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetMenuInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int intPageCount = 0;
            IPageDataHandle pageData = new DataHandleHelper();

            DataTable dt = new DataTable();
            // DataHandleHelper does the paging over the view v_getmenuinfo. The total page count
            // comes back as an int and reaches the caller as a string through the ref PageCount.
            dt = pageData.GetDataObject("v_getmenuinfo", ref intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询菜单信息");
            PageCount = intPageCount.ToString();
            return dt;
        }

        /// <param name="strMenuId"></param>
        /// <param name="intFlag"></param>
        /// <param name="strMenuCode"></param>
        /// <param name="strOperateLog"></param>
        /// <param name="intSystemTypeID"></param>
        /// <returns></returns>
        public DataTable GetMenuInFo(string strMenuId, int intFlag, string strMenuCode, string strOperateLog, int intSystemTypeID)
        {
            // Positional parameters are a null first slot, the menu ID, the flag and the code,
            // then the user, LoginHelper.RentID, a chain ID and the system type. When
            // LoginHelper.ChainId is "0", the chain ID is read from the session key formed by
            // RentID plus "chainId". If that key is absent, the session indexer yields null for
            // that slot.
            object[] parameters = { null, strMenuId, intFlag, strMenuCode, 
            LoginHelper.UserId, LoginHelper.RentID, 
            LoginHelper.ChainId=="0"?System.Web.HttpContext.Current.Session[LoginHelper.RentID+"chainId"]:LoginHelper.ChainId,
            intSystemTypeID
            };

            // Only the first table of the returned DataSet is used.
            return oracleDataAccess.ExecuteDataSet("up_Module_GetInFo", strOperateLog, parameters).Tables[0];


        }

        /// <summary>
        /// 绑定菜单下拉菜单
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {
            DataTable dt = new DataTable();
            // Uses MenuType.GetParentInFo with system type 0, then binds it the same way as
            // BindsDataFieldDropDownList.
            dt = GetMenuInFo("", (int)MenuType.GetParentInFo, "", "", 0);
            ddl.DataSource = dt;
            ddl.DataTextField = "modulename";
            ddl.DataValueField = "moduleid";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 绑定菜单信息到前台界面
        /// </summary>
        /// <returns></returns>
        public string BinddMenuInFo(ref string strChildMenu, int IEType)
        {
            DataTable dt = new DataTable();
            DataTable dtChild = new DataTable();
            string strBarMenu = "";
            string strMenuDisplay = "";

            // Both tables are cached in session on first use and reused afterwards, whatever
            // LoginHelper.SystemTypeID holds on later calls. Changes to the menus therefore show
            // up here only after the ParentMenu and ChildMenu keys are cleared or a new session
            // starts.
            if (System.Web.HttpContext.Current.Session["ParentMenu"] == null)
            {
                dt = GetMenuInFo("", (int)MenuType.GetStrParenInFo, "", "", Util._c.ToInt(LoginHelper.SystemTypeID));
                System.Web.HttpContext.Current.Session["ParentMenu"] = dt;
            }
            else
            {
                dt = (DataTable)System.Web.HttpContext.Current.Session["ParentMenu"];
            }
            if (System.Web.HttpContext.Current.Session["ChildMenu"] == null)
            {
                // The child query passes menu ID "1" with the GetStrChildInFo flag. The children
                // of every parent come back in one table and are split per parent below.
                dtChild = GetMenuInFo("1", (int)MenuType.GetStrChildInFo, "", "", Util._c.ToInt(LoginHelper.SystemTypeID));
                System.Web.HttpContext.Current.Session["ChildMenu"] = dtChild;
            }
            else
            {
                dtChild = (DataTable)System.Web.HttpContext.Current.Session["ChildMenu"];
            }

            // With no parent rows, the method returns an empty string and leaves strChildMenu as
            // the caller passed it.
            if (dt.Rows.Count > 0)
            {
                string strParentMenu;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Select filters the cached child table by PARENTID equal to this parent's
                    // moduleid. The filter expression is built from the raw cell value.
                    DataRow[] dr = dtChild.Select("PARENTID=" + dt.Rows[i]["moduleid"]);


                    // The first parent becomes the active tab. Both strBarMenu and strChildMenu
                    // are started fresh here, which drops whatever strChildMenu held on entry, and
                    // its panel uses display:block.
                    if (i == 0)
                    {
                        strParentMenu = Util._c.ToString(dt.Rows[i]["URL"]);
                        // Two fixed host prefixes in the first parent's URL are rewritten to a
                        // local one. Later parents use their URL unchanged.
                        strParentMenu = strParentMenu.Replace("http://portal-test.example/", "http://localhost:8088/");
                        strParentMenu = strParentMenu.Replace("http://portal.example/", "http://localhost:8088/"); 
                        // IEType 6 selects class nav_on and any other value selects nav_on7. The
                        // markup is otherwise identical.
                        if (IEType == 6)
                        {
                            //id=child_menu_" +i + "_" + k 当相应菜单（父菜单）满8个后，> 进行隐藏 
                            strBarMenu = "<li id=menu_0>"
                             + "<a onclick=\"OpenParentPage('" + strParentMenu + "');\";"
                                + " class=nav_on id=mynav" + i + " onmousedown=javascript:qiehuan(" + i
                                + ") href=#><span id=\"" + dt.Rows[i]["modulenum"]
                             + "\">" + dt.Rows[i]["modulename"] + "</span></a></li>";
                        }
                        else
                        {
                            strBarMenu = "<li id=menu_0>"
                             + "<a onclick=\"OpenParentPage('" + strParentMenu + "');\";"
                                + " class=nav_on7 id=mynav" + i + " onmousedown=javascript:qiehuan(" + i
                                + ") href=#><span id=\"" + dt.Rows[i]["modulenum"]
                             + "\">" + dt.Rows[i]["modulename"] + "</span></a></li>";
                        }
                        strChildMenu = "<div id=qh_con" + i + " style=\"display: block\">  <ul>";
                        if (dr.Length > 0)
                        {
                            int k = 0;
                            string strChildDisPlay = "";
                            string strChildFlagDisplay = "";
                            foreach (DataRow Row in dr)
                            {
                                // k is read before it is incremented, so the row seen with k = 10
                                // and every later row are hidden, and their ids end in that k.
                                // Example: 12 counted children see k values 0 to 11, the last two
                                // are hidden, and the loop ends with k = 12.
                                if (k > 9)
                                {
                                    strChildDisPlay = "  id=child_menu1_" + i + "_" + k + "" + "   style=\"display:none;\" ";
                                    strChildFlagDisplay = "  id=child_menu1_Flag_" + i + "_" + k + "" + "   style=\"display:none;\" ";
                                }
                                else
                                {
                                    strChildDisPlay = "  id=child_menu1_" + i + "_" + k + "" + "  ";
                                    strChildFlagDisplay = "  id=child_menu1_Flag_" + i + "_" + k + "" + "  ";
                                }
                                // A child with this fixed trimmed name opens through OpenOAWebSite
                                // instead of LoadPage. It is emitted visible whatever its
                                // moduleshow value.
                                if (Row["modulename"].ToString().Trim() == "OA系统")
                                {
                                    //子菜单从上到下计数
                                    k = k + 1;
                                    strChildMenu = strChildMenu + "<li " + strChildDisPlay + " >" + "<a href=# onclick=\"OpenOAWebSite();\">" + "<span  id=\""
                                        + Row["modulenum"] + "\"" + " >" + Row["modulename"] + "</span>" + "</a>" + "</li>"
                                        + "<li class=menu_line2 " + strChildFlagDisplay + "></li>";
                                }
                               
                                else
                                {
                                    // A moduleshow value other than "1" still emits the item,
                                    // hidden with display:none. In this first panel such hidden
                                    // items also advance k, so they count toward the overflow
                                    // threshold.
                                    if (Row["moduleshow"].ToString() == "1")
                                    {
                                        //子菜单从上到下计数
                                        k = k + 1;
                                        strChildMenu = strChildMenu + "<li " + strChildDisPlay + " >" + "<a href=#  onclick=\"LoadPage('" + Row["URL"] + "');\">" + "<span    id=\""
                                            + Row["modulenum"] + "\"" + " >" + Row["modulename"] + "</span>" + "</a>" + "</li>"
                                            + "<li class=menu_line2 " + strChildFlagDisplay + "></li>";
                                    }
                                    else
                                    {
                                        k = k + 1;
                                        strChildMenu = strChildMenu + "<li   style=\"display:none;\" >" + "<a href=#   style=\"display:none;\"  onclick=\"LoadPage('" + Row["URL"]
                                            + "');\">" + "<span  style=\"display:none;\"  id=\""
                                            + Row["modulenum"] + "\"" + " >" + Row["modulename"] + "</span>" + "</a>" + "</li>"
                                            + "<li   style=\"display:none;\"  class=menu_line2></li>";
                                    }
                                }
                            }

                            // Once more than 9 children have been counted (k > 9), a 》》 link
                            // calling clickPage1 with this parent's index is appended.
                            if (k > 9)
                            {
                                strChildMenu = strChildMenu + "<li><a href=# onclick=\"clickPage1(" + i + ");\">" + "<span  id=strFirstMenu_" + i + ">》》</span></a></li>";
                            }
                        }
                        strChildMenu = strChildMenu + "</ul>  </div>";

                    }
                    else
                    {
                        // Parents from index 8 on, the ninth and later, are hidden in the bar
                        // together with their separator. Each parent gets the ids li_i and menu_i,
                        // where i is its row index.
                        if (i >= 8)
                        {
                            strMenuDisplay = "  style=\"display:none;\" ";
                        }
                        else
                        {
                            strMenuDisplay = "  ";
                        }
                        strBarMenu = strBarMenu + "<li class=menu_line   id=li_" + i + "   " + strMenuDisplay + " ></li>" +
                            "<li id=menu_" + i + "  " + strMenuDisplay + " >"
                            + "<a href=# onmousedown=javascript:qiehuan(" + i +
                              ")   onclick=\"OpenParentPage('" + dt.Rows[i]["URL"]
                            + "');\";  id=mynav" + i + " class=nav_off><span id=\"" + dt.Rows[i]["modulenum"]
                            + "\">" + dt.Rows[i]["modulename"] + "</span></a></li>";

                        #region "子菜单"
                        // Panels after the first start hidden and are appended to strChildMenu.
                        // The final string therefore holds one qh_con div per parent, in row
                        // order.
                        strChildMenu = strChildMenu + "<div id=qh_con" + i + " style=\"display: none\">  <ul>";
                        if (dr.Length > 0)
                        {
                            int k = 0;
                            string strChildDisPlay = "";
                            string strChildFlagDisplay = "";
                            foreach (DataRow Row in dr)
                            {
                                // The thresholds are the same as in the first panel, but the ids
                                // use the prefix child_menu_ instead of child_menu1_.
                                if (k > 9)
                                {
                                    strChildDisPlay = "  id=child_menu_" + i + "_" + k + "" + "   style=\"display:none;\" ";
                                    strChildFlagDisplay = "  id=child_menu_Flag_" + i + "_" + k + "" + "   style=\"display:none;\" ";
                                }
                                else
                                {
                                    strChildDisPlay = "  id=child_menu_" + i + "_" + k + "" + " ";
                                    strChildFlagDisplay = "  id=child_menu_Flag_" + i + "_" + k + "" + "  ";
                                }
                                // Three fixed names get their own handlers. Two call openReport or
                                // OpenXpartWebSite with the row's URL, one calls OpenOAWebSite
                                // with no argument, and all other rows go to LoadPage.
                                if (Row["modulename"].ToString().Trim() == "报表中心")
                                {
                                    k = k + 1;
                                    strChildMenu = strChildMenu + "<li " + strChildDisPlay + "><a href=# onclick=\"openReport('"
                                        + Row["URL"] + "');\">" + "<span  id=\"" + Row["modulenum"] + "\">"
                                        + Row["modulename"] + "</span>" + "</a>" + "</li>" + "<li class=menu_line2 "
                                        + strChildFlagDisplay + " ></li>";
                                }
                                else if (Row["modulename"].ToString().Trim() == "询配网")
                                {
                                    k = k + 1;
                                    strChildMenu = strChildMenu + "<li  " + strChildDisPlay + "><a href=# onclick=\"OpenXpartWebSite('"
                                        + Row["URL"] + "');\">" + "<span  id=\"" + Row["modulenum"] + "\"" + " >"
                                        + Row["modulename"] + "</span>" + "</a>" + "</li>" + "<li class=menu_line2  "
                                        + strChildFlagDisplay + " ></li>";
                                }
                                else if (Row["modulename"].ToString().Trim() == "OA系统")
                                {
                                    k = k + 1;
                                    strChildMenu = strChildMenu + "<li  " + strChildDisPlay + "><a href=# onclick=\"OpenOAWebSite();\">" + "<span  id=\""
                                        + Row["modulenum"] + "\"" + " >" + Row["modulename"] + "</span>" + "</a>" + "</li>"
                                        + "<li class=menu_line2  " + strChildFlagDisplay + " ></li>";
                                }
                                else
                                {
                                    if (Row["moduleshow"].ToString() == "1")
                                    {
                                        k = k + 1;
                                        strChildMenu = strChildMenu + "<li  " + strChildDisPlay + " ><a href=# onclick=\"LoadPage('"
                                        + Row["URL"] + "');\">" + "<span  id=\"" + Row["modulenum"] + "\"" + " >"
                                        + Row["modulename"] + "</span>" + "</a>" + "</li>" + "<li class=menu_line2 "
                                        + strChildFlagDisplay + " ></li>";
                                    }
                                    else
                                    {
                                        // Unlike the first panel, hidden items here do not advance
                                        // k, so only shown children count.
                                        strChildMenu = strChildMenu + "<li   style=\"display:none;\" ><a href=#    style=\"display:none;\"  onclick=\"LoadPage('"
                                            + Row["URL"] + "');\">" + "<span    style=\"display:none;\"  id=\"" + Row["modulenum"]
                                            + "\"" + " >" + Row["modulename"] + "</span>" + "</a></li><li   style=\"display:none;\"  class=menu_line2></li>";
                                    }

                                }
                            }

                            // The threshold here is k > 10. Example: 11 shown children end with k
                            // = 11 and get the link (the 11th, seen at k = 10, is hidden). Ten
                            // shown children end with k = 10 and get no link.
                            if (k > 10)
                            {
                                strChildMenu = strChildMenu + "<li><a href=# onclick=clickPage1(" + i + ");>" + "<span  id=strChildMenu_" + i + ">》》</span></a></li>";
                            }
                        }
                        #endregion

                        strChildMenu = strChildMenu + "</ul>  </div>";
                    }
                }
                // After all parents, a final separator and a 》》 link calling DisplayInFo(1) close
                // the bar. They are added whatever the number of parents.
                strBarMenu = strBarMenu + "<li class=menu_line ></li>" + "<li><a href=#    onclick=\"DisplayInFo(1);\";  class=nav_off><span id=\"span_Tag\">》》</span></a></li>";
            }
            // The bar HTML is the return value. The panel HTML reaches the caller only through
            // strChildMenu.
            return strBarMenu;
        }
    }

}
