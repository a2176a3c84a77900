/*
 * Manages which customers take part in warehouse stock synchronization, stored in
 * stk_customerstocksync. The search builds its own SQL text from a dictionary of filters, paging
 * values and an extra clause. It runs a count query, then a paged row query joined to bas_customer
 * for the customer name. Insert and delete also build SQL text from dictionary entries. They turn
 * any database exception into a "0:" result string, and success into "1:".
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;


namespace Zenberex.VCS_SAAS.BLL.Stock
{
    public class BLLStockSyncCustomer
    {
        readonly OracleDataAccess _oda = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 根据指定的条件查询参与仓库库存同步的客户
        /// </summary>
        /// <param name="express"></param>
        /// <param name="recount"></param>
        /// <returns></returns>
        public DataTable SearchCustomerStockSync(Dictionary<string, object> express, ref int recount)
        {
            // whereFixed starts as "where" and becomes "and" after the first appended clause, so
            // conditions chain correctly whatever the key order.
            string whereFixed = "where";
            int pageIndex = 1, pageSize = 100;
            string pageOrder = "";

            StringBuilder sbwhere = new StringBuilder();
            //拼接wheresql
            foreach (string key in express.Keys)
            {
                // Empty values are skipped entirely, including empty paging values, which then
                // keep their defaults of page 1 and 100 rows.
                if (XFrame.Util._v.IsEmpty(express[key])) continue;
                switch (key.ToLower())
                {
                    case "rentid":
                        sbwhere.AppendFormat(" {0} rentid={1}", whereFixed, XFrame.Util._c.ToInt(express[key]));
                        break;
                    case "chainid":
                        sbwhere.AppendFormat(" {0} chainid={1}", whereFixed, XFrame.Util._c.ToInt(express[key]));
                        break;
                    // The paging and "where" keys use continue to bypass the whereFixed change,
                    // since they add nothing to sbwhere.
                    case "pageindex":
                        pageIndex = XFrame.Util._c.ToInt(express[key]);
                        continue;
                    case "pagesize":
                        pageSize = XFrame.Util._c.ToInt(express[key]);
                        continue;
                    case "where":
                        // The "where" entry is not a filter: its text is placed as it is after the
                        // built conditions, in both queries.
                        pageOrder = XFrame.Util._c.IfNull(express[key]);
                        continue;
                    // Any other key is used as a column name and matched with like '%value%',
                    // after the value passes through ConvertQuotation; for example, a key code
                    // with value A1 adds "code like '%A1%'".
                    default:
                        // and this_.XX like '%XX%'
                        sbwhere.AppendFormat(" {0} {1} like '%{2}%'", whereFixed, key, XFrame.Util._c.ConvertQuotation(XFrame.Util._c.IfNull(express[key])));
                        break;
                }
                whereFixed = "and";
            }

            //查询数据
            string strSql = string.Format(
                "select * from " +
                "(select this_.*,rownum as rowindex from " +
                "(select cy_.*,bc_.name as CustomerName from stk_customerstocksync cy_ join bas_customer bc_ on " +
                "cy_.customerid=bc_.id and cy_.rentid=bc_.rentid and cy_.chainid=bc_.chainid and bc_.flag in (0,2)) this_ {0} {3} order by this_.createdate desc) " +
                "where " +
                " rowindex>={1} and rowindex<={2}"
                , sbwhere, (pageIndex - 1) * pageSize + 1, pageIndex * pageSize, pageOrder);
            // Both queries keep only customers whose bas_customer flag is 0 or 2 and whose rent
            // and chain match the sync row. The count query has no row window, so recount covers
            // all pages. The page query keeps rowindex from (pageIndex-1)*pageSize+1 to
            // pageIndex*pageSize; for example, page 3 of 100 gives 201 to 300.
            string strCountSql = string.Format("select count(*) from " +
                "(select this_.*,rownum as rowindex from " +
                "(select cy_.*,bc_.name as CustomerName from stk_customerstocksync cy_ join bas_customer bc_ on " +
                "cy_.customerid=bc_.id and cy_.rentid=bc_.rentid and cy_.chainid=bc_.chainid and bc_.flag in (0,2)) this_ {0}  {1} order by this_.createdate desc)"
                , sbwhere, pageOrder);


            // The count runs first, and the first cell of its first row becomes recount.
            recount = XFrame.Util._c.ToInt(_oda.ExecuteDataSet(strCountSql).Tables[0].Rows[0][0]);

            return _oda.ExecuteDataSet(strSql).Tables[0];
        }

        public string InsertCustomerStockSync(Dictionary<string, object> datas)
        {
            // datas must contain rentid, chainid, customerid and createid, or the Dictionary
            // indexer throws before the try block; createdate is set by the database through
            // sysdate.
            string strInsertSql = string.Format(@"
                insert into stk_customerstocksync(rentid, chainid, customerid, createid, createdate)
                                        values  (   {0},    {1},    {2},     '{3}', sysdate)
            ", XFrame.Util._c.ToInt(datas["rentid"]), XFrame.Util._c.ToInt(datas["chainid"]), XFrame.Util._c.ToInt(datas["customerid"]),
               XFrame.Util._c.ConvertQuotation(XFrame.Util._c.IfNull(datas["createid"])));
            try
            {
                _oda.ExecuteNonQuery(strInsertSql);
            }
            catch
            {
                // Every exception yields this message, whatever its cause.
                return "0:此客户已配置";
            }
            return "1:添加完成";
        }

        public string DeleteCustomerStockSync(Dictionary<string, object> exps)
        {
            // exps must contain rentid, chainid and customerid; together the three select the rows
            // removed.
            string strDeleteSql = string.Format("delete from stk_customerstocksync this_ where this_.rentid={0} and this_.chainid={1} and this_.customerid={2}",
                XFrame.Util._c.ToInt(exps["rentid"]), XFrame.Util._c.ToInt(exps["chainid"]), XFrame.Util._c.ToInt(exps["customerid"]));
            try
            {
                _oda.ExecuteNonQuery(strDeleteSql);
            }
            catch
            {
                // Any database error becomes the "0:" result instead of being thrown.
                return "0:删除失败";
            }
            return "1:删除成功";
        }
    }
}
