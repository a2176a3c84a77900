/*
 * Adds, edits, deletes and looks up vehicle models, and reads part pictures, by packing values
 * into object arrays for Oracle stored procedures. Every call carries the current rent and chain
 * IDs from LoginHelper in slots 1 and 2, with slot 0 left unset. The write methods return the
 * procedure's result as a string, and the lookups return the first table of the result set.
 */
using System.Data;
using System.Web;
using System.Xml.XPath;
using System.Data.OleDb;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Common;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLFitcar
    {
        /// <summary>
        /// One instance per BLLFitcar, used by every method of that instance.
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 新增车型
        /// </summary>
        /// <param name="XtFitcar"></param>
        /// <returns></returns>
        public string AddFitcar(XT_Fitcar XtFitcar)
        {
            // Slots 3–7 carry the model's code, name, kind, remarks and parent model ID.
            object[] objParams = new object[8];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId ;
            objParams[3] = XtFitcar.code ;
            objParams[4] = XtFitcar.name;
            objParams[5] = XtFitcar.kind ;
            objParams[6] = XtFitcar.remaks;
            objParams[7] = XtFitcar.parentcarid ;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Fitcar_insert", "添加车型", "rMessage", objParams).ToString();
            return strResult;

        }


        /// <summary>
        ///  根据TYPE类型查询配件图片信息
        /// </summary>
        /// <param name="Flag">0：表上查询图片信息   1：表详细上查询图片信息</param>
        /// <param name="strOperateLog"></param>
        /// <param name="strParentID">TYPE类型:0表上查询图片信息,其他表详细上查询图片信息</param>
        /// <returns></returns>
        public DataTable GetPictrueInfo(string Flag, string strOperateLog, int strParentID)
        {
            // Flag selects header or detail pictures, as the parameter notes describe. A parent ID
            // of 0 is sent as -1, and any other value is sent unchanged. Example: 0 becomes -1,
            // while 42 stays 42.
            object[] objParams = new object[5];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = Flag;
            objParams[4] = strParentID == 0 ? -1 : strParentID;
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_Pictrue_GetInFo", strOperateLog, objParams).Tables[0];
            return objDT;

        }
        /// <summary>
        /// 编辑车型
        /// </summary>
        /// <param name="XtFitcar"></param>
        /// <returns></returns>
        public string EditFitcar(XT_Fitcar XtFitcar)
        {
            // Same layout as AddFitcar, except the model id goes into slot 3 and pushes the
            // remaining fields up by one.
            object[] objParams = new object[9];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = XtFitcar.id;
            objParams[4] = XtFitcar.code;
            objParams[5] = XtFitcar.name;
            objParams[6] = XtFitcar.kind;
            objParams[7] = XtFitcar.remaks;
            objParams[8] = XtFitcar.parentcarid;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Fitcar_Edit", "添加车型", "rMessage", objParams).ToString();
            return strResult;
           
        }

        /// <summary>
        /// 根据车型ID删除车型信息
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public string DeleteFitcarInFo(int strId)
        {
            // The model to delete is given by its ID, together with the current rent and chain
            // IDs.
            object[] objParams = new object[4];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = strId;
            string strResult = oracleDataAccess.ExecuteNonQuery("up_Fitcar_Delete","添加车型", "rMessage", objParams).ToString();
            return strResult;
        }

        /// <summary>
        ///  根据车型ID查询车型信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetFitcarByID(string ID, string strOperateLog)
        {
            // ID is passed as the raw string, and only the first table of the result is returned.
            object[] objParams = new object[4];
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = ID;
            DataTable objDT = oracleDataAccess.ExecuteDataSet("up_fitcar_view", strOperateLog, objParams).Tables[0];
            return objDT;
        }

  
    }
}
