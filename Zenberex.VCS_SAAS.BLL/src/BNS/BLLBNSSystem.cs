/*
 * Handles system configuration values, announcement documents and password changes through stored
 * procedures on one Oracle access field, plus two paged reads. Two pairs of writes call the same
 * procedure and differ only in where the user context comes from. One method in each pair uses
 * BLLBNSCommon; the Erp variants use LoginHelper and BLLUser. The two paged reads differ only in
 * the table they query.
 */
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.BNS
{
    //系统业务的数据库操作
    public class BLLBNSSystem
    {
        /// <summary>
        /// 公共数据访问类	
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        ///增加系统配置
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string AddBnsSystem(string type, string value)
        {
            // Each context value builds its own BLLBNSCommon, so two instances are created per
            // call. The order is type, value, tenant, chain, the same as in AddBnsSystemErp.
            object[] parameters = { type, value,
                                      new BLLBNSCommon().UserRendid,
                                      new BLLBNSCommon().UserChainid
                                 };

            // The description argument is an empty string here and in every other stored-procedure
            // call in this class.
            string result = oracleDataAccess.ExecuteNonQuery("up_bnssystem", "", "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// Erp系统管理配置参数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string AddBnsSystemErp(string type, string value)
        {
            // Same procedure and slot order as AddBnsSystem. Only the source of the tenant and
            // chain ids differs.
            object[] parameters = { type, value,
                                  LoginHelper.RentID,LoginHelper.ChainId };
            string result = oracleDataAccess.ExecuteNonQuery("up_bnssystem", "", "rMessage", parameters).ToString();

            return result;
        }
        /// <summary>
        /// 增加首页系统公告和系统问答的方法
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable BnsSystemInfo(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int intPageCount = 0;
            Interface.Common.IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            DataTable dt = new DataTable();
            // The empty string fills the description slot, and pagesize goes last, so the caller
            // controls how many rows a page holds.
            dt = dataHandle.GetDataObject("bns_system", out  intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
            // The count returns as an int here, unlike the string ref parameters used by list
            // methods in other classes.
            PageCount = intPageCount;
            return dt;
        }

        /// <summary>
        /// 系统公告查询方法
        /// </summary>
        /// <param name="strWhereCondition"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public DataTable BnsSystemDocInfo(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pagesize)
        {
            int intPageCount = 0;
            Interface.Common.IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            DataTable dt = new DataTable();
            dt = dataHandle.GetDataObject("bns_systemdoc", out  intPageCount, PageIndex, strWhereCondition, SortField, SortDirectory, "", pagesize);
            PageCount = intPageCount;
            return dt;
        }

        /// <summary>
        /// A single BLLBNSCommon instance supplies the user id, name, tenant and chain. An empty
        /// string is sent in the fifth slot between the user name and the tenant, and typeid goes
        /// last.
        /// </summary>
        public string AddSystemDoc(string title, string content, int typeid)
        {
            BLLBNSCommon logic = new BLLBNSCommon();
            object[] parameters = { title, content,
                                      _c.ToDecimal(logic.Userid),
                                      logic.UserName,"",
                                      _c.ToDecimal(logic.UserRendid),
                                      _c.ToDecimal(logic.UserChainid),typeid


                                 };

            string result = oracleDataAccess.ExecuteNonQuery("up_bnssystemdoc_insert", "", "rMessage", parameters).ToString();

            return result;
        }

        /// <summary>
        /// Same procedure and slot order as AddSystemDoc. Here the ids come from LoginHelper and
        /// the name from a BLLUser lookup, with no _c.ToDecimal calls.
        /// </summary>
        public string AddSystemDocErp(string title, string content, int typeid)
        {
            object[] parameters = { title, content,
                          LoginHelper.UserId,
						  new Common.BLLUser().GetUserName(),"",
                         LoginHelper.RentID,
                         LoginHelper.ChainId,typeid  };

            string result = oracleDataAccess.ExecuteNonQuery("up_bnssystemdoc_insert", "", "rMessage", parameters).ToString();

            return result;
        }

        /// <summary>
        /// Sends only the document id, with no tenant, chain or user context, unlike the inserts.
        /// </summary>
        public string DelSystemDoc(string id)
        {
            object[] parameters = { _c.ToInt(id)};

            string result = oracleDataAccess.ExecuteNonQuery("up_bnssystemdoc_delect", "", "rMessage", parameters).ToString();

            return result;
        }

        /// <summary>
        /// Sends the id, title and content only. The typeid and author fields are not passed by
        /// this call.
        /// </summary>
        public string EditSystemDoc(string id, string title, string content)
        {
            object[] parameters = { _c.ToInt(id),title,content };

            string result = oracleDataAccess.ExecuteNonQuery("up_systemdoc_edit", "", "rMessage", parameters).ToString();

            return result;
        }

        #region 更改修改密码
        /// <summary>
        /// All four values are forwarded as the given strings, in this order. Tenant and chain come
        /// from the arguments rather than from the login context.
        /// </summary>
        public string EditPassword(string rentid, string chainid, string customerid, string newpassword)
        {
            object[] parameters = {rentid,chainid,customerid,newpassword };

            string result = oracleDataAccess.ExecuteNonQuery("up_soauserinfo_EditPass", "", "rmessage", parameters).ToString();

            return result;
        }
        #endregion


    }
}
