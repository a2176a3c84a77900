/*
 * Builds three notice lists for the logged-in scope: newest products, price rises or falls, and
 * promotion products. Each method formats a parenthesised SQL subquery and hands it to the paging
 * helper as the data source. It then defaults a non-positive page size to 10, asks for one page
 * sorted by a date column descending, fills count by reference and returns the first table of the
 * result. RentID and ChainId from LoginHelper are placed straight into the query text.
 */
using System;
using System.Linq;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using System.Data.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 产品通知
    /// </summary>
    public class BLLProductNotice
    {

        /// <summary>
        /// One paging helper serves all three methods of this instance.
        /// </summary>
        IPageDataHandle page = new DataHandleHelper();
        #region 获取最新产品
        /// <summary>
        /// 获取最新产品
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public DataTable GetLatestProduct(int pageSize, ref int count, int pageIndex)
        {
            // Any page size of zero or less becomes 10; for example, pageSize -3 gives 10.
            if (!(pageSize > 0))
            {
                pageSize = 10;
            }
            // The left join to stk_balance keeps products that have no balance row, with fqty null
            // for them. RentID is argument {0} and ChainId is {1}.
            string condition = string.Format(@"(select *
         from (select b.createdate,
                      b.name,
                      b.fitcarname,
                      b.addressname,
                      b.remark,
                      b.code,
                      b.unitname,
                      s.fqty
                 from bas_product b
                 left join stk_balance s
                   on s.prodid = b.id
                  and s.chainid = b.chainid
                  and s.rentid = b.rentid
                where b.rentid = {0}
                  and b.chainid = {1}
                order by b.id desc))",LoginHelper.RentID,LoginHelper.ChainId);
            // Going by the argument order of the same helper call in GetPredSumInfo, the where
            // condition is empty and "createdate desc" is the sort expression. Pages therefore
            // follow creation date, not the inner id order.
            DataTable _dt = page.GetDataObject(ref count, condition, pageIndex, pageSize, "", "createdate desc", "", "", "").Tables[0];
            return _dt;
        }
        #endregion

        #region 价格变动
        /// <summary>
        /// 价格变动
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="typeid">0提价1降价</param>
        /// <param name="priceName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetUpPrice(int pageSize, int typeid, string priceName, int pageIndex, ref int count)
        {
            string sql = "";
            if (!(pageSize > 0))
            {
                pageSize = 10;
            }
            // typeid 0 keeps rises (price above oldprice), and any other value, not only 1, keeps
            // falls. Unchanged prices appear in neither list.
            if (typeid == 0)
            {
                sql = " and bpf.price>bpf.oldprice ";
            }
            else
            {
                sql = " and bpf.price<bpf.oldprice ";
            }
            // Doubles each single quote so the name stays inside the quoted literal; for example,
            // a'b becomes a''b. A null name is formatted as an empty literal.
            string safePriceName = priceName == null ? null : priceName.Replace("'", "''");
            // Here ChainId is argument {0} and RentID is {1}, the reverse of GetLatestProduct. The
            // pName filter sits in an outer query because a column alias cannot be referenced in
            // the WHERE clause of the same select. upper() on both sides makes the price-name
            // match case-insensitive.
            string condition = string.Format(@"(select *
   from (select bpf.dates,
                bp.name,
                bp.fitcarname,
                bp.addressname,
                bpf.oldprice,
                bpf.price,
                bp.remark,
                bp.code,
                bp.unitname,
                bpp.name as pName
           from bas_pricefluctuation bpf
           left join bas_product bp
             on bpf.prodid = bp.id
            and bpf.chainid = bp.chainid
            and bpf.rentid = bp.rentid
           left join bas_productprice bpp
             on upper(bpf.pricename) = upper(bpp.field)
            and bpf.chainid = bpp.chainid
            and bpf.rentid = bpp.rentid
          where bpf.chainid={0}
          and bpf.rentid={1} 
          {2}
           ) where pName='{3}')", LoginHelper.ChainId, LoginHelper.RentID, sql, safePriceName);
            // Sorted by the fluctuation date, newest first.
            DataTable _dt = page.GetDataObject(ref count, condition, pageIndex, pageSize, "", "dates desc", "", "", "").Tables[0];
            return _dt;
        }
        #endregion

        #region 促销活动
        /// <summary>
        /// 促销活动
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetSalePromotion(int pageSize, int pageIndex, ref int count)
        {
            if (!(pageSize > 0))
            {
                pageSize = 10;
            }
            // The left joins keep activities with no product rows, whose product columns are then
            // null. ChainId is {0} and RentID is {1}.
            string condition = string.Format(@"(select * from ( 
                                   select ma.createdate,
                                          bp.name,
                                          bp.code,
                                          bp.fitcarname,
                                          bp.addressname,
                                          bp.unitname,
                                          mp.price,
                                          bp.remark
                                     from mk_activity ma
                                     left join mk_activityproduct mp
                                       on ma.id = mp.mid
                                     left join bas_product bp
                                       on bp.id = mp.prodid
                                     where ma.chainid ={0}
                                     and ma.rentid={1}
                                       ))",LoginHelper.ChainId,LoginHelper.RentID);
            DataTable _dt = page.GetDataObject(ref count, condition, pageIndex, pageSize, "", "createdate desc", "", "", "").Tables[0];
            return _dt;
        }
        #endregion
    }
}
