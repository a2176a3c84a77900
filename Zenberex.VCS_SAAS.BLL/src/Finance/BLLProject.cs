/*
 * Wraps the project master data of the finance module. It offers a paged query over CW_PROJECT
 * through the paging helper, plus insert, edit and delete calls to stored procedures on one
 * data-access object created with the instance. Each write fills an object array from index 1,
 * leaving slot 0 unset, takes tenant, chain and user from LoginHelper where needed, and returns
 * the procedure's rMessage output as a string.
 */
using System.Data;
using System.Data.Common;

using XFrame.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLProject
    {
        /// <summary>
        /// Created once per BLLProject instance with the default factory, so every call made
        /// through the instance shares it.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 查询项目资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetMasterInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle handler = new DataHandleHelper();
            DataTable dtSource = handler.GetDataObject("CW_PROJECT", ref intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询凭证类型信息");
            // GetDataObject fills intRecordCount through its ref argument, and that record count
            // goes back to the caller as text in pageCount.
            pageCount = intRecordCount.ToString();
            return dtSource;
        }

        /// <summary>
        /// 添加项目资料
        /// </summary>
        /// <returns></returns>
        public string AddProject(string code, string name, string simname, string tel, string remark, string duty,string dutyname)
        {
            // Eleven slots: 1-2 are tenant and chain, 3-7 are the project fields, 8 is the current
            // user, and 9-10 are duty and duty name.
            object[] param = new object[11];

            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = code;
            param[4] = name;
            param[5] = simname;
            param[6] = tel;
            param[7] = remark;
            param[8] = LoginHelper.UserId;
            param[9] = duty;
            param[10] = dutyname;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_Project_Insert", "添加项目资料", "rMessage", param).ToString();
            return s;
        }


        /// <summary>
        /// 修改项目资料
        /// </summary>
        /// <returns></returns>
        public string EditProject(string pid, string code, string name, string simname, string tel, string remark, string duty, string dutyname)
        {
            // Same layout as AddProject, plus the project id in slot 11, so the edit procedure
            // receives the key last.
            object[] param = new object[12];

            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = code;
            param[4] = name;
            param[5] = simname;
            param[6] = tel;
            param[7] = remark;
            param[8] = LoginHelper.UserId;
            param[9] = duty;
            param[10] = dutyname;
            param[11] = pid;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_Project_Edit", "添加项目资料", "rMessage", param).ToString();
            return s;
        }


        /// <summary>
        /// 删除项目资料
        /// </summary>
        /// <returns></returns>
        public string DelectProject(string pid)
        {
            // Only slot 1, the project id, is filled for the delete procedure.
            object[] param = new object[2];

            param[1] = pid;
            string s = _oracleDataAccess.ExecuteNonQuery("UP_Project_Delect", "删除项目资料", "rMessage", param).ToString();
            return s;
        }
    }
}
