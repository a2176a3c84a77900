/*
 * Maintains links between roles and organizations through stored procedures: adding a pair,
 * editing one, deleting a single pair or every link of an organization, and reading the links of
 * an organization. Writes log the time and LoginHelper.UserId and return their result as a string,
 * while the read passes a fixed description. Add, edit and read scope the call by tenant and chain
 * from LoginHelper, and the two deletes pass only IDs.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
using XFrame.DbBase;
using Zenberex.VCS_SAAS.BLL.Common;  

namespace Zenberex.VCS_SAAS.BLL.Common

{
    public class BLLRoleAndOrganize
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public string AddRoleAndOrganize(int roleid, int organizeid)
        {
            object[] objPara = new object[5];
            objPara[1] = LoginHelper.RentID;
            objPara[2] = LoginHelper.ChainId;
            objPara[3] = roleid;
            objPara[4] = organizeid;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_RoleOrganize_Insert", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }

        public string EditRoleAndOrganize(int roleid, int organizeid , int Eroleid)
        {
            object[] objPara = new object[6];
           
            objPara[1] = LoginHelper.RentID;
            objPara[2] = LoginHelper.ChainId;
            
            objPara[3] = roleid;
            objPara[4] = organizeid;

            // Eroleid fills slot 5 after the role and organization in slots 3 and 4.
            objPara[5] = Eroleid;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_RoleOrganize_Edit", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
        /// <summary>
        /// Removes one role–organization pair through up_RoleOrganizeRole_Delete, while
        /// DeleteOrganize below passes only the organization ID to up_RoleOrganize_Delete.
        /// </summary>
        public string DeleteRoleAndOrganize(int roleid, int organizeid)
        {
            object[] objPara = new object[3];
            objPara[1] =  roleid;
            objPara[2] = organizeid;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_RoleOrganizeRole_Delete", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }

        public string DeleteOrganize(int organizeid)
        {
            object[] objPara = new object[2];
            objPara[1] = organizeid;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_RoleOrganize_Delete", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }

        public DataTable GetRoleAndOrganizeInfo(int orgnizeid, int intFlag)
        {
            // The organization ID comes first here, before tenant and chain, with intFlag in slot
            // 4. Tenant and chain go through _c.ToInt, whereas the write methods pass them as
            // given.
            object[] objPara = new object[5];
            objPara[1] = orgnizeid;
            objPara[2] = _c.ToInt(LoginHelper.RentID);
            objPara[3] = _c.ToInt(LoginHelper.ChainId);
            objPara[4] = intFlag;
           // Only the first table of the returned set is returned.
           DataTable dt= oracleDataAccess.ExecuteDataSet("up_roleOrganize_GetInFo", "获取目录信息", objPara).Tables[0];
          
           
           return dt;
        }
    }
}
