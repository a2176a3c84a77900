/*
 * Manages vehicle records: a single read, delete, insert, edit, a paged list, and a check of a car
 * number. The three writes and the check build a text of the current time and user id and append
 * it to the description string passed with each stored-procedure call. The writes return the int
 * from ExecuteNonQuery directly. Insert and edit send the same long field list, insert prefixed
 * with tenant and chain and edit with the row id. The three date fields arrive as caller strings
 * rather than from the entity.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 类名：BLLCars
    /// </summary>
    public class BLLCars
    {

        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();//基于Oracle数据库的泛型访问类

        #region 方法(Method)

        /// <summary>
        /// 获取车辆档案详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetCarInfo(int id, string strOperateLog)
        {
            // The description string comes from the caller here instead of being built locally.
            object[] parameters = { id };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Cars_GetInFo", strOperateLog, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 删除车辆档案信息
        /// </summary>
        /// <param name="id">id标识</param>
        public int DeleteCarInfo(int id)
        {
            object[] parameters = { id };

            // DateTime.Now is turned into text with the current culture, so the date format in
            // this description depends on server settings.
            string str = "   操作时间：" + DateTime.Now + "。";
            str = str + "操作者ID：" + LoginHelper.UserId + "。";
            // The id is embedded in quotes inside the description. For example, id 42 yields '42'
            // in the text, followed by the time and user part.
            int result = _oracleDataAccess.ExecuteNonQuery("up_Cars_Delete", "删除车辆ID为'" + id + "'的信息" + str, parameters);
            return result;
        }
        /// <summary>
        /// 添加车辆信息
        /// </summary>
        /// <param name="objCar"></param>
        /// <returns></returns>
        public int AddCarInfo(BAS_CARSEntity objCar, string customerid, string strManufacturedate, string strForcedate, string strFirstdate)
        {
            // Tenant and chain come first, then the entity fields. The creator id and name come
            // from LoginHelper and a BLLUser lookup. The customerid and the three date strings
            // come from the arguments and sit at fixed slots among the entity fields.
            object[] parameters = { 
                                   _c.ToInt(LoginHelper.RentID), 
                                   _c.ToInt(LoginHelper.ChainId), 
                                   objCar.CARNUMBER,
                                   objCar.FITCARNAME, 
                                   objCar.CARFRAME, 
                                   objCar.CARCOLOR, 
                                   objCar.CAROWNER,
                                   objCar.TELPHONE, 
                                   objCar.MOBLIE, 
                                   objCar.ADDRESS, 
                                   objCar.BRAND,
                                   objCar.POSITION,                            
                                   LoginHelper.UserId,
                                   new BLLUser().GetUserName(),
                                   customerid,
                                   objCar.UNDERPAN, 
                                   objCar.SHIFTBOXNUMBER, 
                                   objCar.ENGINENUMBER, 
                                   strManufacturedate ,
                                   objCar.FORCEMILEAGE, 
                                   strForcedate, 
                                   objCar.FIRSTMILEAGE, 
                                   strFirstdate, 
                                   objCar.DAYMILEAGE, 
                                   objCar.DRIVERNAME, 
                                   objCar.DRIVERMOBILE, 
                                   objCar.FITCARID_,
                                   objCar.EXTERIORCOLOR 
                                };

            string str = "   操作时间：" + DateTime.Now + "。";
            str = str + "操作者ID：" + LoginHelper.UserId + "。";
            // The raw int from ExecuteNonQuery is returned without interpretation.
            int result = _oracleDataAccess.ExecuteNonQuery("up_Cars_Insert", "添加车辆档案信息" + str, parameters);
            return result;
        }

        /// <summary>
        /// 编辑车辆档案信息
        /// </summary>
        /// <param name="objCar"></param>
        /// <returns></returns>
        public int EditCarInfo(BAS_CARSEntity objCar, string customerid, string strManufacturedate, string strForcedate, string strFirstdate)
        {
            // From CARNUMBER on, the order matches AddCarInfo, with the row id in place of tenant
            // and chain. The current user id and name are sent in the same slots the insert uses.
            object[] parameters = { 
                                   objCar.ID,
                                   objCar.CARNUMBER,
                                   objCar.FITCARNAME, 
                                   objCar.CARFRAME, 
                                   objCar.CARCOLOR, 
                                   objCar.CAROWNER,
                                   objCar.TELPHONE, 
                                   objCar.MOBLIE, 
                                   objCar.ADDRESS, 
                                   objCar.BRAND,
                                   objCar.POSITION,                            
                                   LoginHelper.UserId,
                                   new BLLUser().GetUserName(),
                                   customerid,
                                   objCar.UNDERPAN, 
                                   objCar.SHIFTBOXNUMBER, 
                                   objCar.ENGINENUMBER, 
                                   strManufacturedate ,
                                   objCar.FORCEMILEAGE, 
                                   strForcedate, 
                                   objCar.FIRSTMILEAGE, 
                                   strFirstdate, 
                                   objCar.DAYMILEAGE, 
                                   objCar.DRIVERNAME, 
                                   objCar.DRIVERMOBILE, 
                                   objCar.FITCARID_,
                                   objCar.EXTERIORCOLOR 
                                };

            string str = "   操作时间：" + DateTime.Now + "。";
            str = str + "操作者ID：" + LoginHelper.UserId + "。";
            // As in the delete, the description carries the edited id in quotes.
            int result = _oracleDataAccess.ExecuteNonQuery("up_Cars_Edit",
                                                              "修改车辆档案ID为'" + objCar.ID + "'的信息" + str, parameters);
            return result;

        }

        /// <summary>
        /// 获取车辆档案列表信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetCarsInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize)
        {
            int intPageCount = 0;
            Interface.Common.IPageDataHandle dataHandle = new VCS_SAAS.Common.DataHandleHelper();
            // Unlike the fixed-sort lists in other classes, this one passes the caller's sort
            // field, direction and page size through.
            DataTable dt = dataHandle.GetDataObject("bas_cars", out intPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询车辆档案信息", pageSize);
            pageCount = intPageCount.ToString();
            return dt;
        }

       

        /// <summary>
        /// 验证车辆信息
        /// </summary>
        /// <param name="carId"></param>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public bool ValidateCars(int carId, string carNumber)
        {
            // The car id and number are sent together with the tenant and chain ids from the login
            // context.
            object[] parameters = { carId, carNumber, LoginHelper.RentID, LoginHelper.ChainId };
            
            string str="   操作时间：" + DateTime.Now + "。";
            str = str + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Cars_Validate", str + "被验证的车辆档案ID："+carId+"。", parameters).Tables[0];
            // Returns true only when the first row's count column is 0 or less: a count of "2"
            // gives false and "0" gives true. The procedure must return at least one row, because
            // Rows[0] on an empty table throws.
            if (_c.ToInt(dt.Rows[0]["count"].ToString()) > 0)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
