/*
 * Checks whether the logged-in user holds button rights for a system module. Rights rows come from
 * the stored procedure up_Popedom_Validate, keyed by tenant, user, module and chain.
 * GetPopedomInFoForCache caches those rows per user and tenant. ValidatePopedom(modelId, code) and
 * ValidatePopedoms filter the cached table by module ID and lowercase code. The view code btnview
 * is handled on its own: when it is missing, the current HTTP response is redirected to
 * /Common/UnRight.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 模块权限验证处理类
    /// </summary>
    public class BLLPopedomValidate
    {
        //调用ORACLE数据处理类
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 检查所有按钮是否有权限使用，并作对应限定
        /// </summary>
        /// <param name="parentControl">按钮的父控件</param>
        /// <param name="moduleId">系统模块ID</param>
        // ReSharper disable UnusedParameter.Global
        public void ValidatePopedom(Control parentControl, string moduleId)
        {
        }
        // ReSharper restore UnusedParameter.Global

        //缓存Key值
        private string key = "Popedom_Validate";

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="strModelId">系统模块ID</param>
        /// <returns>当前用户权限信息</returns>
        public DataTable GetPopedomInFo(string strModelId)
        {
            // Slot 0 is left null, and the tenant, user, module and chain values fill slots 1 to 4
            // in that order; only the first result table is returned.
            object[] o = new object[5];
            o[1] = LoginHelper.RentID;
            o[2] = LoginHelper.UserId;
            o[3] = _c.ToInt(strModelId);
            o[4] = LoginHelper.ChainId;
            return _oracleDataAccess.ExecuteDataSet("up_Popedom_Validate", string.Empty, o).Tables[0];
        }

        /// <summary>
        /// 从缓存中获取数据源
        /// </summary>
        /// <param name="modelId">系统模块ID</param>
        /// <returns>当前用户权限信息</returns>
        public DataTable GetPopedomInFoForCache(string modelId)
        {
            DataTable dt;
            // The key is the user ID followed by the tenant ID plus "-Popedom", and it holds no
            // module ID. modelId is only used to load the table when nothing is cached yet; later
            // calls for any module get that same cached table.
            string cacheKey = LoginHelper.UserId + LoginHelper.RentID + "-Popedom";

            if (CacheHelper.IsValueNull(cacheKey))
            {
                dt = GetPopedomInFo(modelId);
                CacheHelper.AddCache(cacheKey, dt);
            }
            else
            {
                dt = CacheHelper.GetDataTable(cacheKey);
            }
            return dt;
        }

        /// <summary>
        /// 验证当前用户是否拥有某个系统模块的某个按钮权限
        /// </summary>
        /// <param name="modelId">系统模块ID</param>
        /// <param name="code">按钮编码</param>
        /// <returns>true为有权限  false为无权限</returns>
        public bool ValidatePopedom(string modelId, string code)
        {
            DataTable dt = GetPopedomInFoForCache(modelId);
            DataRow[] drs;
            if (!"btnview".Equals(code, StringComparison.OrdinalIgnoreCase))
            {
                // Codes are lowercased before matching, so "btnAdd" looks for popedomcode
                // 'btnadd'. Any matching row for the module means the right is held.
                drs = dt.Select("modelid=" + modelId + " and popedomcode='" + code.ToLower() + "'");
                if (drs.Length > 0)
                {
                    return true;
                }
                return false;
            }
            // A missing view right is not just reported as false: the user is sent to the
            // no-rights page under the URL prefix from PageHelper.GetUrlBefore.
            drs = dt.Select("modelid=" + modelId + " and popedomcode='btnview'");
            if (drs.Length > 0)
            {
                return true;
            }

            string toPath = new PageHelper().GetUrlBefore();
            HttpContext.Current.Response.Redirect(toPath + "/Common/UnRight.aspx");
            return false;
        }

        /// <summary>
        /// 验证当前登录用户是否拥有特定系统模块的某些权限
        /// </summary>
        /// <param name="modelId">系统模块ID</param>
        /// <param name="codes">要验证的所有按钮权限编码，以'，'分割</param>
        /// <returns>Dictionary泛类型集合，键为按钮权限编码，true为有权限  false为无权限</returns>
        public System.Collections.Generic.Dictionary<string, bool> ValidatePopedoms(string modelId, string codes)
        {
            System.Collections.Generic.Dictionary<string, bool> dictionary = new System.Collections.Generic.Dictionary<string, bool>();
            DataTable popedomInfo = GetPopedomInFoForCache(modelId);

            // The list is lowercased and split on commas. For example, "btnAdd,,btnEdit" yields
            // btnadd, an empty entry that is skipped, and btnedit. A code listed twice makes
            // Dictionary.Add throw.
            string[] strCodes = codes.ToLower().Split(',');
            foreach (string t in strCodes)
            {
                if (string.IsNullOrEmpty(t))
                {
                    continue;
                }

                if (!"btnview".Equals(t, StringComparison.OrdinalIgnoreCase))
                {
                    DataRow[] drs = popedomInfo.Select("modelid=" + modelId + " and popedomcode='" + t + "'");
                    dictionary.Add(t, drs.Length > 0);
                    continue;
                }

                DataRow[] opedomRows = popedomInfo.Select("modelid=" + modelId + " and popedomcode='btnview'");
                if (opedomRows.Length > 0)
                {
                    dictionary.Add(t, true);
                }
                else
                {
                    // As in ValidatePopedom, a missing btnview right redirects to UnRight.aspx
                    // before false is recorded for the code.
                    string toPath = new PageHelper().GetUrlBefore();
                    HttpContext.Current.Response.Redirect(toPath + "/Common/UnRight.aspx");
                    dictionary.Add(t, false);
                }
            }

            return dictionary;
        }
    }
}
