/*
 * Wraps the asset-category records in five operations: a paged read of the v_getCATEGORTIESinfo
 * view, a dropdown fill built on that read, insert, edit and delete through stored procedures, and
 * a single-record read by id. Each write packs its values into an object array whose slot 0 is
 * left null. It then runs the named procedure through the shared OracleDataAccess instance with a
 * log text and the output name rMessage, and returns that call's result as a string. Where rent
 * and chain ids are sent, they come from LoginHelper, not from the caller.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity.Finance;
using System.Web.UI.WebControls;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    public class BLLCategort
    {
        /// <summary>
        /// One data-access object per BLLCategort instance, created with the instance and used by
        /// every database call below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 获取资产类别
        /// <summary>
        /// 获取资产类别
        /// </summary>
        /// <returns>资产类别表</returns>
        public DataTable GetCategortInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // The paging helper reports the page count as an int through its ref argument, and it
            // is copied into the caller's string, so a count of 4 reaches the caller as "4".
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable tbData = page.GetDataObject("v_getCATEGORTIESinfo", ref  pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "查询凭证类型信息");
            pageCount = pageCount1.ToString();
            return tbData;
        }
        #endregion
        #region 获取资产类别绑定数据
        /// <summary>
        /// 获取资产类别绑定数据
        /// </summary>
        public void BindCategortInFo(ref DropDownList ddlCategort)
        {
            string pageCount = "0";

            // Requests page 1 of the view with no filter or sort, and the page count written back
            // into pageCount is not used afterwards.
            DataTable tbData = GetCategortInFo(ref pageCount, 1, "", "", "");
            ddlCategort.DataSource = tbData;
            // CATEGORNAME becomes the visible text and ID the submitted value, so both names must
            // match columns of the view.
            ddlCategort.DataTextField = "CATEGORNAME";
            ddlCategort.DataValueField = "ID";
            ddlCategort.DataBind();


        }
        #endregion
        #region 增加资产类别
        /// <summary>
        /// 增加资产类别
        /// </summary>
        /// <returns>增加是否成功</returns>
        public string AddCategort(string categortcode,
            string categortname,
            string depreciationtype,
            int estimateyear,
            int estimatedate,
            decimal estimatenet,
            int subjectid,
            string subjectname,
            string remark)
        {
            // Thirteen slots: slot 0 stays null and slots 1 to 12 hold rent id, chain id, the nine
            // arguments in order, then the user id. Adding a field means enlarging the array and
            // keeping this order.
            object[] info = new object[13];
            info[1] = LoginHelper.RentID;
            info[2] = LoginHelper.ChainId;
            info[3] = categortcode;
            info[4] = categortname;
            info[5] = depreciationtype;
            info[6] = estimateyear;
            info[7] = estimatedate;
            info[8] = estimatenet;
            info[9] = subjectid;
            info[10] = subjectname;
            info[11] = remark;
            info[12] = _c.ToInt(LoginHelper.UserId);
           
            string iReturn = _oracleDataAccess.ExecuteNonQuery("UP_CATEGORTIES_Insert",
                                                  "添加资产类别",
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }
        #endregion
        #region 修改资产类别
        /// <summary>
        /// 修改资产类别
        /// </summary>
        /// <returns>修改是否成功</returns>
        public string EditCategort(int id,
            string categortcode,
            string categortname,
            string depreciationtype,
            int estimateyear,
            int estimatedate,
            decimal estimatenet,
            int subjectid,
            string subjectname,
            string remark
          )
        {
            // Same layout as AddCategort shifted by one: the record id takes slot 1 and pushes the
            // rent id to slot 2, giving fourteen slots.
            object[] info = new object[14];
            info[1] = id;
            info[2] = LoginHelper.RentID;
            info[3] = LoginHelper.ChainId;
            info[4] = categortcode;
            info[5] = categortname;
            info[6] = depreciationtype;
            info[7] = estimateyear;
            info[8] = estimatedate;
            info[9] = estimatenet;
            info[10] = subjectid;
            info[11] = subjectname;
            info[12] = remark;
            info[13] = _c.ToInt(LoginHelper.UserId);
    

            string iReturn = _oracleDataAccess.ExecuteNonQuery("UP_CATEGORTIES_Edit",
                                                  "修改资产类别",
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }
        #endregion

        #region 删除资产类别
        /// <summary>
        /// 删除资产类别
        /// </summary>
        /// <returns>删除是否成功</returns>
        public string DelectCategort(int id)
        {
            // Only the id is sent; no rent or chain id accompanies the delete.
            object[] info = new object[2];
            info[1] = id;
            string iReturn = _oracleDataAccess.ExecuteNonQuery("up_categorties_delete",
                                                  "删除资产类别",
                                                  "rMessage",
                                                  info).ToString();
            return (iReturn);
        }
        #endregion

        /// <summary>
        /// Reads one category by id. Unlike EditCategort, the id goes last in slot 3, after the
        /// rent and chain ids. The log text is empty and the first table of the result is returned.
        /// </summary>
        public DataTable GetCategortForIDInFo(int id)
        {
            object[] info = new object[4];
            info[1] = _c.ToInt(LoginHelper.RentID);
            info[2] = _c.ToInt(LoginHelper.ChainId);
            info[3] = id;
            return _oracleDataAccess.ExecuteDataSet("up_categorties_getinfo", "", info).Tables[0];
        }

    }
}
