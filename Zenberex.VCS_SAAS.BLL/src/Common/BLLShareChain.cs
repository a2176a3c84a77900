/*
 * Manages what the logged-in tenant's chain shares with others: shared organisations, share tags,
 * the parts shared under a tag and their prices, and the links between customers and tags. Write
 * methods put values into an object array from slot 1 onward, add the current tenant and chain
 * from LoginHelper, and call a stored procedure through the instance's OracleDataAccess. Each
 * returns the call's result as a string. Read methods call the paged view reader DataHandleHelper
 * and pass the total page count back through a ref parameter. Two helpers load the
 * shared-organisation list into a web DropDownList, one replacing its items and one appending to
 * them.
 */
using System;
using System.Linq;
using SAAS.DAL;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using System.Web.UI.WebControls;
using System.Web.UI;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using System.Data.OleDb;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 单位业务描述
    /// 共享组织业务描述
    /// </summary>
    public class BLLShareChain
    {
        /// <summary>
        /// Obtained once per instance and used by every write method in the class; the read methods
        /// go through DataHandleHelper instead.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 新建共享组织
        /// </summary>
        /// <param name="ShareRentID">共享组织租户ID</param>
        /// <param name="ShareChainID">共享组织连锁企业ID</param>
        public string AddShareDateInFo(string ShareRentID, string ShareChainID)
        {
            // Slot 0 stays null; slots 1–2 are the current tenant and chain, and slots 3–4 the
            // tenant and chain being shared with.
            object[] obj = new object[5];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = ShareRentID;
            obj[4] = ShareChainID;
            string storedName = "UP_BasShareDate_INSERT";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }

        /// <summary>
        /// 删除共享组织和共享客户
        /// </summary>
        public string DeleteShareDateInFo()
        {
            // No organisation ID is passed: only the current tenant and chain are sent, so they
            // alone identify what the procedure removes.
            object[] obj = new object[3];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            string storedName = "UP_BasShareDate_Delete";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }


        /// <summary>
        /// 删除共享零件
        /// </summary>
        /// <param name="tagid">客户(标签)ID</param>
        /// <param name="strProdid">零件ID</param>
        public string DeleteShareProdInFo(string tagid, string strProdid)
        {
            object[] obj = new object[5];

            // tagid, strProdid and both login IDs pass through _c.ToInt before going into the
            // array, whereas AddShareDateInFo and DeleteShareDateInFo put the login values in as
            // LoginHelper gives them.
            obj[1] = XFrame.Util._c.ToInt(tagid);
            obj[2] = XFrame.Util._c.ToInt(strProdid);
            obj[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            string storedName = "UP_BasShareProd_Delete";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }

        /// <summary>
        /// 获取本企业共享的客户连锁企业信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回DataTable数据集</returns>
        public DataTable GetShareDateInFo(ref string PageCount, string strWhereCondition,int pageNumber)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The page index is fixed at 1 and no sort field or direction is given, so only the
            // first page comes back. pageNumber fills the last argument, the same position
            // GetCallBackInFo fills with pageSize. The two dropdown helpers below pass 100000 or
            // 10000 there.
            dt = ob.GetDataObject("v_getsharechaininfo", ref iPageCount, 1, strWhereCondition, "", "", "获取共享租户信息",pageNumber);
            PageCount = iPageCount.ToString();
            return dt;
        }

        /// <summary>
        /// 绑定共享客户下拉菜单
        /// </summary>
        /// <param name="ddl">客户下拉菜单</param>
        public void BindShareDate(ref DropDownList ddl)
        {
            string PageCount = "0";
            DataTable dt = new DataTable();
            // Keeps only rows where the current tenant and chain are the SHARERENTID/SHARECHAINID
            // side, with the IDs joined straight into the condition text; the text starts with "
            // and ".
            dt = GetShareDateInFo(ref PageCount, " and SHARERENTID=" + LoginHelper.RentID +" and SHARECHAINID="+ LoginHelper.ChainId, 100000);
            // Each item shows the chainName column and takes the RC column as its value; unless
            // the control is set to append data-bound items, DataBind replaces whatever items the
            // list already had.
            ddl.DataSource = dt;
            ddl.DataTextField = "chainName";
            ddl.DataValueField = "RC";
            ddl.DataBind();
        }

        /// <summary>
        ///  把共享的客户批量导入到ddl中
        /// </summary>
        /// <param name="myDDL">要导入数据的ddl</param>
        public void addShareDateToDDL(ref DropDownList myDDL)
        {
            string PageCount = "0";
            DataTable dt = new DataTable();
            // Same filter as BindShareDate but with 10000 in the last argument, and the existing
            // items are kept because rows are inserted one by one rather than bound.
            dt = GetShareDateInFo(ref PageCount, " and SHARERENTID=" + LoginHelper.RentID + " and SHARECHAINID=" + LoginHelper.ChainId, 10000);
            foreach (DataRow myRow in dt.Rows)
            {
                // Inserting at index Items.Count puts each row after all existing entries, so the
                // list's own items stay first and shared ones follow in row order.
                myDDL.Items.Insert(myDDL.Items.Count, new ListItem(myRow["chainName"].ToString(), myRow["RC"].ToString()));
                // Items.Count - 1 is the index of the item inserted on the line above; it is
                // tagged with ISSHARE = "1".
                myDDL.Items[myDDL.Items.Count - 1].Attributes["ISSHARE"] = "1";
            }
        }



       
        #region  共享客户所共享零件
        /// <summary>
        /// 通过客户ID获取哪些产品被此客户共享
        /// </summary>
        /// <param name="Customerid">客户(标签)ID</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回DataTable数据集</returns>
        public DataTable GetShareProdInFo(string Customerid, ref string PageCount, string strWhereCondition, int pageIndex, int pageNumber, string oby)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The filter is " and tagid=" plus the converted Customerid, then
            // LoginHelper.whereSQL, then a space and the caller's condition. Because nothing else
            // is inserted, strWhereCondition must begin with its own connector such as "and" if it
            // is not empty. oby is the sort field, and the sort direction is left empty.
            string strWhere = " and tagid=" + XFrame.Util._c.ToInt(Customerid) + LoginHelper.whereSQL + " " + strWhereCondition;
            dt = ob.GetDataObject("v_getshareprod", ref iPageCount, pageIndex, strWhere, oby, "", "获取指定对租户共享产品", pageNumber);
            PageCount = iPageCount.ToString();
            return dt;
        }
        
        /// <summary>
        /// 根据条件批量导入数据
        /// </summary>
        /// <param name="tagid">客户(标签)ID</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>成功返回 0</returns>
        public string addShareProdByCondi(string tagid, string strWhereCondition)
        {
            // The caller's condition text itself goes to the procedure as the fourth value. Here
            // chain comes before tenant, the reverse of the other methods in this class, and the
            // output parameter is named rMsg, not rMessage.
            object[] obj = new object[5];
            obj[1] = tagid;
            obj[2] = LoginHelper.ChainId;
            obj[3] = LoginHelper.RentID;
            obj[4] = strWhereCondition;
            string storedName = "up_SHAREPROD_insert";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMsg";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }

        public string editShareProdInfoForSale(string tagid, int intProdid, decimal price2,string whid)
        {
            // Nine slots: tenant, chain, tag, part, price, operator, time and whid in slots 1–8.
            // The two-argument ExecuteNonQuery is used, so no log text or output parameter name is
            // given.
            object[] obj = new object[9];//参数个数
            obj[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            obj[3] = tagid;
            obj[4] = intProdid;
            obj[5] = price2;
            obj[6] = LoginHelper.UserId;
            // Converting DateTime.Now to its default string and parsing it back drops the fraction
            // of a second; both steps use the current culture.
            obj[7]= DateTime.Parse(DateTime.Now.ToString());
            obj[8]=whid;

            string Result = oracleDataAccess.ExecuteNonQuery("up_SHARForSale_EditByPrice", obj).ToString();

            return Result;
        }
        /// <summary>
        ///批量修改数据的价格
        /// </summary>
        /// <param name="tagid">客户(标签)ID</param>
        /// <param name="intProdid">零件ID</param>
        /// <param name="price2">价格</param>
        public string editShareProdInfo(string tagid, int intProdid, decimal price2)
        {
            // Same first five values as editShareProdInfoForSale, without operator, time or whid,
            // and sent to up_SHAREPROD_EditByPrice rather than up_SHARForSale_EditByPrice.
            object[] obj = new object[6];//参数个数
            obj[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            obj[3] = tagid;
            obj[4] = intProdid;
            obj[5] = price2;

            string Result = oracleDataAccess.ExecuteNonQuery("up_SHAREPROD_EditByPrice", obj).ToString();

            return Result;
        }

        public DataTable GetShareProdInFoWithOutLogin(string Customerid, string ChainId, string RentID, ref string PageCount, string strWhereCondition, int pageIndex, int pageNumber, string oby)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Reads nothing from LoginHelper: customer, chain and tenant come from the arguments,
            // each through _c.ToInt, and filter the Customerid, chainid and rentid columns of
            // v_getshareprod_outer. The caller's condition follows after a space.
            string strWhere = " and Customerid=" + XFrame.Util._c.ToInt(Customerid) + " and chainid=" + XFrame.Util._c.ToInt(ChainId) + " and rentid=" + XFrame.Util._c.ToInt(RentID) + " " + strWhereCondition;
            dt = ob.GetDataObject("v_getshareprod_outer", ref iPageCount, pageIndex, strWhere, oby, "", "获取指定对租户共享产品", pageNumber);
            PageCount = iPageCount.ToString();
            return dt;
        }
        #endregion

        #region  共享客户标签的信息

        /// <summary>
        /// 获取共享标签列表
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <returns>返回DataTable数据集</returns>
        public DataTable GetShareTagListInFo(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // The caller's condition is appended directly after LoginHelper.whereSQL with no space
            // or connector in between. Unlike the other list methods here, the page count comes
            // back as an int.
            string strWhere = LoginHelper.whereSQL + strWhereCondition;
            dt = ob.GetDataObject("v_getshareTag", ref iPageCount, pageIndex, strWhere, oby, "", "获取指定对租户共享产品", pageNumber);
            PageCount = iPageCount;
            return dt;
        }

        /// <summary>
        ///  获取客户对应的委托代销信息
        /// </summary>
        public DataTable GetCustomerShareTagInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Passes the caller's condition and sort straight through and adds no tenant or chain
            // filter of its own.
            dt = ob.GetDataObject("v_GetCustomerShareTag", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取客户对应的委托代销信息");
            PageCount = iPageCount.ToString();
            return dt;
        }
        /// <summary>
        /// 新增共享标签
        /// </summary>
        public string addShareTag(string TagName, bool ISSHAREFQTY, string REMARKS, int intTypeid)
        {
            object[] obj = new object[7];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = TagName;
            // The flag is sent as the string "1" or "0", not as a boolean; editShareTag does the
            // same.
            obj[4] = ISSHAREFQTY ? "1" : "0";
            obj[5] = REMARKS;
            obj[6] = intTypeid;
            string storedName = "up_sharetag_insert";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rmessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
                return rs;
        }

        public string editShareTag(string TagID, string TagName, bool ISSHAREFQTY, string REMARKS)
        {
            // Carries TagID in slot 3 ahead of the same name, flag and remarks as addShareTag, but
            // no type ID, so the tag's type is not sent on edit.
            object[] obj = new object[7];
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            obj[3] = TagID;
            obj[4] = TagName;
            obj[5] = ISSHAREFQTY ? "1" : "0";
            obj[6] = REMARKS;
            string storedName = "up_sharetag_edit";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rmessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
                return rs;
    
        }

        /// <summary>
        /// 新建客户对应的委托代销信息
        /// </summary>
        /// <param name="tagid">客户SHARETAGID</param>
        /// <param name="CustomerID">要与该客户发生业务的客户ID</param>
        public string addCustomerShareTagInFo(string tagid, string CustomerID)
        {
            object[] obj = new object[5];
            // Tag and customer IDs go through _c.ToInt while tenant and chain are sent as
            // LoginHelper gives them; DeleteCustomerShareTagInFo passes all four through _c.ToInt.
            obj[1] = XFrame.Util._c.ToInt(tagid);
            obj[2] = XFrame.Util._c.ToInt(CustomerID);
            obj[3] = LoginHelper.RentID;
            obj[4] = LoginHelper.ChainId;
            string storedName = "up_BasCustomerShareTag_Insert";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }

       

        /// <summary>
        /// 删除客户对应的委托代销信息
        /// </summary>
        /// <param name="tagid">客户SHARETAGID</param>
        /// <param name="CustomerID">要与该客户发生业务的客户ID</param>
        public string DeleteCustomerShareTagInFo(string tagid, string CustomerID)
        {
            object[] obj = new object[5];

            // Same slot layout as addCustomerShareTagInFo, so the same tag and customer pair given
            // to both methods refers to the same link.
            obj[1] = XFrame.Util._c.ToInt(tagid);
            obj[2] = XFrame.Util._c.ToInt(CustomerID);
            obj[3] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[4] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            string storedName = "UP_BasCustomerShareTag_Delete";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
            return rs;
        }

        /// <summary>
        /// 获取共享组织中某个零件的分销报价
        /// </summary>
        public DataTable GetShareprodByCustomerInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle ob = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Uses only the caller's condition and sort on v_getshareprodByCustomer; no tenant or
            // chain filter is added here.
            dt = ob.GetDataObject("v_getshareprodByCustomer", ref iPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取当前客户当前零件的分销报价");
            PageCount = iPageCount.ToString();
            return dt;
        }

        #endregion

        /// <summary>
        /// 删除共享租户标签信息。
        /// </summary>
        /// <param name="tagid">客户连锁企业ID</param>
        public string DeleteShareTagInFo(string tagid)
        {
            // Four slots: the tag ID, then tenant and chain, all three passed through _c.ToInt.
            object[] obj = new object[4];
            obj[1] = XFrame.Util._c.ToInt(tagid);
            obj[2] = XFrame.Util._c.ToInt(LoginHelper.RentID);
            obj[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);
            string storedName = "UP_BasSharetag_Delete";
            string opInfo = "   操作时间：" + System.DateTime.Now + "。";
            opInfo += "操作者ID：" + LoginHelper.UserId + "。";
            string errorDescr = opInfo;
            string outParaName = "rMessage";
            string rs = oracleDataAccess.ExecuteNonQuery(storedName, errorDescr, outParaName, obj).ToString();
                return rs;
        }
    }
}
