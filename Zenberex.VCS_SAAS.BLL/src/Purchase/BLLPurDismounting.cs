/*
 * Maintains kit disassembly records through stored procedures: paged and single reads, insert,
 * edit, delete, and a unit-price recalculation for detail rows. Each procedure call gets an
 * unnamed object array whose order must match the procedure's arguments. Tenant, chain and user
 * values come from LoginHelper, and write calls return the call result as a string. Insert alone
 * can run inside a caller-supplied DbTransaction, so it can be committed or rolled back together
 * with the caller's other statements.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using System.Data.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// 套件拆装BLL
    /// </summary>
    public class BLLPurDismounting
    {
        /// <summary>
        /// One instance per BLL object, shared by every method except the paged list.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取套件拆装信息
        /// </summary>
        /// <param name="pageCount">总条数(返回)</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>
        /// <returns>套件拆装表信息</returns>
        public DataTable GetPurDismountingInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory,int pageSize)
        {
            // pageC is filled by reference and returned as a string. A count of 12 becomes "12".
            int pageC = 0;
            IPageDataHandle iPageData = new DataHandleHelper();
            DataTable dt =
                 iPageData.GetDataObject("v_getPurDismountinginfo", ref pageC, pageIndex, strWhereCondition, sortField,
                                         sortDirectory, "查询回访项目设置信息", pageSize);
            pageCount = pageC.ToString();
            return dt;
        }

        /// <summary>
        /// 获取套件拆装信息
        /// </summary>
        /// <param name="intId">id</param>
        /// <param name="strOperateLog">操作日志</param>
        /// <param name="intFlag">判断标记(1:查询一条数据明细2:查询全部套件类型3:查询全部套件拆装)</param>
        /// <returns>套件拆装表信息</returns>
        public DataTable GetPurDismountingInFo(int intId, string strOperateLog, int intFlag)
        {
            // The trailing comma is legal in a C# array initializer, so the array still holds four
            // values: id, tenant, chain, flag.
            object[] objParms ={
                                   intId,                                  
                                   _c.ToInt(LoginHelper.RentID),
                                   _c.ToInt(LoginHelper.ChainId),
                                   intFlag, 
                               };
            DataSet ds = _oracleDataAccess.ExecuteDataSet("up_PurDismounting_GetInFo", strOperateLog, objParms);
            return ds.Tables[0];
        }

        /// <summary>
        /// 向套件拆装表插入数据
        /// </summary>
        public string AddPurDismountingInfo(PUR_PACKAGEEntity objEntity,DbTransaction dbTransaction)
        {
            // Thirteen values: tenant and chain, three employee and remark fields, UserId as read,
            // the user name from a new BLLUser, then QTY, PRODUCTID, WHID, STKID, MODULEID and
            // AMT.
            object[] objParms ={
                              _c.ToInt(LoginHelper.RentID),
                              _c.ToInt(LoginHelper.ChainId),
                              objEntity.EMPID,
                              objEntity.EMPNAME,
                              objEntity.REMARK,
                              LoginHelper.UserId,
                              new BLLUser().GetUserName(),
                              objEntity.QTY,
                              objEntity.PRODUCTID,
                              objEntity.WHID,
                              objEntity.STKID,
                              objEntity.MODULEID,
                              objEntity.AMT
                          };
            string strResult;
            // With a transaction, the overload taking 0 and the transaction is used and no log
            // text is passed. Without one, the plain overload runs with empty log text.
            if (dbTransaction != null)
            {
                strResult = _oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PurDismounting_Insert", "rMessage", objParms).ToString();
            }
            else
            {
                strResult = _oracleDataAccess.ExecuteNonQuery("up_PurDismounting_Insert", "", "rMessage", objParms).ToString();
            }
           
            return strResult;
        }

        /// <summary>
        /// 更新套件拆装表
        /// </summary>
        /// <param name="objEntity">Entity实例</param>
        public string EditPurDismountingInfo(PUR_PACKAGEEntity objEntity)
        {
            // Nine values with no tenant or chain slot, beginning with EMPID and ending with ID,
            // so this layout differs from the insert.
            object[] objParms ={
                              objEntity.EMPID,
                              objEntity.EMPNAME,
                              objEntity.REMARK,
                              LoginHelper.UserId,
                              new BLLUser().GetUserName(),
                              objEntity.QTY,
                              objEntity.WHID,
                              objEntity.STKID,
                              objEntity.ID
                         };
            // The log suffix uses DateTime.Now in the current culture's default format plus the
            // raw UserId.
            string strLog = "   操作时间：" + DateTime.Now;
            strLog = strLog + "操作者ID：" + LoginHelper.UserId;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_PurDismounting_Edit", "编辑套件拆装信息ID为'" + objEntity.ID + "'的信息" + strLog, "rMessage", objParms).ToString();
            return strResult;
        }

        /// <summary>
        /// 删除套件拆装表数据
        /// </summary>
        public string DeletePurDismountingInfo(int intId)
        {
            // Order is tenant, chain, id.
            object[] objParms ={
                                  _c.ToInt(LoginHelper.RentID),
                                  _c.ToInt(LoginHelper.ChainId),
                                  intId
                         };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog = strLog + "操作者ID：" + LoginHelper.UserId;
            string strResult = _oracleDataAccess.ExecuteNonQuery("up_PurDismounting_Delete", "编辑套件拆装信息ID为'" + intId + "'的信息" + strLog, "rMessage", objParms).ToString();
            return strResult;
        }

        /// <summary>
        /// Runs the detail unit-price procedure for record mid within the current tenant and chain,
        /// with fixed log text, and returns the call result as a string.
        /// </summary>
        public string CalculateDetailPrice(int mid)
        {
            object[] para = {_c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId), mid};
            string r = _oracleDataAccess.ExecuteNonQuery("up_structuredetaild_calcprice", "计算拆装明细入库单价", "rMessage", para).ToString();
            return r;
        }
    }
}
