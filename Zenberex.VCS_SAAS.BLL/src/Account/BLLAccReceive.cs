/*
 * Wraps receivable bills, customer balances and credit settings for the business layer, and
 * returns each result to the caller as a DataTable, a DataSet or a result string. There are two
 * kinds of read. Paged reads go through DataHandleHelper.GetDataObject against a named view or
 * table and hand back the row count through a ref string. Stored-procedure calls go through the
 * single OracleDataAccess field, with positional object arrays whose slot 0 is never set. Excel
 * import runs row by row: ImportAccountReceive checks each row with ValidateIsHaveName, resolves
 * the item through BLLDictionary or InsertCUSTOMERTYPEID, and writes it with
 * InsertAccReceiveeByImp. Rejected rows are gathered in DataError through AddRemarks.
 */
using System;
using System.Linq;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Common;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.BLL.WorkFlow;
using Jd = XFrame;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    /// <summary>
    /// Instances hold state. DataError fills up during an import, so one instance should serve one
    /// import.
    /// </summary>
    public class BLLAccReceive
    {
        /// <summary>
        /// Has no columns until ImportAccountReceive adds "Remarks". AddRemarks writes into column
        /// 0, so it only works after that column exists. Calling ImportAccountReceive a second time
        /// on the same instance adds a second column with the same name, which DataTable rejects
        /// with an exception.
        /// </summary>
        public DataTable DataError = new DataTable();
        /// <summary>
        /// Every stored-procedure method in this class shares this one data-access object.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 应收帐单基本信息分页查询.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetAccReceiveInFo(ref string pageCount, int pageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Uses the overload that takes the table name first and a description last. The total
            // count comes back through cout and is turned into a string for the ref parameter.
            DataTable dtTempInFo = Handle.GetDataObject(DBTables.v_getreceiveinfo_view, out cout, pageIndex, strWhereCondition, SortField, SortDirectory, "查询应收帐单资料信息");
            pageCount = cout.ToString();
            return dtTempInFo;
        }


         /// <summary>
        /// 应收帐核对单号基本信息分页查询.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetAccReceiveListCheckInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Reads the ACC_RECEIVABLE table itself rather than a view, but passes the same
            // description text as the view query above.
            DataTable dtTempInFo = Handle.GetDataObject(DBTables.ACC_RECEIVABLE, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "查询应收帐单资料信息");
            PageCount = cout.ToString();
            return dtTempInFo;
        }
        
      /// <summary>
        /// 分页查找报表客户客户账单汇总视图.
        /// </summary>
        /// <param name="PageCount">输出参数带记录数量.</param>
        /// <param name="PageIndex">当前页.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="SortField">排序字段.</param>
        /// <param name="SortDirectory">排序方向.</param>
        /// <returns>符合信息结果集.</returns>
        public DataSet GetReportAccReceiveForHeadInFo(ref string PageCount, int PageIndex, int PageSize, string strWhereCondition, string strOrder, string begingdate, string enddate, string strDelieved, string StrRentid, string StrChainid)
        {
            // Slots 0 to 2 stay unset. Slots 3 to 11 carry, in order: page, size, filter, order,
            // tenant, chain, begin date, end date and the delivered flag. Unlike the balance
            // summaries, tenant and chain come from the arguments here.
            object[] param = new object[12];
            param[3] = PageIndex;
            param[4] = PageSize;
            param[5] = strWhereCondition;
            param[6] = strOrder;
            param[7] = StrRentid;
            param[8] = StrChainid;
            param[9] = begingdate;
            param[10] = enddate;
            param[11] = strDelieved;

            string strProName = "up_ReportcustomerForHead_sum";
            DataSet dstemp= this._oracleDataAccess.ExecuteDataSet(strProName, "查询客户应收账款汇总", param);
            // The count is read from the first cell of the second result table. If the procedure
            // returns fewer than two tables, or an empty second table, this line throws.
            PageCount = dstemp.Tables[1].Rows[0][0].ToString();
            return dstemp;
        }

       /// <summary>
        /// 分页查找报表客户客户账单视图.
        /// </summary>
        /// <param name="PageCount">输出参数带记录数量.</param>
        /// <param name="PageIndex">当前页.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="SortField">排序字段.</param>
        /// <param name="SortDirectory">排序方向.</param>
        /// <returns>符合信息结果集.</returns>
        public DataSet GetReportAccReceiveListInFo(ref string PageCount, int PageIndex,int PageSize, string strWhereCondition, string SortField, string SortDirectory, string strAggregate, string strGroupBy)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Uses the GetDataObject overload that puts the count first and also takes a page
            // size, an aggregate and a group-by. That overload returns a DataSet rather than a
            // DataTable.
            DataSet dtTempInFo = Handle.GetDataObject(out cout, DBTables.v_getReportreceiveinfoview, PageIndex, PageSize, strWhereCondition, SortField, SortDirectory, strAggregate, strGroupBy);
            PageCount = cout.ToString();
            return dtTempInFo;
        }


        /// <summary>
        /// 应收帐单基本信息分页查询(汇总欠款显示结果).
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataSet GetAccReceiveInFo(ref string pageCount, int pageIndex, int PageSize, string strWhereCondition, string strOrder,string begingdate,string enddate)
        {   
            // Same slot layout as the report summary, but only 11 slots, with no delivered flag.
            // Tenant and chain come from LoginHelper.
            object[] param = new object[11];
            param[3] = pageIndex;
            param[4] = PageSize;
            param[5] = strWhereCondition;
            param[6] = strOrder;
            param[7] = LoginHelper.RentID;
            param[8] = LoginHelper.ChainId;
            param[9] = begingdate;
            param[10] = enddate;

            string strProName = "up_customerbalance_sum";
            // Calls the same procedure as the nine-argument overload further down, which differs
            // only in where tenant and chain come from.
            DataSet dstemp= _oracleDataAccess.ExecuteDataSet(strProName, "查询客户应收账款汇总", param);
            pageCount = dstemp.Tables[1].Rows[0][0].ToString() ;
            return dstemp;
        }

        /// <summary>
        /// 应收帐单基本信息分页查询(查看客户当前账单结余).
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataSet GetAccReceiveInFo(ref string pageCount, int pageIndex, int PageSize, string strWhereCondition, string strOrder)
        {
            object[] param = new object[11];
            param[3] = pageIndex;
            param[4] = PageSize;
            param[5] = strWhereCondition;
            param[6] = strOrder;
            param[7] = LoginHelper.RentID;
            param[8] = LoginHelper.ChainId;
            // The date window is fixed and ends today, in yyyy-MM-dd form. AddYears(-1) keeps the
            // day and month, except that 29 February becomes the 28th.
            param[9] = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            param[10] = DateTime.Now.ToString("yyyy-MM-dd");

            string strProName = "up_customerbalanceSettle_sum";
            DataSet dstemp = _oracleDataAccess.ExecuteDataSet(strProName, "查看当前客户欠款余额", param);
            pageCount = dstemp.Tables[1].Rows[0][0].ToString();
            return dstemp;
        }



        /// <summary>
        /// Same call as the date-range overload of up_customerbalance_sum, except that the tenant
        /// and chain ids are taken from the arguments instead of LoginHelper.
        /// </summary>
        public DataSet GetAccReceiveInFo(ref string pageCount, int pageIndex, int PageSize, string strWhereCondition, string strOrder, string begingdate, string enddate,string strRentId,string strChainID)
        {
            object[] param = new object[11];
            param[3] = pageIndex;
            param[4] = PageSize;
            param[5] = strWhereCondition;
            param[6] = strOrder;
            param[7] = strRentId;
            param[8] = strChainID;
            param[9] = begingdate;
            param[10] = enddate;

            string strProName = "up_customerbalance_sum";
            DataSet dstemp = _oracleDataAccess.ExecuteDataSet(strProName, "查询客户应收账款汇总", param);
            pageCount = dstemp.Tables[1].Rows[0][0].ToString();
            return dstemp;
        }

        /// <summary>
        /// 应收帐单基本信息分页查询.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataSet GetAccReceiveListInFo(ref string PageCount, int PageIndex,int PageSize, string strWhereCondition, string SortField, string SortDirectory,string strAggregate,string strGroupBy)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Grouped, paged read of the same receivable view as the report variant above, but
            // against v_getreceiveinfoview.
            DataSet dtTempInFo = Handle.GetDataObject(out cout, DBTables.v_getreceiveinfoview, PageIndex, PageSize, strWhereCondition, SortField, SortDirectory, strAggregate, strGroupBy);
            PageCount = cout.ToString();
            return dtTempInFo;
        }

         /// <summary>
        /// 应收帐单基本信息分页查询(用于查询界面-查询明细)
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataSet GetAccReceiveListSearchInFo(ref string PageCount, int PageIndex, int PageSize, string strWhereCondition, string SortField, string SortDirectory, string strAggregate, string strGroupBy)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Adds " and issystem=0 " after the caller's condition, so strWhereCondition must be a
            // complete, non-empty expression. For example, "customerid=5" becomes "customerid=5
            // and issystem=0 ".
            DataSet dtTempInFo = Handle.GetDataObject(out cout, DBTables.v_getreceiveinfosearchview, PageIndex, PageSize, strWhereCondition+" and issystem=0 ", SortField, SortDirectory, strAggregate, strGroupBy);
            PageCount = cout.ToString();
            return dtTempInFo;
        }
        /// <summary>
        /// 应收帐单基本信息分页查询(明细资料显示结果).
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetAccReceiveListInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // DataTable counterpart of the search-view read. It uses the default page size and
            // does no grouping. Unlike the DataSet search variant, it does not add the issystem
            // filter.
            DataTable dtTempInFo = Handle.GetDataObject(DBTables.v_getreceiveinfosearchview, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "查询应收帐单详细资料信息");
            PageCount = cout.ToString();
            return dtTempInFo;
        }


       /// <summary>
        /// 客户余额基本信息分页查询.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetAccCustomerBalanceInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // Pages through the v_customerbalance view, using the same count-through-ref pattern
            // as the other paged reads.
            DataTable dtTempInFo = Handle.GetDataObject(DBTables.v_customerbalance, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "客户当前余额");
            PageCount = cout.ToString();
            return dtTempInFo;
        }








        /// <summary>
        /// 根据传递的Id删除应收帐单(根据刚录入的应收帐单ID删除).
        /// </summary>
        /// <param name="id">应收帐单Id.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string DeleteAccReceive(string id)
        {
            // Only slot 1 is filled. ExecuteNonQuery is called with the output name "rMessage",
            // and its result is returned as a string.
            object[] param = new object[2];
            param[1] = id;
            string strProName = "up_accReceive_delete";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "删除应收帐单", "rMessage", param)).ToString();

        }

        /// <summary>
        /// 添加应收帐单.
        /// </summary>
        /// <param name="userEntity">ACC_RECEIVABLEEntity对象实体.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string InsertAccReceive(ACC_RECEIVABLEEntity entity)
        {
            // Seventeen slots. Slots 12 to 14 stay unset, while slots 15 and 16 carry the type and
            // item ids. Tenant, chain and user id come from LoginHelper. The user name comes from
            // a new BLLUser.
            object[] param = new object[17];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = entity.CUSTOMERID;
            param[4] = entity.AMT;
            param[5] = entity.PAIDAMT;
            param[6] = entity.VOUCHERNO;
            param[7] = entity.EMPID;
            param[8] = entity.EMPNAME;
            param[9] = entity.REMARKS;
            param[10] = LoginHelper.UserId;
            param[11] = new BLLUser().GetUserName();
            param[15] = entity.typeid;
            param[16] = entity.ITME;
            string strProName = "UP_AccReceive_INSERT";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "添加应收帐单", "rMessage", param)).ToString();
        }


        /// <summary>
        /// 导入添加应收帐单.
        /// </summary>
        /// <param name="userEntity">ACC_RECEIVABLEEntity对象实体.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string InsertAccReceiveeByImp(ACC_RECEIVABLEEntity entity)
        {
            // The import variant names the customer by CUSTOMERCODE instead of CUSTOMERID. It
            // sends no paid amount, voucher number or user name, and its slot order differs from
            // InsertAccReceive.
            object[] param = new object[11];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = entity.CUSTOMERCODE;
            param[4] = entity.AMT;
            param[5] = entity.EMPID;
            param[6] = entity.EMPNAME;
            param[7] = entity.REMARKS;
            param[8] = LoginHelper.UserId;
            param[9] = entity.typeid;
            param[10] = entity.ITME;
            string strProName = "UP_AccReceiveByImp_INSERT";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "导入应收帐单", "rMessage", param)).ToString();
        }

        /// <summary>
        /// 导入应收帐单信息.客户编码和名称不能为空.
        /// 并判断该客户编码是否已经在系统中存在！
        /// </summary>
        /// <param name="dtExeclInFo">导入的Execl表.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string ImportAccountReceive(DataTable dtExeclInFo,int FLAG)
        {
            // Adds the single column that AddRemarks writes into. Because of this line, a second
            // call on the same instance throws.
            DataError.Columns.Add("Remarks");
            foreach (DataRow drExeclInFo in dtExeclInFo.Rows)
            {
                // Created outside the try block so that the catch can still read CUSTOMERCODE. If
                // a row fails before the code is assigned, the code is null, and string
                // concatenation turns it into an empty prefix.
                ACC_RECEIVABLEEntity entity = new ACC_RECEIVABLEEntity();
                try
                { 

                    if (dtExeclInFo.Columns.Contains("客户编码"))
                    {
                        // Rejects the row if the code or the name is blank. CUSTOMERCODE has not
                        // been assigned yet, so the message starts without a code. If the name
                        // column is missing, the indexer throws and the catch records the row
                        // instead.
                        if (drExeclInFo["客户编码"].ToString().Trim() == "" || drExeclInFo["客户名称"].ToString().Trim() == "") { AddRemarks(entity.CUSTOMERCODE + "存在客户编码或者客户名称为空，请查看。"); continue; }
                        entity.CUSTOMERCODE = drExeclInFo["客户编码"].ToString().Trim();
                    }
                    // Runs even when the code column is absent, and then checks the entity's
                    // unassigned code. It uses a fresh BLLAccReceive rather than this instance.
                    bool IsHave = (new BLLAccReceive()).ValidateIsHaveName(entity.CUSTOMERCODE);
                    if (!IsHave)
                    {
                        AddRemarks(entity.CUSTOMERCODE + "该客户在系统中不存在，请查看。"); continue;
                    }
                    if (dtExeclInFo.Columns.Contains("应收金额"))
                    {
                        // Only an exact "0" or a blank value is rejected. A text such as "0.00"
                        // passes this test and converts to a zero amount.
                        if (drExeclInFo["应收金额"].ToString().Trim() == "" || drExeclInFo["应收金额"].ToString().Trim() == "0") { AddRemarks(entity.CUSTOMERCODE + "该客户的应收款金额为0，请查看。"); continue; }
                        entity.AMT = Jd.Util._c.ToDecimal(drExeclInFo["应收金额"].ToString().Trim() == "" ? "0" : drExeclInFo["应收金额"].ToString().Trim());
                    }
                    if (dtExeclInFo.Columns.Contains("备注")) { entity.REMARKS = drExeclInFo["备注"].ToString().Trim(); }


                    if (dtExeclInFo.Columns.Contains("项目"))
                    {
                        // The dictionary lookup runs before the blank check below, so it also runs
                        // for rows whose item is empty.
                        DataTable odtinfo = new BLLDictionary().GetDictionaryInFo(6, "41", "0", drExeclInFo["项目"].ToString().Trim(), 0);
                        if (drExeclInFo["项目"].ToString().Trim() == "")
                        {
                            // An empty item is stored as id 0 and creates no dictionary entry.
                            entity.ITME = 0;
                        }
                        else {
                            if (odtinfo.Rows.Count > 0)
                            {
                                entity.ITME = Jd.Util._c.ToDecimal(odtinfo.Rows[0]["id"].ToString());
                            }
                            else
                            {
                                // An unknown item is first added to the dictionary under type 41.
                                // The text after the first ':' in the result is used as its id, so
                                // a result shaped "x:57" gives 57. A result with no ':' makes r[1]
                                // throw, and the row is recorded as failed.
                                string[] r = InsertCUSTOMERTYPEID(drExeclInFo["项目"].ToString().Trim(), 41).Split(':');
                                entity.ITME = Jd.Util._c.ToDecimal(r[1]);
                            }
                        }
                    }
                    // InsertAccReceiveeByImp reads tenant and chain from LoginHelper itself, not
                    // from these entity fields.
                    entity.RENTID = Jd.Util._c.ToInt(LoginHelper.RentID);
                    entity.CHAINID = Jd.Util._c.ToInt(LoginHelper.ChainId);

                    string temp = InsertAccReceiveeByImp(entity);
                    // Only results that begin with "1" count as success. Any other text is written
                    // into the remark together with the customer code.
                    if (!temp.StartsWith("1"))
                    {
                        AddRemarks(entity.CUSTOMERCODE + "由于：" + temp + "导入不成功！");
                    }


                   
                }
                catch (Exception ex) { AddRemarks(entity.CUSTOMERCODE + "由于：" + ex.ToString() + "导入不成功！"); }
            }
            // The error table is cached under the chain id followed by "_ImportAccReceive", and
            // "0" is returned. Rows inserted before a failing row are not undone here.
            if (DataError.Rows.Count > 0)
            {
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportAccReceive", DataError);  //Execl存放错误信息的值.
                return "0";
            }
            else
            {
                return "1";
            }
            
        }


        /// <summary>
        /// Builds a non-system, non-deleted dictionary entry with FLAGID 3, and both TYPEID and
        /// PARENTID set to typeID. It returns AddDictionaryInFo's result as a string, and
        /// ImportAccountReceive splits that string on ':' to get the new id.
        /// </summary>
        public string InsertCUSTOMERTYPEID(string CustomerTypeName, int typeID)
        {
            BAS_DICTIONARYEntity dicEntity = new BAS_DICTIONARYEntity();
            dicEntity.NAME = CustomerTypeName.Trim();
            dicEntity.TYPEID = typeID;
            dicEntity.FLAGID = 3;
            dicEntity.ISSYSTEM = 0;
            dicEntity.ISDELETE = 0;
            dicEntity.PARENTID = typeID;
            dicEntity.iSaleReturn = 0;
            return (new BLLDictionary()).AddDictionaryInFo(dicEntity).ToString();
        }


        /// <summary>
        /// Fills a new row and adds a copy of its values. This needs DataError to have at least one
        /// column, so it fails if ImportAccountReceive has not added the column first.
        /// </summary>
        public void AddRemarks(string StrMessage)
        {
            DataRow dr = DataError.NewRow();
            dr[0] = StrMessage;
            DataError.Rows.Add(dr.ItemArray);
        }

       /// <summary>
        /// 判断该客户编码是否在系统中存在.
        /// </summary>
        /// <param name="code">客户编码.</param>
        /// <returns>是否顺利执行成功.</returns>
        public bool ValidateIsHaveName(string code)
        {
            object[] param = new object[5];
            param[1] = code;
            param[2] = LoginHelper.RentID;
            param[3] = LoginHelper.ChainId;
            param[4] = 1;//往来客户
            DataTable orderEntity = new System.Data.DataTable();
            // The customer counts as existing when the first result table has any rows. The code
            // is passed through unchanged, even when it is null or empty.
            orderEntity = _oracleDataAccess.ExecuteDataSet("up_IsHave_ValidateName", "", param).Tables[0];
            if (orderEntity.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }             
        }

        /// <summary>
        /// 添加应收帐单.(新增计划)
        /// </summary>
        /// <param name="userEntity">ACC_RECEIVABLEEntity对象实体.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string InsertAccReceive(ACC_RECEIVABLEEntity entity, string strPlanCode, string strPlanID)
        {
            // Same layout as InsertAccReceive, plus two extra slots. Note the order: the plan id,
            // the third argument, goes to slot 17, and the plan code, the second argument, goes to
            // slot 18.
            object[] param = new object[19];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = entity.CUSTOMERID;
            param[4] = entity.AMT;
            param[5] = entity.PAIDAMT;
            param[6] = entity.VOUCHERNO;
            param[7] = entity.EMPID;
            param[8] = entity.EMPNAME;
            param[9] = entity.REMARKS;
            param[10] = LoginHelper.UserId;
            param[11] = new BLLUser().GetUserName();
            param[15] = entity.typeid;
            param[16] = entity.ITME;
            param[17] = strPlanID;
            param[18] = strPlanCode;

            string strProName = "UP_AccReceivePlan_INSERT";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "添加应收帐单", "rMessage", param)).ToString();
        }

        /// <summary>
        /// 修改应收帐单.
        /// </summary>
        /// <param name="userEntity">ACC_RECEIVABLEEntity对象实体.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string EditAccReceive(ACC_RECEIVABLEEntity entity)
        {
            // The bill is identified by entity.ID alone, and no tenant or chain is sent. Remarks
            // come before the voucher number here, unlike in the insert layouts.
            object[] param = new object[11];
            param[1] = entity.ID;
            param[2] = entity.CUSTOMERID;
            param[3] = entity.AMT;
            param[4] = entity.REMARKS;
            param[5] = entity.VOUCHERNO;
            param[6] = entity.EMPID;
            param[7] = entity.EMPNAME;
            param[8] = LoginHelper.UserId;
            param[9] = new BLLUser().GetUserName();
            param[10] = entity.ITME;
            string strProName = "UP_AccReceive_Edit";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "修改应收帐单", "rMessage", param)).ToString();
        }

        /// <summary>
        /// 根据传递Id获得该应收帐单信息.
        /// </summary>
        /// <param name="id">应收帐单信息Id.</param>
        /// <param name="flag">编辑查看标记位 为1时查看编辑.是否能否获得查看作废的信息 上退0查看但不能查看作废的 上退1查看是能查看作废的.</param>
        /// <returns>返回符合条件的信息.</returns>
        public DataTable GetAccReceiveInFo(string id, int flag)
        {
            string strProName = " Up_AccReceive_GETINFO";
            object[] param = new object[3];
            param[1] = id;
            param[2] = flag;
            // Returns only the first table of the result. Slot 2 carries flag unchanged.
            return _oracleDataAccess.ExecuteDataSet(strProName, "通过ID号获得应收帐单信息", param).Tables[0];
        }

        /// <summary>
        /// 根据传递CustomerId获得该应收帐单信息.
        /// </summary>
        /// <param name="id">客户Id.</param>
        /// <returns>返回符合条件的信息.</returns>
        public DataTable GetAccReceiveInFoByCustomerId(int intCustomerID,string strDate)
        {
            // Tenant and chain are converted to int here, while most other calls pass the
            // LoginHelper values as they are. The customer id goes in slot 1 and the as-of date in
            // slot 2.
            string strProName = "up_customerbalance_ById";
            object[] param = new object[5];
            param[1] = intCustomerID;
            param[2] = strDate;
            param[3] = Jd.Util._c.ToInt(LoginHelper.RentID);
            param[4] = Jd.Util._c.ToInt(LoginHelper.ChainId);

            return _oracleDataAccess.ExecuteDataSet(strProName, "通过ID号获取客户欠款信息", param).Tables[0];
        }
        /// <summary>
        /// 修改客户信用额度 .
        /// </summary>
        public string updateCrediamtByCustomerid(string customerid, string creditamt)
        {
            object[] param = new object[6];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = customerid;
            param[4] = creditamt;
            param[5] = LoginHelper.UserId;
            string strProName = "up_Accreceive_updatecreditamt";
            // The description text includes the customer id and amount. The output name is
            // "aMessage" rather than the "rMessage" used by the bill inserts and edits.
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "修改AccReceivableInfoManage中creditamt：customerid=[" + customerid + "] creditamt=[" + creditamt + "]", "aMessage", param)).ToString();

        }
        /// <summary>
        /// 修改客户信用期限.
        /// </summary>
        public string updateCredidaysByCustomerid(string customerid, string creditdays)
        {
            object[] param = new object[6];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = customerid;
            param[4] = creditdays;
            param[5] = LoginHelper.UserId;
            string strProName = "up_Accreceive_updatecreditdays";
            // Same layout as the credit-amount update, with the number of days in slot 4 and the
            // output name "aMessage".
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "修改AccReceivableInfoManage中creditdays：customerid=[" + customerid + "] creditdays=[" + creditdays + "]", "aMessage", param)).ToString();

        }


        /// <summary>
        /// The id in slot 3 names the receivable row whose last receive date is set. The value is
        /// passed as given, without date parsing.
        /// </summary>
        public string updateLASTRECEIVEDATEByid(string id, string lastreceivedate)
        {
            object[] param = new object[6];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = id;
            param[4] = lastreceivedate ;
            param[5] = LoginHelper.UserId;
            string strProName = "up_Accreceive_updateLASTDATE";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "修改acc_receivable中lastreceivedate：id=[" + id + "] lastreceivedate=[" + lastreceivedate + "]", "aMessage", param)).ToString();

        }

        /// <summary>
        ///更新信用控制.
        /// </summary>
        /// <returns>是否顺利执行成功.</returns>
        public string UpdateCreditControlInfo(int customerid,int creditdays,decimal creditline, int creditcontrol, int creditMonth, int cacheDays)
        {
            // One call sets all six credit values together, so callers must supply every field
            // even when only one of them changes.
            object[] param = new object[9];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = customerid;
            param[4] = creditdays;
            param[5] = creditline;
            param[6] = creditcontrol;
            param[7] = creditMonth;
            param[8] = cacheDays;
            string strProName = "up_Accreceive_updatecredit";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "", "aMessage", param)).ToString();        
        }

         /// <summary>
        /// 通过客户ID获取对应的信用额度,最长赊销天数.
        /// </summary>
        /// <param name="customerid">客户Id.</param>
        /// <returns>信用控制信息.</returns>
        public DataTable GetCreditControlInfo(int customerid)
        {
            object[] param = new object[4];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = customerid;

            string strProName = "up_creditcontrol_GetInFo";
            // Returns the first result table for the customer, scoped to the logged-in tenant and
            // chain.
            return _oracleDataAccess.ExecuteDataSet(strProName, "", param).Tables[0];
        }
        /// <summary>
        /// Ar收款单结算方式变换.
        /// </summary>
        /// <param name="arBillID">单据ID.</param>
        /// <param name="payTypeid">往来账单结算方式.</param>
        /// <param name="accountid">结算方式帐户.</param>
        /// <returns>是否顺利执行成功.</returns>
        public string ChangePayment(string arBillID, string payTypeid,string accountid)
        {
            // Slots 3 to 5 carry the bill, the settlement type and the account. The output name is
            // "aMessage".
            object[] param = new object[7];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = arBillID;
            param[4] = payTypeid;
            param[5] = accountid;
            param[6] = LoginHelper.UserId;
            string strProName = "up_arbill_changePayment";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "", "aMessage", param)).ToString();

        }


        /// <summary>
        /// 分页查找客户对账单.
        /// </summary>
        /// <param name="pageCount">总页数.</param>
        /// <param name="pageIndex">当前页码.</param>
        /// <param name="strWhereCondition">查询条件.</param>
        /// <param name="sortField">排序字段名字.</param>
        /// <param name="sortDirectory">排序(升序，降序)名字.</param>
        /// <returns>数据集.</returns>
        public DataTable GetAccReceiveConFirmInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int PageSize)
        {
            int cout;
            IPageDataHandle Handle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            // This GetDataObject overload takes the page size as its last argument, after the
            // description.
            DataTable dtTempInFo = Handle.GetDataObject(DBTables.v_getreceiveConFirminfoview, out cout, PageIndex, strWhereCondition, SortField, SortDirectory, "查询应收帐单详细资料信息",PageSize);
            PageCount = cout.ToString();
            return dtTempInFo;
        }


        /// <summary>
        /// Sets the confirm flag on an AR bill. FlagID goes to slot 5, the document number to slot
        /// 6, and the output name is "rMessage".
        /// </summary>
        public string ChangeIsConFirm(string arBillID, int FlagID,string ARDOCNO)
        {
            object[] param = new object[7];
            param[1] = LoginHelper.RentID;
            param[2] = LoginHelper.ChainId;
            param[3] = arBillID;
            param[4] = LoginHelper.UserId;
            param[5] = FlagID;
            param[6] = ARDOCNO;
            string strProName = "up_arbill_changeIsConFirm";
            return (_oracleDataAccess.ExecuteNonQuery(strProName, "", "rMessage", param)).ToString();

        }

        public DataSet GeCustomerCreditInfoGet(ref string RowCount, int pageIndex, int Pagesize, string StrWhere)
        {
            // Only slots 2 to 4 are filled, with filter, page and size. No tenant or chain is
            // sent, so any scoping must come from StrWhere. The count is read from the first cell
            // of the second table.
            object[] param = new object[6];
            param[2] = StrWhere;
            param[3] = pageIndex;
            param[4] = Pagesize;
            string strProName = "up_CustomerCredit_Gettest";
            DataSet dstemp = _oracleDataAccess.ExecuteDataSet(strProName, "", param);
            RowCount = dstemp.Tables[1].Rows[0][0].ToString();
            return dstemp;

        }

    }
}
