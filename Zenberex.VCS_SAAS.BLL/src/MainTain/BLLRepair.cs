/*
 * Business operations for repair orders. Each one is done by a single Oracle stored procedure or
 * by a paged read of the v_getRepairinfo view. Every write method packs its arguments into a
 * positional object array, with slot 0 unset and slots 1 onward in the procedure's order, then
 * returns the call result as a string for the caller to interpret. Tenant, chain and user IDs are
 * read from LoginHelper at call time, not from the entity. Quote, completion, settlement, cashier,
 * cashier check, factory entry and package each go through their own procedure, and this class
 * enforces no order among them.
 */
using System;
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL.OADAL;
using XFrame.DataAccess.SQLHelper;
using Zenberex.VCS_SAAS.DAL;
using System.Data.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修
    /// </summary>
    public class BLLRepair
    {
        /// <summary>
        /// One data-access object per instance, shared by every procedure call in the class; the
        /// paged reads create their own DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 添加维修单
        /// </summary>
        /// <param name="obj">实体类</param>
        /// <returns></returns>
        public string AddRepairInFo(SER_REPAIREntity obj)
        {
            // There are 26 slots: index 0 stays unset and 1 to 25 are positional arguments.
            // Inserting or moving a field shifts every later slot, and the layout must match the
            // parameter order of up_Repair_Insert.
            object[] objs = new object[26];
            // RentID and ChainId come from LoginHelper, not from obj, so any tenant or chain value
            // on the entity plays no part here.
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = obj.DATES;
            objs[4] = obj.ENTRYDATE;
            objs[5] = obj.ENTRYMILE;
            objs[6] = obj.OILMETER;
            objs[7] = obj.TYPEID;
            objs[8] = obj.SORT;
            objs[9] = obj.COMPLETEDATE;
            objs[10] = obj.RECEIVER;
            objs[11] = obj.SAFECOMPANYID;
            objs[12] = obj.SAFECOMPANYNAME;
            objs[13] = obj.SOURCECOMPANYID;
            objs[14] = obj.SOURCECOMPANYNAME;
            objs[15] = obj.STATE;
            // Slots 16 and 17 take the current server time and the logged-in user ID rather than
            // values from obj.
            objs[16] = System.DateTime.Now;
            objs[17] = _c.ToInt(LoginHelper.UserId);
            objs[18] = obj.SERVERID;
            objs[19] = obj.SERVERCODE;
            objs[20] = obj.CARTYPEID;
            objs[21] = obj.CARTYPENAME;
            objs[22] = obj.OILMETERNAME;
            objs[23] = obj.TYPENAME;
            objs[24] = obj.SORTNAME;
            objs[25] = obj.REMARK;
            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            // The description text, built from the current time and user ID, goes as the second
            // argument with "rMessage" as the third. Whatever the call returns is converted with
            // ToString and handed back unchanged.
            string result = this.oracleDataAccess.ExecuteNonQuery("up_Repair_Insert", "添加维修维修单" + strRemark, "rMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 获取维修单信息
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="PageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="SortField"></param>
        /// <param name="SortDirectory"></param>
        /// <returns></returns>
        public DataTable GetRepairInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int intPageSize)
        {
            // GetDataObject fills RecordsCount through ref, and it is copied into PageCount as
            // text, so 137 matching rows give PageCount "137".
            int RecordsCount = 0;
            IPageDataHandle ds = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Rows are requested ordered by id descending, with intPageSize rows for PageIndex;
            // strWhereCondition is passed through as given.
            dt = ds.GetDataObject("v_getRepairinfo", ref RecordsCount, PageIndex, strWhereCondition, "id", "desc", "", intPageSize);
            PageCount = RecordsCount.ToString();
            return dt;
        }
        /// <summary>
        /// 获取维修单信息 
        /// </summary>
        /// <param name="intRecordCount"></param>
        /// <param name="intPageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="strSortExpression"></param>
        /// <param name="strSortDirection"></param>
        /// <param name="strAggregate"></param>
        /// <param name="strGroupBy"></param>
        /// <returns></returns>
        public DataSet GetRepairInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // This overload passes every paging, sorting, aggregate and group-by argument through
            // unchanged. GetDataObject fills intRecordCount directly, and the result is a DataSet
            // rather than a single table.
            IPageDataHandle ds = new DataHandleHelper();
            DataSet dt = new DataSet();
            dt = ds.GetDataObject(ref intRecordCount, "v_getRepairinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return dt;
        }
        /// <summary>
        /// 编辑维修单信息
        /// </summary>
        /// <param name="obj">实体类</param>
        /// <returns></returns>
        public string EditRepairInFo(SER_REPAIREntity obj)
        {
            // The 25 slots follow up_Repair_Edit, not the insert layout. DATES and STATE are
            // absent, the timestamp and user move to slots 14 and 15, and obj.ID sits at slot 18
            // between SERVERCODE and CARTYPEID.
            object[] objs = new object[25];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = obj.ENTRYDATE;
            objs[4] = obj.ENTRYMILE;
            objs[5] = obj.OILMETER;
            objs[6] = obj.TYPEID;
            objs[7] = obj.SORT;
            objs[8] = obj.COMPLETEDATE;
            objs[9] = obj.RECEIVER;
            objs[10] = obj.SAFECOMPANYID;
            objs[11] = obj.SAFECOMPANYNAME;
            objs[12] = obj.SOURCECOMPANYID;
            objs[13] = obj.SOURCECOMPANYNAME;
            objs[14] = System.DateTime.Now;
            objs[15] = _c.ToInt(LoginHelper.UserId);
            objs[16] = obj.SERVERID;
            objs[17] = obj.SERVERCODE;
            objs[18] = obj.ID;
            objs[19] = obj.CARTYPEID;
            objs[20] = obj.CARTYPENAME;
            objs[21] = obj.OILMETERNAME;
            objs[22] = obj.TYPENAME;
            objs[23] = obj.SORTNAME;
            objs[24] = obj.REMARK;
            //日志
            string strRemark = "   操作时间：";
            strRemark += System.DateTime.Now;
            strRemark += "操作者ID：" + LoginHelper.UserId;
            // Unlike the insert, the description also carries the document number obj.DOCNO.
            strRemark += "维修单号为：" + obj.DOCNO;
            string result = this.oracleDataAccess.ExecuteNonQuery("up_Repair_Edit", "修改维修维修单" + strRemark, "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 获取维修单信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public DataTable GetRepairInFoByID(string strID, int intFlag)
        {
            // strID and intFlag go in slots 1 and 2 as given, and only the first table of the
            // returned DataSet is handed back.
            object[] objs = new object[3];
            objs[1] = strID;
            objs[2] = intFlag;
            DataSet ds = this.oracleDataAccess.ExecuteDataSet("Up_Repair_GETINFO",objs);
            return ds.Tables[0];
        }
        /// <summary>
        /// 删除维修单信息
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public string DeleteRepairInFoByID(string strID)
        {
            object[] objs = new object[2];
            objs[1] = strID;
            // The leading 1 selects a different ExecuteNonQuery overload from the insert and edit
            // calls, and no description text is passed.
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Delete", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单操作操作
        /// </summary>
        /// <param name="strID">主键ID</param>
        /// <param name="intState">0 删除 1 报价 2 完工 3 结算 4 收银 5 审核 9 入厂 </param>
        /// <returns></returns>
        public string QuoteRepairInFo(string strID, int intState)
        {
            // One procedure serves every state code, so which action happens depends entirely on
            // the intState value in slot 2.
            object[] objs = new object[3];
            objs[1] = strID;
            objs[2] = intState;
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Quote", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单完工
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="intFactoryMile"></param>
        /// <param name="intALLCHECKER"></param>
        /// <param name="StrALLCHECKName"></param>
        /// <param name="intChecker"></param>
        /// <param name="strCheckName"></param>
        /// <param name="intFlag"></param>
        /// <returns></returns>
        public string CompletionRepairInFo(String strID,Int32 intFactoryMile,int intALLCHECKER,string StrALLCHECKName,int intChecker,
            string strCheckName,int intFlag)
        {
            // The seven arguments fill slots 1 to 7 in declaration order, so the parameter order
            // here must stay in step with up_Repair_Completion.
            object[] objs = new object[8];
            objs[1] = strID;
            objs[2] = intFactoryMile;
            objs[3] = intALLCHECKER;
            objs[4] = StrALLCHECKName;
            objs[5] = intChecker;
            objs[6] = strCheckName;
            objs[7] = intFlag;
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Completion", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单结算操作
        /// </summary>
        /// <param name="strID">主键</param>
        /// <param name="strNum">数组 1折扣率2材料工时成本3材料工时费用4折扣金额5折扣说明6结算时间7结算人8员工id</param>
        /// <returns></returns>
        public string SettlementRepairInFo(string strID, string[] strNum)
        {
            // strNum must hold at least 13 entries (indexes 0 to 12), or the array access throws.
            // A numeric entry that is exactly "" is replaced by "0" before _c.ToDecimal; for
            // example strNum[3] = "" goes in as "0" at slot 5. Entries 4, 6 and 7 are passed as
            // raw strings.
            object[] objs = new object[16];
            objs[1] = strID;
            objs[2] = _c.ToDecimal(strNum[0] == "" ? "0" : strNum[0]);
            objs[3] = _c.ToDecimal(strNum[1] == "" ? "0" : strNum[1]);
            objs[4] = _c.ToDecimal(strNum[2] == "" ? "0" : strNum[2]);
            objs[5] = _c.ToDecimal(strNum[3] == "" ? "0" : strNum[3]);
            objs[6] = strNum[4];
            objs[7] = _c.ToDecimal(strNum[5] == "" ? "0" : strNum[5]);
            objs[8] = strNum[6];
            // The user ID takes slot 9. Before it, each entry sits at its index plus 2 (strNum[6]
            // in slot 8); after it, at its index plus 3 (strNum[7] in slot 10, strNum[12] in slot
            // 15).
            objs[9] = _c.ToDecimal(LoginHelper.UserId);
            objs[10] = strNum[7];
            objs[11] = _c.ToDecimal(strNum[8] == "" ? "0" : strNum[8]);
            objs[12] = _c.ToDecimal(strNum[9] == "" ? "0" : strNum[9]);
            objs[13] = _c.ToDecimal(strNum[10] == "" ? "0" : strNum[10]);
            objs[14] = _c.ToDecimal(strNum[11] == "" ? "0" : strNum[11]);
            objs[15] = _c.ToDecimal(strNum[12] == "" ? "0" : strNum[12]);
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Settlement", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单收银操作
        /// </summary>
        /// <param name="strID">主键</param>
        /// <param name="strNum">数组 1材料工时实收2材料工时优惠3材料工时欠收4项目名称</param>
        /// <returns></returns>
        public string CashierRepairInFo(string strID, string[] strNum)
        {
            // strNum needs at least four entries. The first three are amounts with "" turned into
            // "0", and strNum[3] goes as text to slot 6, after the user ID in slot 5.
            object[] objs = new object[7];
            objs[1] = strID;
            objs[2] = _c.ToDecimal(strNum[0] == "" ? "0" : strNum[0]);
            objs[3] = _c.ToDecimal(strNum[1] == "" ? "0" : strNum[1]);
            objs[4] = _c.ToDecimal(strNum[2] == "" ? "0" : strNum[2]);
            objs[5] = _c.ToDecimal(LoginHelper.UserId);
            objs[6] = strNum[3];
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Cashier", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单收银审核操作
        /// </summary>
        /// <param name="strID">主键</param>
        /// <param name="strNum">数组 1材料工时实收2材料工时优惠3材料工时欠收4项目名称</param>
        /// <returns></returns>
        public string CashierCheckRepairInFo(string strID, string[] strNum,string StrDecno)
        {
            // The call goes to App_Check_Repair with output name "aMessage" rather than an
            // up_Repair_ procedure. Slots 3 and 4 are fixed at "WX" and 4, and tenant, chain and
            // user come from LoginHelper.
            object[] objs = new object[12];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] ="WX";
            objs[4] = 4;
            objs[5] = _c.ToDecimal(LoginHelper.UserId);
            objs[6] = StrDecno;
            // strNum is read in reverse: strNum[3] as text in slot 8, then strNum[2], [1] and [0]
            // into slots 9, 10 and 11. CashierRepairInFo uses the opposite order, putting
            // strNum[0] in slot 2.
            objs[7] = strID;
            objs[8] = strNum[3];
            objs[9] = _c.ToDecimal(strNum[2] == "" ? "0" : strNum[2]);
            objs[10] = _c.ToDecimal(strNum[1] == "" ? "0" : strNum[1]);
            objs[11] = _c.ToDecimal(strNum[0] == "" ? "0" : strNum[0]);
            objs[5] = _c.ToDecimal(LoginHelper.UserId);
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "App_Check_Repair", "aMessage", objs).ToString();
            return result;
        }
        /// <summary>
        /// 维修单入厂审核操作
        /// </summary>
        /// <param name="strID">主键</param>
        /// <param name="strNum">数组 1入场里程2车辆在场时间3录入人4录入人姓名</param>
        /// <returns></returns>
        public string FactoryRepairInFo(string strID, string[] strNum)
        {
            object[] objs = new object[7];
            // Unlike the other ID-based methods, strID is converted with _c.ToInt before sending.
            // strNum needs four entries: the first two become ints after "" is turned into "0",
            // and the last two go as text.
            objs[1] = _c.ToInt(strID);
            objs[2] = _c.ToInt(strNum[0] == "" ? "0" : strNum[0]);
            objs[3] = _c.ToInt(strNum[1] == "" ? "0" : strNum[1]);
            objs[4] = _c.ToInt(LoginHelper.UserId);
            objs[5] = strNum[2];
            objs[6] = strNum[3];
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Factory", "rMessage", objs).ToString();
            return result;
        }

        /// <summary>
        /// 维修单套餐明细录入操作
        /// </summary>
        /// <param name="intPackageID">主键</param>
        /// <param name="intMid">维修表id</param>
        /// <returns></returns>
        public string PackageRepairInFo(int intPackageID,int intMid)
        {
            // Tenant and chain come from LoginHelper, followed by the package ID in slot 3 and the
            // repair order ID intMid in slot 4.
            object[] objs = new object[5];
            objs[1] = _c.ToInt(LoginHelper.RentID);
            objs[2] = _c.ToInt(LoginHelper.ChainId);
            objs[3] = intPackageID;
            objs[4] = intMid;
            string result = this.oracleDataAccess.ExecuteNonQuery(1, "up_Repair_Package", "rMessage", objs).ToString();
            return result;
        }
    }
}
