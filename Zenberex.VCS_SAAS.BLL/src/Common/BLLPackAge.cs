/*
 * Manages links between versions, function packages, platforms and modules. Reads use literal SQL
 * or a procedure through ExecuteDataSet, while writes call stored procedures through
 * ExecuteNonQuery with no descriptive text or output message. Most parameter arrays here start at
 * index 0; GetModularinfo instead leaves slot 0 unset and fills slot 1. Results of the write calls
 * are discarded, so these methods report nothing back to callers.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPackAge
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        //获得包版本描述
        public DataTable GetVersion()
        {
            // Returns every row and column of bas_version, with no tenant filter.
            DataTable dtVersion = oracleDataAccess.ExecuteDataSet("Select * From bas_version").Tables[0];
            return dtVersion;
        }

        //添加权限包与版本关联信息
        public void AddFunctionPackAge(string strVersionID, string strModuleID,string strPlatFormID)
        {
            object[] objParams = new object[4];
            // Slot 0 holds the current user; version, module and platform follow, each passed
            // through _c.ToInt.
            objParams[0] = _c.ToInt(LoginHelper.UserId);
            objParams[1] = _c.ToInt(strVersionID);
            objParams[2] = _c.ToInt(strModuleID);
            objParams[3] = _c.ToInt(strPlatFormID);

            oracleDataAccess.ExecuteNonQuery("up_SysPackAge_Insert", objParams).ToString();
        }

        //添加权限包版本与平台信息信息
        public void AddPackAgeAndPlatForm(string strVersionID, string strPlatFormId)
        {
            object[] objParams = new object[2];
            objParams[0] = _c.ToInt(strVersionID);
            objParams[1] = _c.ToInt(strPlatFormId);

            oracleDataAccess.ExecuteNonQuery("up_PackAgePlatForm_Insert ", objParams).ToString();
        }

        //删除权限包与版本关联信息
        public void DeleteFunctionPackAge(string strVersionID,string strPlatFormID)
        {
            object[] objParams = new object[2];
            objParams[0] = _c.ToInt(strVersionID);
            // The platform ID is passed as the string given, while the version goes through
            // _c.ToInt.
            objParams[1] = strPlatFormID;
            oracleDataAccess.ExecuteNonQuery("up_SysPackAge_Delete", objParams).ToString();
        }

        //获得权限包与版本信息
        public DataTable GetAllFunctionPackAge(string strVersionID)
        {
            // The version ID is passed through _c.ToInt and then concatenated into the SQL text.
            DataTable dtFunctionPackAge = oracleDataAccess.ExecuteDataSet("Select * From BAS_PACKAGE where Mid=" + _c.ToInt(strVersionID)).Tables[0];
            return dtFunctionPackAge;
        }

        //获得权限包版本与平台信息信息
        public DataTable GetPlatFormAndPackAge(string strVersionID)
        {
            DataTable dtPlatFormAndPackAge = oracleDataAccess.ExecuteDataSet("Select * From xt_packageplatform where Mid=" + _c.ToInt(strVersionID)).Tables[0];
            return dtPlatFormAndPackAge;
        }

        //添加版本模块信息
        public void AddModularInfo(int strVsersionID, int strValue)
        {
            object[] objParams = new object[2];
            objParams[0] = strVsersionID;
            objParams[1] = strValue;
            oracleDataAccess.ExecuteNonQuery("up_modular_Insert", objParams);
        }

        //删除版本模块信息
        public void DeleteModular(string strVsersion)
        {
            object[] objParams1 = new object[1];
            objParams1[0] = _c.ToInt(strVsersion);
            // The message is assigned but never used.
            string message = oracleDataAccess.ExecuteNonQuery("up_modular_detele", objParams1).ToString();
        }

        //获取版本模块信息
        public DataTable GetModularinfo(string strVsersionID)
        {
            object[] objParams1 = new object[2];
            // Two slots, with the version at index 1 and slot 0 unset, unlike the other procedure
            // calls in this class.
            objParams1[1] = _c.ToInt(strVsersionID);
            DataTable dtModular = oracleDataAccess.ExecuteDataSet("up_modular_Get", objParams1).Tables[0];
            return dtModular;

        }
    }
}
