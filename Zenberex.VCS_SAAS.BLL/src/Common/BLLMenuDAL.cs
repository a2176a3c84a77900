/*
 * Builds the left-hand navigation menu from two menu tables: top-level modules and their child
 * modules. The tables are loaded through BLLMenu on first use and then kept in the session under
 * "ParentMenu" and "ChildMenu". Both overloads read the same session entries, so whichever runs
 * first in a session fills the cache for the other. Menu changes are not seen until those entries
 * are cleared. Each top-level row is matched to its children by filtering the child table on
 * PARENTID equal to the row's moduleid. The result is one comma-joined string of object literals,
 * with the trailing comma trimmed.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using XFrame;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Turns cached menu rows into client-side menu text; apart from the BLLMenu helper it keeps no
    /// state between calls.
    /// </summary>
    public class BLLMenuDAL
    {
        /// <summary>
        /// Consulted only on a session cache miss, to load the parent or child menu table.
        /// </summary>
        private BLLMenu BllMenu = new BLLMenu();

        /// <summary>
        /// Produces entries shaped like
        /// {title:'Sales',autoScroll:true,border:false,iconCls:'nav',html:'&lt;ul
        /// class="LeftNav"&gt;&lt;li&gt;...&lt;/li&gt;&lt;/ul&gt;'}; a top-level row without
        /// children gets html:''.
        /// </summary>
        public string CreateHTML()
        {
            DataTable dtNLevel = new DataTable();
            DataTable dtwLevel = new DataTable();
            // Each table is loaded once per session; after that the stored DataTable is reused as
            // is.
            if (HttpContext.Current.Session["ParentMenu"] == null)
            {
                dtNLevel = BllMenu.GetMenuInFo("", 5, "", "", _c.ToInt(LoginHelper.SystemTypeID));  //顶层菜单
                HttpContext.Current.Session["ParentMenu"] = dtNLevel;
            }
            else
            {
                dtNLevel = (DataTable)HttpContext.Current.Session["ParentMenu"];
            }

            if (HttpContext.Current.Session["ChildMenu"] == null)
            {
                dtwLevel = BllMenu.GetMenuInFo("1", 6, "", "", _c.ToInt(LoginHelper.SystemTypeID));
                HttpContext.Current.Session["ChildMenu"] = dtwLevel;
            }
            else
            {
                dtwLevel = (DataTable)HttpContext.Current.Session["ChildMenu"];
            }

            DataRow[] drSubCollection;
            StringBuilder strTreeMenu = new StringBuilder();
            foreach (DataRow dr1stLevel in dtNLevel.Rows)
            {
                strTreeMenu.Append("{title:'" + dr1stLevel["modulename"] + "',autoScroll:true,border:false,iconCls:'nav',");
                // The filter expression picks the child rows of this module, e.g. moduleid 12
                // gives "PARENTID=12".
                drSubCollection = dtwLevel.Select("PARENTID=" + dr1stLevel["moduleid"]);
                if (drSubCollection.Length > 0)
                {

                    string strHtml = "<ul class=\"LeftNav\">";
                    foreach (DataRow dr2ndLevel in drSubCollection)
                    {
                        // Each link opens in the frame named main and shows the child's
                        // modulename.
                        strHtml += "<li><a target=\"main\" href=\"" + dr2ndLevel["url"] + "\"> " + dr2ndLevel["modulename"] + "</a></li>";
                    }
                    if (strHtml != "<ul>")
                    {
                        strHtml += "</ul>";
                        strTreeMenu.Append("html:'" + strHtml + "'}");
                    }
                    else
                    {
                        strTreeMenu.Append("html:''}");
                    }


                }
                else
                {

                    strTreeMenu.Append("html:''}");
                }

                strTreeMenu.Append(",");
            }


            // Every entry is followed by a comma, so TrimEnd drops the last one; with no top-level
            // rows the result is an empty string.
            return strTreeMenu.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Uses the same session-cached tables as the parameterless overload but emits JSON-style
        /// objects: menuid, icon, menuname and a menus array of child items carrying moduleid,
        /// modulename and url.
        /// </summary>
        public string CreateHTML(int intFlag)
        {
            DataTable dtNLevel = new DataTable();
            DataTable dtwLevel = new DataTable();
            if (HttpContext.Current.Session["ParentMenu"] == null)
            {
                dtNLevel = BllMenu.GetMenuInFo("", 5, "", "", _c.ToInt(LoginHelper.SystemTypeID));  //顶层菜单
                HttpContext.Current.Session["ParentMenu"] = dtNLevel;
            }
            else
            {
                dtNLevel = (DataTable)HttpContext.Current.Session["ParentMenu"];
            }

            if (HttpContext.Current.Session["ChildMenu"] == null)
            {
                dtwLevel = BllMenu.GetMenuInFo("1", 6, "", "", _c.ToInt(LoginHelper.SystemTypeID));
                HttpContext.Current.Session["ChildMenu"] = dtwLevel;
            }
            else
            {
                dtwLevel = (DataTable)HttpContext.Current.Session["ChildMenu"];
            }

            DataRow[] drSubCollection;
            string strTreeMenu = "";
            DataTable dtcw = new DataTable();
            dtcw = dtNLevel;
            string htmlcode = "";
            int i = 0;
            for (i = 0; i < dtcw.Rows.Count; i++)
            {
                // Every top-level entry gets the fixed menuid "1"; only the child items carry
                // their real moduleid.
                strTreeMenu += "{\"menuid\":\"1\",\"icon\":\"icon-sys\",\"menuname\":\"" + dtcw.Rows[i]["modulename"] + "\",\"menus\":[";
                drSubCollection = dtwLevel.Select("PARENTID=" + dtcw.Rows[i]["moduleid"]);
                int Count = 0;
                if (drSubCollection.Length > 0)
                {
                    Count = 0;
                    foreach (DataRow dr2ndLevel in drSubCollection)
                    {
                        Count += 1;
                        // Count lets the last child skip its trailing comma: with three children,
                        // commas follow the first and second only, which keeps the menus array
                        // well formed.
                        if (Count != drSubCollection.Length)
                        {
                            strTreeMenu += "{\"menuid\":\"" + dr2ndLevel["moduleid"] + "\",\"menuname\":\"" + dr2ndLevel["modulename"] + "\",\"icon\":\"icon-nav\",\"url\":\"" + dr2ndLevel["url"] + "\"},";
                        }
                        else
                        {
                            strTreeMenu += "{\"menuid\":\"" + dr2ndLevel["moduleid"] + "\",\"menuname\":\"" + dr2ndLevel["modulename"] + "\",\"icon\":\"icon-nav\",\"url\":\"" + dr2ndLevel["url"] + "\"}";
                        }
                    }
                }
                // Closes the menus array and the entry; a top-level row with no children yields
                // "menus":[] here.
                strTreeMenu += "]},";
            }
            strTreeMenu += htmlcode;
            // Only the comma after the last top-level entry is removed.
            return strTreeMenu.TrimEnd(',');
        }
    }
}
