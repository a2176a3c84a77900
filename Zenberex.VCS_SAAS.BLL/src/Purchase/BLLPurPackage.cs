/*
 * Reads and writes kit assembly records for purchasing. Two paged reads go through
 * DataHandleHelper against the v_getpurpackageinfo and v_getPurPackAdvance views. The other
 * methods fill an object array from index 1, call one stored procedure each on the shared
 * _oracleDataAccess, and return its rMessage output as text. AddPurPackageInfo can join a
 * transaction passed in by the caller, which stays responsible for that transaction.
 */
using System;
using System.Data;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLPurPackage
    {
        /// <summary>
        /// readonly, so every method on one instance uses the same data-access object.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 取得套件组装信息
        /// </summary>
        public DataTable GetPurPackageInFo(ref String pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int totalCount = 0;
            IPageDataHandle myHandle = new DataHandleHelper();
            // The caller sets the page length; totalCount is returned by reference and copied into
            // pageCount as text, e.g. 120 becomes "120".
            DataTable myDT = myHandle.GetDataObject("v_getpurpackageinfo", ref totalCount, pageIndex, strWhereCondition,
                                                 sortField, sortDirectory, "查询回访项目设置信息", pageSize);
            pageCount = totalCount.ToString();

            return myDT;
        }

        /// <summary>
        /// 取得预付款报价订单
        /// </summary>
        public DataTable GetPurPackAdvanceInFo(ref String pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int totalCount = 0;
             IPageDataHandle myHandle = new DataHandleHelper();
            // Same paging path as GetPurPackageInFo, only against the advance-order view.
            DataTable myDT = myHandle.GetDataObject("v_getPurPackAdvance", ref totalCount, pageIndex, strWhereCondition,
                                                 sortField, sortDirectory, "报价订单看套件组装进度", pageSize);
            pageCount = totalCount.ToString();

            return myDT;
        }

        /// <summary>
        /// 取得套件信息
        /// </summary>
        public DataTable GetPurPackageInFo(int intId, string strOperateLog, int intFlag)
        {
            // Id at 1, tenant and chain at 2 and 3, and intFlag at 4, passed through without being
            // interpreted.
            object[]objparam = new object[5];
            objparam[1] = intId;
            objparam[2] = _c.ToInt(LoginHelper.RentID);
            objparam[3] = _c.ToInt(LoginHelper.ChainId);
            objparam[4] = intFlag;
            // Only the first result table is returned; an empty DataSet makes the Tables[0] lookup
            // throw.
            return _oracleDataAccess.ExecuteDataSet("up_PurPackage_GetInFo", strOperateLog, objparam).Tables[0];
        }

        /// <summary>
        ///   添加或生成套件组装信息
        /// </summary>
        public string AddPurPackageInfo(PUR_PACKAGEEntity objEntity, System.Data.Common.DbTransaction dbTransaction,int mid)
        {
            object[] objparam = new object[15];
            objparam[1] = _c.ToInt(LoginHelper.RentID);
            objparam[2] = _c.ToInt(LoginHelper.ChainId); ;
            objparam[3] = objEntity.EMPID;
            objparam[4] = objEntity.EMPNAME;
            objparam[5] = objEntity.REMARK;
            // Both the operator's ID and, through a new BLLUser, the operator's name are sent.
            objparam[6] = LoginHelper.UserId;
            objparam[7] = new BLL.Common.BLLUser().GetUserName();
            objparam[8] = objEntity.QTY;
            objparam[9] = objEntity.PRODUCTID;
            objparam[10] = objEntity.WHID;
            objparam[11] = objEntity.STKID;
            objparam[12] = objEntity.FQTY;
            objparam[13] = objEntity.MODULEID;
            // mid comes in as a separate argument rather than from objEntity and goes last, at 14.
            objparam[14] = mid;
            string rMessage;
            // With a transaction, the call joins it, passing 0 as the first argument and no log
            // text. Without one, it runs on its own with an empty log description, so neither path
            // writes the time and operator text the other methods build.
            if (dbTransaction!=null)
            {
                rMessage = _oracleDataAccess.ExecuteNonQuery(0, dbTransaction, "up_PurPackage_Insert", "rMessage", objparam).ToString(); 
            }
            else
            {
                rMessage = _oracleDataAccess.ExecuteNonQuery("up_PurPackage_Insert", "", "rMessage", objparam).ToString(); 
            }
            return rMessage;
        }

        /// <summary>
        ///   修改套件组装信息
        /// </summary>
        public string EditPurPackageInfo(PUR_PACKAGEEntity objEntity)
        {
            object[] objparam = new object[12];
            // Unlike the insert, no tenant, chain, product or mid is sent; the only key is ID, at
            // index 11.
            objparam[1] = objEntity.EMPID;
            objparam[2] = objEntity.EMPNAME;
            objparam[3] = objEntity.REMARK;
            objparam[4] = LoginHelper.UserId;
            objparam[5] = new BLL.Common.BLLUser().GetUserName();
            objparam[6] = objEntity.QTY;
            objparam[7] = objEntity.WHID;
            objparam[8] = objEntity.STKID;
            objparam[9] = objEntity.FQTY;
            objparam[10] = objEntity.MODULEID;
            objparam[11] = objEntity.ID;
            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_PurPackage_Edit", "编辑套件组装信息ID为'" + objEntity.ID + "'的信息" + logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }

        /// <summary>
        ///  是否存在组装套件
        /// </summary>
        public string GetPurPackNumber( int prodid, int whid, int purPackNmuber)
        {
            object[] objparam = new object[6];
            objparam[1] = LoginHelper.RentID;
            objparam[2] = LoginHelper.ChainId;
            objparam[3] = prodid;
            // purPackNmuber is placed before whid although the parameter list has them the other
            // way round; the array order is what reaches the procedure.
            objparam[4] = purPackNmuber;
            objparam[5] = whid;

            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            // The log description is only the time and operator text, with no operation label in
            // front.
            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_isPurPackNumber_Edit", logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }

        /// <summary>
        /// 删除套件组装信息
        /// </summary>
        public string DeletePurPackageInfo(int intId)
        {
            object[] objparam = new object[4];
            // Tenant and chain go first, then the id at 3.
            objparam[1] = _c.ToInt(LoginHelper.RentID);
            objparam[2] = _c.ToInt(LoginHelper.ChainId);
            objparam[3] = intId;
            string logRemark = "   操作时间：";
            logRemark = logRemark + System.DateTime.Now;
            logRemark = logRemark + "操作者ID：" + LoginHelper.UserId;
            string rMessage = _oracleDataAccess.ExecuteNonQuery("up_PurPackage_Delete", "编辑套件组装信息ID为'" + intId + "'的信息" + logRemark, "rMessage", objparam).ToString();
            return rMessage;
        }
    }
}
