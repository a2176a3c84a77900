/*
 * Reads dictionary type data through stored procedures on an OracleDataAccess created with each
 * instance, and returns the first table of each result.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using System.Data;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLDictionaryType
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 获得字典表类型信息
        /// </summary>
        /// <param name="intFlagID"></param>
        /// <param name="intTypeId"></param>
        /// <returns></returns>
        public DataTable GetDictionaryTypeInFo(int intFlagID, int intTypeId)
        {
            // The procedure gets the type ID before the flag, which is the reverse of this
            // method's parameter order; index 0 stays null.
            object[] obj = new object[3];
            obj[1] = intTypeId;
            obj[2] = intFlagID;
            #region 日志
            string strParam = "   操作时间：" + DateTime.Now + "。";
            strParam = strParam + "操作者ID：" + LoginHelper.UserId + "。";
            strParam = strParam + "字典表类型ID：" + intTypeId;
            #endregion
            // Tables[0] is taken without a check, so a result with no tables throws.
            return oracleDataAccess.ExecuteDataSet("up_DictionaryType_GetInFo", strParam, obj).Tables[0];
        }
        /// <summary>
        /// 获得字典信息
        /// </summary>
        public DataTable GetMultipleDictionary()
        {
            object[] obj = new object[3];
            // The query is scoped to the current login's tenant and chain, and this overload takes
            // no log text.
            obj[1] = LoginHelper.RentID;
            obj[2] = LoginHelper.ChainId;
            return oracleDataAccess.ExecuteDataSet(" up_MutilDictionaryType_GetInFo", obj).Tables[0];
        }
    }
}
