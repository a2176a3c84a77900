/*
 * Looks up car model tree nodes and production areas for part codes. Each method builds an Oracle
 * subquery as text and hands it to DataHandleHelper in place of a table name. Every query asks for
 * page 1 with a page size of 999999999, so one call returns all matching rows. Caller text passes
 * through EscapeSql before it is placed inside quoted literals.
 */
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 车型查询
    /// </summary>
    public class BLLCodeSearch
    {
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 通过配件名称代码查询车型树结构数据
        /// </summary>
        /// <param name="strNameCode">配件名称代码（自动截取前6位）</param>
        /// <returns></returns>
        public DataTable getCarModelListByNameCode(string strNameCode)
        {
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            strNameCode = EscapeSql(strNameCode);

            // rpad pads the name code to 6 characters with '_', the LIKE single-character
            // wildcard, and cuts longer input to 6. So "AB" becomes "AB____" and "ABCDEFGH"
            // becomes "ABCDEF". substr(p.code,8,6) takes the 6 characters after that prefix and
            // its dash: product "ABCDEF-XY1234-01" yields "XY1234", which joins car model "XY"
            // padded to "XY____". length(c.code)=2 keeps only top-level codes.
            string strWhereCondition = "(select distinct c.* from ( " + "select distinct substr(p.code,8,6) " + "as carcode from xps_product p where p.code like rpad('" + strNameCode + "',6,'_')||'-%') x join xt_carmodel  c on x.carcode like rpad(c.code,6,'_') where c.kind in " + "(select kind from xt_nametree n where n.code " + "like rpad('" + strNameCode + "',6,'_')) and length(c.code)=2)";
            DataTable objData = iPageDataHandle.GetDataObject(strWhereCondition, ref inoutcount, 1, "", "code", "", "车型树信息", 999999999);
            return objData;
        }

        /// <summary>
        /// 通过父节点获取子节点
        /// </summary>
        /// <param name="strParentCode"></param>
        /// <returns></returns>
        public DataTable getCarModelListByParent(string strParentCode, string strKind, string strNameCode)
        {
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            string strWhereCondition = "";

            // With a name code, a 4-character child is kept only if some product code has the form
            // name code, dash, the child's code padded to 6, dash, then two more characters.
            if (strNameCode != "")
            {
                strWhereCondition = "(select t.*,t.name as carname,t.code as carcode from xt_carmodel t where t.code like '" + EscapeSql(strParentCode) + "%' and t.kind='" + EscapeSql(strKind) + "' and length(t.code)=4 and exists (select 1 from xps_product x where x.code like rpad('" + EscapeSql(strNameCode) + "',6,'_')||'-'||rpad(t.code,6,'_')||'-__'))";
            }
            else
            {
                strWhereCondition = "(select t.*,t.name as carname,t.code as carcode from xt_carmodel t where t.code like '" + EscapeSql(strParentCode) + "%' and t.kind='" + EscapeSql(strKind) + "' and length(t.code)=4)";
            }
            DataTable objData = iPageDataHandle.GetDataObject(strWhereCondition, ref inoutcount, 1, "", "code", "", "车型树信息", 999999999);
            return objData;
        }

        /// <summary>
        /// 通过配件代码查询产地
        /// </summary>
        /// <param name="strCode">配件代码</param>
        /// <returns></returns>
        public DataTable getProdAreaListByCode(string strCode)
        {
            int inoutcount = 0;
            IPageDataHandle iPageDataHandle = new DataHandleHelper();
            // group by leaves one row per distinct addressname among products whose code starts
            // with strCode. An empty strCode gives the pattern '%'.
            string strWhereCondition = "(select t.addressname from xps_product t where t.code like '" + EscapeSql(strCode) + "%' group by t.addressname)";
            DataTable objData = iPageDataHandle.GetDataObject(strWhereCondition, ref inoutcount, 1, "", "", "", "产地信息", 999999999);
            return objData;
        }

        /// <summary>
        /// Doubles each single quote, so "A'B" becomes "A''B" and stays inside its quoted literal;
        /// null comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
