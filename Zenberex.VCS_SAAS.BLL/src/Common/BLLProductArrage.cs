/*
 * Lists product records joined to their part links or to their car-model links, and runs the
 * stored procedures that rebuild those links for the logged-in tenant and chain. Each list method
 * passes a table name or a query in parentheses to DataHandleHelper.GetDataObject. That call fills
 * the total page count through a ref int, which the method hands back to the caller as a string.
 * The two Add methods fill positional arrays whose slot 0 is left unset and whose last two slots
 * hold LoginHelper session values.
 */
using System.Linq;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Web.UI.WebControls;
using System.Web;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;
namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 配件资料库
    /// </summary>
    public class BLLProductArrage
    {
        /// <summary>
        /// Created by CreateDataAccess when the instance is built, and shared by both Add methods.
        /// </summary>
        private OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// strWhere is placed straight after "bp.name is not null", so it must be empty or start
        /// with " and". strSortFiled must not be empty, or the text ends in "order by ))". Grouping
        /// collapses duplicate rows for each tenant, chain and part. statename is 1 only when the
        /// left join found a part name: a product with no bas_productrang row gives one row with
        /// partsName null and statename 0.
        /// </summary>
        public DataTable GetProductArrangeInFo(ref string PageCount, int PageIndex, string strWhere, string strSortFiled, string strDirectory, string strCondition)
        {
            int PageIndexCount = 0;

            //关键sql
            string strSql = "(select * from (select bp.name,bp.rentid,bp.chainid, xn.name as partsName,  "
                + "  case when  xn.name is null then 0 else 1 end as statename   "
                + "  From bas_product bp  "
                + "  left join bas_productrang bpr on bp.id=bpr.productid  "
                + "  left join xt_nametree xn on xn.id=bpr.partid  "
                + "  where bp.isdelete=0 and bp.name is not null  " + strWhere
                + "  group by bp.name,bp.rentid,bp.chainid,xn.name  "
                + "  order by " + strSortFiled + "))";

            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // The built query goes where the other methods pass a table name. strCondition filters
            // the wrapped result, and 13 fills the slot that GetQuestionnaireInFo fills from its
            // pageSize argument.
            objDataTable = objDataHandle.GetDataObject(strSql, ref PageIndexCount, PageIndex, strCondition, "", strDirectory, "配件资料重整",13);
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }

        /// <summary>
        /// Same query shape as GetProductArrangeInFo, but joined through BAS_CARMODELRANG to
        /// xt_carmodel, so statename marks products that have a car model. No page-size argument is
        /// passed here.
        /// </summary>
        public DataTable GetCarModelArrangeInFo(ref string PageCount, int PageIndex, string strWhere, string strSortFiled, string strDirectory, string strCondition)
        {
            int PageIndexCount = 0;

            //关键sql
            string strSql = "(select * from (select bp.name,bp.rentid,bp.chainid, xn.name as partsName,  "
                + "  case when  xn.name is null then 0 else 1 end as statename   "
                + "  From bas_product bp  "
                + "  left join BAS_CARMODELRANG bpr on bp.id=bpr.productid  "
                + "  left join xt_carmodel xn on xn.id=bpr.partid  "
                + "  where bp.isdelete=0 and bp.name is not null  " + strWhere
                + "  group by bp.name,bp.rentid,bp.chainid,xn.name  "
                + "  order by " + strSortFiled + "))";

            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            objDataTable = objDataHandle.GetDataObject(strSql, ref PageIndexCount, PageIndex, strCondition, "", strDirectory, "配件资料车型重整");
            PageCount = PageIndexCount.ToString();
            return objDataTable;
        }
        //重整配件资料车型及配件关系
        public void AddProductArrange(string strProductName, string strPartsName)
        {
            // Product name, part name, tenant and chain go in slots 1 to 4. No result is read back
            // from the procedure.
            object[] objTemp = new object[5];
            objTemp[1] = strProductName;
            objTemp[2] = strPartsName;
            objTemp[3] = LoginHelper.RentID;
            objTemp[4] = LoginHelper.ChainId;
            oracleDataAccess.ExecuteNonQuery("Up_PartsInFo_Arrange", objTemp);
        }

        public void AddCartArrange(string strProductName, string strPartsName)
        {
            // Same layout as AddProductArrange, but runs Up_CarModelInFo_Arrange for the car-model
            // links.
            object[] objTemp = new object[5];
            objTemp[1] = strProductName;
            objTemp[2] = strPartsName;
            objTemp[3] = LoginHelper.RentID;
            objTemp[4] = LoginHelper.ChainId;
            oracleDataAccess.ExecuteNonQuery("Up_CarModelInFo_Arrange", objTemp);
        }

        //重整配件资料获取未重整配件资料
        public DataTable GetProductInFo(ref string PageCount, int PageIndex, string strWhere, string strSortFiled, string strDirectory)
        {
            int PageIndexCount = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            DataTable objDataTable = new DataTable();
            // Here strWhere is the filter passed to GetDataObject against bas_product itself, not
            // text placed inside a built query.
            objDataTable = objDataHandle.GetDataObject("bas_product", ref PageIndexCount, PageIndex, strWhere, strSortFiled, strDirectory, "配件资料重整");
            PageCount = PageIndexCount.ToString();
            return objDataTable;  
        }
    }
}
