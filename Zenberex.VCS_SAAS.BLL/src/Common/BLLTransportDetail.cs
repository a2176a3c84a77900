/*
 * Handles transport-note detail rows. It offers a paged DataSet query over
 * v_gettransportdetailinfo with optional aggregate and group-by text, and a lookup by id and flag.
 * Insert, edit and delete go through stored procedures. Add and edit share one seven-slot layout;
 * only slot 6 differs, MID on insert and ID on edit. None of these calls sends a rent, chain or
 * user id, and the log texts are fixed strings.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLTransportDetail
    {
        /// <summary>
        /// 获取运输单信息
        /// </summary>
        /// <param name="strWhereCondition">不包含“Where”</param>
        /// <param name="strSortExpression">不包含“Order by”</param>
        /// <param name="strAggregate">不包含“select”只是字段名</param>
        /// <param name="strGroupBy">不包含“group By”只是字段名</param>
        /// <returns></returns>
        public DataSet GetTransportDetailInFo(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // intRecordCount is passed on by ref, so the count the helper sets reaches the caller
            // directly. The where, sort, aggregate and group-by texts come without their SQL
            // keywords, as the parameter docs state.
            IPageDataHandle dao = new DataHandleHelper();
            DataSet ds = new DataSet();
            ds = dao.GetDataObject(ref intRecordCount,"v_gettransportdetailinfo", intPageIndex, pageSize, strWhereCondition,
                                   strSortExpression, strSortDirection, strAggregate, strGroupBy);
            return ds;
        }


        /// <summary>
        /// 获取运输单看打印界面的信息
        /// </summary>
        /// <param name="id">运输信息ID</param>
        /// <returns></returns>
        public DataTable GetTransportDetailInFo(string id, int flag)
        {
            object[] objparams = new object[3];
            // The id text is converted with ConvertHelper.ToInt before the call; flag goes into
            // slot 2 unchanged.
            objparams[1] = ConvertHelper.ToInt(id);
            objparams[2] = flag;
            return oracleDataAccess.ExecuteDataSet("Up_transportDetail_GETINFO", "通过ID号获得运输单明细信息",
                                 objparams).Tables[0];
        }

        public string AddTransportDetailInFo(BAS_TRANSPORTDETAILEntity objEntity)
        {
            // Slots 1 to 5 match the edit exactly; slot 6 takes MID here.
            object[] objparams = new object[7];
            objparams[1] = objEntity.PRODUCTID;
            objparams[2] = objEntity.PRODUCTNAME;
            objparams[3] = objEntity.SPEC;
            objparams[4] = objEntity.WEIGHT;
            objparams[5] = objEntity.REMARK;
            objparams[6] = objEntity.MID;
            string strError =
                oracleDataAccess.ExecuteNonQuery("up_TransportDetail_Insert","添加运输单从表信息",
                                                 "rMessage",
                                                 objparams).ToString();
            return strError;
        }

        public string EditTransportDetailInFo(BAS_TRANSPORTDETAILEntity objEntity)
        {
            object[] objparams = new object[7];
            objparams[1] = objEntity.PRODUCTID;
            objparams[2] = objEntity.PRODUCTNAME;
            objparams[3] = objEntity.SPEC;
            objparams[4] = objEntity.WEIGHT;
            objparams[5] = objEntity.REMARK;
            // ID in slot 6 selects the row that the edit overwrites with slots 1 to 5.
            objparams[6] = objEntity.ID;
            string strError =
                oracleDataAccess.ExecuteNonQuery("up_TransportDetail_Edit", "修改运输单从表信息" ,
                                                 "rMessage",
                                                 objparams).ToString();
            return strError;
        }

        /// <summary>
        /// 根据运输单ID删除信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flag">1为根据主表ID删除，2为根据从表ID删除</param>
        /// <returns></returns>
        public string DeleteTransportDetailInFo(string id, int flag)
        {
            // Per the flag doc, 1 treats id as a master-table id and 2 as a detail-table id; id
            // goes through as a string.
            object[] objparams = new object[3];
            objparams[1] = id;
            objparams[2] = flag;
            string strError = oracleDataAccess.ExecuteNonQuery("up_TransportDetail_Delete", "删除运输单从表信息",
                                               "rMessage", objparams).ToString();
            return strError;
        }


        #region 参数
        /// <summary>
        /// Created by the field initializer for each BLLTransportDetail instance and shared by all
        /// its methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #endregion
    }
}
