/*
 * Manages article rows in MK_ARTICLE for the logged-in tenant: a paged search through
 * DataHandleHelper, a read by id, and add, edit and delete through stored procedures. Read and Add
 * scope their SQL by LoginHelper.RentID and LoginHelper.ChainId, and Add and Edit pass those
 * values to their procedures. Add first checks for an article with the same flag in that scope
 * before inserting. Add and Read catch and log exceptions; Search, Edit and Delete let them
 * propagate to the caller.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.ECommerce
{
    public class ArticleBLL:BaseBLL
    {
        /// <summary>
        /// 查询文章信息
        /// </summary>
        public DataTable Search(string @where, int pageIndex, int pageSize, out int @record)
        {
            // An out parameter must be assigned before the call; GetDataObject then supplies the
            // real total.
            record = 0;//查询总记录数
            IPageDataHandle iPageDataHandle = new DataHandleHelper();//分页对象
            // The inner select has no rent or chain condition, so any tenant scoping here comes
            // only from the @where text the caller passes; rows are ordered by id ascending.
            return iPageDataHandle.GetDataObject("(select t.id,t.name,t.rentid,t.chainid,t.flag from MK_ARTICLE t)",
                                                 out record, pageIndex,
                                                 @where, "id", "asc", "查询文章", pageSize);//查询数据表
        }

        /// <summary>
        /// 删除文章信息
        /// </summary>
        public string Delete(string id)
        {
            // The raw id string goes into the log text, and the procedure's result is returned as
            // a string.
            string message =
                ODA.ExecuteNonQuery("UP_MKArticle_Delete",
                                    "删除 文章信息 ID为：'" + id + "'",
                                    "aMessage", c.ToInt(id)).ToString();
            return message != "1" ? message : "1";
        }

        /// <summary>
        /// 新增文章信息，同类型文章已存在时返回"same"（类型2、3除外）
        /// </summary>
        public string Add(string flag, string name, string contents)
        {
            string sql =
                string.Format(@"
                    select * 
                      from mk_article this_ 
                     where this_.flag={0} 
                       and this_.rentId={1} 
                       and this_.chainid={2}", c.ToInt(flag), LoginHelper.RentID, LoginHelper.ChainId);
            string message = "";
            try
            {
                DataTable existing = ODA.ExecuteDataSet(sql).Tables[0];
                if (existing.Rows.Count > 0)
                {
                    message = "same";
                }
                // Flag 1 with an existing row skips the insert and returns "same"; flag 2 with an
                // existing row replaces "same" with the insert result; any flag with no existing
                // row inserts.
                if (c.ToInt(flag) == 2 || c.ToInt(flag) == 3 || existing.Rows.Count <= 0)
                {
                    message =
                        ODA.ExecuteNonQuery("UP_MKArticle_Insert",
                                            "新增文章信息", "rMessage",
                                            c.ToInt(flag), name, contents,
                                            c.ToInt(LoginHelper.RentID),
                                            c.ToInt(LoginHelper.ChainId)).ToString();
                }
            }
            catch (Exception e)
            {
                Log.Error("ArticleBLL.Add", string.Empty, e);
                // On failure the caller gets the exception text in place of a procedure result.
                return e.Message;
            }
            return message;
        }

        /// <summary>
        /// 读取文章信息
        /// </summary>
        public DataTable Read(int id)
        {
            // Filtering by rent and chain returns an empty table for an id outside the current
            // tenant, while a failure returns null.
            string sql =
                string.Format(@"
                    select  this_.id,this_.name,to_char(this_.contents) as contents,this_.rentid,this_.chainid,this_.flag 
                      from mk_article this_ 
                     where this_.id={0} 
                       and this_.rentId={1} 
                       and this_.chainid={2}", id, LoginHelper.RentID, LoginHelper.ChainId);
            try
            {
                return ODA.ExecuteDataSet(sql).Tables[0];
            }
            catch (Exception e)
            {
                Log.Error("ArticleBLL.Read", string.Empty, e);
                return null;
            }

        }

        /// <summary>
        /// 根据ID修改文章信息
        /// </summary>
        public string Edit(int id, string flag, string name, string contents)
        {
            // Arguments go in the order id, name, contents, flag, unlike the insert, which starts
            // with flag; flag is passed as the raw string.
            string message =
                ODA.ExecuteNonQuery("UP_MKArticle_Update",
                                    "修改文章信息", "rMessage",
                                    id, name, contents, flag,
                                    c.ToInt(LoginHelper.RentID),
                                    c.ToInt(LoginHelper.ChainId)).ToString();
            return message;
        }

    }
}
