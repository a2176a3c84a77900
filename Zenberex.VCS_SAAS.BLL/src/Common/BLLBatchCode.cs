/*
 * Serial-number handling for sale detail lines. The listing builds an inline subquery over the
 * sale detail, sale header, customer and serial tables and hands it to the paging helper as its
 * table source. Adding goes through up_insertBatchCode, and deleting matches the serial text.
 * Every operation is limited to the rent and chain ids from LoginHelper.
 */
using System.Data;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 序列号管理
    /// </summary>
    public class BLLBatchCode
    {
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Both helpers are created per instance and shared by the three methods.
        /// </summary>
        readonly IPageDataHandle _iPageDataHandle = new DataHandleHelper();
        /// <summary>
        /// 出库单明细商品序列号查询
        /// </summary>
        public DataSet GetBatchCodeDetailList(int saleDetailId,ref int recount,int pageSize,int pageIndex)
        {
         // The serial table is inner-joined, so a detail line without serials yields no rows. A
         // missing sale header or customer still keeps the line, with a null customer name. The
         // paging call sorts by createdate desc.
         string tableName=  string.Format(@"(select sd.docno,sd.prodcode,sd.prodname,bc.name,bcode.batchCode,bcode.createdate 
  from sal_saledetail sd left join sal_sale sal on sd.rentid=sal.rentid and sd.chainid=sal.chainid and sd.mid=sal.id 
 left join bas_customer bc on sal.customerid=bc.id and sal.rentid=bc.rentid and sal.chainid=bc.chainid
 join bas_batchCode bcode on bcode.rentid=sd.rentid and bcode.chainid=sd.chainid and bcode.saledetailid=sd.id
where sd.id={0} and sd.chainid={1} and sd.rentid={2})",saleDetailId,LoginHelper.ChainId,LoginHelper.RentID
                );
            return
                _iPageDataHandle.GetDataObject(out recount, tableName, pageIndex, pageSize, "", "createdate desc", "", "",
                                               "");
        }
        /// <summary>
        /// 出库单商品批量增加序列号
        /// </summary>
        public DataTable AddBatchCode(int saleDetailId,string batchCode)
        {
            // Returns only the first table of the procedure's result.
            return _oracleDataAccess.ExecuteDataSet("up_insertBatchCode", LoginHelper.RentID,
                                                    LoginHelper.ChainId, saleDetailId,
                                                    batchCode).Tables[0];
        }

        /// <summary>
        /// 根据序列号删除序列号
        /// </summary>
        public bool DelBatchCode(string batchCode)
        {
            // Single quotes in the serial are doubled so the value stays inside its quoted
            // literal, and a null serial becomes an empty string. The method returns true only
            // when the count returned by ExecuteNonQuery is above zero.
            string sql =
                string.Format(
                    @"delete bas_batchCode b where b.rentid={0} and b.chainid={1} and b.batchcode='{2}'",
                    LoginHelper.RentID, LoginHelper.ChainId, (batchCode ?? "").Replace("'", "''"));
            return _oracleDataAccess.ExecuteNonQuery(sql) > 0;
        }

    }
}
