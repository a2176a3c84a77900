/*
 * Wraps the xt_collocate configuration records for callers. Add, edit and delete each pack their
 * arguments into a positional object array and build a log text from the current time and the
 * logged-in user's id. They then run a stored procedure through the one OracleDataAccess instance
 * the object holds, naming "rMessage" as the output value, and return that call's result as a
 * string. The listing pages through the v_xtcolloncate view with a fresh paging helper and hands
 * the page total back through the ref argument.
 */
using System;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLColloCate
    {

        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        public string AddColloCate(int typeid, string typevalue, string field, string name, int isshow, int isnull, int isorder)
        {
           
            // Values are bound by position, so this order must match the parameters of
            // up_collocate_add; unlike the edit array, no id leads it.
            object[] prams = {typeid,typevalue,field,name,isshow,isnull,isorder};
            string strInfo = "   操作时间：" + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "插入表xt_collocate信息：。";
            return _oracleDataAccess.ExecuteNonQuery("up_collocate_add", strInfo, "rMessage", prams).ToString();
        }



        public System.Data.DataTable GetColloCateInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            IPageDataHandle pdh = new DataHandleHelper(); //得到接口实例

            System.Data.DataTable dt = pdh.GetDataObject("v_xtcolloncate", pageIndex, strWhereCondition, sortField,
                                             sortDirectory, "配置表");
            // totalPage is read from the same helper instance after GetDataObject has run, so
            // these two steps must stay on one instance and in this order.
            pageCount = pdh.totalPage.ToString();
            return dt;

        }

        public string DelColloCate(int id)
        {
            object[] prams = {id};
            string strInfo = "   操作时间：" + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "删除表xt_collocate信息：。";
            return _oracleDataAccess.ExecuteNonQuery("up_collocate_del", strInfo, "rMessage", prams).ToString();
        }

        public string EditColloCate(int id, int typeid, string typevalue, string field, string name, int isshow, int isnull, int isorder)
        {
            object[] prams = { id, typeid, typevalue, field, name, isshow, isnull, isorder };
            string strInfo = "   操作时间：" + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "x修改表xt_collocate信息：。";
            return _oracleDataAccess.ExecuteNonQuery("up_collocate_edit", strInfo, "rMessage", prams).ToString();
        }
    }
}
