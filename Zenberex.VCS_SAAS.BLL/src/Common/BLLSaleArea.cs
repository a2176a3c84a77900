/*
 * Maintains sales areas in BAS_SALAREA and their customer detail links. Reads go through the page
 * data handler with SQL filter fragments, while insert, edit and delete call stored procedures
 * with positional parameter arrays. Insert, Edit and InsertDetail take RentID and ChainId from
 * LoginHelper, so they depend on an active login. DropDownListBind feeds the area list straight
 * into a Web Forms drop-down.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLSaleArea
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// Get By MID
        /// </summary>
        public DataTable getInfoByMID(string mid)
        {
            int PageCount = 0;
            IPageDataHandle data = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Single quotes are doubled before the id is spliced into the filter, and null is
            // treated as empty, so mid O'B yields " and SALAREAID='O''B'". Page 1 is requested
            // with a page size of 1.
            dt = data.GetDataObject("BAS_SALAREA", ref PageCount, 1, " and SALAREAID='" + (mid ?? "").Replace("'", "''") + "'", "", "", "", 1);
            return dt;
        }

        /// <summary>
        /// DropDownList
        /// </summary>
        public void DropDownListBind(System.Web.UI.WebControls.DropDownList ddl)
        {
            int PageCount = 0;
            IPageDataHandle data = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The very large page size lets all matching areas fit on page 1, ordered by
            // SALAREACODE and limited by the login's shared where clause.
            dt = data.GetDataObject("BAS_SALAREA", ref PageCount, 1, LoginHelper.whereSQL, "SALAREACODE", "", "", 999999999);
            ddl.DataSource = dt;
            ddl.DataTextField = "SALAREANAME";
            // The table must carry SALAREANAME and SALAREAID columns, since DataBind reads these
            // fields from each row.
            ddl.DataValueField = "SALAREAID";
            ddl.DataBind();
        }

        //Insert
        public string Insert(string SALAREACODE, string SALAREANAME, string REMARKS)
        {
            object[] parameters = new object[8];
            // The array is positional: tenant and chain from the login come first, then the area
            // fields, then the user id and name.
            parameters[0] = LoginHelper.RentID;
            parameters[1] = LoginHelper.ChainId;
            parameters[2] = SALAREACODE;
            parameters[3] = SALAREANAME;
            parameters[4] = REMARKS;
            parameters[5] = LoginHelper.UserId;
            parameters[6] = new BLLUser().GetUserName();


            string str = oracleDataAccess.ExecuteNonQuery("up_BAS_SALAREA_insert", "", "RMESSAGE", parameters).ToString();
            return str;
        }

        //Edit
        public string Edit(string SALAREAID, string SALAREACODE, string SALAREANAME, string REMARKS)
        {
            object[] parameters = new object[9];
            parameters[0] = LoginHelper.RentID;
            parameters[1] = LoginHelper.ChainId;
            // Edit uses the same layout as Insert with SALAREAID added at slot 2, which shifts
            // each later field one place.
            parameters[2] = SALAREAID;
            parameters[3] = SALAREACODE;
            parameters[4] = SALAREANAME;
            parameters[5] = REMARKS;
            parameters[6] = LoginHelper.UserId;
            parameters[7] = new BLLUser().GetUserName();


            string str = oracleDataAccess.ExecuteNonQuery("up_BAS_SALAREA_edit", "", "RMESSAGE", parameters).ToString();
            return str;
        }

        //Delete
        public string Delete(string MID)
        {
            object[] parameters = new object[2];
            parameters[0] = MID;
            string str = oracleDataAccess.ExecuteNonQuery("up_BAS_SALAREA_delete", "", "RMESSAGE", parameters).ToString();
            return str;
        }

        //Insert
        public string InsertDetail(string MID, string CUSTOMERID)
        {
            object[] parameters = new object[5];
            parameters[0] = LoginHelper.RentID;
            parameters[1] = LoginHelper.ChainId;
            // Links a customer to an area within the current tenant and chain.
            parameters[2] = MID;
            parameters[3] = CUSTOMERID;


            string str = oracleDataAccess.ExecuteNonQuery("up_BAS_SALAREADETAIL_insert", "", "RMESSAGE", parameters).ToString();
            return str;
        }
        //Delete
        public string DeleteDetail(string MID, string CUSTOMERID)
        {
            object[] parameters = new object[3];
            // A detail link is removed by area and customer only, with no tenant or chain values.
            parameters[0] = MID;
            parameters[1] = CUSTOMERID;
            string str = oracleDataAccess.ExecuteNonQuery("up_BAS_SALAREADETAIL_delete", "", "RMESSAGE", parameters).ToString();
            return str;
        }
    }
}
