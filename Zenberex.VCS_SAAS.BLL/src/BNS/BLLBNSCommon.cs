/*
 * Serves the member side. It fills menu drop-downs from a stored procedure, checks a member's
 * login against up_Login_BnsMemberinfo, and keeps the logged-in member's details in browser
 * cookies. On success, checkIn calls setLoginInfo, which writes the cookies to the response; the
 * properties read them from the request cookies and return an empty string when one is absent. The
 * three-argument setLoginInfo expires the cookies before writing new ones, while setNull only
 * expires them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.BNS
{
    /// <summary>
    /// BNS-会员管理模块通用方法汇总
    /// </summary>
    public class BLLBNSCommon
    {
        /// <summary>
        /// Shared by the menu lookup and the login check.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// DropDownList控件绑定门店或者地点信息
        /// </summary>
        /// <param name="DdlMenu"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public void BindDropDownList(ref DropDownList DdlMenu, string strType)
        {
            // The result must have Menuname and Menuid columns; they supply each item's text and
            // value.
            DdlMenu.DataSource = GetMenuInfo(strType);
            DdlMenu.DataTextField = "Menuname";
            DdlMenu.DataValueField = "Menuid";
            DdlMenu.DataBind();
            // Inserted after DataBind because binding by default replaces the list's items; the
            // blank entry at index 0 lets the list show no selection.
            DdlMenu.Items.Insert(0, new ListItem("", ""));
        }      

        /// <summary>
        /// 得到门店或者地点信息
        /// </summary>
        /// <param name="strType">门店还是地点</param>
        /// <returns></returns>
        public DataTable GetMenuInfo(string strType)
        {
            // Slot 0 null, the type in slot 1; only the first result table is returned.
            object[] objPara = new object[2];
            objPara[1] = strType;
            DataTable dtMenuInfo = oracleDataAccess.ExecuteDataSet("up_bnsmultiplemenu_getinfo", "", objPara).Tables[0];
            return dtMenuInfo;
        }

        public bool checkIn(string userName, string password)
        {
            DataTable dt = new DataTable();
            // userName and password fill slots 1 and 2.
            object[] arrsql = new object[3];            
            arrsql[1] = userName;
            arrsql[2] = password;
            string W_strDescription = "   操作时间：" + DateTime.Now + "。";
            W_strDescription += "用户：" + userName + "登录。";

            dt = oracleDataAccess.ExecuteDataSet("up_Login_BnsMemberinfo", "", arrsql).Tables[0];
            // Any returned row counts as a successful login; with no rows, no cookie is written
            // and false is returned.
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // Only the first row is used by setLoginInfo.
                setLoginInfo(dt);
                return true;
            }

        }

        /// <summary>
        /// Requires at least one row, since Rows[0] throws on an empty table. MEMTYPEID is stored
        /// under LoginInfo_userState and MEMBERID under LoginInfo_userid. The cookies get no
        /// expiry, so they last for the browser session, and no tenant or chain cookie is written
        /// here.
        /// </summary>
        public void setLoginInfo(DataTable dtUserInfo)
        {
            string code = dtUserInfo.Rows[0]["code"].ToString();
            string name = dtUserInfo.Rows[0]["name"].ToString();
            string userid = dtUserInfo.Rows[0]["MEMBERID"].ToString();
            string Fbouns = dtUserInfo.Rows[0]["Fbouns"].ToString();
            string MEMTYPEID = dtUserInfo.Rows[0]["MEMTYPEID"].ToString();
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_username", name));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_usercode", code));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userFbouns", Fbouns));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userState", MEMTYPEID));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userid", userid));
        }
        /// <summary>
        /// Unlike the one-argument overload, an empty table is accepted and yields empty values,
        /// and the tenant and chain arguments are written as two more cookies.
        /// </summary>
        public void setLoginInfo(DataTable dtUserInfo, string rendid, string chainid)
        {
            string code = "";
            string name = "";
            string userid = "";
            string Fbouns = "";
            string MEMTYPEID = "";

            if (dtUserInfo.Rows.Count>0)
            {
                code = dtUserInfo.Rows[0]["code"].ToString();
                name = dtUserInfo.Rows[0]["name"].ToString();
                userid = dtUserInfo.Rows[0]["MEMBERID"].ToString();
                Fbouns = dtUserInfo.Rows[0]["Fbouns"].ToString();
                MEMTYPEID = dtUserInfo.Rows[0]["MEMTYPEID"].ToString();
            }          
            string rendid1 = rendid;
            string chainid1 = chainid;
            // Each cookie is first marked expired a day ago, then re-added below with the new
            // value; the Response.Cookies indexer creates the cookie when it is not yet in the
            // response.
            HttpContext.Current.Response.Cookies["LoginInfo_username"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_usercode"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userFbouns"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userState"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userid"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userrendid"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userchainid"].Expires = DateTime.Now.AddDays(-1);

            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_username", name));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_usercode", code));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userFbouns", Fbouns));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userState", MEMTYPEID));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userid", userid));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userrendid", rendid1));
            HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userchainid", chainid1));
        }

        /// <summary>
        /// Read-only; the name is written only by setLoginInfo.
        /// </summary>
        public string UserName
        {
            get
            {
                // Returns an empty string when the request has no such cookie, so callers cannot
                // tell a missing cookie from an empty value.
                return HttpContext.Current.Request.Cookies["LoginInfo_username"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_username"].Value;
            }
        }
        public string UserCodes
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_usercode"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_usercode"].Value;
            }
            // Setters write to the response cookies, while getters read the request cookies.
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_usercode", value));
            }
        }
        public string UserFbouns
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_userFbouns"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_userFbouns"].Value;
            }
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userFbouns", value));
            }
        }
        /// <summary>
        /// Holds the member type id taken from MEMTYPEID.
        /// </summary>
        public string UserState
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_userState"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_userState"].Value;
            }
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userState", value));
            }
        }
        public string Userid
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_userid"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_userid"].Value;
            }
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userid", value));
            }
        }
        /// <summary>
        /// 会员注册门店
        /// </summary>
        public string UserRendid
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_userrendid"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_userrendid"].Value;
            }
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userrendid", value));
            }
        }
        /// <summary>
        /// 会员注册公司
        /// </summary>
        public string UserChainid
        {
            get
            {
                return HttpContext.Current.Request.Cookies["LoginInfo_userchainid"] == null ? "" : HttpContext.Current.Request.Cookies["LoginInfo_userchainid"].Value;
            }
            set
            {
                HttpContext.Current.Response.Cookies.Add(new HttpCookie("LoginInfo_userchainid", value));
            }
        }

        /// <summary>
        /// Expires all seven cookies by giving them a past date; the browser discards them once it
        /// receives the response.
        /// </summary>
        public void setNull()
        {
            HttpContext.Current.Response.Cookies["LoginInfo_username"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_usercode"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userFbouns"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userState"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userid"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userrendid"].Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies["LoginInfo_userchainid"].Expires = DateTime.Now.AddDays(-1);
        }   
    }
    
}
