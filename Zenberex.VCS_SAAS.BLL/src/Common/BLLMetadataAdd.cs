/*
 * Manages which metadata columns are enabled for the current tenant and chain. It offers a paged
 * search over XT_Metadata_Column, a join read of the enabled set, and insert and delete of rows in
 * XT_METADATA_CHAINID. Raw SQL runs through ODA, inherited from BaseBLL. The reads and writes
 * catch any exception and report the outcome as null or a fixed message string instead of
 * throwing.
 */
using System;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLMetadataAdd : BaseBLL
    {
        /// <summary>
        /// 元数据字段模糊查询
        /// </summary>
        /// <param name="where"></param> 
        /// <returns></returns>
        public DataTable Search(string where, int pageIndex, int pageSize, out int record)
        {

            record = 0;

            IPageDataHandle ipdh = new DataHandleHelper();
            // Sorted by exporder ascending; record receives the total match count.
            return ipdh.GetDataObject("XT_Metadata_Column", ref record, pageIndex, where, "exporder", "asc", "查询元数据列信息", pageSize);
        }
        /// <summary>
        /// sql连接查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable SearchMetadata(string strWhere)
        {
            DataTable dt;
            try
            {
                string sql = "";
                // strWhere is inserted verbatim after "where 1=1", so it must be empty or start
                // with "and"; the tenant and chain filters follow it.
                sql = string.Format("select * from XT_METADATA_CHAINID t join XT_METADATA_COLUMN c on t.fieldid=c.id where 1=1 " + strWhere + " and t.rentid=" + LoginHelper.RentID + " and t.chainid=" + LoginHelper.ChainId + " order by c.exporder asc");
                dt = ODA.ExecuteDataSet(sql).Tables[0];
            }
            catch (Exception)
            {
                // Any failure yields null, so callers must check for null rather than only for an
                // empty table.
                dt = null;
            }
            return dt;
        }
        /// <summary>
        /// 增加设置
        /// </summary>
        /// <param name="fieldId"></param>
        /// <param name="metadataid"></param>
        /// <returns></returns>
        public string Add(string fieldId, string metadataid)
        {
            string sql = "";
            try
            {
                long fieldValue;
                long metadataValue;
                // Both IDs must parse as long; for example, fieldId "12a" returns the failure
                // message without touching the database.
                if (!long.TryParse(fieldId, out fieldValue) || !long.TryParse(metadataid, out metadataValue))
                {
                    return "设置失败";
                }
                // Tenant and chain are written as quoted literals, while the parsed IDs are
                // written as bare numbers.
                sql = string.Format("insert into XT_METADATA_CHAINID(rentid,chainid,fieldid,metadataid) values('{0}','{1}',{2},{3})", LoginHelper.RentID, LoginHelper.ChainId, fieldValue, metadataValue);
                ODA.ExecuteNonQuery(sql);
                // sql is reused to hold the result message after the insert runs.
                sql = "设置成功！";
            }
            catch (Exception)
            {
                sql = "设置失败";
            }
            return sql;

        }
        /// <summary>
        /// 删除设置
        /// </summary>
        /// <param name="metadataid"></param>
        /// <returns></returns>
        public string Delete(string metadataid)
        {
            string sql = "";
            try
            {
                // A null metadataid becomes empty, and each single quote is doubled, so a'b is
                // written as a''b inside the quoted literal. Every row with that metadata ID in
                // the current tenant and chain is removed.
                sql = string.Format("delete from XT_METADATA_CHAINID where rentid='{0}' and chainid='{1}' and metadataid='{2}'",LoginHelper.RentID, LoginHelper.ChainId, (metadataid ?? "").Replace("'", "''"));
                ODA.ExecuteNonQuery(sql);
                sql = "删除成功";
            }
            catch (Exception)
            {
                sql = "删除失败";
            }
            return sql;

        }
    }
}
