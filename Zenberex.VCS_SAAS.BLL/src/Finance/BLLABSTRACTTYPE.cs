/*
 * Maintains abstract-type records. One method reads all rows through up_ABSTRACTTYPE_GetInFo, and
 * three others delete, insert and edit through their own stored procedures on a shared data access
 * instance, each returning the call's result as text.
 */
using System.Data.Common;
using System.Data;
using XFrame;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLABSTRACTTYPE
    {
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 方法名称：GetABSTRACTTYPEInFo 
        /// 功    能：获取摘要信息
        /// 创建日期：2014-09-16
        /// </summary>		
        public DataTable GetABSTRACTTYPEInFo()
        {
            // Both extra arguments are empty strings, and only the first result table is returned,
            // so the procedure must yield at least one table.
            return _oracleDataAccess.ExecuteDataSet("up_ABSTRACTTYPE_GetInFo", "", "").Tables[0];
        }
        /// <summary>
        /// 方法名称：DeleteABSTRACTTYPE 
        /// 功    能：删除摘要信息
        /// 创建日期：2014-09-16
        /// </summary>	
        public string DeleteABSTRACTTYPE(string id)
        {
            object[] infos = new object[2];
            // The id arrives as text and goes through _c.ToInt before it is placed in slot 1; slot
            // 0 stays null as in the other calls.
            infos[1] = XFrame.Util._c.ToInt(id);
            string returnValue = _oracleDataAccess.ExecuteNonQuery("UP_ABSTRACTTYPE_DELETE", "删除摘要信息", "rMessage", infos).ToString();
            return returnValue;
        }
        /// <summary>
        /// 方法名称：AddABSTRACTTYPE 
        /// 功    能：添加摘要信息
        /// 创建日期：2014-09-16
        /// </summary>	
        public string AddABSTRACTTYPE(BAS_ABSTRACTTYPEEntity objOther)
        {
            object[] infos = new object[2];
            infos[1] = objOther.NAME;
            string returnValue = _oracleDataAccess.ExecuteNonQuery("Up_ABSTRACTTYPE_Insert", "添加摘要信息", "rMessage", infos).ToString();
            return returnValue;
        }


        /// <summary>
        /// 方法名称：EditABSTRACTTYPE 
        /// 功    能：修改摘要信息
        /// 创建日期：2014-09-16
        /// </summary>	
        public string EditABSTRACTTYPE(BAS_ABSTRACTTYPEEntity objOther)
        {
            object[] infos = new object[3];
            // Edit sends ID and NAME in slots 1 and 2, while insert sends only NAME, so the record
            // key is supplied here and not on insert.
            infos[1] = objOther.ID;
            infos[2] = objOther.NAME;
            string returnValue = _oracleDataAccess.ExecuteNonQuery("UP_ABSTRACTTYPE_Edit", "修改摘要信息", "rMessage", infos).ToString();
            return returnValue;
        }


    }
}
