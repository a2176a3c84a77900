/*
 * Wraps the stored procedures for the detail lines of the payment write-off blue bill. It offers a
 * paged list read through DataHandleHelper, plus insert, delete, single-record read and amount
 * edit through one shared OracleDataAccess. Only the insert adds the current login's rent and
 * chain ids; the other calls pass just the values they are given. Write calls return what
 * ExecuteNonQuery yields for the rMessage parameter, as a string. Read calls return the first
 * table of the result.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLACC_CheckPayDetailBlue
    {
        /// <summary>
        /// One data-access instance per BLL object, shared by every procedure call in this class.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /*获得所有数据信息*/
        /// <summary>
        /// 获得所有数据信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex">当前页面</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns></returns>
        public  DataTable GetCheckDetailBlueInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // GetDataObject fills recordCount through ref, and it goes back to the caller as text
            // in pageCount; for example, 57 matching rows gives pageCount "57".
            int recordCount = 0;
            IPageDataHandle pageHandler = new DataHandleHelper();
            // Rows come from ACC_CHECKPAYDetail2 filtered by strWhereCondition and ordered by id
            // descending, as fixed by the arguments passed here.
            DataTable dt = pageHandler.GetDataObject("ACC_CHECKPAYDetail2", ref recordCount,
                             pageIndex, strWhereCondition, "id", "desc", "查询付款核销蓝单明细信息");
            pageCount = recordCount.ToString();
            return dt;
        }


        /// <summary>
        /// 增加记录
        /// </summary>
        /// <returns></returns>
        public string AddCheckInfo(ACC_CHECKPAYDETAIL2Entity objCheck)
        {
            // Values are passed by position, so this order must be kept: rent and chain from the
            // current login converted to int, then MID, REFBILLID, REFCODE, REFBILLTYPEID and AMT.
            object[] objArray = {null, Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId),objCheck.MID,objCheck.REFBILLID,objCheck.REFCODE,
                objCheck.REFBILLTYPEID,objCheck.AMT
            };
            // Concatenating with "" turns the returned object into a string, giving "" when it is
            // null.
            string strBackVal = _oracleDataAccess.ExecuteNonQuery
                            ("UP_accCheckPayDetail2_INSERT", "添加付款核销蓝单", "rMessage", objArray) + "";
            return strBackVal;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns></returns>
        public string DeleteCheckInfo(string mid)
        {
            // Deletion is keyed on the mid string as given, without rent or chain ids.
            object[] objArray = {null, mid};
            string strBackVal = _oracleDataAccess.ExecuteNonQuery
                            ("up_acccheckpayDetail2_delete", "删除付款核销蓝单", "rMessage", objArray) + "";
            return strBackVal;
        }

        /// <summary>
        /// 通过id得到记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetCheckInfo(string id)
        {
            object[] objArray = { null, id };
            // Only the first table of the returned DataSet is kept.
            DataTable dt = _oracleDataAccess.ExecuteDataSet(" up_accCheckPayDetail2_getinfo", "通过ID号获得付款核销蓝单信息", objArray).Tables[0];
            return dt;
        }

        //修改记录的金额
        public string EditCheckInfo(decimal checkId,decimal amt)
        {
            // Only the record id and the new amount are sent; no other field of the record is
            // passed.
            object[] objArray = 
            {null,checkId,amt};
            string strBackVal = _oracleDataAccess.ExecuteNonQuery("UP_acccheckpaydetail2_Edit", "修改付款核销蓝单",
                                                                  "rMessage", objArray)+"";
            return strBackVal;
        }
    }
}
