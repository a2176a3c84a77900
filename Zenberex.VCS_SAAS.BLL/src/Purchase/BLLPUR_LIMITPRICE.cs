/*
 * Wraps the database calls behind limit-price records, their bindings to delivery units, and their
 * part price details. Each write method builds a positional object array and runs one stored
 * procedure through the shared OracleDataAccess. That array starts with a null, fills tenant,
 * chain and operator values from LoginHelper, and returns the procedure result as a string. Each
 * list method asks a DataHandleHelper for one page of a table or view and hands the total record
 * count back through a ref parameter. Nothing is cached between calls, so every method can be
 * called on its own in any order.
 */
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.Entity.Purchase;
using System.Data;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// 业务类：个性限价
    /// </summary>
    public class BLLPUR_LIMITPRICE
    {

        #region 变量定义

        /// <summary>
        /// Created once per instance and used by every write method of the class; the paged list
        /// methods do not use it and create a DataHandleHelper instead.
        /// </summary>
        readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #endregion

        #region 委托代销价格

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="ent">实体</param>
        public string insert(ENTPUR_LIMITPRICE ent)
        {
            // The array carries no parameter names, so values bind by position: a leading null,
            // then tenant and chain from the session, the entity's name and remarks, the operator
            // id, and the operator name from a new BLLUser. Reordering any entry moves a value
            // into a different procedure parameter.
            object[] para = {
                                null,
                                LoginHelper.RentID,LoginHelper.ChainId,
								ent.LIMITPRICENAME,ent.REMARKS,
								LoginHelper.UserId, 
								new BLLUser().GetUserName()							
                            };
            // The third argument names the procedure output rMessage. Callers get the string form
            // of what ExecuteNonQuery returns and must read success or failure from that text
            // themselves.
            string flag = _oracleDataAccess.ExecuteNonQuery("up_PUR_LIMITPRICE_insert", "新增。", "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="ent">实体</param> 	
        public string save(ENTPUR_LIMITPRICE ent)
        {
            // Same layout as insert except that ent.ID comes right after the leading null and
            // before tenant and chain, so the edit procedure knows which record to change.
            object[] para = {
                                null,
								ent.ID,
                                LoginHelper.RentID, LoginHelper.ChainId,                                
								ent.LIMITPRICENAME,ent.REMARKS,
								LoginHelper.UserId,
								new BLLUser().GetUserName()					
                            };
            string flag = _oracleDataAccess.ExecuteNonQuery("up_PUR_LIMITPRICE_edit", "保存。", "rMessage", para).ToString();
            return flag;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">该次被删除的服务类别记录Id</param>
        public string delete(string id)
        {
            // Only the raw id string is sent, with no tenant or chain values, so the delete
            // procedure gets nothing besides the record id.
            object[] para = {
                                null,
                                id
                            };
            string flag = _oracleDataAccess.ExecuteNonQuery("up_PUR_LIMITPRICE_delete", "删除。", "rMessage",
                                                        para).ToString();
            return flag;
        }


     #endregion

        #region 委托代销列表

        /// <summary>
        /// 获取委托代销的记录
        /// </summary>
        /// <param name="pageCount">ref总记录数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns>返回查询到的记录集</returns>
        public DataTable GetLimitPriceInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
                                          string sortDirectory)
        {
            // The helper writes the total into this local, and it is copied into pageCount only
            // after GetDataObject returns; if the query throws, the caller's pageCount keeps its
            // old value.
            var totlalCount = 0;
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            // Reads the PUR_LIMITPRICE table by name and passes the caller's condition and sort
            // through unchanged; the last argument is only description text.
            DataTable dataTable = dataHandlHelper.GetDataObject("PUR_LIMITPRICE", ref totlalCount, pageIndex, strWhereCondition,
                                                           sortField, sortDirectory, "[采购模块] 查询采购订单信息");

            pageCount = totlalCount;
            return dataTable;
        }


        #endregion

        #region 委托代销客户

        /// <summary>
        /// 查询客户对应的委托代销
        /// </summary>
        /// <param name="pageCount">ref总记录数</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向</param>
        /// <returns></returns>
        public DataTable GetLimitCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
	            // Works like GetLimitPriceInfo but reads the view named in GlobalConfig and hands
	            // the total back as text, so a total of 37 reaches the caller as "37".
	            var pageTotlalCount = 0;
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            DataTable dataTable = dataHandlHelper.GetDataObject(GlobalConfig.V_getlimitCustomer, ref pageTotlalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取客户对应的委托代销信息");

            pageCount = pageTotlalCount.ToString();
            return dataTable;
        }
        /// <summary>
        /// 增加走货单位和委托代销价格的绑定
        /// </summary>
        /// <param name="mid">勾选的走货单位id集合</param>
        /// <param name="customerId">委托代销价格ID</param>
        /// <returns></returns>
        public string AddLimitCustomerInFo(string mid, string customerId)
        {
            // Entries go in as mid then customerId. DeleteLimitCustomerInFo uses the same order,
            // so a binding is removed by passing the same two values in the same order that added
            // it.
            object[] para = {
                                null,
                                _c.ToInt(mid),_c.ToInt(customerId)    
                            };
            // The description argument here is built from the current time and the operator id,
            // not the fixed text used by insert, save and delete.
            var Logstr = "   操作时间：" + System.DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            string flag = string.Empty;
            flag = _oracleDataAccess.ExecuteNonQuery("up_purlimitpricecust_Insert", Logstr, "rMessage", para).ToString();

            return flag;
        }

        /// <summary>
        /// 删除走货单位和委托代销价格的绑定
        /// </summary>
        /// <param name="mid">委托代销价格ID</param>
        /// <param name="customerId">走货单位ID</param>
        /// <returns></returns>
        public string DeleteLimitCustomerInFo(string mid, string customerId)
        {
            object[] para = {
                                null,
                                _c.ToInt(mid),_c.ToInt(customerId)    
                            };
            var Logstr = "   操作时间：" + System.DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";

            string flag = string.Empty;
            flag = _oracleDataAccess.ExecuteNonQuery("UP_purlimitpricecust_Delete", Logstr, "rMessage", para).ToString();
            return flag;
        }

        #endregion

        #region 委托代销价格明细

        /// <summary>
        /// 修改委托代销价格
        /// </summary>
        /// <param name="mid">勾选的ID集合</param>
        /// <param name="prodid">修改的零件ID集合</param>
        /// <param name="price">修改的价格</param>
        /// <returns></returns>
        public string EditLimitPriceInFo(string mid, string prodid, decimal price)
        {
            // The price is passed as the decimal it arrives as, with no rounding or range check;
            // mid and prodid go through the same helper as the ids in the binding methods.
            object[] para = {
                                null,
                                _c.ToInt(mid),_c.ToInt(prodid),price
                            };
            var Logstr = "   操作时间：" + System.DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";

            string flag = string.Empty;
            flag = _oracleDataAccess.ExecuteNonQuery("up_purlimitpricedetail_Eidt", Logstr, "rMessage", para).ToString();
            return flag;
        }


        #endregion

        #region 委托代销价格明细部分

        /// <summary>
        /// 按条件增加零件
        /// </summary>
        /// <param name="tagid"></param>
        /// <param name="strWhereCondition"></param>
        /// <returns></returns>
        public string addLimitProdByCondi(string tagid, string strWhereCondition)
        {
            // Order here is tag id, then ChainId before RentID, which is the reverse of insert.
            // The condition text is sent to the procedure as a value rather than applied in C#.
            object[] para = {
                            null,
                            tagid,LoginHelper.ChainId,LoginHelper.RentID,strWhereCondition
            };
            var Logstr = "   操作时间：" + System.DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";
            // This procedure's output is named rMsg, not rMessage, so the name has to match this
            // procedure.
            string flag = _oracleDataAccess.ExecuteNonQuery("up_LimitPROD_insert", Logstr, "rMsg", para).ToString();
            return flag;
        }

        /// <summary>
        /// 获取指定客户的代销价格明细
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="pageCount"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageNumber"></param>
        /// <param name="oby"></param>
        /// <returns></returns>
        public DataTable GetLimitPricesInFo(string customerid, ref string pageCount, string strWhereCondition,
        int pageIndex, int pageNumber,string oby)
        {
            var pageTotlalCount = 0;
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
			// Builds a condition that starts with " and mid=" plus the session's whereSQL. The
			// caller's strWhereCondition then follows after one space, so it has to read as a
			// continuation of that clause.
			string temp = " and mid=" + _c.ToInt(customerid) + LoginHelper.whereSQL;
            temp = temp + " " + strWhereCondition;
            // oby goes in as the sort field with an empty direction, and pageNumber is passed as
            // the extra final argument of this GetDataObject overload.
            DataTable dataTable = dataHandlHelper.GetDataObject(GlobalConfig.V_getlimitProd, ref pageTotlalCount, pageIndex, temp, oby,
                                                                "", "获取指定产品", pageNumber);
            pageCount = pageTotlalCount.ToString();
            return dataTable;
        }

        /// <summary>
        /// 删除委托代销明细零件
        /// </summary>
        /// <param name="tagid">委托代销价格ID</param>
        /// <param name="strProdid">零件ID</param>
        /// <returns></returns>
        public string DeleteLimitProdInFo(string tagid, string strProdid)
        {
            // Removes one part from one limit price; tag id comes first and part id second, the
            // same order the detail edit uses for mid and prodid.
            object[] para = {
                                null,
                                _c.ToInt(tagid),_c.ToInt(strProdid)    
                            };
            var Logstr = "   操作时间：" + System.DateTime.Now + "。";
            Logstr += "操作者ID：" + LoginHelper.UserId + "。";

            string flag = string.Empty;
            flag = _oracleDataAccess.ExecuteNonQuery("UP_LimitProd_Delete", Logstr, "rMessage", para).ToString();
            return flag;
        }


        #endregion
        #region 个限限价
        /// <summary>
        /// 个限限价
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetPridLimitPriceInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
                                          string sortDirectory)
        {
            // Same flow as GetLimitPriceInfo, but it reads the v_getPridLimitPriceInfo view
            // instead of the base table.
            var totlalCount = 0;
            IPageDataHandle dataHandlHelper = new DataHandleHelper();
            DataTable dataTable = dataHandlHelper.GetDataObject("v_getPridLimitPriceInfo", ref totlalCount, pageIndex, strWhereCondition,
                                                           sortField, sortDirectory, "个性限价");

            pageCount = totlalCount;
            return dataTable;

        }
        #endregion
    }
}
