/*
 * Reads and maintains expense detail records. The paged read goes through DataHandleHelper against
 * ACC_EXPENSESDETAIL. Add, edit, delete and the lookup by ID call Oracle stored procedures through
 * one OracleDataAccess field. Add and edit stamp each call with the RentID and ChainId from
 * LoginHelper. All three write methods build a description text from the action, the current time
 * and the user ID.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 费用信息明细
    /// </summary>
    public class BLLExpensesDetail
    {
        /// <summary>
        /// Created by the factory once per instance. Every stored-procedure method in the class
        /// uses it; the paged read does not.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 费用信息明细
        /// </summary>
        /// <param name="PageCount">符合条件记录总数</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询条件- 传入空 为全查</param>
        /// <param name="SortField">排序字段 传入空 为默认排序</param>
        /// <param name="SortDirectory">排序方向Default 为默认排序</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <returns></returns>
        public DataTable GetExpensesDetailInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, Int32 pageSize)
        {
            // GetDataObject fills this through the ref argument, and it is then copied as text
            // into PageCount, so a total of 37 comes back as "37".
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            var objData = iPageDataHandle.GetDataObject("ACC_EXPENSESDETAIL", ref inoutcount, PageIndex,
               strWhereCondition, SortField, SortDirectory, "费用信息明细", pageSize);
            PageCount = inoutcount.ToString();
            return objData;
        }

        /// <summary>
        /// 添加费用信息明细
        /// </summary>
        /// <param name="obj">传入实体对象</param>
        /// <returns></returns>
        public string AddExpensesDetailInfo(Entity.ACC_EXPENSESDETAILEntity obj)
        {
            // Values are placed by index starting at 1, and index 0 is never set and stays null.
            // Only the position tells the procedure which argument a value is, so this order has
            // to stay in step with it.
            var objParameters = new object[9];

            objParameters[1] = LoginHelper.RentID.ToInt();
            objParameters[2] = LoginHelper.ChainId.ToInt();
            objParameters[3] = obj.MID;
            objParameters[4] = obj.EXPENSESID;
            objParameters[5] = obj.EXPENSESNAME;
            objParameters[6] = obj.AMT;
            objParameters[7] = obj.REMARKS;
            objParameters[8] = obj.DJQTY;

            // The description passed with the call. With user 5 it reads "   操作时间：<time>操作者ID：5",
            // with no separator after the time.
            var strLogMesg = "   操作时间：";
            strLogMesg = strLogMesg + DateTime.Now;
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId;

            // Whatever ExecuteNonQuery returns is converted with ToString and handed back to the
            // caller unchanged.
            var strMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSESDETAIL_Insert", "添加附加项目信息" + strLogMesg, "rmessage", objParameters).ToString();
            return strMessage;
        }

        /// <summary>
        /// 编辑费用信息明细
        /// </summary>
        /// <param name="obj">传入实体对象</param>
        /// <returns></returns>
        public string EditExpensesDetailInfo(Entity.ACC_EXPENSESDETAILEntity obj)
        {
            var objParameters = new object[10];

            objParameters[1] = LoginHelper.RentID.ToInt();
            objParameters[2] = LoginHelper.ChainId.ToInt();
            objParameters[3] = obj.EXPENSESID;
            objParameters[4] = obj.EXPENSESNAME;
            objParameters[5] = obj.AMT;
            objParameters[6] = obj.REMARKS;
            // ID, which picks the row to change, sits at index 7. MID moves from index 3 in the
            // insert to index 8 here, so the two methods cannot share one array layout.
            objParameters[7] = obj.ID;
            objParameters[8] = obj.MID;           
            objParameters[9] = obj.DJQTY;            

            var strLogMesg = "   操作时间：";
            strLogMesg = strLogMesg + DateTime.Now;
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId;
            var strMessage = _oracleDataAccess.ExecuteNonQuery("Up_ACCEXPENSESDETAIL_Edit",
            "编辑报销费用明细信息'" + obj.ID + "'的信息" + strLogMesg, "rmessage", objParameters);
            return strMessage.ToString();
        }

        /// <summary>
        /// 删除费用信息明细
        /// </summary>
        /// <param name="ID">主键</param>
        /// <returns></returns>
        public string DeleteExpensesDetailInfo(int ID)
        {
            var objParameters = new object[2];

            // Only the key is passed; no RentID or ChainId from LoginHelper goes with the delete.
            objParameters[1] = ID;
            var strLogMesg = "   操作时间：";
            strLogMesg = strLogMesg + DateTime.Now;
            strLogMesg = strLogMesg + "操作者ID：" + LoginHelper.UserId;

            string strMessage = _oracleDataAccess.ExecuteNonQuery(
            "Up_ACCEXPENSESDETAIL_Delete", "删除费用信息明细ID为'" + ID + "'的信息" + strLogMesg, "rmessage", objParameters).ToString();

            return strMessage;
        }

        /// <summary>
        /// 通过ID获打印验证
        /// </summary>
        /// <param name="strID">ID</param>
        /// <param name="intFlag">1得到ID数据,2通过单号得到数据3通过单号得到修改打印次数信息，4加载打印单据数据</param>
        /// <returns></returns>
        public DataTable GetExpensesDetailInFoByID(string strID, int intFlag)
        {
            var objParameters = new object[3];
            objParameters[1] = intFlag;
            objParameters[2] = strID;
            // Only the first table of the returned DataSet is used, so the procedure has to yield
            // at least one result set.
            return _oracleDataAccess.ExecuteDataSet("Up_ACCEXPENSESDETAIL_GETINFO", objParameters).Tables[0];
        }
    }
}
