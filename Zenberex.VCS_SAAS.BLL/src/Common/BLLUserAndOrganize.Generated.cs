/*
 * Links users to organizations through stored procedures. Add, edit and delete each pack their ids
 * into an array by index and return the data layer's result as text. The lookup returns the first
 * table of up_UserOrganize_GetInFo for one organization.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 用户机构
    /// </summary>
    internal class BLLUserAndOrganize
    {

        /// <summary>
        /// Oracle数据库操作类实例
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
    /// <summary>
    /// 上下共用
    /// </summary>
    /// <param name="userid">用户ID</param>
    /// <param name="organizeid">机构ID</param>
    public string AddUserAndOrganize(int userid, int organizeid)
    {
        //资源对象参数个数为参数个数+1
        object[] paraValue = new object[5];

        // Tenant and chain are passed as LoginHelper holds them, without the _c.ToInt that
        // GetUserAndOrganizeInfo applies.
        paraValue[1] = LoginHelper.RentID;
        paraValue[2] = LoginHelper.ChainId;
        paraValue[3] = userid;
        paraValue[4] = organizeid;
        //操作时间
        string strNowTime = "";
        // The log text is only the time and the operator, with no module label, and it is passed
        // as the whole log argument.
        strNowTime = "   操作时间：" + System.DateTime.Now + "。";
        //操作者ID
        strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
            //执行存储过程，使用通用的操作日志

        string result = oracleDataAccess.ExecuteNonQuery("up_UserOrganize_Insert", strNowTime, "rMessage", paraValue).ToString();
        return result;
   }
       
    /// <summary>
    /// 上下共用
    /// </summary>
    /// <param name="userid">用户ID</param>
    /// <param name="organizeid">机构ID</param>
    public string EditUserAndOrganize(int userid, int organizeid, int Eorganizeid)
    {
        //资源对象参数个数为参数个数+1
        object[] paraValue = new object[6];

        paraValue[1] = LoginHelper.RentID;
        paraValue[2] = LoginHelper.ChainId;
        paraValue[3] = userid;
        paraValue[4] = organizeid;
        // Eorganizeid is appended after the other four values, so this array needs six entries.
        paraValue[5] = Eorganizeid;    
        //操作时间
        string strNowTime = "";
        strNowTime = "   操作时间：" + System.DateTime.Now + "。";
        //操作者ID
        strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
        //执行存储过程，使用通用的操作日志

        string result = oracleDataAccess.ExecuteNonQuery("up_UserOrganize_Edit", strNowTime, "rMessage", paraValue).ToString();
        return result;
   }
    /// <summary>
    /// 上下共用
    /// </summary>
    /// <param name="userid">用户ID</param>
    /// <param name="organizeid">机构ID</param>
   public string DeleteUserAndOrganize(int userid, int organizeid)
    {
        //资源对象参数个数为参数个数+1
        object[] paraValue = new object[3];

        // Only the user and organization ids are sent; no tenant or chain goes with the delete.
        paraValue[1] = userid;
        paraValue[2] = organizeid;
     
        //操作时间
        string strNowTime = "";
        strNowTime = "   操作时间：" + System.DateTime.Now + "。";
        //操作者ID
        strNowTime = strNowTime + "操作者ID：" + LoginHelper.UserId + "。";
        //执行存储过程，使用通用的操作日志

        string result = oracleDataAccess.ExecuteNonQuery("up_UserOrganize_Delete", strNowTime, "rMessage", paraValue).ToString();
        return result;
    }
    /// <summary>检索方法
    /// </summary>
    /// <param name="orgnizeid">机构ID</param>
    public DataTable GetUserAndOrganizeInfo(int orgnizeid,int intFlag)
    {
        object[] paraValue = new object[5];
        // The organization id comes first here, before tenant and chain, which reverses the add
        // and edit order; intFlag goes last.
        paraValue[1] = orgnizeid;
        paraValue[2] = _c.ToInt(LoginHelper.RentID);
        paraValue[3] =_c.ToInt(LoginHelper.ChainId);
        paraValue[4] = intFlag;
        //执行存储过程，赋给表
        DataTable dtbl = oracleDataAccess.ExecuteDataSet("up_UserOrganize_GetInFo", "获取目录信息", paraValue).Tables[0];
        return dtbl;
    }
    }
}
