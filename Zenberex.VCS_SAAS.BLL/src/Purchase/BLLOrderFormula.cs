/*
 * Manages order formulas: it inserts, edits and deletes them through stored procedures, pages them
 * from the V_GETFORMULAINFO view, checks for duplicate names, binds them to a drop-down list and
 * reads single formula rows with direct queries. All database work goes through the one
 * OracleDataAccess object held by the instance. GetFormaluInfo is the shared lookup, and its flag
 * picks one of three cases: 1 for the duplicate check when adding, 2 for the duplicate check when
 * editing, 3 for the binding list. VaildateFormaluIsExit and BindDropDownList both build on
 * GetFormaluInfo. Lookups and direct queries take the tenant and chain from LoginHelper rather
 * than from arguments.
 */
using System;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    public class BLLOrderFormula
    {
        /// <summary>
        /// 访问Oracle数据库
        /// </summary>
        OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 方法
        /// <summary>
        /// 方法描述：  添加采购公式
        /// </summary>
        /// <param name="objFormula">采购公式实体</param>
        /// <returns>影响行数（1行影响）</returns>
        public int AddOrderFormula(PUR_FORMULAEntity objFormula)
        {
            // Values are positional and must follow the parameter order of up_Formula_Insert. Keep
            // the trailing null last so the other positions stay aligned.
            object[] enParam ={
                                 
                                  objFormula.NAME,objFormula.FORMULA,
                                  objFormula.REMARKS,objFormula.CREATER,
                                  objFormula.RENTID,objFormula.CHAINID,
                                  objFormula.CondFormula,null
                              };
            // The second argument is the log text, built from the formula name. The count returned
            // by ExecuteNonQuery is passed straight back.
            var result = _oracleDataAccess.ExecuteNonQuery("up_Formula_Insert", "新增订货公式'" + objFormula.NAME + "'信息。", enParam);
            return result;
        }

        /// <summary>
        /// 方法描述：  根据页面条件查询采购公式分页列表
        /// </summary>
        /// <param name="pageCount">记录总数</param>
        /// <param name="pageIndex">当前页码默认值为1</param>
        /// <param name="strWhereCondition">where条件表达式，字符串[attribute1='b' and(attribute2='a' or attribute2='c')]</param>
        /// <param name="sortField">排序字，符串[sortField1,sortField2]</param>
        /// <param name="sortDirectory">排序方式，字符串[asc,desc]要和上面的排序字段个数相同  </param>
        /// <returns>当前页数据</returns>
        public System.Data.DataTable GetFormulaInFo(ref string pageCount, int pageIndex, string strWhereCondition,
            string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle dataHandHelper = new DataHandleHelper();
            // The helper fills intRecordCount through ref with the total number of matching rows,
            // while the returned table holds only the requested page.
            DataTable dtPage = dataHandHelper.GetDataObject("V_GETFORMULAINFO",
                                                          ref intRecordCount, pageIndex, strWhereCondition,
                                                          sortField, sortDirectory, "查询客户信息");
            // The total goes back as text; for example, 37 matching rows give pageCount "37".
            pageCount = intRecordCount.ToString();

            return dtPage;
        }

        /// <summary>
        /// 方法描述：  编辑订货公式
        /// </summary>
        /// <param name="objFormula">订货公实体</param>
        /// <returns>影响行数（1行影响）</returns>
        public int EditOrderFormula(PUR_FORMULAEntity objFormula)
        {
            // Here the null comes first, ahead of ID, so the positions must match up_formula_edit
            // rather than the insert layout.
            object[] enParam ={
                                  null,objFormula.ID,
                                  objFormula.NAME,objFormula.FORMULA,objFormula.REMARKS,
                                  objFormula.CREATER,objFormula.CondFormula
                              };
            int res = _oracleDataAccess.ExecuteNonQuery("up_formula_edit", "修改公式ID为'" + objFormula.ID + "'的信息。", enParam);
            return res;
        }

        /// <summary>
        /// 方法描述：  根据ID删除公式
        /// </summary>
        /// <param name="id">公式ID</param>
        /// <returns>影响行数（1行影响）</returns>
        public int DeleteFormulaByID(int id)
        {
            object[] enParam ={
                                  null,id
                              };
            // Only the id follows the leading null. The log text names the id, and the count from
            // ExecuteNonQuery is returned unchecked.
            int result = _oracleDataAccess.ExecuteNonQuery("up_formula_DELETE", "删除ID为" + id + "公式", enParam);
            return result;
        }


        /// <summary>
        /// 方法描述：  公式获取， 1 : 新增判断名称重复， 2 : 修改判断名称重复， 3 绑定。
        /// </summary>
        /// <param name="flagid">标示符</param>
        /// <param name="name">公式名称</param>
        /// <param name="id">公式ID</param>
        /// <returns>DataTable数据集</returns>
        public DataTable GetFormaluInfo(int flagid, string name, string id)
        {
            // Tenant and chain come from the current session and are sent after the flag, name and
            // id, so callers never pass them.
            object[] enParam ={
                                  null,flagid,name,id,
                                  LoginHelper.RentID,LoginHelper.ChainId
                              };
            // An empty log text is passed and only the first table is returned, so a result with
            // no tables would make the indexer throw.
            return _oracleDataAccess.ExecuteDataSet("up_Formula_GetInFo", "", enParam).Tables[0];
        }

        /// <summary>
        /// 方法描述：  判断是否存在此公式名称
        /// </summary>
        /// <param name="name">公式名称</param>
        /// <param name="id">公式ID</param>
        /// <returns>如果存在返回true , 否则false</returns>
        public bool VaildateFormaluIsExit(string name, string id)
        {
            // An empty id means a new formula, so flag 1 is used with no id; any other id, null
            // included, takes the edit path with flag 2. For example, id "" calls
            // GetFormaluInfo(1, "A", ""), while id "5" calls GetFormaluInfo(2, "A", "5").
            if (id == "")
            {
                DataTable dt = GetFormaluInfo(1, name, "");
                // Any returned row counts as an existing name.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                DataTable dt = GetFormaluInfo(2, name, id);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 方法描述：  绑定订货公式下拉列表。
        /// </summary>
        /// <param name="ddl">需要绑定的下拉列表</param>
        public void BindDropDownList(ref DropDownList ddl)
        {
            // Flag 3 returns the binding list, which must expose name and id columns for the text
            // and value fields set below.
            ddl.DataSource = GetFormaluInfo(3, "", "");
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }

        /// <summary>
        /// 取得混合公式Id
        /// </summary>
        /// <param name="formulaId">公式Id</param>
        /// <returns>成功 记录Id 失败-1</returns>
        public int GetCondFormula(int formulaId)
        {
            // Stays -1 when no table comes back, when there is no matching row, or when
            // CondFormula is empty.
            int result = -1;
            string sql = "select * from pur_formula where rentID=" + LoginHelper.RentID + " and chainID=" + LoginHelper.ChainId + " and id=" + formulaId;
            DataSet ds = _oracleDataAccess.ExecuteDataSet(sql);
            if (ds.Tables.Count > 0)
            {
                DataTable dataTable = ds.Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    // A DBNull value prints as an empty string, so a null column keeps -1, while a
                    // non-numeric text would make Convert.ToInt32 throw. For example, CondFormula
                    // 12 gives 12.
                    if (dataTable.Rows[0]["CondFormula"].ToString() != "")
                    {
                        result = Convert.ToInt32(dataTable.Rows[0]["CondFormula"]);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 方法描述：  根据Id取得公式
        /// </summary>
        /// <param name="formulaId">公式Id</param>
        /// <returns>数据表</returns>
        public DataTable GetFormula(int formulaId)
        {
            string sql = "select * from pur_formula where rentID=" + LoginHelper.RentID + " and chainID=" + LoginHelper.ChainId + " and id=" + formulaId;
            DataSet ds = _oracleDataAccess.ExecuteDataSet(sql);
            // Null is returned only when no table comes back. An existing but empty table is
            // returned as it is, so callers must check both cases.
            if (ds.Tables.Count == 0)
            {
                return null;
            }
            return ds.Tables[0];
        }
        #endregion
    }
}
