/*
 * Registers vehicle departures: pages them through a view, reads one through a stored procedure,
 * and adds, edits and deletes them through procedures on a per-instance OracleDataAccess. The
 * session RentID, ChainId and UserId are converted with ToInt before being sent. Each write
 * attaches an audit text of the current time and user id and returns the procedure's result as a
 * string. Add and edit send the same field sequence, so a field added to one array needs the same
 * place in the other.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 发车登记model
    /// </summary>
    public class BLLShip
    {

        #region 成员变量

        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 构造函数

        #endregion

        #region 方法

        #region 分页查询发车登记
        /// <summary>
        /// The caller's sort and page size are passed through, and PageCount receives the helper's
        /// total record count as text.
        /// </summary>
        public DataTable GetShipInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int RecordCount = 0;
            IPageDataHandle pagehandle = new DataHandleHelper();

            DataTable _dt = new DataTable();
            _dt = pagehandle.GetDataObject("v_getshipinfo", ref RecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询发车登记信息", pageSize);
            PageCount = RecordCount.ToString();
            return _dt;
        }
        #endregion

        #region 查询发车登记
        /// <summary>
        /// 查询发车登记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetShipInfo(int id, string strOperateLog, int flag)
        {
            // GetShipInfo differs from GetShipInFo only in letter case, which C# treats as
            // distinct names. This one reads a single record by id in the session scope, with the
            // flag and log text supplied by the caller. Tables[0] assumes a result set.
            Object[] objs = new Object[]{
	          null ,
              id,
              LoginHelper.RentID.ToInt(),
              LoginHelper.ChainId.ToInt(),
              flag
	        };
            return oracleDataAccess.ExecuteDataSet("up_Ship_GetInFo", strOperateLog, objs).Tables[0];
        }
        #endregion

        #region 添加发车登记
        public string AddShipInfo(BAS_SHIPEntity objEntity)
        {
            // No amount is derived here: PRICE, TOTALAMT and the kilometre and oil totals are
            // passed as the entity holds them. The session ids sit between TOTALOIL and BEGINKM.
            Object[] objs = new Object[]{
	          null ,
	          objEntity.DRIVERID ,
	          objEntity.DRIVERNAME ,
	          objEntity.TOTALKM ,
	          objEntity.TOTALTON ,
	          objEntity.TOTALPIECE ,
	          objEntity.PRICE ,
	          objEntity.BEGINAREA ,
	          objEntity.ENDAREA ,
	          objEntity.TOTALAMT ,
	          objEntity.TYPEID ,
	          objEntity.CONSIGNNAME ,
	          objEntity.CONSIGNTELEPHONE ,
	          objEntity.CONSIGNMOBILE ,
	          objEntity.CONSIGNLINKNAME ,
	          objEntity.TOTALOIL ,    
              LoginHelper.RentID.ToInt(),
              LoginHelper.ChainId.ToInt(),
              LoginHelper.UserId.ToInt(),
              objEntity.BEGINKM,
              objEntity.ENDKM,
              objEntity.REMARK,
              objEntity.CARID,
              objEntity.CARNUMBER
	        };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            string reslut = oracleDataAccess.ExecuteNonQuery("up_Ship_Insert", "添加发车登记信息" + strLog, objs).ToString();
            return reslut;
        }
        #endregion

        #region 修改发车登记
        /// <summary>
        /// 修改发车登记
        /// </summary>
        /// <returns>执行结果</returns>
        public string EditShipInfo(BAS_SHIPEntity objEntity)
        {
            // Same order as AddShipInfo, with objEntity.ID appended last.
            Object[] objs = new Object[]{
	          null ,
              objEntity.DRIVERID ,
              objEntity.DRIVERNAME ,
              objEntity.TOTALKM ,
              objEntity.TOTALTON ,
              objEntity.TOTALPIECE ,
              objEntity.PRICE ,
              objEntity.BEGINAREA ,
              objEntity.ENDAREA ,
              objEntity.TOTALAMT ,
              objEntity.TYPEID ,
              objEntity.CONSIGNNAME ,
              objEntity.CONSIGNTELEPHONE ,
              objEntity.CONSIGNMOBILE ,
              objEntity.CONSIGNLINKNAME ,
              objEntity.TOTALOIL ,       
              LoginHelper.RentID.ToInt(),
              LoginHelper.ChainId.ToInt(),
              LoginHelper.UserId.ToInt(),
              objEntity.BEGINKM,
              objEntity.ENDKM,
              objEntity.REMARK,
              objEntity.CARID,
              objEntity.CARNUMBER,
              objEntity.ID
	        };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;
            // The log embeds the edited id in quotes: ID 12 gives "修改发车登记ID为'12'的信息" plus the time
            // and user suffix.
            string reslut = oracleDataAccess.ExecuteNonQuery("up_Ship_Edit", "修改发车登记ID为'" + objEntity.ID + "'的信息" + strLog, objs).ToString();
            return reslut;
        }
        #endregion

        #region 删除发车登记
        /// <summary>
        /// 删除发车登记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteShipInfo(int id)
        {
            // Only the id is sent; the delete carries no session scope.
            Object[] objs = new Object[]{
	          null ,
			  id	        
	        };
            string strLog = "   操作时间：" + DateTime.Now;
            strLog += "操作者ID：" + LoginHelper.UserId;

            string reslut = oracleDataAccess.ExecuteNonQuery("up_Ship_Delete", "删除发车登记ID为'" + id + "'的信息" + strLog, objs).ToString();
            return reslut;
        }
        #endregion
        #endregion
    }
}
