/*
 * Reads hot-key settings for one page type from three views through the paging helper. Each query
 * is filtered by LoginHelper.whereSQL plus a pagetype match. Requests use page 1 with a page size
 * of 999 or 9999, so one call fetches the set in a single page. The JS and title methods return
 * only the first row's column, or an empty string when nothing matches.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLHotKeySetting
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public DataTable GetHotKeyInfo(string PageType)
        {
            int iPageCount = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable dt = new DataTable();

            // A null PageType becomes empty, and each single quote is doubled so the value stays
            // inside its SQL literal: O'K becomes O''K.
            dt = page.GetDataObject("v_hotkeysetting", ref iPageCount, 1, LoginHelper.whereSQL + " and pagetype='" + (PageType ?? "").Replace("'", "''") + "'", "", "", "", 999);

            return dt;
        }

        public string GetHotKeyJSString(string PageType, string strWhere)
        {
            int iPageCount = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable dt = new DataTable();

            // strWhere is appended unchanged after the pagetype test, so it must begin with its
            // own " and ...".
            dt = page.GetDataObject("v_hotkeyJS", ref iPageCount, 1, LoginHelper.whereSQL + " and pagetype='" + (PageType ?? "").Replace("'", "''") + "'"+strWhere, "", "", "", 9999);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["js"].ToString();
            }
            else
            {
                return "";
            }
        }

        public string GetHotKeyTitleHTML(string PageType, string strWhere)
        {
            int iPageCount = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable dt = new DataTable();

            dt = page.GetDataObject("v_hotkeytitle", ref iPageCount, 1, LoginHelper.whereSQL + " and pagetype='" + (PageType ?? "").Replace("'", "''") + "'"+strWhere, "", "", "", 9999);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["title"].ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
