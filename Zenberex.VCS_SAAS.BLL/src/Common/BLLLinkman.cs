/*
 * Business layer for contacts. It inserts, edits and deletes contact records and their links to
 * customers, runs paged and by-ID queries, and fills Web Forms drop-down lists from the results.
 * It also handles note register records. A single shared data access object runs the stored
 * procedures with object arrays whose values start at index 1, while the paged lists go through
 * DataHandleHelper. Contact writes carry a log string with the current time and
 * LoginHelper.UserId, whereas the note register writes and the guide list pass an empty log. The
 * drop-down binders call the query methods here, so the columns they read (linkname, id) must
 * match what those queries return.
 */
using Zenberex.VCS_SAAS.Common;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using Zenberex.VCS_SAAS.Entity;
using System.Web.UI.WebControls;
using Zenberex;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using XFrame.DbBase;


namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 业务逻辑--联系人
    /// </summary>
    public class BLLLinkman
    {
        /// <summary>
        /// Shared by every procedure call in the class; the paged queries create their own
        /// DataHandleHelper.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 联系人
        #region 联系人增、删、改、查
        public int AddLinkInfoInFo(BAS_LINKMANEntity objLinkman,string strSex,string strISMAINCONTACTMAN,string strDEPARTMENT)
        {
            // Holds 23 values in slots 1 to 23. Sex and the main-contact flag arrive as strings
            // and go through _c.ToDecimal, while department is passed as given.
            object[] objPara = new object[24];
            objPara[1] = objLinkman.RENTID;
            objPara[2] = objLinkman.CHAINID;
            objPara[3] = objLinkman.LINKNAME;
            objPara[4] = objLinkman.ISGUIDE;
            objPara[5] = objLinkman.TEL;
            objPara[6] = objLinkman.TEL1;
            objPara[7] = objLinkman.MOBILENO;
            objPara[8] = objLinkman.MOBILENO2;
            objPara[9] = objLinkman.ADDRESS;
            objPara[10] = objLinkman.ADDRESS1;
            objPara[11] = objLinkman.POST;
            objPara[12] = objLinkman.EMAIL;
            objPara[13] = objLinkman.FAX;
            objPara[14] = objLinkman.REMARKS;
            objPara[15] = objLinkman.CREATER;
            objPara[16] = objLinkman.CREATERNAME;
            objPara[17] = objLinkman.COMMISSIONRATE;
            objPara[18] = objLinkman.IMPRTLVL;
            objPara[19] = objLinkman.DUTY;
            objPara[20] = objLinkman.VENDORID;
            objPara[21] = _c.ToDecimal(strSex);
            objPara[22] = _c.ToDecimal(strISMAINCONTACTMAN);
            objPara[23] = strDEPARTMENT;            
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Returns the integer from ExecuteNonQuery directly, and the log names the contact
            // being added.
            int result = oracleDataAccess.ExecuteNonQuery("up_Linkman_Insert", "新增联系人'" + objLinkman.LINKNAME + "'信息。" + strOperateLog, objPara);
            return result; 
        }
        //新增客户联系人中间表信息
        public int AddLinkCustomerInfo(int linkid,int customerid)
        {
            // Links one contact to one customer for the logged-in tenant and chain, and the log
            // records both IDs.
            object[] objPara = new object[5];
            objPara[1] =LoginHelper.RentID;
            objPara[2] =LoginHelper.ChainId;
            objPara[3] =linkid;
            objPara[4] =customerid;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            int result;
            strOperateLog += "联系人ID：" + linkid + "。客户ID：" + customerid;
            result = oracleDataAccess.ExecuteNonQuery("up_Linkcustomer_Insert", "新增客户联系人信息。" + strOperateLog, objPara);
            return result;
        }

        public int EditLinkmanInFo(BAS_LINKMANEntity objLinkman, string strSex, string strISMAINCONTACTMAN, string strDEPARTMENT)
        {
            // Same fields as the insert but without tenant and chain, with the record ID in slot 1
            // and editor fields instead of creator fields. Every later value therefore sits one
            // slot lower than in AddLinkInfoInFo; for example, LINKNAME is in slot 2 here and slot
            // 3 there.
            object[] objPara = new object[23];
            objPara[1] = objLinkman.ID;
            objPara[2] = objLinkman.LINKNAME;
            objPara[3] = objLinkman.ISGUIDE;
            objPara[4] = objLinkman.TEL;
            objPara[5] = objLinkman.TEL1;
            objPara[6] = objLinkman.MOBILENO;
            objPara[7] = objLinkman.MOBILENO2;
            objPara[8] = objLinkman.ADDRESS;
            objPara[9] = objLinkman.ADDRESS1;
            objPara[10] = objLinkman.POST;
            objPara[11] = objLinkman.EMAIL;
            objPara[12] = objLinkman.FAX;
            objPara[13] = objLinkman.REMARKS;
            objPara[14] = objLinkman.EDITER;
            objPara[15] = objLinkman.EDITNAME;
            objPara[16] = objLinkman.COMMISSIONRATE;
            objPara[17] = objLinkman.IMPRTLVL;
            objPara[18] = objLinkman.DUTY;
            objPara[19] = objLinkman.VENDORID;
             objPara[20] = _c.ToDecimal(strSex);
            objPara[21] = _c.ToDecimal(strISMAINCONTACTMAN);
            objPara[22] = strDEPARTMENT;            
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            int result = oracleDataAccess.ExecuteNonQuery("up_Linkman_Edit", "修改联系人ID为'" + objLinkman.ID + "'的信息。" + strOperateLog, objPara);
            return result;
        }
        
        public string DeleteLinkmanInFoById(int linkmanId)
        {
            object[] objPara = new object[2];
            objPara[1] = linkmanId;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            // Returns the ExecuteNonQuery result as a string, while the insert, edit and link
            // methods return the int.
            string strResult = oracleDataAccess.ExecuteNonQuery("up_linkman_Delete", "删除联系人ID为'" + linkmanId + "'的信息。" + strOperateLog, objPara).ToString();
            return strResult;
        }
        /// <summary>
        /// Removes the contact–customer link identified by both IDs and returns the integer result.
        /// </summary>
        public int DeleteLinkCustomerInFoById(int linkmanId,int customerId)
        {
            object[] objPara = new object[3];
            objPara[1] = linkmanId;
            objPara[2] = customerId;
          
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            int result = oracleDataAccess.ExecuteNonQuery("up_linkCustomer_Delete", "删除联系人ID为'" + linkmanId + "'的信息。" + strOperateLog, objPara);
            return result;
        }

        public DataTable GetLinkmanInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int count = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The caller's condition must be a complete predicate because " and isdelete=0" is
            // appended to it; for example, "linkname like 'A%'" becomes "linkname like 'A%' and
            // isdelete=0". Reads the v_getLinkManInFo view and passes 14 where the next overload
            // passes pageSize.
            dt = pdh.GetDataObject("v_getLinkManInFo", out count, PageIndex, strWhereCondition + " and isdelete=0", SortField, SortDirectory, "查询联系人信息", 14);
            PageCount = count.ToString();
            return dt;
        }
        
        
        public DataTable GetLinkmanInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int count = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Reads bas_linkman rather than the view, with the same isdelete=0 suffix and a
            // caller-chosen page size.
            dt = pdh.GetDataObject("bas_linkman", out count, PageIndex, strWhereCondition + " and isdelete=0", SortField, SortDirectory, "查询联系人信息", pageSize);
            PageCount = count.ToString();
            return dt;
        }
        public void BindDropDownList(ref DropDownList ddl,string strwhere)
        {
            DataTable dt = new DataTable();
            string strcount="0";
            // Requests page 1 with 10000 as the page size and no sort, so strwhere must be a
            // predicate for the same reason as above. The returned count in strcount is not used.
            dt = GetLinkmanInFo(ref strcount,1,strwhere,"","",10000);
            ddl.DataSource = dt;
            ddl.DataTextField = "LINKNAME";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        
        public DataTable GetLinkCustomerInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int count = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Unlike the two GetLinkmanInFo overloads, no isdelete filter is added, so the
            // condition alone decides which rows come back.
            dt = pdh.GetDataObject("bas_linkman", out count, PageIndex, strWhereCondition, SortField, SortDirectory, "查询联系人信息");
            PageCount = count.ToString();
            return dt;
        }



        public int ValidateLinkman(string linkname)
        {
            object[] objPara = new object[2];
         
            objPara[1] = linkname;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "验证联系人名称：" + linkname;
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_linkman_Validate", "验证级别是否有重复" + strOperateLog, objPara).Tables[0];
            // Returns the id of the first row the validate procedure finds for the name, or -1
            // when it finds none; for example, an existing name with id 17 gives 17 and an unknown
            // name gives -1.
            if (dt.Rows.Count > 0)
            {
                return _c.ToInt(dt.Rows[0]["id"].ToString());
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// The caller supplies a log prefix, and this method appends time, operator and contact ID
        /// to it.
        /// </summary>
        public DataTable GetLinkmanInfoById(int id, string strOperateLog)
        {
            object[] objPara = new object[2];
            objPara[1] = id;

            strOperateLog += "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "（获取联系人信息）" + "联系人ID：" + id;
            return oracleDataAccess.ExecuteDataSet("up_linkman_GetInFo", strOperateLog, objPara).Tables[0];
        }
        //获取所有联系人
        public DataTable GetAllGuideMan()
        {
            object[] objPara = new object[3];
            // Chain ID sits in slot 1 and tenant ID in slot 2 here, the reverse of the insert
            // methods, and no log text is passed.
            objPara[1] = _c.ToDecimal(LoginHelper.ChainId);
            objPara[2] = _c.ToDecimal(LoginHelper.RentID);
            return oracleDataAccess.ExecuteDataSet("up_linkman_GetGuideInFo", "",objPara).Tables[0];
        }
        //获取客户对应的联系人
        public DataTable GetAllGuideManByCustomerId(int customerId)
        {
            object[] objPara = new object[4];
            objPara[1] = _c.ToDecimal(LoginHelper.ChainId);
            objPara[2] = _c.ToDecimal(LoginHelper.RentID);
            objPara[3] =customerId;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "客户ID：" + customerId;
            return oracleDataAccess.ExecuteDataSet("up_linkman_ctmid", "获取客户对应的联系人" + strOperateLog, objPara).Tables[0];
        }
        //获取客户对应的联系人
        public DataTable GetAllLinkmanByCustomerId(string customerId)
        {
            // Same slot layout as GetAllGuideManByCustomerId, but it takes the customer ID as a
            // string and calls up_linkman_lkmid.
            object[] objPara = new object[4];
            objPara[1] = _c.ToDecimal(LoginHelper.ChainId);
            objPara[2] = _c.ToDecimal(LoginHelper.RentID);
            objPara[3] = customerId;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "客户ID：" + customerId;
            return oracleDataAccess.ExecuteDataSet("up_linkman_lkmid", "获取客户对应的联系人" + strOperateLog, objPara).Tables[0];
        }
        //绑定联系人下拉列表
        public void BindsDropDownList(ref DropDownList ddlGuideman)
        {
            DataTable dt = new DataTable();
            dt = GetAllGuideMan();
            // Items are added after whatever the list already holds, so a second call adds the
            // same contacts again; an empty result leaves the list unchanged.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem listItem = new ListItem();
                    listItem.Text = dt.Rows[i]["linkname"].ToString();
                    listItem.Value = dt.Rows[i]["id"].ToString();
                    ddlGuideman.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// 绑定联系人下拉框， 
        /// </summary>
        public void BindsDropDownList(ref DropDownList DdlGuideman, int customerId)
        {
            DataTable dt = new DataTable();
            // Same appending loop as above, limited to the contacts returned for one customer.
            dt = GetAllGuideManByCustomerId(customerId);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem listItem = new ListItem();
                    listItem.Text = dt.Rows[i]["linkname"].ToString();
                    listItem.Value = dt.Rows[i]["id"].ToString();
                    DdlGuideman.Items.Add(listItem);
                }
            }
        }



        public void BindsDropDownList(ref DropDownList DdlGuideman, bool isGuider)
        {
            DataTable dt = new DataTable();
            dt = GetAllGuideMan();
            // Filters the full guide list in memory with DataTable.Select, so only rows whose
            // ISGUIDE equals 1 become list items.
            DataRow[] rows = dt.Select("ISGUIDE=1");
            if (rows.Length > 0)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    ListItem listItem = new ListItem();
                    listItem.Text = rows[i]["linkname"].ToString();
                    listItem.Value = rows[i]["id"].ToString();
                    DdlGuideman.Items.Add(listItem);
                }
            }
        }
        #endregion
        #endregion
        #region 承兑记录
        public string AddNoteRegisterInfo(string dates, string noteno, string amt, string vendorid, string Remarks, string StrFlag)
        {
           
            // Tenant, chain and vendor go through _c.ToInt and the amount through _c.ToDecimal.
            // DateTime.Parse throws FormatException when dates is not a recognisable date and
            // ArgumentNullException when it is null.
            object[] objPara = new object[9];
            objPara[1] =_c.ToInt(LoginHelper.RentID);
            objPara[2] =_c.ToInt(LoginHelper.ChainId);
            objPara[3] = noteno ;
            objPara[4] = _c.ToDecimal(amt);
            objPara[5] = _c.ToInt(vendorid);
            objPara[6] = DateTime.Parse(dates);
            objPara[7] = Remarks;
            objPara[8] = StrFlag;
            // No log text is passed for note register writes.
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_basnoteregister_add","", "rMessage", objPara).ToString();
            return strResult;
        }


        public string EditNoteRegisterInfo(string id, string dates, string noteno, string amt,string Remarks)
        {
            // Unlike the add, amt goes in as the unconverted string and there is no tenant, chain
            // or vendor. The record is identified by the ID in slot 1.
            object[] objPara = new object[6];
            objPara[1] = _c.ToInt(id);
            objPara[2] = noteno;
            objPara[3] = amt;
            objPara[4] =DateTime.Parse(dates);
            objPara[5] = Remarks;
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_basnoteregister_edit", "", "rMessage", objPara).ToString();
            return strResult;
        }

        public string DelNoteRegisterInfo(string id)
        {
            object[] objPara = new object[2];
            objPara[1] = _c.ToInt(id);
            string strResult = oracleDataAccess.ExecuteNonQuery
                     ("up_basnoteregister_del", "", "rMessage", objPara).ToString();

            return strResult;
        }

        public DataTable GetNoteRegisterInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            
            int count = 0;
            IPageDataHandle pdh = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Paged query over v_basnoteregister with an empty description and 14 in the page-size
            // position. The condition is passed through unchanged.
            dt = pdh.GetDataObject("v_basnoteregister", out count, PageIndex, strWhereCondition, SortField, SortDirectory, "", 14);
            PageCount = count.ToString();
            return dt;
        }
        #endregion
    }
}
