/*
 * Maintains vehicle plate records and feeds plate lists to Web Forms drop-downs. Reads go through
 * a paged view and the up_CarNo_GetInFo procedure, where an integer flag picks the kind of list
 * returned. The insert, edit and delete procedures return the int from ExecuteNonQuery rather than
 * a message. Each write builds a log string from the current time and LoginHelper.UserId, and
 * ValidateCarNo reports whether a plate code is already taken. The two binders both call
 * GetCarNoInfo with id 0 and read different text columns from the rows.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// Summary description for BLLCarNo
    /// </summary>
    public class BLLCarNo
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// pageCount gets the total record count as text. Filter, sort and pageSize go to
        /// DataHandleHelper unchanged.
        /// </summary>
        public DataTable GetCarNoInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int recordCount = 0;
            IPageDataHandle myPageDataHandle = new DataHandleHelper();
            DataTable dataTable = myPageDataHandle.GetDataObject("v_getcarnoinfo", ref recordCount, pageIndex,
                  strWhereCondition, sortField, sortDirectory, "查询车牌信息", pageSize);
            pageCount = recordCount.ToString();
            return dataTable;
        }

        /// <summary>
        /// The flag is sent beside the id and the session's rent and chain. The drop-down binders
        /// below use id 0 with flag 3 or 2 and read PLATENUMBER or code respectively from the
        /// result.
        /// </summary>
        public DataTable GetCarNoInfo(int id,string strOperateLog,int flag)
        {
            object[] parms ={
                                       null,
                                        id,
                                        LoginHelper.RentID.ToInt(),
                                        LoginHelper.ChainId.ToInt(),
                                       flag
                                       };
            return _oracleDataAccess.ExecuteDataSet("up_CarNo_GetInFo", strOperateLog, parms).Tables[0];
        }

        /// <summary>
        /// The array begins with rent and chain, then the plate fields, the operator id and name,
        /// and the remaining entity fields. It differs from the edit array only in those two
        /// leading values, where the edit sends ID. The return is whatever int the data layer's
        /// ExecuteNonQuery yields, not an rMessage text.
        /// </summary>
        public int AddCarNoInfo(DRP_CARNOEntity objCarNo)
        {
            object[] paras ={
                                       null,
                                        LoginHelper.RentID.ToInt(),
                                        LoginHelper.ChainId.ToInt(),
                                        objCarNo.CODE,
                                        objCarNo.TONNAGE,
                                        objCarNo.REMARKS,
                                        LoginHelper.UserId,
                                        new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName(),
                                        objCarNo.IDCARD,
                                        objCarNo.OILCARD,
                                        objCarNo.TYPEID,
                                        objCarNo.YEARAUDIT,
                                        objCarNo.SERVICEDATE,
                                        objCarNo.REGISTERDATE,
                                        objCarNo.USELESSDATE,
                                        objCarNo.NEXTMILEAGE,
                                        objCarNo.SKILLDATE,
                                        objCarNo.BULLET,
                                        objCarNo.DRIVER,
                                        objCarNo.TELEPHONE,
                                        objCarNo.MOBILE,
                                        objCarNo.ADDRESS,
                                        objCarNo.CAROWNER,
                                        objCarNo.BEGINDATE,
                                        objCarNo.ENDDATE,
                                         objCarNo.DRIVERID
                                   };
            // The log suffix is built by string concatenation, so DateTime.Now is formatted with
            // the current culture, and the operator id follows it directly.
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            int intReturn = _oracleDataAccess.ExecuteNonQuery("up_CarNo_Insert", "添加车牌信息" + strOperateLog, paras);


            return intReturn;
        }


        /// <summary>
        /// Sends ID where the insert sends RentID and ChainId, so the edit procedure finds the row
        /// by ID alone. The log text names the ID being changed.
        /// </summary>
        public int EditCarNoInfo(DRP_CARNOEntity objCarNo)
        {
            object[] paras ={
                                       null,
                                        objCarNo.ID,
                                        objCarNo.CODE,
                                         objCarNo.TONNAGE,
                                        objCarNo.REMARKS,
                                        LoginHelper.UserId,
                                        new Zenberex.VCS_SAAS.BLL.Common.BLLUser().GetUserName(),
                                        objCarNo.IDCARD,
                                        objCarNo.OILCARD,
                                        objCarNo.TYPEID,
                                        objCarNo.YEARAUDIT,
                                        objCarNo.SERVICEDATE,
                                        objCarNo.REGISTERDATE,
                                        objCarNo.USELESSDATE,
                                        objCarNo.NEXTMILEAGE,
                                        objCarNo.SKILLDATE,
                                        objCarNo.BULLET,
                                        objCarNo.DRIVER,
                                        objCarNo.TELEPHONE,
                                        objCarNo.MOBILE,
                                        objCarNo.ADDRESS,
                                        objCarNo.CAROWNER,
                                        objCarNo.BEGINDATE,
                                        objCarNo.ENDDATE,
                                         objCarNo.DRIVERID
                                   };
            string strOperateLog = "";
            strOperateLog += "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            int intReturn = _oracleDataAccess.ExecuteNonQuery("up_CarNo_Edit", "修改车牌ID为'" + objCarNo.ID + "'的信息" + strOperateLog, paras);
            return intReturn;
        }
        /// <summary>
        /// Deletes by id only; the log names that id and the operator.
        /// </summary>
        public int DeleteCarNoInfo(int id)
        {
            object[] paras ={
				null,
				id
									};

            string strOperateLog = "";
            strOperateLog += "   操作时间：" + DateTime.Now;
            strOperateLog += "操作者ID：" + LoginHelper.UserId;
            int intReturn = _oracleDataAccess.ExecuteNonQuery("up_CarNo_Delete", "删除车牌ID为'" + id + "'的信息" + strOperateLog, paras);
            return intReturn;
        }


        /// <summary>
        /// Returns true when the code is free. The procedure gets carNoId, strCode, RentID and
        /// ChainId and must return at least one row with a count column; with no rows, Rows[0]
        /// throws.
        /// </summary>
        public bool ValidateCarNo(int carNoId, string strCode)//验证车牌编码是否已被使用
        {
            object[] paras ={
                                        null,
                                        carNoId,
                                        strCode,
                                        LoginHelper.RentID,
                                        LoginHelper.ChainId
                                    };

            string strOperateLog =
                "   操作时间：" + DateTime.Now + "。" +
                "操作者ID：" + LoginHelper.UserId + "。";

            DataTable objDt ;
            strOperateLog =strOperateLog+  "被验证的车牌号ID：" + carNoId + "。";
                objDt = _oracleDataAccess.ExecuteDataSet("up_CarNo_CodeValidate", strOperateLog, paras).Tables[0];

            // Any count above zero means the code is already in use: a count of 2 returns false,
            // and 0 returns true.
            if (XFrame.Util._c.ToInt(objDt.Rows[0]["count"].ToString()) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 绑定车牌下拉列表
        /// </summary>
        /// <param name="ddl"></param>
        public void BindsDropDownList(ref DropDownList ddl)
        {

            // id 0 and flag 3 select the list, and an empty log string is passed.
            DataTable objDt = GetCarNoInfo(0, "",3);

            ddl.DataSource = objDt;
            ddl.DataTextField = "PLATENUMBER";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // Inserted after DataBind because binding replaces the list's items with the data
            // source. This leaves the blank entry with value "0" at the top as the no-selection
            // choice.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// Same as BindsDropDownList, but uses flag 2 and shows the code column as the display
        /// text.
        /// </summary>
        public void BindsDropDownListWL(ref DropDownList ddl)
        {

            DataTable objDt = GetCarNoInfo(0, "", 2);

            ddl.DataSource = objDt;
            ddl.DataTextField = "code";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
    }
}
