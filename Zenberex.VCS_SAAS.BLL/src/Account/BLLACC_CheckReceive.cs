/*
 * Runs receipt check operations against Oracle: a paged view query, plus stored procedures that
 * insert, delete, fetch and edit one record. Each procedure call gets a positional object array,
 * whose order must match the procedure's parameters, and an operation label. Results come back as
 * a string or a DataTable. Insert and edit stamp the record with the chain, tenant and user from
 * LoginHelper.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.BLL.Common;

using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLACC_CheckReceive 
    {
        /// <summary>
        /// 存取收款核销数据容器常量
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 用于获取收款核销明细信息
        /// </summary>
        public DataTable GetCheckInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField,
                                        string sortDirectory)
        {
            int dataCount = 0;
            // Paging goes through the helper rather than _oracleDataAccess, and it always sorts by
            // id descending.
            IPageDataHandle objIPage = new DataHandleHelper(); 
            DataTable dt = objIPage.GetDataObject("v_getCHECKReceive", ref dataCount, pageIndex, strWhereCondition,
                                                  "id", "desc","查询收款核销信息");
            // pageCount receives the count the helper wrote into dataCount, so 42 becomes "42".
            pageCount = dataCount.ToString();
            return dt;
        }
        
        /// <summary>
        /// 用于新增收款核销明细
        /// </summary>
        public string AddCheckInfo(ACC_CHECKRECEIVEEntity objCheck)
        {
            // Values fill slots 1 to 11 and slot 0 is not set here, so the order must match the
            // insert procedure's parameters.
            object[] objParame = new object[12];
            objParame[1] = objCheck.CUSTOMERID;
            objParame[2] = objCheck.FTYPE;
            objParame[3] = objCheck.AMT;
            objParame[4] = objCheck.VOUCHERNO;
            objParame[5] = objCheck.EMPNAME;
            objParame[6] = objCheck.EMPID;
            objParame[7] = objCheck.REMARKS;
            // The chain and tenant ids come from the login context, not from objCheck.
            objParame[8] = LoginHelper.ChainId.ToDecimal();
            objParame[9] = LoginHelper.RentID.ToDecimal();
            objParame[10] = LoginHelper.UserId;
            objParame[11] = new BLLUser().GetUserName();

            string rId = _oracleDataAccess.ExecuteNonQuery("UP_accCheckReceive_INSERT", "添加收款核销单", "rMessage", objParame).ToString(); //生成表单编号

            return rId;
        }

        /// <summary>
        /// 用于删除收款核销明细
        /// </summary>
        public string DeleteCheckInfo(string  id)
        {
            object[] objParame = new object[2];
            objParame[1] = id;
            string rId = _oracleDataAccess.ExecuteNonQuery("up_acccheckReceive_delete", "删除收款核销单", "rMessage", objParame).ToString();
            return rId;
        }

        /// <summary>
        /// 用于获取需要修改的收款核销信息
        /// </summary>
        public DataTable GetCheckInfo(string id)
        {
            object[] objParame = new object[2];
            objParame[1] = id;

            DataTable rId = _oracleDataAccess.ExecuteDataSet(" up_accCheckReceive_getinfo", "通过ID号获得收款核销单信息", objParame).Tables[0];
            return rId;
        }

        /// <summary>
        /// 用于修改收款核销信息
        /// </summary>
        public string EditCheckInfo(string checkId, string checkamt, string strRemarks, string empname, string empid)
        {
            // The current user fills slots 1 and 2, ahead of the amount and id, which is a
            // different order from the insert.
            object[] objParame = new object[8];
            objParame[1] = LoginHelper.UserId;
            objParame[2] = new BLLUser().GetUserName();
            // The amount and id arrive as strings and are converted to decimal before the call.
            objParame[3] = checkamt.ToDecimal();
            objParame[4] = checkId.ToDecimal();
            objParame[5] = strRemarks;
            objParame[6] = empname;
            objParame[7] = empid;

            string rId = _oracleDataAccess.ExecuteNonQuery("UP_acccheckReceive_Edit", "修改收款核销", "rMessage", objParame).ToString();
            return rId;
        }
    }
}
