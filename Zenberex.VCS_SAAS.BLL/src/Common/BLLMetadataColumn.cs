/*
 * Reads, deletes and adds rows of the XT_Metadata_Column table for one metadata column record at a
 * time. Search pages through the table with a caller-supplied filter, Delete and Add call stored
 * procedures through ODA, and Add first runs a duplicate check built with SqlText.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;

namespace Zenberex.VCS_SAAS.BLL.Common
{
   public class BLLMetadataColumn : BaseBLL
    {
        #region 根据查询条件 分页返回查询数据
       /// <summary>
       /// 分页查询元数据列信息
       /// </summary>
       /// <param name="where"></param>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <param name="record"></param>
       /// <returns></returns>
       public DataTable Search(string where, int pageIndex, int pageSize, out Int32 record)
       {
           // The out parameter must be assigned before the call, and it is then passed by ref so
           // the page helper can set the total row count.
           record = 0;
           Interface.Common.IPageDataHandle objDataHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
           // Rows come back sorted by exporder ascending, with pageIndex and pageSize selecting
           // the page.
           return objDataHandle.GetDataObject("XT_Metadata_Column"
               , ref record, pageIndex, where, "exporder", "asc", "查询元数据列信息", pageSize);
       }
        #endregion
        #region 根据ID号 删除元数据库中的信息
        /// <summary>
        /// 根据ID号删除元数据库中的信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string Delete(string Id)
        {
            object[] obj =
              {
                    "0",
                    XFrame.Util._c.ToInt(Id) 
              };
            string rvalue = ODA.ExecuteNonQuery("UP_XTMetadataColumn_Delete", "删除 元数据信息 ID为："+"'"+Id+"'", "aMessage", obj).ToString();
            // Both branches return the procedure's result text, so "1" is returned as is and any
            // other text goes back to the caller.
            if (rvalue != "1")
            {
                return rvalue;
            }
            else
            {
                return "1";
            }
        }
        #endregion

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="field"></param>
        /// <param name="name"></param>
        /// <param name="datatype"></param>
        /// <param name="mid"></param>
        public string Add(String field, string name,string datatype, string mid)
        {
            object[] obj =  {
                               "0",field,name, XFrame.Util._c.ToInt(datatype), XFrame.Util._c.ToInt(mid)};
            // A duplicate is a row with the same field or the same name under the same datatype
            // and mid, so two columns with equal names but different mid values can both exist.
            string sql = string.Format(@"
                    select * 
                      from XT_Metadata_Column this_ 
                     where (this_.field='{0}' or this_.name='{1}')
                       and this_.datatype={2}
                       and this_.mid={3} ", SqlText(field), SqlText(name), obj[3], obj[4]);
            string str = "";
            try
            {
                DataTable dt = ODA.ExecuteDataSet(sql).Tables[0];
                if(dt.Rows.Count>0)
                {
                    str = "same";
                }
                // The insert runs only when the duplicate check found no rows, so the caller gets
                // either "same" or the procedure's result text.
                if (!(dt.Rows.Count > 0))
                {
                    str = ODA.ExecuteNonQuery("UP_XT_MetadataColumn_Insert", "新增元数据列信息", "rMessage", obj).ToString();
                }
            }
            catch (Exception)
            {
            }
            // If the query or the insert throws, str is still empty and the empty string is
            // returned.
            return str;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL literal, e.g. "O'Neil" becomes
        /// "O''Neil". A null value becomes "".
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
