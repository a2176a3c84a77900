/*
 * Serves the accounts-payable business layer: paged lookups of payable bills and vendor balance
 * summaries, adding, editing and deleting bills, updating a vendor's credit amount, and importing
 * payable rows from a spreadsheet table. Each method builds a positional object array, often
 * filling the tenant, chain and user ids from LoginHelper. It then passes the array to the
 * instance's OracleDataAccess under a stored procedure name, or passes a view or table name to a
 * DataHandleHelper paging helper. The import walks every row of the given DataTable, checks it,
 * resolves or creates its item dictionary entry and inserts it through InsertAccPayAbleByImp.
 * Rejected rows are gathered in the DataError table, which ImportAccountPayReceive and AddRemarks
 * share and which is cached when it is not empty.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.Interface.DAL_Interface.Common;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// 应付管理
    /// </summary>
    public class BLLAccPayAble
    {
        /// <summary>
        /// 获得应付帐单信息
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排定搜索字段</param>
        /// <param name="sortDirectory">排定方向:升序和降序</param>
        /// <returns>DataTable</returns>
        public DataTable GetAccPayAbleInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // countID is filled by reference with the total record count and handed back to the
            // caller as text through pageCount.
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Reads the view v_getpayableinfo_view with the order fixed at id descending; the last
            // argument is a description string passed along with the query.
            DataTable dtDataInfo = objDataHandle.GetDataObject("v_getpayableinfo_view", ref countID, pageIndex, strWhereCondition, "id", "desc", "查询应付帐单资料信息");
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }
        /// <summary>
        /// 获得汇总客户信息
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="strWhereCondition">strWhereCondition</param>
        /// <param name="strOrder">strOrder</param>
        /// <param name="begingdate">begingdate</param>
        /// <param name="enddate">enddate</param>
        /// <param name="strRentId">strRentId</param>
        /// <param name="strChainId">strChainId</param>
        /// <returns>DataSet</returns>
        public DataSet GetAccHeadPayAbleInFo(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string strOrder, string begingdate, string enddate, string strRentId, string strChainId)
        {
            // The three leading empty strings fill the first positional slots, followed by paging,
            // filter, order, tenant, chain and the date range; the order must match the
            // procedure's parameter order.
            object[] param = { string.Empty, string.Empty, string.Empty, pageIndex, pageSize, strWhereCondition, strOrder, strRentId, strChainId, begingdate, enddate };
            DataSet dtDataInfo = oracleDataAccess.ExecuteDataSet("up_vendorbalanceForHead_sum", "查询客户应付账款汇总", param);
            // The total count is read from the first cell of the second result table, so the
            // procedure must return at least two tables with a row in the second, or the indexing
            // throws.
            pageCount = dtDataInfo.Tables[1].Rows[0][0].ToString();
            return dtDataInfo;
        }
        /// <summary>
        /// 验证供应商应付帐单
        /// </summary>
        /// <param name="pageCount">总记录数</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhereCondition">查询条件</param>
        /// <param name="sortField">排定搜索字段</param>
        /// <param name="sortDirectory">排定方向:升序和降序</param>
        /// <returns>DataTable</returns>
        public DataTable GetAccPayAbleCheckInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Uses the same paging call and the same fixed id-descending order as
            // GetAccPayAbleInFo, but against the acc_payable table instead of a view.
            DataTable dtDataInfo = objDataHandle.GetDataObject("acc_payable", ref countID, pageIndex, strWhereCondition, "id", "desc", "查询应付帐单资料信息");
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }

        /// <summary>
        /// 根据客户信息，获得汇总客户信息
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="strWhereCondition">strWhereCondition</param>
        /// <param name="strOrder">strOrder</param>
        /// <param name="begingdate">begingdate</param>
        /// <param name="enddate">enddate</param>
        /// <returns>DataSet</returns>
        public DataSet GetAccPayAbleInFo(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string strOrder, string begingdate, string enddate)
        {
            // Has the same slot layout as GetAccHeadPayAbleInFo, but tenant and chain come from
            // the logged-in session and the procedure is up_vendorbalance_sum.
            object[] param = { string.Empty, string.Empty, string.Empty, pageIndex, pageSize, strWhereCondition, strOrder, LoginHelper.RentID, LoginHelper.ChainId, begingdate, enddate };
            DataSet dtDataInfo = oracleDataAccess.ExecuteDataSet("up_vendorbalance_sum", "查询客户应付账款汇总", param);
            pageCount = dtDataInfo.Tables[1].Rows[0][0].ToString();
            return dtDataInfo;
        }

        /// <summary>
        /// 根据客户信息，获得汇总客户信息(加CHAINID)
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="strWhereCondition">strWhereCondition</param>
        /// <param name="strOrder">strOrder</param>
        /// <param name="begingdate">begingdate</param>
        /// <param name="enddate">enddate</param>
        /// <returns>DataSet</returns>
        public DataSet GetAccPayAbleInFo(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string strOrder, string begingdate, string enddate,string strRentId,string strChainId)
        {
            // Identical to the overload above except that the caller supplies the tenant and chain
            // ids instead of the session values.
            object[] param = { string.Empty, string.Empty, string.Empty, pageIndex, pageSize, strWhereCondition, strOrder, strRentId, strChainId, begingdate, enddate };
            DataSet dtDataInfo = oracleDataAccess.ExecuteDataSet("up_vendorbalance_sum", "查询客户应付账款汇总", param);
            pageCount = dtDataInfo.Tables[1].Rows[0][0].ToString();
            return dtDataInfo;
        }

        /// <summary>
        /// 根据供应商ID，更新赊销额度
        /// </summary>
        /// <param name="vendorid">传入供应商ID</param>
        /// <param name="creditamt">传入编辑的更新应付赊销额度</param>
        /// <returns>返回记录中的imessage</returns>
        public string updateCrediamtByVendorid(string vendorid,string creditamt)
        {
            // Slot order is a leading empty string, then tenant, chain, vendor id, the new credit
            // amount and the acting user id.
            object[] param ={ string.Empty,
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              vendorid,
                              creditamt,
                              LoginHelper.UserId    
                          };
            // The description string embeds the vendor id and amount in brackets; the call's
            // result is converted with ToString and returned to the caller unchanged.
            string strMessage = (oracleDataAccess.ExecuteNonQuery("up_Accpay_updatecreditamt", "修改AccPayAbleInfoManage中creditamt：vendorid=[" + vendorid + "] creditamt=[" + creditamt + "]", "aMessage", param)).ToString();
            return strMessage;
        }


        /// <summary>
        /// 获取应付账单汇总列表方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前记录索引</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向(asc or desc)</param>
        /// <returns></returns>
        public DataTable GetAccPayAbleListInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // Note the view here is v_getpayableinfoview, not v_getpayableinfo_view; the order is
            // again fixed at id descending.
            DataTable dtDataInfo = objDataHandle.GetDataObject("v_getpayableinfoview", ref countID, pageIndex, strWhereCondition, "id", "desc", "查询应付帐单资料信息");
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }

        /// <summary>
        /// 获取应付账单汇总列表方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前记录页数</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向(asc or desc)</param>
        /// <returns></returns>
        public DataSet GetAccPayAbleListInFo1(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory, string strAggregate, string strGroupBy)
        {
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // This helper overload takes the count first and passes page size, sort field,
            // direction, aggregate and group-by straight through, returning a DataSet.
            DataSet dtDataInfo = objDataHandle.GetDataObject(ref countID, "v_getpayableinfoview", pageIndex, pageSize, strWhereCondition, sortField, sortDirectory, strAggregate, strGroupBy);
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }

        /// <summary>
        /// 获取应付账单查询列表方法
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="pageIndex">当前记录页数</param>
        /// <param name="strWhereCondition">条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方向(asc or desc)</param>
        /// <returns></returns>
        public DataSet GetAccPayListSearchInFo(ref string pageCount, int pageIndex, int pageSize, string strWhereCondition, string sortField, string sortDirectory, string strAggregate, string strGroupBy)
        {
            int countID = 0;
            IPageDataHandle objDataHandle = new DataHandleHelper();
            // " and issystem=0 " is appended to the caller's filter, so strWhereCondition must be
            // a complete condition; for example "vendorid=5" becomes "vendorid=5 and issystem=0 ".
            DataSet dtDataInfo = objDataHandle.GetDataObject(ref countID, "v_getpayinfosearchview", pageIndex, pageSize, strWhereCondition + " and issystem=0 ", sortField, sortDirectory, strAggregate, strGroupBy);
            pageCount = Convert.ToString(countID);
            return dtDataInfo;
        }
        /// <summary>
        ///  删除应付帐单
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public string DeleteAccPayAble(string id)
        {
            // Only the bill id follows the leading empty slot.
            object[] param = { string.Empty, id };
            string strMessage = (oracleDataAccess.ExecuteNonQuery("UP_ACCPayAble_DELETE", "删除应付帐单", "rMessage", param)).ToString();
            return strMessage;
        }

        /// <summary>
        /// 添加应付帐单
        /// </summary>
        /// <param name="entity">客户应付实体</param>
        /// <returns>成功为1，其他为异常</returns>
        public string InsertAccPayAble(ACC_PAYABLEEntity entity)
        {
            // Tenant, chain and user id come from the session, and the user name is looked up
            // through BLLUser; the three empty strings fill the positional slots between the user
            // name and typeid.
            object[] param = { string.Empty,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               entity.VENDORID,
                               entity.AMT,
                               entity.PAIDAMT,
                               entity.VOUCHERNO,
                               entity.EMPID,
                               entity.EMPNAME,
                               entity.REMARKS,
                               LoginHelper.UserId,
                               new BLLUser().GetUserName(),
                               string.Empty,
                               string.Empty,
                               string.Empty,
                               entity.typeid,
                               entity.ITEM
                  
                             };
            string strMessage = (oracleDataAccess.ExecuteNonQuery("UP_AccPayAble_INSERT", "添加应付帐单", "rMessage", param)).ToString();
            return strMessage;
        }

        /// <summary>
        /// 导入应付账单
        /// </summary>
        /// <param name="entity">客户应付实体</param>
        /// <returns>成功为1，其他为异常</returns>
        public string InsertAccPayAbleByImp(ACC_PAYABLEEntity entity)
        {
            // The import variant identifies the vendor by code rather than id and carries only
            // amount, remarks, the user and the item.
            object[] param = { string.Empty,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               entity.VENDORCODE,
                               entity.AMT,
                               entity.REMARKS,
                               LoginHelper.UserId,
                               entity.ITEM          
                             };
            string strMessage = (oracleDataAccess.ExecuteNonQuery("UP_AccPayAbleByImp_INSERT", "导入应收帐单", "rMessage", param)).ToString();
            return strMessage;
        }

        #region 导入
        /// <summary>
        /// Holds one row per rejected import row in a single "Remarks" column; it is public so the
        /// caller can read the failures after an import.
        /// </summary>
        public DataTable DataError = new DataTable();
        /// <summary>
        /// 导入供应商、客户应收（应付）统一，供应商
        /// </summary>
        /// <param name="dtExeclInFo">需要导入的表</param>
        /// <param name="FLAG">1：应收，2：应付</param>
        /// <returns>成功返回1，失败返回0</returns>
        public string ImportAccountPayReceive(DataTable dtExeclInFo, int FLAG)
        {
            // The column must exist before AddRemarks writes to drError[0].
            DataError.Columns.Add("Remarks");
            // Each row is handled on its own; a rejected row adds a remark and the loop moves on,
            // so one bad row does not stop the rest.
            foreach (DataRow dr in dtExeclInFo.Rows)
            {
                // A fresh entity per row keeps values from the previous row from carrying over.
                ACC_PAYABLEEntity entity = new ACC_PAYABLEEntity();
                try
                {
                    //供应商编码
                    if (dtExeclInFo.Columns.Contains("供应商编码"))
                    {

                        // A blank code or name rejects the row; when the code column exists, the
                        // name column is read as well, and if it is missing the lookup throws and
                        // the catch below records the row.
                        if (dr["供应商编码"].ToString().Trim() == "" || dr["供应商名称"].ToString().Trim() == "")
                        {
                            AddRemarks(entity.VENDORCODE + "存在供应商名称或者编码为空，请查看。");
                            continue;
                        }
                        entity.VENDORCODE = dr["供应商编码"].ToString().Trim();
                    }
                    // Existence is checked by vendor code against the session tenant and chain; an
                    // unknown vendor rejects the row before any amount is parsed.
                    if (!new BLLAccPayAble().ValidateIsHaveName(entity.VENDORCODE))//如果系统中不存在该供应商
                    {
                        AddRemarks(entity.VENDORCODE + "该供应商在系统中不存在，请查看。");
                        continue;
                    }
                    //应付金额
                    if (dtExeclInFo.Columns.Contains("应付金额"))
                    {
                        entity.AMT = _c.ToDecimal(_c.IfNull(dr["应付金额"]).Trim());
                        // A parsed amount of 0 rejects the row, and the remark quotes the raw cell
                        // text so the user can see what was read.
                        if (entity.AMT == 0)
                        {
                            AddRemarks(entity.VENDORCODE + "该供应商应付金额为" + _c.IfNull(dr["应付金额"]).Trim() + "，请得新处理字段格式且不为0！");
                            continue;
                        }
                    }

                    //备注
                    if (dtExeclInFo.Columns.Contains("备注"))
                    {
                        entity.REMARKS = dr["备注"].ToString().Trim();
                    }
                    //项目
                    if (dtExeclInFo.Columns.Contains("项目"))
                    {
                        // The dictionary lookup of type 42 by item name runs before the blank
                        // check, so it happens even when the item cell is empty.
                        DataTable itemTypeInfo = new BLLDictionary().GetDictionaryInFo(6, "42", "0", dr["项目"].ToString().Trim(), 0);

                        // A blank item stores ITEM as 0.
                        if (dr["项目"].ToString().Trim() == "")
                        {
                            entity.ITEM = 0;
                        }
                        else
                        {
                            // When the name already exists, the id of the first matching
                            // dictionary row is used.
                            if (itemTypeInfo.Rows.Count > 0)
                            {
                                entity.ITEM = _c.ToDecimal(itemTypeInfo.Rows[0]["id"].ToString());
                            }
                            else
                            {
                                // Otherwise a new type-42 entry is created and the text after the
                                // first colon of its result becomes the id, so a result of "1:57"
                                // gives ITEM 57; a result with no colon makes result[1] throw, and
                                // the catch records the row.
                                string[] result = InsertCUSTOMERTYPEID(dr["项目"].ToString().Trim(), 42).Split(':');
                                entity.ITEM = _c.ToDecimal(result[1]);
                            }

                        }

                    }

                    // RENTID and CHAINID are set on the entity, while InsertAccPayAbleByImp itself
                    // takes tenant and chain from LoginHelper.
                    entity.RENTID = _c.ToInt(LoginHelper.RentID);
                    entity.CHAINID = _c.ToInt(LoginHelper.ChainId);

                    string strResult = InsertAccPayAbleByImp(entity);
                    // Any result that does not start with "1" counts as a failure, and the
                    // returned text is quoted in the remark.
                    if (!strResult.StartsWith("1"))
                    {
                        AddRemarks(entity.VENDORCODE + "由于：" + strResult + "导入不成功！");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the lookups, parsing or the insert become remarks, so the
                    // loop continues with the next row.
                    AddRemarks(entity.VENDORCODE + "由于：" + ex.Message + "导入不成功！");
                }
            }

            // A single failure makes the whole import return "0", although rows that did insert
            // remain inserted; the error table is cached under the chain id plus
            // "_ImportPayReceive".
            if (DataError.Rows.Count > 0)
            {
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportPayReceive", DataError);
                return "0";
            }
            else
            {
                return "1";
            }

        }
        /// <summary>
        /// 插入自定义类别
        /// </summary>
        /// <param name="customerTypeName">类别名称</param>
        /// <param name="typeId">类型id</param>
        public string InsertCUSTOMERTYPEID(string customerTypeName, int typeId)
        {
            // Builds a non-system, non-deleted dictionary entry with flag 3, whose parent id
            // equals its type id.
            BAS_DICTIONARYEntity entity = new BAS_DICTIONARYEntity();
            entity.NAME = customerTypeName.Trim();
            entity.TYPEID = typeId;
            entity.FLAGID = 3;
            entity.ISSYSTEM = 0;
            entity.ISDELETE = 0;
            entity.PARENTID = typeId;
            entity.iSaleReturn = 0;
            // ImportAccountPayReceive splits this result on ':' and takes the new id from the
            // second part.
            return new BLLDictionary().AddDictionaryInFo(entity);

        }

        public void AddRemarks(string strMessage)
        {
            // NewRow gives a row shaped like DataError, so the "Remarks" column must already exist
            // for index 0 to be valid.
            DataRow drError = DataError.NewRow();
            drError[0] = strMessage;
            // The row is added from its values, so each call appends exactly one remark row.
            DataError.Rows.Add(drError.ItemArray);
        }

        /// <summary>
        /// 验证该供应商是否存在
        /// </summary>
        /// <param name="code">供应商编码</param>
        public bool ValidateIsHaveName(string code)
        {
            // Passes the code together with the session tenant and chain; the vendor counts as
            // present when the first result table has any row.
            object[] param = { string.Empty, code, LoginHelper.RentID, LoginHelper.ChainId, 2 };
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_IsHave_ValidateName", "", param).Tables[0];
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #endregion
        /// <summary>
        /// 修改应付帐单
        /// </summary>
        /// <param name="entity">客户应付实体</param>
        /// <returns>成功为1，其他为异常</returns>
        public string EditAccPayAble(ACC_PAYABLEEntity entity)
        {
            // The edit carries the bill id and editable fields, and the acting user id and name
            // are taken from the session, not from the entity.
            object[] param = { string.Empty,
                               entity.ID,
                               entity.VENDORID,
                               entity.AMT,
                               entity.REMARKS,
                               entity.VOUCHERNO,
                               entity.EMPID,
                               entity.EDITNAME,
                               LoginHelper.UserId,
                               new BLLUser().GetUserName(),
                               entity.ITEM
                             };
            string strMessage = (oracleDataAccess.ExecuteNonQuery("UP_AccPayAble_Edit", "修改应付帐单", "rMessage", param)).ToString();
            return strMessage;
        }


        /// <summary>
        /// 根据应付帐单ID获取信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="flag">查询标志</param>
        /// <returns>DataTable</returns>
        public DataTable GetAccPayAbleInFo(string id, int flag)
        {
            object[] param = { string.Empty, id, flag };
            // Returns only the first result table; flag is passed through to the procedure
            // unchanged.
            return oracleDataAccess.ExecuteDataSet(" Up_AccPayAble_GETINFO", "通过ID号获得应付帐单信息", param).Tables[0];
        }

        /// <summary>
        /// One data access object per BLLAccPayAble instance, created when the instance is built
        /// and used by every stored procedure call above.
        /// </summary>
        private readonly OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
    }
}
