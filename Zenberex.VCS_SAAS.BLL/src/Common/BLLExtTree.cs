/*
 * Builds a two-level menu tree as Ext-style object-literal text, with unquoted keys and
 * single-quoted values. CreateExtTreeJSON fills a StringBuilder through CreateExtTreeNode, which
 * loads the parent and child menu tables, writes one node per parent row, and passes each parent's
 * matching child rows to AddChildrenNode. Sibling objects are appended with no separator between
 * them, so the final replace adds the commas.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 为EXT提供树形节点业务类
    /// </summary>
    public class BLLExtTree
    {
        /// <summary>
        /// 构造对象
        /// </summary>
        private BLLExtTree()
        {
        }

        /// <summary>
        /// 生成树形JSON
        /// </summary>
        /// <returns></returns>
        public string CreateExtTreeJSON()
        {
            StringBuilder sb = new StringBuilder();
            this.CreateExtTreeNode(sb);
            string strBackVal = sb.ToString();
            // Nodes are written back to back, e.g. "[{text:'A',id:'node1'}{text:'B',id:'node2'}]",
            // and this turns every "}{" into "},{" so the siblings form a valid array.
            return strBackVal.Replace("}{", "},{");
        }

        /// <summary>
        /// 创建一个子节点
        /// </summary>
        /// <param name="sb"></param>
        private void CreateExtTreeNode(StringBuilder sb)
        {
            var dt = new DataTable();
            var dtchild = new DataTable();

            // The parent table is queried only when the session has no "ParentMenu" entry, then
            // stored there so later calls in the same session reuse it.
            if (HttpContext.Current.Session["ParentMenu"] == null)
            {

                dt = this.BllMenu.GetMenuInFo("", 5, "", "", _c.ToInt(LoginHelper.SystemTypeID));
                HttpContext.Current.Session["ParentMenu"] = dt;
            }
            else
            {
                dt = (DataTable)HttpContext.Current.Session["ParentMenu"];
            }
            // The child table comes from the "ChildMenu" session entry when it exists, otherwise
            // from BllMenu.
            if (HttpContext.Current.Session["ChildMenu"] == null)
            {

                dtchild = this.BllMenu.GetMenuInFo("1", 6, "", "", _c.ToInt(LoginHelper.SystemTypeID));
            }
            else
            {
                dtchild = (DataTable)HttpContext.Current.Session["ChildMenu"];
                HttpContext.Current.Session["ChildMenu"] = dtchild;
            }
            DataRow[] dr;
            sb.Append("[");
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow drParent in dt.Rows)
                {
                    sb.Append("{");
                    sb.Append("text:'" + drParent["modulename"] + "',");
                    sb.Append("id:'node" + drParent["moduleid"] + "'");

                    // Picks this parent's children by matching their PARENTID to its moduleid,
                    // e.g. moduleid 5 gives the filter "PARENTID=5".
                    dr = dtchild.Select("PARENTID="+drParent["moduleid"]);
                    // A parent with no matching rows is written with only text and id.
                    if (dr.Length > 0)
                    {
                        this.AddChildrenNode(dr, sb);
                    }
                    sb.Append("}");
                }
            }
            sb.Append("]");

        }


        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sb"></param>
        private void AddChildrenNode(DataRow[] dt, StringBuilder sb)
        {
            if (dt.Length > 0)
            {
                // Each child is written as a link node whose href opens in the frame named 'main'.
                sb.Append(",leaf:false,children:[");
                foreach (DataRow dr in dt)
                {
                    sb.Append("{");
                    sb.Append("text:'" + dr["modulename"] + "',");
                    sb.Append("id:'node" + dr["moduleid"] + "',");
                    sb.Append("href:'" + dr["url"] + "',");
                    sb.Append("hrefTarget:'main'");
                    sb.Append("}");
                }
                sb.Append("]");
            }
            else sb.Append(",leaf:true");

        }


        /// <summary>
        /// Menu data source for both queries.
        /// </summary>
        private BLLMenu BllMenu = new BLLMenu();
    }
}
