/*
 * Calls three stored procedures for rebate sub-table rows. One deletes by mid, one inserts a typed
 * amount line stamped with the logged-in tenant and chain, and one reads the lines for a mid.
 * Argument arrays leave index 0 unset and fill values from index 1 in procedure order.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLAccRebateDetail
    {
        //1.初始化数据库访问对象
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 删除返利子表明细
        /// </summary>
        public string DeleteAccRebateDetail(string mid)
        {
            object[] objValue = new object[2];
            objValue[1] = mid;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("UP_ACCREBATED_DELETE", "返利子表", "rMessage", objValue).ToString();
            return rMessage;
        }

        /// <summary>
        /// 增加返利子表单信息
        /// </summary>
        public string AddRebateDetailInfo(string mid, string typeid, string typename, string amt, string remark)
        {
            object[] objValue = new object[8];
            objValue[1] = mid;
            objValue[2] = typeid;
            objValue[3] = typename;
            objValue[4] = amt;
            objValue[5] = remark;
            objValue[6] = LoginHelper.RentID;
            objValue[7] = LoginHelper.ChainId;

            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_accrebatedetail_insert", "返利子表", "rMessage", objValue).ToString();
            return rMessage;
        }

        /// <summary>
        /// 通过ID获得返利子表信息
        /// </summary>
        public DataTable GetRedateDetailInFo(string mid)
        {
            object[] objValue = new object[2];
            // Delete and insert send mid as a string, but here it is converted to an int before
            // the call, and only the first result table is returned.
            objValue[1] = XFrame.Util._c.ToInt(mid);
            return _oracleDataAccess.ExecuteDataSet("Up_AccRedate_GETINFO", "通过ID号获得返利子表信息", objValue).Tables[0];
        }
    }
}
