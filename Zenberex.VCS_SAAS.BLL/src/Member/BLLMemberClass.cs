/*
 * Reads and writes member card classes and their detail rows for the logged-in tenant. The two
 * reads page over v_getMemberClass and v_getMemberClassDetail through DataHandleHelper, putting
 * LoginHelper.whereSQL in front of the caller's where fragment. The six insert, save and delete
 * methods call stored procedures through the shared oracleDataAccess object with positional
 * values. BindsMemberClassInFo reuses the class read to fill a DropDownList. Unlike the
 * maintenance classes, the rent, chain and user ids are passed as LoginHelper holds them, and the
 * log text is a fixed word instead of a time-stamped message.
 */
using System.Web;
using System.Data;
using System.Web.UI.WebControls;

//------------引用系统类库---------->

using XFrame.Module.Template.DataAccess;
using XFrame.Module.Template.BusinessRules;
using XFrame.Util;

//------------引用VCS类库---------->
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.Member;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Member
{
    /// <summary>
    /// 功能模块名称：会员卡定义业务逻辑层
    /// 文件名    ：BLLMemberClass.cs
    /// 功能说明  ：实体类BLLMemberClass的操作类。
    /// </summary>
    public class BLLMemberClass
    {
        //-----------数据连接对象初始化--------->
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();//框架连接包

        #region 页面操作

        /// <summary>
        /// 绑定父表会员卡定义到DataTable中
        /// </summary>
        /// <returns>会员卡定义数据。</returns>
        public DataTable GetMemberClass(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int Count = 0;
            // A new helper is made for each call, so no paging state is shared between the class
            // and detail reads.
            IPageDataHandle PageHandle = new DataHandleHelper();
            DataTable dtReturn = new DataTable();
            // LoginHelper.whereSQL comes first and strWhereCondition is appended directly after
            // it, so the caller's fragment has to start with a connector such as " and". The " and
            // isdelete=0 " added below leaves out classes marked as deleted.
            string Where = LoginHelper.whereSQL + strWhereCondition;
            // oby fills the sort-field slot and an empty string fills the direction slot.
            // pageNumber is passed in the page-size position, not as a page index.
            dtReturn = PageHandle.GetDataObject("v_getMemberClass", out Count, pageIndex,
                                               Where + " and isdelete=0 ",
                                               oby, "", "获取会员卡定义", pageNumber);

            // Here the total from the out parameter reaches the caller as an int, not as text as
            // in the maintenance classes.
            PageCount = Count;
            return dtReturn;
        }

        /// <summary>
        /// 绑定子表会员卡定义到DataTable中
        /// </summary>
        /// <returns>会员卡定义从表数据。</returns>
        public DataTable GetMemberClassDetail(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int Count = 0;
            IPageDataHandle PageHandle = new DataHandleHelper();
            DataTable dtReturn = new DataTable();
            // The filter is built as in GetMemberClass but without the isdelete=0 clause. Detail
            // rows are therefore filtered only by whereSQL, the caller's fragment and whatever the
            // view itself applies.
            string Where = LoginHelper.whereSQL + strWhereCondition;
            dtReturn = PageHandle.GetDataObject("v_getMemberClassDetail", out Count, pageIndex,
                                               Where,
                                               oby, "", "获取会员卡定义从表", pageNumber);

            PageCount = Count;
            return dtReturn;
        }

        /// <summary>
        /// 添加父表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string insert(MBR_MEMBERCLASSEntity ent)
        {
            // Positional order: rent, chain, class name, amount, remarks, user id, then expiry.
            // ent.ID is not sent.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLASS_insert",
                                                 "新增。",
                                                 "rMessage",
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId,
                                                 ent.CLASSNAME,
                                                 ent.AMT,
                                                 ent.REMARKS,
                                                 LoginHelper.UserId,
                                                 ent.EXPIRY
                                                ).ToString();

            return objID;
        }

        /// <summary>
        /// 修改父表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string save(MBR_MEMBERCLASSEntity ent)
        {
            // The edit puts ent.ID after rent and chain and otherwise keeps the insert's order,
            // with EXPIRY still last.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLASS_edit",
                                                 "保存。",
                                                 "rMessage",
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId,
                                                 ent.ID,
                                                 ent.CLASSNAME,
                                                 ent.AMT,
                                                 ent.REMARKS,
                                                 LoginHelper.UserId,
                                                 ent.EXPIRY
                                                ).ToString();

            return objID;
        }

        /// <summary>
        /// 逻辑删除父表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string delete(MBR_MEMBERCLASSEntity ent)
        {
            // The delete puts ent.ID first, ahead of rent and chain, which is the reverse of the
            // insert and edit order. Only ID is read from ent.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLASS_delete",
                                                 "删除。",
                                                 "rMessage",
                                                 ent.ID,
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId
                                                ).ToString();

            return objID;
        }


        /// <summary>
        /// 添加子表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义从表实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string insertDetail(MBR_MEMBERCLASSDETAILEntity ent)
        {
            // MID links the new detail row to its parent class. Item, free quantity, quantity,
            // discount and amount follow, with the user id last.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLsDETAIL_insert",
                                                 "新增。",
                                                 "rMessage",
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId,
                                                 ent.MID,
                                                 ent.ITEMID,
                                                 ent.FREEQTY,
                                                 ent.QTY,
                                                 ent.DISCOUNT,
                                                 ent.AMT,
                                                 LoginHelper.UserId
                                                ).ToString();

            return objID;
        }

        /// <summary>
        /// 修改子表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义从表实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string saveDetail(MBR_MEMBERCLASSDETAILEntity ent)
        {
            // The detail edit puts ent.ID ahead of rent and chain and drops MID, so a detail row's
            // parent cannot be changed through this call.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLASSDETAIL_edit",
                                                 "保存。",
                                                 "rMessage",
                                                 ent.ID,
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId,
                                                 ent.ITEMID,
                                                 ent.FREEQTY,
                                                 ent.QTY,
                                                 ent.DISCOUNT,
                                                 ent.AMT,
                                                 LoginHelper.UserId
                                                ).ToString();

            return objID;
        }

        /// <summary>
        /// 逻辑删除子表会员卡定义记录。
        /// </summary>
        /// <param name="ent">会员卡定义从表实体</param>
        /// <returns>返回成功/失败的消息。</returns>
        public string deleteDetail(MBR_MEMBERCLASSDETAILEntity ent)
        {
            // Like the class delete, this sends ID, rent and chain in that order.
            string objID = oracleDataAccess.ExecuteNonQuery(
                                                "up_MBR_MEMBERCLsDETAIL_delete",
                                                 "删除。",
                                                 "rMessage",
                                                 ent.ID,
                                                 LoginHelper.RentID,
                                                 LoginHelper.ChainId
                                                ).ToString();

            return objID;
        }

        #endregion

        #region 会员卡类型绑定
        /// <summary>
        /// 绑定会员卡类型信息
        /// </summary>
        public void BindsMemberClassInFo(DropDownList ddl)
        {
            int Count = 0;

            // Page 1 with a page size of 999999999 loads every class in one page. The " and
            // isdelete=0 " passed here repeats the clause GetMemberClass already appends, so the
            // query carries it twice.
            ddl.DataSource = GetMemberClass(ref Count, 1, 999999999, " and isdelete=0 ", "");
            // classname and id must be columns in the v_getMemberClass result, or DataBind throws
            // when it looks them up.
            ddl.DataTextField = "classname";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        #endregion
    }
}
