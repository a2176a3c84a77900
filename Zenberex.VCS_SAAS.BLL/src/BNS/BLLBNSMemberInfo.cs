/*
 * Queries members through a paged balance view and writes member records through stored
 * procedures, all on one OracleDataAccess created per instance. The paged query returns the
 * helper's record count through an out argument. Each write packs its arguments into a positional
 * object array after a leading null and returns the procedure's result as a string. There are two
 * edit paths: one changes code, member type and session scope, and the other changes name,
 * password and contact details.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.BLL.Common;
namespace Zenberex.VCS_SAAS.BLL.BNS
{
    /// <summary>
    /// 会员信息查询
    /// </summary>
    public class BLLBNSMemberInfo
    {
        #region 数据库访问对象
        /// <summary>
        /// Shared by every method of this instance that calls a stored procedure.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion

        #region 会员信息查询
	     /// <summary>
	    /// 根据会员Code查询会员信息
	    /// </summary>
	    /// <returns></returns>
	     public DataTable ViewMemberInfo(out int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int PageSize)
	     {
                int RecordCount = 0;
                IPageDataHandle pagehandle = new DataHandleHelper();

                DataTable _dt = new DataTable();
                // Uses the helper overload that takes a page size and passes the caller's sort
                // field and direction through. PageCount is set to the total record count, not a
                // number of pages.
                _dt = pagehandle.GetDataObject("v_getbnsbalance", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询会员信息", PageSize);

                PageCount = RecordCount;

	         return _dt;
	     }
	     #endregion

        #region 会员主表添加
        /// <summary>
        /// 会员主表添加
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <param name="moblie"></param>
        /// <param name="addr"></param>
        /// <returns></returns>
        public string AddMemberInfo(string code, string name, string pwd, string moblie, string addr)
        {
            // The values are passed as given. Unlike EditMemberInfo, no session RentID or ChainId
            // is sent here.
            Object[] objs = new Object[]{
	          null ,
              code,
              name,
              pwd,
              moblie,
              addr
	        };

            string strResult = oracleDataAccess.ExecuteNonQuery("up_bns_memberinfo", "添加会员主表",
                "rMessage", objs).ToString();
            return strResult;
        }
        #endregion

        #region  更改会员信息
        /// <summary>
        /// 更改会员信息
        /// </summary>
        /// <param name="memberid"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="moblie"></param>
        /// <param name="addr"></param>
        /// <param name="memtypeid"></param>
        /// <returns></returns>
        public string EditMemberInfo(string memberid, string code, string name, string moblie, string addr, string memtypeid)
        {
            // memberid selects the member, and RentID and ChainId from the login follow memtypeid
            // at the end of the array.
            Object[] objs = new Object[]{
	          null ,
              memberid,
              code,
              name,
              moblie,
              addr,
              memtypeid,
              LoginHelper.RentID,
              LoginHelper.ChainId
	        };
            string strResult = oracleDataAccess.ExecuteNonQuery("up_bns_member_edit", "修改会员主表", 
                "rMessage", objs).ToString();
            return strResult;
        }
        #endregion

        #region  更改会员状态
        /// <summary>
        /// 更改会员状态
        /// </summary>
        /// <returns></returns>
        public string EditMemberState(string memberid,string state)
        {
            // Only the member id and the new state are sent; the state text is passed through as
            // given.
            Object[] objs = new Object[]{
	          null ,
              memberid,
              state
	        };
            string strResult = oracleDataAccess.ExecuteNonQuery("up_bns_member_editstate", "修改会员", 
                "rMessage", objs).ToString();
            return strResult;
        }
        #endregion

        #region 修改会员个人信息
        /// <summary>
        /// 修改会员个人信息
        /// </summary>
        /// <param name="memberid"></param>
        /// <param name="name"></param>
        /// <param name="pwd"></param>
        /// <param name="moblie"></param>
        /// <param name="addr"></param>
        /// <returns></returns>
        public string EditBnsMemberInfo(string memberid, string name, string pwd, string moblie, string addr)
        {
            // Goes to up_bnsmember_edit, a different procedure from the one EditMemberInfo calls,
            // and sends the password but not the code or member type.
            Object[] objs = new Object[]{
	          null ,
              memberid,
              name,
              pwd,
              moblie,
              addr
	        };

            string strResult = oracleDataAccess.ExecuteNonQuery("up_bnsmember_edit", "修改会员主表",
                "rMessage", objs).ToString();
            return strResult;
        }
        #endregion
        
    }
}
