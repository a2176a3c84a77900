/*
 * Reads and saves custom hotkeys per page for the login's tenant and chain. Each operation is one
 * stored procedure whose arguments start with RentID and ChainId from LoginHelper, followed by the
 * page type.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.SystemPage
{
    /// <summary>
    /// 描述：自定义热键的业务逻辑。
    /// </summary>
    public class BLLKeyDownCustom
    {
        //调用DAL
        private Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 根据条件获取自定义热键列表数据
        /// </summary>
        public DataTable GetKeyDownCustomInfo(string PageType)
        {

            //根据页面类型获取自定义热键
            object[] arrPara = {
                                null,
                                LoginHelper.RentID,
                                LoginHelper.ChainId,
                               PageType
                              };

            // Returns the first result set, the hotkeys for the given PageType.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_KeyDownCustom_GetInFo", "根据条件后去列表", arrPara).Tables[0];
            return dt;
        }

        #region 修改
        /// <summary>
        /// 保存自定义的键值到数据库
        /// </summary>
        /// <param name="HKKEYDOWNNAME"></param>
        /// <param name="HKVALUE"></param>
        /// <param name="PageType"></param>
        /// <param name="HkName"></param>
        /// <returns></returns>
        public string EditKeyDownCustomInFo(string HKKEYDOWNNAME, string HKVALUE, string PageType, string HkName)
        {
            //保存自定义热键
            object[] arrPara = {
                                null,
                                LoginHelper.RentID,
                                LoginHelper.ChainId,
                                PageType,
                                HkName,
                                HKVALUE,
                               HKKEYDOWNNAME
                              };
            // The procedure takes PageType, HkName, HKVALUE and then HKKEYDOWNNAME, which differs
            // from the method's own parameter order. The procedure's rMessage reply is returned as
            // text.
            return oracleDataAccess.ExecuteNonQuery("up_KeyDownCustom_Edit", "保存自定义键值到数据库", "rMessage", arrPara).ToString();
        }
        #endregion
    }
}
