/*
 * Stock balance operations. These cover paged balance views for the report and purchase screens,
 * product and balance lookups by code, and stored-procedure calls that delete, restore, re-point
 * stkid, adjust quantity and update price. The constructor used fixes the access object and paging
 * helper for every method. The rent-ID constructor passes that ID and 1 to both factories, and the
 * parameterless one uses their defaults. Writes read the rent ID from LoginHelper at call time,
 * and all but updateStkByTenant read the chain ID there too.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Report
{
    public class BLLRepStkBalance
    {
        /// <summary>
        /// Both fields are set once by a constructor, and no method creates its own access object
        /// or helper.
        /// </summary>
        private DAL.OracleDataAccess oracleDataAccess;
        private IPageDataHandle IPageDataHandle;

        /// <summary>
        /// The rent ID is converted with _c.ToInt for the access object but passed as the original
        /// string to the helper, and both calls also receive 1.
        /// </summary>
        public BLLRepStkBalance(string strRentId)
        {
            this.oracleDataAccess = DAL.OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            this.IPageDataHandle = new DataHandleHelper(strRentId, 1);
        }

        public BLLRepStkBalance()
        {
            this.oracleDataAccess = DAL.OracleDataAccess.CreateDataAccess();
            this.IPageDataHandle = new DataHandleHelper();
        }

        //从库存余额汇总表中:分页查询列表信息
        public DataTable GetBalanceListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            // The page size is fixed at 20 here, so the caller cannot choose it.
            int count = 0;
           
            DataTable returnDataTable = new DataTable();
            returnDataTable = this.IPageDataHandle.GetDataObject("v_report_balance", ref count, PageIndex, strWhereCondition, SortField, SortDirectory
                , "查询库存余额汇总报表信息", 20);
            PageCount = count.ToString();
            return returnDataTable;
        }

        //从库存余额表中:分页查询列表信息 带汇总查询
        public DataSet GetBalanceListInFo2(ref int intRecordCount, int intPageIndex, int pageSize, string strWhereCondition, string strSortExpression, string strSortDirection, string strAggregate, string strGroupBy)
        {
            // Clauses comparing with an empty ID are neutralised. For example, "b.rentid='' and
            // b.whid='3'" becomes "1=1 and b.whid='3'", so a blank rent, chain or ewhid drops that
            // condition instead of matching no rows. The text must match exactly, alias included,
            // and a null filter throws here.
            strWhereCondition = strWhereCondition.Replace("b.rentid=''", "1=1");
            strWhereCondition = strWhereCondition.Replace("b.chainid=''", "1=1");
            strWhereCondition = strWhereCondition.Replace("b.ewhid=''", "1=1");
            DataSet returnDataSet = new DataSet();
            // Only SystemFlag "1" reads the _vendor view. Any other value, including null, reads
            // v_report_stkbalance.
            if (LoginHelper.SystemFlag == "1")//供应商
            {
                returnDataSet = this.IPageDataHandle.GetDataObject(ref intRecordCount, "v_report_stkbalance_vendor", intPageIndex, pageSize
                                , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            else
            {
                returnDataSet = this.IPageDataHandle.GetDataObject(ref intRecordCount, "v_report_stkbalance", intPageIndex, pageSize
                                    , strWhereCondition, strSortExpression, strSortDirection, strAggregate, strGroupBy);
            }
            return returnDataSet;
        }

        //更新prodid，whid，vendorid对应的库存余额中：stkid
        public string updateStkByProdWh(string prodid, string whid, string stkid, string strVendorid)
        {
            // The array has eight slots with slot 0 null. The access call is given the name
            // "aMessage", and the description text records the prodid, whid and stkid.
            object[] objMyParam = new object[8];
            objMyParam[1] = LoginHelper.RentID;
            objMyParam[2] = LoginHelper.ChainId;
            objMyParam[3] = prodid;
            objMyParam[4] = whid;
            objMyParam[5] = stkid;
            objMyParam[6] = LoginHelper.UserId;
            objMyParam[7] = strVendorid;
            string RMessage = this.oracleDataAccess.ExecuteNonQuery("up_Balance_updatestk", "[库存浏览]修改stk_balance中stkid：prodid=[" + prodid + "] whid=[" + whid + "] stkid=[" + stkid + "]", "aMessage", objMyParam).ToString();
            return RMessage;
        }

        //将库存余额信息导出Excel表
        public DataTable OutBalanceListExcel(string tableName, string strWhereCondition)
        {
            // The array has three slots: table name, filter, and a null third. Only the first
            // table of the result is returned.
            object[] objMyParam = new object[3];
            objMyParam[0] = tableName;
            objMyParam[1] = strWhereCondition;
            DataTable myDataTable = this.oracleDataAccess.ExecuteDataSet("PRO_QUERY_Excel", "导出为Excel报表", objMyParam).Tables[0];;
            return myDataTable;
        }



        public DataTable GetProductByCodeInRentID(string code, string rentid)
        {
            int count = 0;
            DataSet returnDataSet = new DataSet();
            // Single quotes in the code are doubled and the rent ID is passed through _c.ToInt
            // before both are spliced into the SQL text. A null code becomes an empty string.
            string safeCode = (code ?? "").Replace("'", "''");
            string safeRentId = _c.ToInt(rentid).ToString();
            // The inner query sums fqty, usedforsell, purnotdepot and canUse per chain and product
            // for stores of kind 1, 3 or 4. canUse is fqty minus usedforsell with null as 0, so
            // fqty 10 and no usedforsell gives 10. The outer left join keeps products without
            // balances, with null totals.
            string strSql = "(select nvl(c.chainsimplename,c.name) as chainName,p.*,xx.fqty,xx.usedforsell,xx.canUse,xx.purnotdepot from bas_product p left join xt_chain c on c.rentid=p.rentid and c.id=p.chainid left join (select sum(b.fqty) as fqty,sum(ub.usedforsell) as usedforsell,sum(b.fqty-nvl(ub.usedforsell,0)) as canUse,           sum(ub.purnotdepot) as purnotdepot,b.chainid,b.prodid from stk_balance b            left join stk_useqtybalance ub on ub.rentid=b.rentid and ub.chainid=b.chainid and ub.prodid=b.prodid and ub.whid=b.whid and ub.vendorid=b.vendorid            left join bas_product p on p.rentid=b.rentid and p.chainid=b.chainid and p.id=b.prodid            join bas_store s on s.id=b.whid and (s.kind=1 or s.kind=3 or s.kind=4)            where p.code = '" + safeCode + "' and p.rentid=" + safeRentId + "           group by b.rentid,b.chainid,b.prodid ) xx on xx.chainid=p.chainid and xx.prodid=p.id where p.code='" + safeCode + "' and p.rentid=" + safeRentId + ")";
            // The parenthesised query is passed where a view name usually goes. It asks for page 1
            // with size 999 and empty filter, sort, aggregate and group-by, and only the first
            // table is returned.
            returnDataSet = this.IPageDataHandle.GetDataObject(ref count, strSql, 1, 999, "", "", "", "", "");
            return returnDataSet.Tables[0];
        }

        public DataTable GetBalanceByCodeInRentID(string code, string rentid)
        {
            int count = 0;
            DataSet returnDataSet = new DataSet();
            string safeCode = (code ?? "").Replace("'", "''");
            string safeRentId = _c.ToInt(rentid).ToString();
            // Unlike the product lookup, rows are not summed. Each balance row in a store of kind
            // 1, 3 or 4 comes back with its store name, for example fqty 8 and usedforsell 3
            // giving canUse 5.
            string strSql = "(select b.fqty,ub.usedforsell,(b.fqty-nvl(ub.usedforsell,0)) as canUse,ub.purnotdepot,b.chainid,b.prodid,s.name as whName from stk_balance b left join stk_useqtybalance ub on ub.rentid=b.rentid and ub.chainid=b.chainid and ub.prodid=b.prodid and ub.whid=b.whid and ub.vendorid=b.vendorid left join bas_product p on p.rentid=b.rentid and p.chainid=b.chainid and p.id=b.prodid join bas_store s on s.id=b.whid and (s.kind=1 or s.kind=3 or s.kind=4)  where p.code = '" + safeCode + "' and p.rentid=" + safeRentId + ")";
            returnDataSet = this.IPageDataHandle.GetDataObject(ref count, strSql, 1, 999, "", "", "", "", "");
            return returnDataSet.Tables[0];
        }
        #region 采购模块库存余额
        public DataTable GetPurStkBalanceinfo(int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int count = 0;
            DataTable returnDataTable = new DataTable();
            // The page size is fixed at 10. The helper fills count, but the total is not returned
            // to the caller.
            returnDataTable = this.IPageDataHandle.GetDataObject("v_getstkbalanceinfo", ref count, PageIndex, strWhereCondition, SortField, SortDirectory
                , "采购库存", 10);
            return returnDataTable;
        }
        #endregion
        #region 库存余额浏览
        //删除库存余额信息 
        public string DeleteBalance(string prodid, string whid, string vendorid,string  Flag)
        {
            // The array has eight slots with slot 0 null. A new BLLUser supplies the user name on
            // every call, and the description text names the prodid.
            object[] objMyParam = new object[8];
            objMyParam[1] = prodid;
            objMyParam[2] = whid;
            objMyParam[3] = vendorid;
            objMyParam[4] = LoginHelper.RentID;
            objMyParam[5] = LoginHelper.ChainId;
            objMyParam[6] = Flag;
            objMyParam[7] = new BLLUser().GetUserName();
            string myString = oracleDataAccess.ExecuteNonQuery("up_Balance_Delete",
                "[库存浏览] 删除 零件ID:" + prodid, "rmessage", objMyParam).ToString();
            return myString;
        }
        //还原库存余额信息 
        public string RecycleBalance(string prodid, string whid, string vendorid, string Flag)
        {
            // Slots 1 to 6 hold the same values as in the delete, but there are only seven slots
            // and no user name. The call goes through the CommandType.Text overload.
            object[] objMyParam = new object[7];
            objMyParam[1] = prodid;
            objMyParam[2] = whid;
            objMyParam[3] = vendorid;
            objMyParam[4] = LoginHelper.RentID;
            objMyParam[5] = LoginHelper.ChainId;
            objMyParam[6] = Flag;
            string myString = this.oracleDataAccess.ExecuteNonQuery(CommandType.Text, "up_Balance_Recycle", "rMessage", objMyParam).ToString();
            return myString;
        }
        //批量删除库存余额信息
        public string DeleteBalanceStk(string prodid, string whid, string vendorid)
        {
            // Rent and chain come first as strings, then whid before prodid, unlike the delete and
            // restore calls. The positions follow this procedure's own argument list.
            object[] objMyParam = new object[6];
            objMyParam[1] = LoginHelper.RentID.ToString();
            objMyParam[2] = LoginHelper.ChainId.ToString();
            objMyParam[3] = whid;
            objMyParam[4] = prodid;
            objMyParam[5] = vendorid;
            string myString = this.oracleDataAccess.ExecuteNonQuery(CommandType.Text, "UP_StkBalance_Edit", "rMessage", objMyParam).ToString();
            return myString;
        }

        //修改库存数 
        public string UpdateQty(string prodid, string whid, string vendorid, double qty,double price,string stkid)
        {
            // Named OracleParameter objects are used instead of a positional array, so each value
            // binds by name and order does not matter. rMessage is declared as a 200-character
            // output, and every other parameter keeps the default input direction.
            OracleParameter[] objmyparam = new OracleParameter[]
            {
            new OracleParameter(){
            ParameterName="rMessage",
            OracleType=OracleType.VarChar,
            Size=200,
            Direction=ParameterDirection.Output
            },
             new OracleParameter(){
            ParameterName="vprodid",
            OracleType=OracleType.VarChar,
             Value=prodid
            },
              new OracleParameter(){
            ParameterName="vwhid",
            OracleType=OracleType.VarChar,
               Value=whid
            },
               new OracleParameter(){
            ParameterName="vvendorid",
            OracleType=OracleType.VarChar,
                 Value= vendorid
            },
                new OracleParameter(){
            ParameterName="vqty",
            OracleType=OracleType.Number,
                 Value= qty
            },
                new OracleParameter(){
            ParameterName="vrentid",
            OracleType=OracleType.VarChar,
                 Value= LoginHelper.RentID
            },
                 new OracleParameter(){
            ParameterName="vchainid",
            OracleType=OracleType.VarChar,
                 Value= LoginHelper.ChainId
            },
            new OracleParameter(){
            ParameterName="vcreater",
            OracleType=OracleType.VarChar,
                 Value= LoginHelper.UserId
            },
            new OracleParameter(){
            ParameterName="vcreatername",
            OracleType=OracleType.VarChar,
                 Value= new BLLUser().GetUserName()

            },
            new OracleParameter(){
            ParameterName="price",
            OracleType=OracleType.VarChar,
            Value=price
            },
                              new OracleParameter(){
            ParameterName="v_stkid",
            OracleType=OracleType.VarChar,
            Value=stkid
            }
            };

            // The result is converted with _c.ToString instead of calling ToString on it directly.
            object myString =  this.oracleDataAccess.ExecuteNonQuery("up_Balance_updateqty",
                    "修改库存数","rMessage", objmyparam);

            return _c.ToString(myString);
        }

        //修改库存余额价格
        public string UpdatePurPrice(string prodid, string whid, string vendorid, double price)
        {
            // The order differs from the other balance calls: after the null slot come prodid,
            // rent, chain, then price, with whid and vendorid last.
            object[] objMyParam = new object[7];
            objMyParam[1] = prodid;
            objMyParam[2] = LoginHelper.RentID;
            objMyParam[3] = LoginHelper.ChainId;
            objMyParam[4] = price;
            objMyParam[5] = whid;
            objMyParam[6] = vendorid;
            string myString = this.oracleDataAccess.ExecuteNonQuery(CommandType.Text, "up_Product_UpdatePurprice", "rMessage", objMyParam).ToString();
            return myString;
        }
        #region 库存余额还原(支持各个租户)
        //更新prodid，whid，vendorid对应的库存余额中：stkid
        public string updateStkByTenant(string prodid, string whid, string stkid, string vendorid, string strChainId)
        {
            // The call and slot layout match updateStkByProdWh, except that slot 2 takes
            // strChainId from the caller instead of the login's chain. The rent ID and user still
            // come from LoginHelper.
            object[] objMyParam = new object[8];
            objMyParam[1] = LoginHelper.RentID;
            objMyParam[2] = strChainId;
            objMyParam[3] = prodid;
            objMyParam[4] = whid;
            objMyParam[5] = stkid;
            objMyParam[6] = LoginHelper.UserId;
            objMyParam[7] = vendorid;
            string RMessage = this.oracleDataAccess.ExecuteNonQuery("up_Balance_updatestk", "[库存浏览]修改stk_balance中stkid：prodid=[" + prodid + "] whid=[" + whid + "] stkid=[" + stkid + "]", "aMessage", objMyParam).ToString();
            return RMessage;
        }
        #endregion
        #endregion
    }
}
