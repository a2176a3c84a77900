/*
 * Manages stored-value card definitions for the logged-in tenant and chain. The write methods fill
 * their arrays from index 0 with an initializer, so each value's place in the braces fixes its
 * position. The list and lookup methods read the v_getcardclass view through DataHandleHelper,
 * with LoginHelper.whereSQL as the leading filter. BindsDropDownList reuses the list to fill a
 * drop-down.
 */
using System.Data;
namespace Zenberex.VCS_SAAS.BLL.Member
{
    using System.Web.UI.WebControls;
    using Util = XFrame.Util;
    using Zenberex.VCS_SAAS.Common;
    using Zenberex.VCS_SAAS.DAL;
    using Zenberex.VCS_SAAS.Entity.Member;

    public class BLLCardClass
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public string insert(MBR_CardClassEntity ent)
        {
            // Tenant and chain come first, the operator id ninth, and the last slot is left null.
            object[] parms = new object[10] { 
            LoginHelper.RentID, LoginHelper.ChainId, ent.CARDNAME, ent.CHARGELIMIT, ent.AMT, 
            ent.MBRCLASSID, ent.DISCOUNT, ent.REMARKS, LoginHelper.UserId, null };
            string str = oracleDataAccess.ExecuteNonQuery("up_MBR_CardClass_insert", "新增。", "rMessage", parms).ToString();
            return str;
        }//新增。

        public string save(MBR_CardClassEntity ent)
        {
            // Same order as insert, preceded by the card class ID.
            object[] parms = new object[11] { ent.ID, 
            LoginHelper.RentID, LoginHelper.ChainId, ent.CARDNAME, ent.CHARGELIMIT, ent.AMT, 
            ent.MBRCLASSID, ent.DISCOUNT, ent.REMARKS, LoginHelper.UserId, null };
            string str = oracleDataAccess.ExecuteNonQuery("up_MBR_CardClass_edit", "保存。", "rMessage", parms).ToString();
            return str;
        }//保存。

        public string delete(MBR_CardClassEntity ent)
        {
            // The first slot is null, and the card class is identified by ID together with tenant
            // and chain.
            object[] parms = new object[4] { null, ent.ID, LoginHelper.RentID, LoginHelper.ChainId };
            string str = oracleDataAccess.ExecuteNonQuery("up_MBR_CardClass_delete", "删除。", "rMessage", parms).ToString();
            return str;
        }//删除

        public DataTable GetCardClass(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int tcount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The caller's condition is joined straight onto whereSQL, so it must begin with a
            // connector such as " and ".
            string swhereCondition = LoginHelper.whereSQL + strWhereCondition;
            // Rows whose isdelete is not 0 are always excluded. oby is the sort field and the sort
            // direction is empty.
            dt = ipdh.GetDataObject("v_getcardclass", ref tcount, pageIndex, swhereCondition + " and isdelete=0 ", oby, "",
                "获取储值卡定义", pageNumber);
            PageCount = tcount;
            return dt;
        }

        public DataTable GetCardClassByID(string p)
        {
            int tcount = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle ipdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // ToInt turns p into a number before it is written into the condition, and page 1 with
            // size 1 returns at most one row.
            string swhereCondition = LoginHelper.whereSQL + " and id=" + Util._c.ToInt(p);
            dt = ipdh.GetDataObject("v_getcardclass", ref tcount, 1, swhereCondition, "", "",
                "根据ID获取储值卡定义", 1);
            return dt;
        }

        public void BindsDropDownList(ref DropDownList ddl)
        {
            int PageCount = 0;
            // A page size of 9999999 fetches every card class on one page; CARDNAME is shown and
            // ID is the value.
            DataTable dt = GetCardClass(ref PageCount, 1, 9999999, "", "");
            ddl.DataSource = dt;
            ddl.DataTextField = "CARDNAME";
            ddl.DataValueField = "ID";
            ddl.DataBind();
        }
    }
}
