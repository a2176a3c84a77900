/*
 * Business-layer access to transport orders. Two paged queries read the v_gettransportinfo view
 * through DataHandleHelper. A read-by-ID, an insert, an edit and a delete each fill a positional
 * object array and call one Oracle stored procedure through the shared oracleDataAccess field.
 * Rent, chain and user identifiers come from LoginHelper, not from the caller, so writes use
 * whatever LoginHelper reports at call time. Each write returns the ExecuteNonQuery result
 * converted to a string.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLTransport
    {
        /// <summary>
        /// 数据访问层对象
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 接口使用

        /// <summary>
        /// 查询运输单信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页面</param>
        /// <param name="strWhereCondition">生成的where条件</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortDirectory">排序方向</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetTransportInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int totalRecordCount = 0;
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataTable dt = new DataTable();
            // PageCount receives the total record count, not a page count: GetDataObject fills
            // totalRecordCount by ref, and it is then turned into text, e.g. 57 matching rows
            // gives "57". This overload passes no page size.
            dt = pageDataHandle.GetDataObject("v_gettransportinfo", ref totalRecordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "查询运输单信息");
            PageCount = totalRecordCount.ToString();
            return dt;
        }

        /// <summary>
        /// 查询运输单信息
        /// </summary>
        public DataSet GetTransportInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            IPageDataHandle pageDataHandle = new DataHandleHelper();
            DataSet ds = new DataSet();
            // Unlike the DataTable overload, the caller supplies the page size and the aggregate
            // and group-by text. The record count comes back as an int through intRecordCount, and
            // the whole DataSet is returned.
            ds = pageDataHandle.GetDataObject(ref intRecordCount, "v_gettransportinfo", intPageIndex, pageSize, strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }


        /// <summary>
        /// 根据ID获取运输单信息
        /// </summary>
        /// <param name="id">运输单ID</param>
        /// <returns>返回一个DataTable</returns> 
        public DataTable GetTransportInFo(string id, int flag)
        {
            // Slot 0 is never assigned and stays null. Values are positional from slot 1, so their
            // order must match the procedure's parameters. The string id is passed through
            // _c.ToInt before it is sent.
            object[] oParams = new object[3];
            oParams[1] = _c.ToInt( id );
            oParams[2] = flag;
            // Only the first table of the returned DataSet is used.
            return oracleDataAccess.ExecuteDataSet("Up_Transport_GETINFO", "通过ID号获得运输单信息", oParams).Tables[0];
        }

        /// <summary>
        /// 添加运输单信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回添加结果标识</returns>
        public string AddTransportInFo(BAS_TRANSPORTEntity objEntity)
        {
            // There are twenty-two slots, with slot 0 left null. Entity fields fill slots 1–14 and
            // 18–21, while slots 15–17 take rent, chain and user IDs from LoginHelper, so the
            // entity cannot set them.
            object[] oParams = new object[22];
            oParams[1] = objEntity.CARID;
            oParams[2] = objEntity.CARNUMBER;
            oParams[3] = objEntity.DRIVERID;
            oParams[4] = objEntity.DRIVERNAME;
            oParams[5] = objEntity.CUSTOMERID;
            oParams[6] = objEntity.LADINGBILLDOCNO;
            oParams[7] = objEntity.RECEIPTDOCNO;
            oParams[8] = objEntity.BEGINAREA;
            oParams[9] = objEntity.ENDAREA;
            oParams[10] = objEntity.VENDORID;
            oParams[11] = objEntity.TOTALTON;
            oParams[12] = objEntity.TOTALAMT;
            oParams[13] = objEntity.CARRIAGEAMT;
            oParams[14] = objEntity.TOTALFLITCH;
            oParams[15] = LoginHelper.RentID;
            oParams[16] = LoginHelper.ChainId;
            oParams[17] = LoginHelper.UserId;
            oParams[18] = objEntity.BEGINKM;
            oParams[19] = objEntity.ENDKM;
            oParams[20] = objEntity.TYPEID;
            oParams[21] = objEntity.REMARK;
            // The returned object is converted with ToString, so a null result would raise a
            // NullReferenceException here.
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Transport_Insert", "添加运输单主表信息", "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 修改运输单信息
        /// </summary>
        /// <param name="objEntity">实体</param>
        /// <returns>返回修改结果标识</returns>
        public string EditTransportInFo(BAS_TRANSPORTEntity objEntity)
        {
            // The layout matches AddTransportInFo through slot 20. The record ID then goes in slot
            // 21 and REMARK moves to slot 22, so insert and edit do not share one parameter order.
            object[] oParams = new object[23];
            oParams[1] = objEntity.CARID;
            oParams[2] = objEntity.CARNUMBER;
            oParams[3] = objEntity.DRIVERID;
            oParams[4] = objEntity.DRIVERNAME;
            oParams[5] = objEntity.CUSTOMERID;
            oParams[6] = objEntity.LADINGBILLDOCNO;
            oParams[7] = objEntity.RECEIPTDOCNO;
            oParams[8] = objEntity.BEGINAREA;
            oParams[9] = objEntity.ENDAREA;
            oParams[10] = objEntity.VENDORID;
            oParams[11] = objEntity.TOTALTON;
            oParams[12] = objEntity.TOTALAMT;
            oParams[13] = objEntity.CARRIAGEAMT;
            oParams[14] = objEntity.TOTALFLITCH;
            oParams[15] = LoginHelper.RentID;
            oParams[16] = LoginHelper.ChainId;
            oParams[17] = LoginHelper.UserId;
            oParams[18] = objEntity.BEGINKM;
            oParams[19] = objEntity.ENDKM;
            oParams[20] = objEntity.TYPEID;
            oParams[21] = objEntity.ID;
            oParams[22] = objEntity.REMARK;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Transport_Edit", "修改运输单主表信息", "rMessage", oParams);
            return strResult.ToString();
        }

        /// <summary>
        /// 删除运输单信息
        /// </summary>
        /// <param name="id">运输单ID</param>
        /// <returns>返回删除结果标识</returns>
        public string DeleteTransportInFo(string id)
        {
            // Only the id and LoginHelper's rent and chain IDs are sent, which ties the delete to
            // the current LoginHelper context. The id string is passed as it is, not through
            // _c.ToInt as in the read-by-ID method.
            object[] oParams = new object[4];
            oParams[1] = id;
            oParams[2] = LoginHelper.RentID;
            oParams[3] = LoginHelper.ChainId;
            object strResult = oracleDataAccess.ExecuteNonQuery("up_Transport_Delete", "删除运输单主表信息", "rMessage", oParams);
            return strResult.ToString();
        }

        #endregion 接口使用
    }
}
