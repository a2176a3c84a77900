/*
 * Business-layer operations on customer and supplier records: most methods pack their arguments
 * into a positional object array, run one Oracle stored procedure or view query through the shared
 * data-access object, and return the result as message text, a DataTable, or a bool derived from
 * row counts. Many of the writers then clear the cache entry keyed by strKey. Rent, chain and user
 * ids are read from LoginHelper on each call, so most methods need a logged-in session. The Excel
 * imports walk a sheet row by row, resolve names to ids, insert each record and collect failures
 * in DataError, which is cached when the run ends.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.BLL.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using XFrame;
using Util = XFrame.Util;
using Zenberex.VCS_SAAS.BLL.Account;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 客户与供应商操作类
    /// </summary>
    public class BLLCustomerEx
    {
        /// <summary>
        /// Data-access object used by every stored-procedure call, ad hoc SQL statement and scalar
        /// query in this class; the paged reads go through a new DataHandleHelper instead.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Second customer business object, used by the import routines for name checks, the
        /// customer insert, the platform-level lookups and the vendor import's code check.
        /// </summary>
        private readonly BLLCustomer _bllCustomer = new BLLCustomer();
        /// <summary>
        /// Used only by the two Excel imports, to turn a payment-method name from the sheet into a
        /// payment id.
        /// </summary>
        private readonly BLLAccBalance _bllAccBalance = new BLLAccBalance();
        /// <summary>
        /// Error table for the imports: each import adds a single "Remarks" column at its start,
        /// AddRemarks appends one message row per rejected or failed sheet row, and a non-empty
        /// table is put into the cache when the run ends. It is public, so the caller can also read
        /// it directly after an import.
        /// </summary>
        public DataTable DataError = new DataTable();//错误daaTable
        /// <summary>
        /// Receives the result of each import progress update; every row overwrites the value left
        /// by the previous row.
        /// </summary>
        private string ImpRowNummsg = "";//导入信息
        /// <summary>
        /// Cache key handed to CacheHelper.RemoveCacheByFile by the methods that change customer,
        /// merge, trust or dictionary data.
        /// </summary>
        private string strKey = "Bas_Customer";

        #region 新增

        /// <summary>
        /// 新增客户或供应商信息
        /// </summary>
        public string AddCustomerInFo(BAS_CUSTOMEREntity objCustomer, string strGrades, string strSource, string strCustomerstate, string creditdays, string creditamt, int planmanid, string planmanname)
        {
            // Values reach up_Customer_InsertEx by position, so inserting, removing or reordering
            // one shifts every later parameter. The first slot is an empty string, as in most
            // arrays in this class; the user id is converted with ToInt, grade, source and state
            // strings are converted with ToDecimal, and the login chain id, planning person and
            // credit days and amount come from the arguments or session rather than the entity.
            object[] param =
				{
                    "",
					objCustomer.RENTID,//租户,                                            
					objCustomer.CHAINID,	//连锁,
					objCustomer.CODE,	//编码,
					objCustomer.NAME,	//名称,
					objCustomer.SHORTNAME,	//名称,
					objCustomer.TRANSMODEID,	//运输方式,
					objCustomer.PRICELEVELID,	//价格级别,
					objCustomer.CUSTOMERTYPEID,	//客户类型,
					objCustomer.AREAID,	//区域,
					objCustomer.LINKMAN,	//联系人,
					objCustomer.TEL,	//电话,
					objCustomer.MOBIE,	//手机,
					objCustomer.FLAG,	//标志,
					objCustomer.FAX,	//传真,
					objCustomer.ADDRESS,	//地址,
					objCustomer.CREDITLINE,	//信用额度,
					objCustomer.ADVANCESMONEY	,//预付款,
					objCustomer.ACCOUNTBANK,	//开户行,
					objCustomer.ACCOUNT,	//账户,
					objCustomer.REVENUENUM,	//税号,
					objCustomer.ACCOUNTBANK2,	//开户行2,
					objCustomer.ACCOUNT2,	//账户2,
					objCustomer.SALESMAN,	//业务员,
					objCustomer.REMARK, //备注
					Util._c.ToInt(LoginHelper.UserId),//userid
					objCustomer.REFCHAIN,//对应系统连锁
					objCustomer.XPARTSID,//询配编码
					objCustomer.PAYMENTID,//默认的支付方式ID
					objCustomer.DEPARTMENTID,//所属销售组织
					objCustomer.EMAIL,//邮箱
                    objCustomer.SHORTCODE,
                    Util._c.ToDecimal(strGrades),
                    Util._c.ToDecimal(strSource),
                    Util._c.ToDecimal(strCustomerstate),
                    objCustomer.EMPCOUNTS,//员工人数
                    objCustomer.TURNOVER,//企业年营业额
                    objCustomer.MAKER,//决策者
                    objCustomer.PROCESS,//决策流
                    objCustomer.OPPONENT,//竞争对手
                    objCustomer.INFODEGREE,//信息详细程度
                    objCustomer.DELIVERCYCLE,//交货周期
                    objCustomer.TYPEID,//影响属性
                    objCustomer.ROUTEID,//线路ID
                    objCustomer.ISDIE,
                    objCustomer.DIEDATE,
                    objCustomer.CUSTOMERTOLEAMT,//信用额度总额
                    objCustomer.CUSTOMERMONTHAMT,//月发票限额
                    objCustomer.PLANAMT,//计划月累进比
                    objCustomer.TOTALAMT,//客户总额度
                    objCustomer.TOTALASSETS,//客户总资产
                    objCustomer.EMPLOYEEMUNBER,//企业人数
                    objCustomer.BUSINESSPROCECT,//营业项目
                    objCustomer.URL,//公司网址
                    objCustomer.LEGALREPRESENTATIVE,//法定代表
                    objCustomer.COMPANYPROPERITES,//公司性质
                    objCustomer.LEADTIME,//前置期
                    objCustomer.TAXTYPE,//税率
                    creditdays,//账期
                    creditamt,//额度
                    objCustomer.ISFREIGHT,//是否包含运费
                    objCustomer.OLDCODE,//旧编码
                    objCustomer.IDNUMBER,//身份证号
                    objCustomer.PROVINCE,//省
                    objCustomer.MUNICIPAL,//市
                    objCustomer.COUNTYLEVEL,//县
                    objCustomer.PURMAN,//采购员
                    objCustomer.PRICELOCKED,//价格锁定
                    objCustomer.TONPRICE,//吨价
                    objCustomer.FLITCHPRICE,//板价
                    objCustomer.REVPAYNAME,//与名称一致
                    objCustomer.PURGROUP,//采购
                    Zenberex.VCS_SAAS.Common.LoginHelper.ChainId,
                    planmanid,
                    planmanname,
                    objCustomer.VENDORAREAID
                };

            // flag only labels the operation-log text; the entity's FLAG value itself is already
            // sent in the array. Example: FLAG 2 gives a log text starting "[供应商模块] 新增 供应商"; FLAG
            // 1 and any value not listed fall through to the last branch and are labelled 客户, the
            // same as FLAG 0.
            string flag = string.Empty;

            if (objCustomer.FLAG == 0)
            {
                flag = "客户";
            }
            else if (objCustomer.FLAG == 2)
            {
                flag = "供应商";
            }
            else if (objCustomer.FLAG == 3)
            {
                flag = "原厂";
            }
            else if (objCustomer.FLAG == 4)
            {
                flag = "保险公司";
            }
            else
            {
                flag = "客户";
            }

            // The third argument names the message output ("rmessage") and the call's result is
            // turned into text. The vendor import in this class reads that text as status and id:
            // a result starting with "0" counts as failure, otherwise everything from index 2 is
            // the new id, so "1:845" yields "845".
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_InsertEx", "[" + flag + "模块] 新增 " + flag + " 名称为：'" + objCustomer.NAME + "'信息。", "rmessage", param).ToString();
            // Runs only after the procedure returns; if the call throws, the cache entry is left
            // in place.
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 客户名单配置显示图片
        /// </summary>
        /// <returns></returns>
        public DataTable GetNameImgUrl()
        {
            // Reads page 1 of xt_nameimg with no condition or sort and a page size of 100000, so
            // the whole list comes back in one page while it stays below that size; the count
            // written into intErrorNumber is not used.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("xt_nameimg", ref intErrorNumber, 1, "", "", "", "获取出恒达图片", 100000);
            return dt;
        }
        /// <summary>
        /// 插入未找到文件的图片路径(电信)
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public string InsertNameImgUrl(string strName,string url)
        {
            // Name and path go to the procedure as given; unlike the customer writers, no output
            // name is passed and the strKey cache is not cleared.
            object[] param =
				{
                    "",
					strName,//名称,
                    url//路径
                   };

            string result = _oracleDataAccess.ExecuteNonQuery("up_NameTreeImage_Insert", "插入未找到文件的图片路径", param).ToString();
            return result;
        }
        #endregion

        #region 编辑

        /// <summary>
        /// 编辑客户或供应商信息
        /// </summary>
        public string EditCustomerInFo(BAS_CUSTOMEREntity objCustomer, string strGrades, string strSource, string strCustomerstate, decimal planmanid, string planmanname)
        {
            string flag = string.Empty;
            // Unlike the insert array, this one starts with the record ID in place of rent and
            // chain ids, has no contact-person, credit line, prepayment, TYPEID, credit days or
            // credit amount slots, sends UserId unconverted, carries FLAG after the user id, and
            // takes planmanid as a decimal. Order must still match up_Customer_EditEx slot for
            // slot.
            object[] param =
				{
                    "",
					objCustomer.ID,//ID,                                                                              
					objCustomer.CODE,	//编码,
					objCustomer.NAME,	//名称,
                    objCustomer.SHORTNAME,	//名称,
					objCustomer.TRANSMODEID,	//运输方式,
					objCustomer.PRICELEVELID,	//价格级别,
					objCustomer.CUSTOMERTYPEID,	//客户类型,
					objCustomer.AREAID,	//区域,
					objCustomer.TEL,	//电话,
					objCustomer.MOBIE,	//手机,
					objCustomer.ADDRESS,	//地址,
					objCustomer.ACCOUNTBANK,	//开户行,
					objCustomer.ACCOUNT,	//账户,
					objCustomer.ACCOUNTBANK2,	//开户行2,
					objCustomer.ACCOUNT2,	//账户2,
					objCustomer.REVENUENUM,	//税号,
					objCustomer.SALESMAN,	//业务员,
					objCustomer.FAX,	//传真,
					objCustomer.REMARK, //备注
					LoginHelper.UserId,
					objCustomer.FLAG, //标志 供应商 客户
					objCustomer.REFCHAIN,//对应系统连锁
					objCustomer.XPARTSID,//询配编码
					objCustomer.PAYMENTID,//默认的支付方式ID
					objCustomer.DEPARTMENTID,//所属销售组织
					objCustomer.EMAIL,//邮箱
                    objCustomer.SHORTCODE,
                    Util._c.ToDecimal(strGrades),
                    Util._c.ToDecimal(strSource),
                    Util._c.ToDecimal(strCustomerstate),
                    objCustomer.EMPCOUNTS,//员工人数
                    objCustomer.TURNOVER,//企业年营业额
                    objCustomer.MAKER,//决策者
                    objCustomer.PROCESS,//决策流
                    objCustomer.OPPONENT,//竞争对手
                    objCustomer.INFODEGREE,//信息详细程度
                    objCustomer.DELIVERCYCLE,//交货周期
                    objCustomer.ROUTEID,//线路ID
                    objCustomer.ISDIE,
                    objCustomer.DIEDATE,
                    objCustomer.CUSTOMERTOLEAMT,//信用额度总额
                    objCustomer.CUSTOMERMONTHAMT,//月发票限额
                    objCustomer.PLANAMT,//计划月累进比
                    objCustomer.TOTALAMT,//客户总额度
                    objCustomer.TOTALASSETS,//客户总资产
                    objCustomer.EMPLOYEEMUNBER,//企业人数
                    objCustomer.BUSINESSPROCECT,//营业项目
                    objCustomer.URL,//公司网址
                    objCustomer.LEGALREPRESENTATIVE,//法定代表
                    objCustomer.COMPANYPROPERITES,//公司性质
                    objCustomer.LEADTIME,//前置期
                    objCustomer.TAXTYPE,//税率
                    objCustomer.ISFREIGHT,//是否包含运费
                    objCustomer.OLDCODE,//旧编码
                    objCustomer.IDNUMBER,//身份证号
                    objCustomer.PROVINCE,//省
                    objCustomer.MUNICIPAL,//市
                    objCustomer.COUNTYLEVEL,//县
                    objCustomer.PURMAN,//采购员
                    objCustomer.PRICELOCKED,//价格锁定
                    objCustomer.TONPRICE,//吨价
                    objCustomer.FLITCHPRICE,//板价
                    objCustomer.REVPAYNAME,//与名称一致
                    objCustomer.PURGROUP,//采购

                    planmanid,
                    planmanname,
                    objCustomer.VENDORAREAID
                };
            // Log label only: here FLAG 0 is labelled 既是客户又是供应商, whereas the insert labels FLAG 0
            // as 客户; FLAG 1 and unlisted values are labelled 客户 in both.
            if (objCustomer.FLAG == 0)
            {
                flag = "既是客户又是供应商";
            }
            else if (objCustomer.FLAG == 2)
            {
                flag = "供应商";
            }
            else if (objCustomer.FLAG == 3)
            {
                flag = "原厂";
            }
            else if (objCustomer.FLAG == 4)
            {
                flag = "保险公司";
            }
            else
            {
                flag = "客户";
            }
            // The log text includes both the record ID and name; the message output is named
            // "rMessage", and the cache is cleared only once the call has returned.
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_EditEx", "[" + flag+"模块] 修改 " + flag + "ID为'" + objCustomer.ID + "'名称为'" + objCustomer.NAME + "'信息。", "rMessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 编辑客户地图坐标信息信息
        /// </summary>
        public string EditCustomerInFo(string strCustomerId, string strCoordinateX, string strCoordinateY)
        {
            // Customer id and both coordinates are passed as the strings received, without numeric
            // conversion.
            object[] param =
				{
                    "",
					strCustomerId,//客户地图坐标ID
					strCoordinateX,//坐标X                    
					strCoordinateY//坐标Y                    
                 };
            // This overload clears the cache before the update, while the other writers clear it
            // afterwards, so the entry is gone even when the update then fails.
            CacheHelper.RemoveCacheByFile(strKey);
            return _oracleDataAccess.ExecuteNonQuery("up_CustomerMap_Edit", "[客户模块] 修改 客户地图坐标地址 客户ID为'" + strCustomerId + "'的地图坐标信息。", param).ToString();
        }

        #endregion

        #region 删除

        /// <summary>
        /// 假删除一客户或供应商信息
        /// </summary>
        public string DeleteCustomerInFoByCustomerId(string strCustomerId)
        {
            object[] param =
				{
                    "",
					strCustomerId//客户ID
                 };
            // Removal through up_Customer_Delete is logged as 停用 (disable); the permanent removal
            // goes through up_Customer_TrueDelete in the two methods below.
            string str = _oracleDataAccess.ExecuteNonQuery("up_Customer_Delete", "[客户模块] 停用 客户ID为'" + strCustomerId + "'的信息。", "rmessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return str;
        }

        /// <summary>
        /// 真删除一客户或供应商信息
        /// </summary>
        public int TrueDeleteCustomerInFo(string strCustomerId)
        {
            // Same procedure as TrueDeleteCustomerInFos but with two slots and no output name, so
            // this overload returns the call's integer result instead of a message.
            object[] param =
				{
                     "",
					strCustomerId//客户ID
                 };
            int i = _oracleDataAccess.ExecuteNonQuery("up_Customer_TrueDelete", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", param);
            CacheHelper.RemoveCacheByFile(strKey);
            return i;
        }

        /// <summary>
        /// 真删除一客户或供应商信息
        /// </summary>
        public string TrueDeleteCustomerInFos(string strCustomerId, int flag)
        {
            // Adds the caller's flag and the current user's name from BLLUser to the two slots the
            // integer overload sends.
            object[] param =
				{
                    "",
					strCustomerId,//客户ID
                    flag,
                    new BLLUser().GetUserName()
                 };
            // Message output is "rMessage"; the result text is returned after the cache is
            // cleared.
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_TrueDelete", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", "rMessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        #endregion

        #region 调整状态

        /// <summary>
        /// 启用一客户或供应商信息
        /// </summary>
        public int RunCustomerInFoByCustomerId(string strCustomerId)
        {
            // Re-enables a record through up_Customer_Run; like the integer delete, it passes no
            // output name and returns the integer result.
            object[] param =
				{
                    "",
					strCustomerId//客户ID
                 };
            int i = _oracleDataAccess.ExecuteNonQuery("up_Customer_Run", "[客户模块] 启用 客户ID为'" + strCustomerId + "'的信息。", param);
            CacheHelper.RemoveCacheByFile(strKey);
            return i;
        }

        /// <summary>
        /// 客户锁定
        /// </summary>
        public string IsLockCustomer(string strCustomerId, string remarks, int state)
        {
            // Rent, chain and customer ids are converted with ToInt; state, user id, user name and
            // remarks are passed as given.
            object[] param =
				{
                    "",
					Util._c.ToInt(LoginHelper.RentID),//租户ID
					Util._c.ToInt(LoginHelper.ChainId),//连锁ID
					Util._c.ToInt(strCustomerId),//客户ID
                    state,
                    LoginHelper.UserId,
                    new BLLUser().GetUserName(),
                    remarks
                 };
            // Only state 1 is logged as 锁定; any other value, such as 0 or 2, is logged as 解锁 while
            // still being passed to the procedure unchanged.
            string state1 = state == 1 ? "锁定" : "解锁";
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_IsLock", "[客户模块] " + state1 + " 客户ID为'" + strCustomerId + "'信息。", "rMessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        #endregion

        #region 查询

        /// <summary>
        /// 查询客户或供应商信息
        /// </summary>
        public DataTable GetCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView, int intPageCount)
        {
            // The view name and page size come from the caller; the helper writes a count into
            // intErrorNumber, which is handed back as text through pageCount, so 37 becomes "37".
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户信息", intPageCount);
            // pageCount is overwritten on every call, whatever value the caller passed in.
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 浏览假删除的字典表信息
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetCumRecycledelLogInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Fixed view v_getrecycledellog; no page-size argument is passed, so the helper
            // overload's own default applies.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("v_getrecycledellog", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览假删除字典表信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }

        /// <summary>
        /// 浏览客户或供应商信息
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable SearchCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Both SearchCustomerInFo overloads read v_Searchcustomerinfo; this one leaves page
            // size to the helper's default, the next one takes it from the caller.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("v_Searchcustomerinfo", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 浏览客户或供应商信息
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable SearchCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pagesize)
        {
            // Same query as the five-argument overload, with the page size passed through.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("v_Searchcustomerinfo", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户信息", pagesize);
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 按条件查出所有客户或供应商中关联询配编码的个数
        /// </summary>
        /// <param name="strWhere">条件</param>
        public DataTable CountCustomerAboutZenberexInFo(string strWhere)
        {
            // Rows with flag 1 are excluded, and "1=1" keeps the SQL valid when strWhere is empty.
            // strWhere is appended as written, so it must begin with " and ": " and bc.XPARTSID >
            // 0" produces "... where bc.flag!=1 and 1=1 and bc.XPARTSID > 0". Only the id column
            // is returned; the count is the table's row count.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("select bc.id " +
                " from bas_customer bc " +
                " where " +
                " bc.flag!=1 " +
                " and " +
                " 1=1 " + strWhere).Tables[0];

            return dt;
        }
        /// <summary>
        /// 浏览供应商公司信息(包含原厂)
        /// <para>(必填) 总页数 ref  int pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetSupplyCompanyInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView)
        {
            // The view comes from the caller and no page size is passed, so the helper's default
            // page size applies.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 浏览客户信息
        /// <para>(必填) 总页数 ref  int pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetCustomerexInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView)
        {
            // Same body as the six-argument GetSupplyCompanyInFo, including its log text; only the
            // method name differs.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 求总量浏览客户信息
        /// <para>(必填) 总页数 ref  int pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetCustomerLinkexInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView)
        {
            // Same body again as GetSupplyCompanyInFo and GetCustomerexInFo.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 求总量浏览客户信息
        /// <para>(必填) 总页数 ref  int pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetSupplyOnlineInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView,int PageSize)
        {
            // Same pattern with the caller's page size passed through to the helper.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息", PageSize);
            pageCount = intErrorNumber.ToString();

            return dt;
        }

        /// <summary>
        /// 浏览供应商公司信息(包含原厂)
        /// <para> 总页数 ref  int intRecordCount</para>
        /// <para>当前页数 int intPageIndex</para>        
        /// <para> 条件字符串 string strWhereCondition</para>
        /// <summary>
        public DataTable GetSupplyCompanyInFo(ref int intRecordCount, int intPageIndex, string strWhereCondition, string strview)
        {
            // Uses the helper's other overload, which fills intRecordCount directly through the
            // ref int rather than through a string.
            IPageDataHandle idata = new DataHandleHelper();
            // Page size 1000000 and fixed sort "id desc" mean one call normally returns every
            // matching row, newest id first; only the first table of the result set is returned.
            DataSet ds = idata.GetDataObject(ref intRecordCount, strview, intPageIndex, 1000000, strWhereCondition, "id desc", "", "", "");

            return ds.Tables[0];
        }

        #endregion

        #region 验证

        /// <summary>
        /// 验证客户或供应商编码是否存在
        /// </summary>
        public bool VaildateCustomerIsExit(string strCustomerId, string strCode, int flag)
        {
            // Only the empty string selects the new-record check; a null id goes to the else
            // branch because nothing else is compared.
            if (strCustomerId == "")
            {
                // Mode 2 with no id: any row returned for this code and flag makes the code count
                // as taken. The customer import calls this with flag 1.
                DataTable dt = GetCustomerInFo("", 2, strCode, flag, "");
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Mode 3 also sends the record id, so the procedure can tell which record is being
                // edited; any returned row yields true.
                DataTable dt = GetCustomerInFo(strCustomerId, 3, strCode, flag, "");
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Same two-way choice as VaildateCustomerIsExit, but the chain id comes from the caller
        /// through the six-argument GetCustomerInFo instead of the session.
        /// </summary>
        public bool VaildateCustomerIsExitGroup(string strCustomerId, string strCode, int flag, string strChainId)
        {
            if (strCustomerId == "")
            {
                DataTable dt = GetCustomerInFo("", 2, strCode, flag, "", strChainId);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                DataTable dt = GetCustomerInFo(strCustomerId, 3, strCode, flag, "", strChainId);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 查询客户或供应商信息(连锁标准)
        /// </summary>
        public DataTable GetCustomerInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string StrChainID)
        {
            // The id is converted with ToInt and then back to text; intFlag selects the query
            // variant inside up_Customer_GetInFo, the chain id comes from the caller and the rent
            // id from the session.
            object[] param =
                {
                    "",
					Util._c.ToInt(strUserId).ToString(),//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    StrChainID,//连锁ID
                    LoginHelper.RentID//租户ID
                };

            // The log suffix is rebuilt on every call from DateTime.Now and the session user id
            // and is appended after the caller's text, e.g. "查询所有客户信息   操作时间：...。操作者ID：12。".
            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dt = new DataTable();
            dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog + strOperateTime, param).Tables[0];

            return dt;
        }
        /// <summary>
        /// 查询客户或供应商xpartsID信息
        /// </summary>
        public DataTable GetCustomerZenberexIDInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string strWhere)
        {
            // Unlike GetCustomerInFo, the id is sent as given without ToInt, and a final slot
            // carries the caller's extra condition text.
            object[] param =
                {
                    "",
					strUserId,//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    LoginHelper.ChainId,//连锁ID
                    LoginHelper.RentID,//租户ID
                    strWhere
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_CustomerZenberexID_GetInFo", strOperateLog + strOperateTime, param).Tables[0];

            return dt;
        }
        /// <summary>
        /// 查询客户或供应商信息
        /// </summary>
        public DataTable GetCustomerInFoByZenberexId(string strUserId, int intFlag, string strCode, int flag, string strOperateLog)
        {
            // Same procedure and slot layout as the five-argument GetCustomerInFo, but the
            // caller's log text is sent without the time and user suffix.
            object[] param =
                {
                    "",
					Util._c.ToInt(strUserId).ToString(),//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    LoginHelper.ChainId,//连锁ID
                    LoginHelper.RentID//租户ID
                };
            return _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog, param).Tables[0];
        }
        /// <summary>
        /// 供正式电商平台和地市订单中心提供的供应商查询。      
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="intFlag"></param>
        /// <param name="strCode"></param>
        /// <param name="flag"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetCustomerInFoForDS(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string strRentid, string strChainid)
        {
            // Rent and chain ids come from the arguments, so this variant reads nothing from
            // LoginHelper; they take the same slots as in the other GetInFo calls.
            object[] param =
                {
                    "",
					Util._c.ToInt(strUserId).ToString(),//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    strChainid,//连锁ID
                    strRentid//租户ID
                };
            return _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog, param).Tables[0];
        }
        #endregion

        #region 绑定下拉列表

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDropDownList(ref DropDownList ddl, int flag)
        {
            // Starts empty so that a flag not handled below still binds without error and leaves
            // only the blank item.
            DataTable dt = new DataTable();
            // flag picks the procedure mode: 1 uses mode 5, 2 uses mode 4 with record flag 2, 3
            // uses 7, 11 uses 13, 12 uses 12, 13 uses 15, and 17 uses 17; every branch except flag
            // 2 sends record flag 1.
            if (flag == 1)
            {
                dt = GetCustomerInFo("", 5, "", 1, "查询所有客户信息");
            }
            if (flag == 2)
            {
                dt = GetCustomerInFo("", 4, "", 2, "查询所有供应商信息");
            }
            if (flag == 3)
            {
                dt = GetCustomerInFo("", 7, "", 1, "获取有xpartsid的供应商");
            }
            if (flag == 11)
            {
                dt = GetCustomerInFo("", 13, "", 1, "查询所有原厂公司信息");
            }
            if (flag == 12)
            {
                dt = GetCustomerInFo("", 12, "", 1, "查询所有保险信息");
            }
            if (flag == 13)
            {
                dt = GetCustomerInFo("", 15, "", 1, "获取有xpartsid的客户");
            }
            if (flag == 17)
            {
                dt = GetCustomerInFo("", 17, "", 1, "查询所有有货运的客户");
            }
            // Binding reads columns "name" and "id", so every mode chosen above has to return
            // both.
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // Inserted after DataBind because DataBind rebuilds the item list and would drop an
            // item added earlier; the blank entry has value "0".
            ddl.Items.Insert(0, new ListItem("", "0"));
        }
        /// <summary>
        /// 绑定带xpartsid的下拉列表
        /// </summary>
        public void BindDropDownListZenberex(ref DropDownList ddl, int flag, string strWhere)
        {
            // Only flag 3 loads data (mode 7 plus the caller's condition); any other flag binds an
            // empty table and leaves just the blank item.
            DataTable dt = new DataTable();
            if (flag == 3)
            {
                dt = GetCustomerZenberexIDInFo("", 7, "", 1, "获取有xpartsid的供应商", strWhere);
            }
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 有XPARTID的供应商到下拉列表
        /// </summary>
        public void addZenberexVendorToDDL(ref DropDownList myDdl)
        {
            // Items are appended to whatever the list already holds; nothing is cleared first.
            DataTable dtTmp = this.GetCustomerInFo("", 7, "", 1, "获取有xpartsid的供应商");
            foreach (DataRow tmpRow in dtTmp.Rows)
            {
                // Inserting at Items.Count appends; the value is the row's XPARTSID rather than
                // its id.
                myDdl.Items.Insert(myDdl.Items.Count, new ListItem(tmpRow["Name"].ToString(), tmpRow["XPARTSID"].ToString()));
                // Marks each item added here with ISXPART="1" so it can be told apart from items
                // already in the list.
                myDdl.Items[myDdl.Items.Count - 1].Attributes["ISXPART"] = "1";
            }
        }


        #endregion

        #region  用于询配
        public string GetPriceColumnNameByTypeId(int typeId)
        {
            // Maps a price-level id to its price column name; the levels 1 to 7 that the customer
            // import assigns to PRICELEVELID all fall inside this table.
            switch (typeId)
            {
                case 1: return "RETAILPRICE";
                case 2: return "WHOLESALEPRICE";
                case 3: return "TRANSFERPRICE";
                case 4: return "COUNTERCLAIMPRICE";
                case 5: return "STANDBYPRICE1";
                case 6: return "STANDBYPRICE2";
                case 7: return "STANDBYPRICE3";
                case 8: return "BATCHPRICE";
                case 9: return "CONSULTPRICE";
                case 10: return "purnowprice";
                case 11: return "LASTPURPRICE";
                // Values outside 1 to 11, such as 0 or 12, fall through to the final return and
                // get RETAILPRICE, the same column as 1.
                default: ;
                    break;
            }
            return "RETAILPRICE";

        }
        public string getXpartID(string vendorid)
        {
            // The id is converted to an integer before being formatted into the SQL text.
            int iVendorid = Util._c.ToInt(vendorid);

            // max() without GROUP BY always returns exactly one row, holding null when no customer
            // has that id; IfNull turns the scalar into the returned string.
            string xpartsid = Util._c.IfNull(_oracleDataAccess.ExecuteScalar(string.Format("select max(XPARTSID) as XPARTSID from BAS_CUSTOMER ac where ac.id={0}", iVendorid)));

            return xpartsid;
        }
        /// <summary>
        /// 批量修改客户与供应商的业务员
        /// </summary>
        public string EditCustomerUser(string vid, string vUserId)
        {
            // The literal text "undefined" returns "0" without touching the database or the cache.
            if (vUserId != "undefined")
            {
                object[] param =
				{
					"",
					Util._c.ToInt(vid),//客户ID
                    Util._c.ToInt(vUserId)//业务员
                 };
                // Cache cleared before the update, as in the coordinate edit; both ids are
                // converted with ToInt.
                CacheHelper.RemoveCacheByFile(strKey);
                return _oracleDataAccess.ExecuteNonQuery("up_Customer_EditUser", "[客户模块] 批量修改所属业务员 客户或供应商ID为'" + vid + "'", "rMessage", param).ToString();
            }
            else
            {
                return "0";
            }
        }

        public bool ValidateCustomerTel(decimal customerid, string strTel, decimal flag, ref string rMessage)
        {

            // Checks whether the phone number is already used: customer id and flag go as given,
            // rent and chain from the session.
            object[] param =
				{
                    "",
                    customerid,
                    strTel,
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    flag
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateTime += "编辑时对联系电话验证：" + strTel + "。";

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateTel", strOperateTime, param).Tables[0];
            // Any returned row counts as a clash, and the first row's customername is handed back
            // through rMessage; when no rows come back, rMessage keeps the caller's value and the
            // result is false.
            if (dt.Rows.Count > 0)
            {
                rMessage = dt.Rows[0]["customername"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as ValidateCustomerTel for the mobile number, through
        /// up_Customer_ValidateMobie; the log text also records the customer id.
        /// </summary>
        public bool ValidateCustomerMobie(decimal customerid, string strMobie, decimal flag, ref string rMessage)
        {

            object[] param =
				{
                    "",
                    customerid,
                    strMobie,
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    flag
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateTime += "编辑时对手机电话验证：" + strMobie + "。客户ID为：" + customerid + "。";


            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateMobie", strOperateTime, param).Tables[0];
            if (dt.Rows.Count > 0)
            {
                rMessage = dt.Rows[0]["customername"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }

        public string editShareTagPWD(string customerId, string pwd)
        {
            // The password is passed as received; rent and chain are converted with ToInt; the
            // strKey cache is not cleared.
            object[] param =
				{
					"",
					customerId,
                    pwd,
                    Util._c.ToInt(LoginHelper.RentID),
                    Util._c.ToInt(LoginHelper.ChainId)
                   
                 };

            string result = _oracleDataAccess.ExecuteNonQuery("UP_Customer_editShareTagPWD", "[客户模块] 修改分销报价库的访问密码 客户ID为'" + customerId + "'", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 递增分销报价库的点击数
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string editShareTagViewCount(string customerId, string rentid, string chainid)
        {
            // Rent and chain ids are taken from the arguments, not from the session, and passed as
            // strings.
            object[] param =
				{
					"",
					customerId,
                    rentid,
                    chainid                   
                 };

            string result = _oracleDataAccess.ExecuteNonQuery("UP_Customer_editSTagViewCount", "[客户模块] 递增分销报价库的点击率 客户ID为'" + customerId + "'", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 添加客户邮箱地址，进行维护，方便微网发送邀请码
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public string addEmail(int id, string email)
        {
            // Rent and chain come from the session, followed by the customer id and the new
            // address.
            object[] param =
				{
					"",
					LoginHelper.RentID,
                    LoginHelper.ChainId,
                    id,
                    email                   
                 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateemail", "[客户模块] 修改客户邮箱地址 客户ID为'" + id + "'", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 更新是否邀请发送状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="issend"></param>
        /// <returns></returns>
        public string UpdateIsSend(int id, int issend)
        {
            // Same slot layout as addEmail, with the sent state in place of the address.
            object[] param =
				{
					"",
					LoginHelper.RentID,
                    LoginHelper.ChainId,
                    id,
                    issend                   
                 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateissend", "[客户模块] 更新是否有发送邀请 客户ID为'" + id + "'", "rMessage", param).ToString();
            return result;
        }

        /// <summary>
        /// 根据xpart标示更新xpartsid
        /// </summary>
        public string UpdateCustomerByZenberexId(int customerid, int xpartsid)
        {
            // The three UpdateCustomerByZenberexId variants share one procedure and slot order
            // (rent, chain, customer id, xparts id) and differ only in where rent and chain come
            // from: the session here, the arguments in the next overload, and 0 in the SOA
            // variant.
            object[] param =
				{
					"",
					LoginHelper.RentID,
                    LoginHelper.ChainId,
                    customerid,
                    xpartsid                   
                 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "[客户模块] 修改询配编码 客户ID为'" + customerid + "'的询配编码信息。", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 根据xpart标示更新xpartsid,写入询配网编码用
        /// </summary>
        public string UpdateCustomerByZenberexId(int customerid, int xpartsid,string strRentId,string strChainId)
        {
            // Rent and chain come from the arguments so the code can be written without relying on
            // the session.
            object[] param =
				{
					"",
					strRentId,
                    strChainId,
                    customerid,
                    xpartsid                   
                 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "[客户模块] 修改询配编码 客户ID为'" + customerid + "'的询配编码信息。", "rMessage", param).ToString();
            return result;
        }
        public string UpdateCustomerByZenberexIdBySOA(int customerid, int xpartsid)
        {
            // Passes 0 for both rent and chain, and logs a fixed text instead of naming the
            // customer.
            object[] param =
				{
					"",
					0,
                    0,
                    customerid,
                    xpartsid                   
                 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "通过身份验证写入XPARTSID", "rMessage", param).ToString();
            return result;
        }
        #endregion
        #region 档案与合并

        /// <summary>
        /// 客户或供应商档案
        /// </summary> 
        public DataTable GetCzHisInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Reads BAS_CUSTOMERHISLOCK with a fixed page size of 10; the count comes back through
            // pageCount as text.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("BAS_CUSTOMERHISLOCK", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览操作历史信息", 10);
            pageCount = intErrorNumber.ToString();

            return dt;
        }

        /// <summary>
        /// 验证客户名称或供应商名称
        /// <para>true 表示存在，false 表示不存在</para>
        /// </summary>
        public bool ValidateCustomerRefchain(string strRefchain, int flag, ref string rMessage, string customerFlag)
        {
            // First slot "0" and customer id 0, and no log text is passed, unlike the overload
            // below.
            object[] param =
				{
                    "0",
                    0,
                    strRefchain,
                    LoginHelper.RentID,
                    LoginHelper.ChainId,//连锁ID
                    flag,//0
                    customerFlag
                };

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateRefchain", param).Tables[0];
            // Row 0 is read without a row check, so the procedure has to return at least one row;
            // isHave "1" or higher yields true together with that row's customername, and 0 yields
            // false.
            int ig = Util._c.ToInt(dt.Rows[0]["isHave"].ToString());
            if (ig > 0)
            {
                rMessage = dt.Rows[0]["customername"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 验证客户名称或供应商名称
        /// <para>true 表示存在，false 表示不存在</para>
        /// </summary>
        public bool ValidateCustomerRefchain(string customerid, string strRefchain, int flag, ref string rMessage, string customerFlag)
        {
            // The customer id is converted with ToInt and sent in the second slot, and a log text
            // with time, user and chain value is built.
            object[] param =
				{
                    "",
                    Util._c.ToInt(customerid),
                    strRefchain,
                    LoginHelper.RentID,
                    LoginHelper.ChainId,//连锁ID
                    flag,//0
                    customerFlag
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateTime += "编辑时对应系统连锁验证：" + strRefchain + "。";


            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateRefchain", strOperateTime, param).Tables[0];
            int ig = Util._c.ToInt(dt.Rows[0]["isHave"].ToString());
            if (ig > 0)
            {
                rMessage = dt.Rows[0]["customername"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 供应商价格对比
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="FlagID"></param>
        /// <returns></returns>
        public DataTable VendorDetailInFo(int ID, int FlagID, string V_Formula)
        {
            // The record id, the flag id and the formula text are passed as given; the first table
            // of the result is returned.
            object[] param =
                {                
                    "",
                    ID,FlagID,V_Formula
                };


            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Vendor_DetailInFo", param).Tables[0];


            return dt;
        }

        /// <summary>
        /// 客户合并
        /// </summary>
        /// <returns></returns>
        public string CustomerMergeInFo(string strCustomerId1, string strCustomerId2)
        {
            // Per the inline comments, strCustomerId1 is the record merged away and strCustomerId2
            // the one kept, so swapping the arguments reverses the merge.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    strCustomerId1,//被合并客户ID
                    strCustomerId2,//保留客户ID
                    LoginHelper.UserId //合并时，UserId
                };
            // The message output here is named "amessage", not "rMessage".
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_merge", "[客户模块] 客户合并 被合并客户ID为'" + strCustomerId1 + "保留客户ID为'" + strCustomerId2 + "'。", "amessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        /// <summary>
        /// 供应商合并
        /// </summary>
        /// <returns></returns>
        public string VendorMergeInFo(string strCustomerId1, string strCustomerId2)
        {
            // Same slot layout and argument roles as CustomerMergeInFo, through up_Vendor_mergeex.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    strCustomerId1,//被合并客户ID
                    strCustomerId2,//保留客户ID
                    LoginHelper.UserId //合并时，UserId
                };
            string result = _oracleDataAccess.ExecuteNonQuery("up_Vendor_mergeex", "[供应商模块] 供应商合并 被合并供应商ID为'" + strCustomerId1 + "保留供应商ID为'" + strCustomerId2 + "'。", "amessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        /// <summary>
        /// 客户合并门店下发专用存储过程
        /// </summary>
        /// <returns></returns>
        public string CustomerMergexInFo(string strCustomerId1, string strCustomerId2)
        {
            // Same layout again, through up_Customer_mergeex.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    strCustomerId1,//被合并客户ID
                    strCustomerId2,//保留客户ID
                    LoginHelper.UserId //合并时，UserId
                };
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_mergeex", "[供应商模块] 供应商合并 被合并供应商ID为'" + strCustomerId1 + "保留供应商ID为'" + strCustomerId2 + "'。", "amessage", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }

        public string MergeVendorGroupNew(string YcVendorid, string hbhVendorid, int IntChainID)
        {
            // YcVendorid is logged as the kept record and hbhVendorid as the replaced one; both
            // are converted with ToDecimal, and the chain id comes from the caller rather than the
            // session.
            object[] objParam =
				{					
                    "",
					Util._c.ToDecimal(YcVendorid),//主配件ID,
					Util._c.ToDecimal(hbhVendorid),//替换产品ID,
                    Util._c.ToDecimal(LoginHelper.RentID),
                    IntChainID,
                    LoginHelper.UserId
				};
            // The log text is built from fixed labels and the two ids, replaced id first.
            string strOperateTime = "";
            strOperateTime += "[配件资料模块] 配件合并。";
            strOperateTime += "被替换的配件ID：" + hbhVendorid + "。";
            strOperateTime += "被保留的产品ID：" + YcVendorid + "。";
            
            string result=_oracleDataAccess.ExecuteNonQuery("UP_MergeVendorGroup_Edit", strOperateTime, "aMessage", objParam).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        public string MergeCustomerGroupNew(string YcVendorid, string hbhVendorid, int IntChainID)
        {
            // Identical to MergeVendorGroupNew apart from the procedure name.
            object[] objParam =
				{					
                    "",
					Util._c.ToDecimal(YcVendorid),//主配件ID,
					Util._c.ToDecimal(hbhVendorid),//替换产品ID,
                    Util._c.ToDecimal(LoginHelper.RentID),
                    IntChainID,
                    LoginHelper.UserId
				};
            string strOperateTime = "";
            strOperateTime += "[配件资料模块] 配件合并。";
            strOperateTime += "被替换的配件ID：" + hbhVendorid + "。";
            strOperateTime += "被保留的产品ID：" + YcVendorid + "。";

            string result = _oracleDataAccess.ExecuteNonQuery("UP_MergeCustomerGroup_Edit", strOperateTime, "aMessage", objParam).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return result;
        }
        #endregion
        #region 客户的soadb操作和厂家开通

        /// <summary>
        /// 添加新用户信息(对snap和sheep)
        /// </summary>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="PassWord">密码</param>
        /// <param name="Code">编码</param>
        /// <param name="IsINVALID">是否失效</param>
        /// <param name="IsShowQty">是否显示库存数量</param>
        /// <returns></returns>

        public string AddSoaUserInfo(string CustomerId, string PassWord, string Code, int IsINVALID, int IsShowQty, int SECRETKEY, int ISMACKEY, int IsShowPrice)
        {
            // The password is DES-encrypted with XFrame's Coder before it is sent; the other
            // values pass as given, and the strKey cache is not cleared.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    CustomerId,
					XFrame.Util.Coder.DesEncrypt(PassWord),//PASSWORD,
					Code,//CODE,	
					IsINVALID,//IsINVALID,	
                    IsShowQty,//IsShowQty
                    SECRETKEY,
                    ISMACKEY,
                    IsShowPrice
				 };
            string result = _oracleDataAccess.ExecuteNonQuery("UP_SoaUserInfo_Insert", "[客户模块] 新增电商用户名密码 客户ID为'" + CustomerId + "'信息。", "rmessage", param).ToString();
            return result;
        }


        /// <summary>
        /// 编辑客户积分商城标示
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="isbonus"></param>
        /// <returns></returns>
        public string EditCustomerBonus(string customerid, int isbonus)
        {
            // The bonus flag is passed as the given integer, with the customer id as text.
            object[] param =
                {
                   "",
                   customerid,
                   isbonus
                };

            string result = _oracleDataAccess.ExecuteNonQuery("up_bascustomer_editbonus", "[客户模块] 修改积分商城标示 客户ID为'" + customerid + "'信息。", "rMessage", param).ToString();
            return result;
        }
        #endregion
        #region 供应商托管

        /// <summary>
        /// 浏览托管信息
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetCustomerTrustInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Fixed view v_getcustomertrust with the helper's default page size.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("v_getcustomertrust", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "[采购模块] 供应商档案信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        /// <summary>
        /// 新增托管
        /// </summary>        
        public string InsertCustomerTrust(string customerid, string relationid, int Flag)
        {
            // The session user id is converted with ToInt and the user name comes from BLLUser;
            // rent and chain are taken from the session.
            object[] param =
				{
					"",
					customerid,
                    relationid,
                    Util._c.ToInt(LoginHelper.UserId),
                    new BLLUser().GetUserName(),                    
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    Flag
                 };
            string result = _oracleDataAccess.ExecuteNonQuery("UP_customertrust_Insert", "[客户模块] 添加客户托管 客户ID为'" + customerid + "'信息。", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 删除托管
        /// </summary>
        /// <param name="strCustomerId"></param>
        /// <returns></returns>
        public string DeleteCustomerInFo(int strCustomerId)
        {
            // Despite the method name, this removes an entry through UP_customertrust_DELETE,
            // keyed by the integer argument; the cache is cleared afterwards and the result is
            // returned as text.
            object[] param =
				{
					"",
					strCustomerId//客户ID
                 };
            string str = _oracleDataAccess.ExecuteNonQuery("UP_customertrust_DELETE", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", param).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return str;
        }
        #endregion
        #region 与物流相关的
        /// <summary>
        /// 新增客户与物流关联信息
        /// </summary>
        public string AddCustomerAndLogist(int intCustomerId, int intLogistId)
        {
            // An empty log text is passed for this and the other two link writers below.
            object[] param =
				{
					"",
					intCustomerId,
					intLogistId,
                    LoginHelper.RentID,
					LoginHelper.ChainId
				 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Insert", "", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 编辑客户与物流关联信息
        /// </summary>
        public string EditCustomerAndLogist(int intLogistId, int intId)
        {
            // The signature takes the logistics id first, but the array sends the record id first
            // and the logistics id second; callers follow the signature.
            object[] param =
				{
					"",
					intId,
					intLogistId,
                    LoginHelper.RentID,
					LoginHelper.ChainId
				 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Edit", "", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 删除客户与物流关联信息
        /// </summary>
        public string DeleteCustomerAndLogist(int intId)
        {
            // Only the record id plus session rent and chain are sent.
            object[] param =
				{
					"",
					intId,
                    LoginHelper.RentID,
					LoginHelper.ChainId
				 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Delete", "", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 浏览客户与物流关联信息
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable GetCustomerAndLogist(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            // Fixed view v_getCustomerAndLogistinfo with the helper's default page size.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject("v_getCustomerAndLogistinfo", ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户与物流关联信息");
            pageCount = intErrorNumber.ToString();

            return dt;
        }
        #endregion
        #region 积分项目
        /// <summary>
        /// 客户编辑时，更新积分会员编码
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="strBonuscode"></param>
        /// <returns></returns>
        public string UpdateCustomerByBONUSCODE(int customerid, string strBonuscode, string strRentId, string strChainId)
        {
            // Rent and chain come from the arguments; the bonus code is passed as text.
            object[] param =
				{
					"",
					strRentId,
                    strChainId,
                    customerid,
                    strBonuscode
                 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_updateBonuscode", "[客户模块] 修改积分会员编码 客户ID为'" + customerid + "'的信息。", "rMessage", param).ToString();
            return result;
        }
        #endregion
        #region 添加MAC地址(电信)

        /// <summary>
        /// 添加MAC地址(电信)
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="macAddress"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string AddSoaUserMacInfo(string customerId, string macAddress, string flag)
        {
            // The MAC address and flag are passed as strings after session rent, chain and
            // customer id.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    customerId,
					macAddress,
					flag	
				 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_insert", "[客户模块] 新增电商用户名MAC地址 客户ID为'" + customerId + "'信息。", "rMessage", param).ToString();
            return result;
        }

        /// <summary>
        /// 修改MAC地址(电信)
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="macAddress"></param>
        /// <param name="id"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string EditSoaUserMacInfo(string customerId, string macAddress, string id, string flag)
        {
            // Same layout as the add, with the entry id between the address and the flag.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    customerId,
					macAddress,
                    id,
					flag	
				 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_Edit", "[客户模块] 编辑电商用户名MAC地址 客户ID为'" + customerId + "'信息。", "rMessage", param).ToString();
            return result;
        }

        /// <summary>
        /// 删除MAC地址(电信)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteSoaUserMacInfo(string id)
        {
            // Only the entry id is sent.
            object[] param =
				{
					"",
					id	
				 };
            string result = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_Delete", "[客户模块] 编辑电商用户名MAC地址 MacID为'" + id + "'信息。", "rMessage", param).ToString();

            return result;
        }

        /// <summary>
        /// 查询MAC客户或供应商信息(电信)
        /// </summary>
        public DataTable SoaUserMacInFoByID(string flagId, string id)
        {
            // No log text is passed; flagId selects the query variant and id is the record to
            // read.
            object[] param =
                {
                    "",
					flagId,//sql标示
					id //SOAID
                    
                };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_USERMACINFO_GetInFo", param).Tables[0];
            return dt;
        }
        /// <summary>
        /// 浏览MAC客户或供应商信息(电信)
        /// <para>(必填) 总页数 ref string pageCount</para>
        /// <para>(必填) 当前页数 int pageIndex</para>        
        /// <para>(选填) 条件字符串 string strWhereCondition</para>
        /// <para>(选填) 排序字段 string sortField</para>
        /// <para>(选填) 排序顺序 string sortDirectory</para>
        /// <summary>
        public DataTable SoaUserMacInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory,int pageSize,string strTableView)
        {
            // The view and page size come from the caller.
            int intErrorNumber = 0;
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strTableView, ref intErrorNumber, pageIndex, strWhereCondition, sortField, sortDirectory, "获取附加项目",pageSize);
            pageCount = intErrorNumber.ToString();
            return dt;
        }
        #region 开通客户供应商用户名



        /// <summary>
        /// IBM系统开通客户用户名、密码等
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        /// <param name="PassWord"></param>
        /// <param name="intQty"></param>
        /// <param name="CustomerSoaUrl"></param>
        /// <returns></returns>
        public string OpenOnlineCustomerYTSFIBM(string Code, string Name, string PassWord, int intQty, string CustomerSoaUrl)
        {
            // All values, including the password, pass as given after session rent and chain.
            object[] param =
				{
					"",
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    Code,
                    Name,
                    PassWord,
                    intQty,
                    CustomerSoaUrl
                };

            string result = _oracleDataAccess.ExecuteNonQuery("up_customerYT_Open", "恒达IBM系统客户开通电商信息。", "rMessage", param).ToString();
            return result;


        }
        /// <summary>
        /// 租赁使用
        /// </summary>
        public string OpenZenberex(int id, string zenberexId, string soaUrl)
        {
            // Here the record id comes before rent and chain, unlike most arrays in this class
            // where rent and chain lead.
            object[] param =
				{
				    "",
                    id,
                    LoginHelper.RentID,
                    LoginHelper.ChainId,
                    zenberexId,
                    soaUrl
                };

            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_OpenZenberex","开通租赁信息", "rMessage", param).ToString();
            return result;


        }
        #endregion
        #region Excel导入
        public string ExcelImportMessageEdit(string strFlagId, string strCode, string strAllrowcount, string strRownownum)
        {
            // The flag id is the first argument but goes into the last slot. The imports call
            // BLLCustomer's method of this name with ("1", key, total, current) on each row and
            // ("2", key, "0", "0") when finished.
            object[] param =
				{
					"",
					LoginHelper.RentID,
                    LoginHelper.ChainId,
                    strCode,
                    strAllrowcount,
                    strRownownum,
                    strFlagId
                 };

            string result = _oracleDataAccess.ExecuteNonQuery("up_EXCELIMPORTMESSAGE_Update", "更新导入进度信息", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 导入Excel信息(对照企信宝数据)
        /// </summary>
        /// <param name="dtExeclInFo"></param>
        /// <returns></returns>
        public string ImportExcelToDataBase(DataTable dtExeclInFo, ref DataTable dtErrorsCustomerInFo, int FLAG)
        {
            // FLAG 1 runs the customer import; any other value runs the vendor import. The result
            // is "1" when no remark was recorded and "0" otherwise.
            string strMsg = "";
            // 客户
            if (FLAG == 1)
            {
                strMsg = ImportErpCustomer(dtExeclInFo, FLAG);
            }
            else
            {
                strMsg = ImportErpVendor(dtExeclInFo, FLAG);
            }

            return strMsg;
        }
        /// <summary>
        /// 导入Excel信息
        /// </summary>
        /// <param name="dtExeclInFo"></param>

        public string ImportErpCustomer(DataTable dtExeclInFo, int FLAG)
        {
            // intCountimp counts every row, skipped ones included, for the progress reports.
            int intCountimp = 0;
            int flaginfo = 0;
            // Remarks is the table's only column, which is why AddRemarks writes to index 0.
            DataError.Columns.Add("Remarks");
            int count = dtExeclInFo.Rows.Count;
            // One entity serves every row. RENTID and CHAINID are reassigned on each row, which
            // also undoes the -1 a previous row's platform copy set.
            BAS_CUSTOMEREntity objCustomer = new BAS_CUSTOMEREntity();
            foreach (DataRow dataRow in dtExeclInFo.Rows)
            {
                intCountimp++;
                // Sent before the try block, so every row counts toward progress. Example: for a
                // 200-row sheet, the fifth row sends ("1", chain id +
                // "_ImportCrmCustomer_AllRowNowNum", "200", "5").
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum",
                                    count.ToString(), intCountimp.ToString());
                // Any exception inside one row is caught below, so one bad row does not stop the
                // loop.
                try
                {
                    #region 导入
                    if (dtExeclInFo.Columns.Contains("编码"))
                    {
                        objCustomer.CODE = dataRow["编码"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("名称"))
                    {
                        objCustomer.NAME = dataRow["名称"].ToString().Trim();
                        // Spaces are stripped from the whole name, not just its ends: " A B "
                        // becomes "AB".
                        objCustomer.NAME = Util._c.IfNull(objCustomer.NAME).Replace(" ", "");
                    }
                    // Rows with an empty code or name are skipped without a remark, so they leave
                    // nothing in DataError.
                    if (objCustomer.CODE.Trim() == "")
                        continue;
                    if (objCustomer.NAME.Trim() == "")
                        continue;

                    // Uses this class's code check with flag 1 (mode 2, no id), so a code already
                    // held by a customer rejects the row.
                    if (VaildateCustomerIsExit("", objCustomer.CODE, 1))
                    {
                        AddRemarks(objCustomer.CODE + "由于编码重复无法导入。");
                        continue;
                    }
                    // The row is rejected only when the name check fails and the flag it reports
                    // equals FLAG; a same-name record reported with another flag does not block
                    // the import.
                    if (!_bllCustomer.ValidateCustomerName("", objCustomer.NAME, ref flaginfo) && (flaginfo == FLAG))
                    {
                        AddRemarks(objCustomer.NAME + "由于名称重复无法导入。");
                        continue;
                    }

                    if (dtExeclInFo.Columns.Contains("简称"))
                    {
                        objCustomer.SHORTNAME = dataRow["简称"].ToString().Trim();
                        objCustomer.SHORTNAME = Util._c.IfNull(objCustomer.SHORTNAME).Replace(" ", "");
                    }
                    if (dtExeclInFo.Columns.Contains("公司性质"))
                    {
                        objCustomer.COMPANYPROPERITES = dataRow["公司性质"].ToString().Trim();
                    }
                    // 运输方式
                    bool blnIsExit = false;
                    if (dtExeclInFo.Columns.Contains("运输方式"))
                    {
                        // The dictionary lookup runs before the empty test; an empty cell gives
                        // -1, a match gives the first row's id, and an unknown name is added as a
                        // new entry for the login chain.
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "9", "0", dataRow["运输方式"].ToString().Trim(), 0);
                        if (dataRow["运输方式"].ToString().Trim() == "")
                        {
                            objCustomer.TRANSMODEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.TRANSMODEID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string InByNv = InsertCUSTOMERTYPEID(dataRow["运输方式"].ToString().Trim(), 9, LoginHelper.ChainId);
                                string[] InArry = InByNv.Split(':');
                                // The new entry's id is the text after ':' in the insert result:
                                // "1:88" sets TRANSMODEID to 88.
                                objCustomer.TRANSMODEID = Util._c.ToDecimal(InArry[1]);
                            }
                        }
                    }
                    // 价格等级
                    if (dtExeclInFo.Columns.Contains("价格级别"))
                    {
                        // Names are compared exactly after trimming. When the sheet has no
                        // price-level column, PRICELEVELID is never set by this loop.
                        if (dataRow["价格级别"].ToString().Trim() == "零售价")
                        {
                            objCustomer.PRICELEVELID = 1;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "批发价")
                        {
                            objCustomer.PRICELEVELID = 2;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "调拨价")
                        {
                            objCustomer.PRICELEVELID = 3;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "索赔价")
                        {
                            objCustomer.PRICELEVELID = 4;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "备用价1")
                        {
                            objCustomer.PRICELEVELID = 5;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "备用价2")
                        {
                            objCustomer.PRICELEVELID = 6;
                        }
                        else if (dataRow["价格级别"].ToString().Trim() == "备用价3")
                        {
                            objCustomer.PRICELEVELID = 7;
                        }
                        else
                        {
                            // Any unrecognised text, for example a misspelt level, falls back to
                            // level 1.
                            objCustomer.PRICELEVELID = 1;
                        }

                    }


                    // 客户类型
                    blnIsExit = false;
                    if (dtExeclInFo.Columns.Contains("客户类型"))
                    {

                        // Customer types use this class's GetDictionaryInFo with chain -1 and are
                        // inserted with chain "-1", whereas transport modes and areas use
                        // BLLDictionary and the login chain.
                        DataTable dt = GetDictionaryInFo(6, "11", "0", dataRow["客户类型"].ToString().Trim(), -1);
                        if (dataRow["客户类型"].ToString().Trim() == "")
                        {
                            objCustomer.CUSTOMERTYPEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.CUSTOMERTYPEID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string InByNv = InsertCUSTOMERTYPEID(dataRow["客户类型"].ToString().Trim(), 11, "-1");
                                string[] InArry = InByNv.Split(':');
                                objCustomer.CUSTOMERTYPEID = Util._c.ToDecimal(InArry[1]);
                            }
                        }
                    }
                    // 区域
                    blnIsExit = false;
                    if (dtExeclInFo.Columns.Contains("区域"))
                    {
                        // Same lookup-or-insert pattern as the transport mode, using dictionary
                        // type 10.
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "10", "0", dataRow["区域"].ToString().Trim(), 0);
                        if (dataRow["区域"].ToString().Trim() == "")
                        {
                            // An empty area cell gives 0, where an empty transport mode or
                            // customer type gives -1.
                            objCustomer.AREAID = 0;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.AREAID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string InByNv = InsertCUSTOMERTYPEID(dataRow["区域"].ToString().Trim(), 10, LoginHelper.ChainId);
                                string[] InArry = InByNv.Split(':');
                                objCustomer.AREAID = Util._c.ToDecimal(InArry[1]);
                            }
                        }
                    }
                    // 电话
                    if (dtExeclInFo.Columns.Contains("电话"))
                    {
                        objCustomer.TEL = dataRow["电话"].ToString().Trim();
                    }
                    // 手机
                    if (dtExeclInFo.Columns.Contains("手机"))
                    {
                        objCustomer.MOBIE = dataRow["手机"].ToString().Trim();
                    }
                    objCustomer.FLAG = FLAG;
                    // 地址
                    if (dtExeclInFo.Columns.Contains("地址"))
                    {
                        objCustomer.ADDRESS = dataRow["地址"].ToString().Trim();
                    }
                    // 邮箱
                    if (dtExeclInFo.Columns.Contains("电子邮件"))
                    {
                        objCustomer.EMAIL = dataRow["电子邮件"].ToString().Trim();
                    }
                    // 开户行
                    if (dtExeclInFo.Columns.Contains("开户行"))
                    {
                        objCustomer.ACCOUNTBANK = dataRow["开户行"].ToString().Trim();
                    }
                    // 账户
                    if (dtExeclInFo.Columns.Contains("账户"))
                    {
                        objCustomer.ACCOUNT = dataRow["账户"].ToString().Trim();
                    }
                    // 备注
                    if (dtExeclInFo.Columns.Contains("备注"))
                    {
                        objCustomer.REMARK = dataRow["备注"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("传真"))
                    {
                        objCustomer.FAX = dataRow["传真"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("税号"))
                    {
                        objCustomer.REVENUENUM = dataRow["税号"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("所属业务员"))
                    {
                        if (dataRow["所属业务员"].ToString().Trim() == "")
                        {
                            objCustomer.SALESMAN = 0;
                        }
                        else
                        {
                            blnIsExit = false;
                            string strTemp = "0";
                            // Matching uses LIKE '%…%' with single quotes doubled, so "Li" also
                            // matches "Lin" and the first returned user wins; no match leaves
                            // SALESMAN at 0.
                            string strWhere = " and issystem=0 and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;
                            strWhere += " and  username Like '%" + dataRow["所属业务员"].ToString().Trim().Replace("'", "''") + "%'";
                            DataTable dt = new BLLUser().GetUserInFo(ref strTemp, 1, strWhere, "", "");
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.SALESMAN = Util._c.ToDecimal(dt.Rows[0]["userid"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                objCustomer.SALESMAN = 0;
                            }
                        }
                    }

                    if (dtExeclInFo.Columns.Contains("默认支付方式"))
                    {
                        if (dataRow["默认支付方式"].ToString().Trim() == "")
                        {
                            objCustomer.PAYMENTID = -1;
                        }
                        else
                        {
                            blnIsExit = false;
                            string strTemp = "0";
                            string strsql = "";
                            // Same partial-name matching for the payment method; an empty cell or
                            // no match gives -1.
                            strsql = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;
                            strsql += " and  name Like '%" + dataRow["默认支付方式"].ToString().Trim().Replace("'", "''") + "%'";
                            DataTable dt = _bllAccBalance.GetAccBalanceListInFo(ref strTemp, 1, strsql, "", "");
                            if (dt.Rows.Count > 0)
                            {
                                // An empty id in the matched row is stored as 0.
                                objCustomer.PAYMENTID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString() == "" ? "0" : dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                objCustomer.PAYMENTID = -1;
                            }
                        }
                    }
                    // Credit line, prepayment, second bank account and XPARTSID get fixed values
                    // on every imported customer.
                    objCustomer.CREDITLINE = 0;
                    objCustomer.ADVANCESMONEY = 0;
                    //处理平台数据
                    objCustomer.ACCOUNTBANK2 = "";
                    objCustomer.ACCOUNT2 = "";
                    objCustomer.XPARTSID = 0;
                    // Reassigned on every row so the -1 set for a previous row's platform copy
                    // does not carry over.
                    objCustomer.RENTID = Util._c.ToInt(LoginHelper.RentID); ;
                    objCustomer.CHAINID = Util._c.ToInt(LoginHelper.ChainId); ;
                    //所属销售组织
                    blnIsExit = false;
                    if (dtExeclInFo.Columns.Contains("所属销售组织"))
                    {
                        // Departments come from the multi-level dictionary; a match uses the first
                        // row's MENUID, and a missing name is created through InsertDepartMentID.
                        DataTable dt = new BLLMultipleDictionary().GetMenuInfo("", 5, "", "0", dataRow["所属销售组织"].ToString().Trim(), "2");
                        if (dataRow["所属销售组织"].ToString().Trim() == "")
                        {
                            objCustomer.DEPARTMENTID = 0;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.DEPARTMENTID = Util._c.ToDecimal(dt.Rows[0]["MENUID"].ToString() == "" ? "0" : dt.Rows[0]["MENUID"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string strID = InsertDepartMentID(dataRow["所属销售组织"].ToString().Trim());
                                // InsertDepartMentID's result is used as the id itself, not split
                                // on ':'; an empty result becomes 0.
                                objCustomer.DEPARTMENTID = Util._c.ToDecimal(strID == "" ? "0" : strID);
                            }
                        }
                    }
                    objCustomer.EMPCOUNTS = 0;
                    objCustomer.TURNOVER = 0;
                    objCustomer.DELIVERCYCLE = 0;
                    objCustomer.TYPEID = 0;
                    // Credit days and amount stay as raw text and are passed straight to the
                    // insert; they are empty when the columns are absent.
                    string strCount = "";
                    if (dtExeclInFo.Columns.Contains("账期"))
                    {
                        strCount = dataRow["账期"].ToString().Trim();
                    }
                    string strAmt = "";
                    if (dtExeclInFo.Columns.Contains("额度"))
                    {
                        strAmt = dataRow["额度"].ToString().Trim();
                    }
                    // Tax type is the same fixed value for every imported record.
                    objCustomer.TAXTYPE = "-";
                    string[] strMsg;
                    // The insert goes through BLLCustomer's six-argument AddCustomerInFo, with
                    // grade, source and state all "0".
                    string msg = _bllCustomer.AddCustomerInFo(objCustomer, "0", "0", "0", strCount, strAmt);

                    // The result is split on ':'; status "1" means success and strMsg[1] is the
                    // new id. Any other status adds no remark and skips the platform and contact
                    // steps.
                    strMsg = msg.Split(':');
                    if (strMsg[0] == "1")
                    {
                        //处理平台数据
                        string strTemp = "";
                        string strsql = "";
                        // Looks for a platform-level record (chainid -1) in the same rent with
                        // exactly this name; single quotes in the name are doubled.
                        strsql += " and rentid=" + LoginHelper.RentID + " and chainid=-1 and myname='" + objCustomer.NAME.Replace("'", "''") + "'";
                        // When such a record exists and the session's IsMain is not "1",
                        // AuditCustomer runs with state 1, flag "1" and that record's id; when the
                        // session is the main one, nothing is done.
                        DataTable ht = _bllCustomer.GetSupplyCompanyInFo(ref strTemp, 1, strsql, "", "", "V_GETSUPPLYINFO");
                        //如果企信宝端存在该厂家
                        if (ht.Rows.Count > 0)
                        {
                            //如果不为自己，则表示厂家在其上添加客户
                            if (LoginHelper.IsMain != "1")
                                AuditCustomer(1, "1", LoginHelper.RentID, LoginHelper.ChainId, ht.Rows[0]["id"].ToString());
                        }
                        else
                        {
                            //如果企信宝端不存在该厂家，则自动添加该厂家。
                            objCustomer.CHAINID = -1;
                            // No platform record was found, so a second copy of this row is
                            // inserted with CHAINID -1; its result is not checked.
                            _bllCustomer.AddCustomerInFo(objCustomer, "0", "0", "0", strCount, strAmt);
                        }


                        // 客户联系人
                        if (dtExeclInFo.Columns.Contains("联系人"))
                        {
                            if (dataRow["联系人"].ToString().Trim() != "")
                            {
                                // A contact is added only when the contact cell is non-empty; the
                                // phone is optional and stays empty without its column.
                                string linkManTel = "";
                                if (dtExeclInFo.Columns.Contains("联系人电话"))
                                {
                                    linkManTel = dataRow["联系人电话"].ToString().Trim();
                                }
                                // The contact is attached to the id from the first insert,
                                // strMsg[1], and stored with chain "-1".
                                InsertLinkMan(strMsg[1], dataRow["联系人"].ToString().Trim(), linkManTel, "-1");
                            }
                        }

                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // The remark carries the code and the full exception text, and the loop moves
                    // on to the next row.
                    AddRemarks(objCustomer.CODE + "由于：" + e + "导入不成功！");
                }
            }
            // Runs once after the loop with flag "2" and zero counts, even if every row failed.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", "0", "0");

            //错误信息写入缓存
            if (DataError.Rows.Count > 0)
            {
                // Errors are cached under chain id + "_ImportErpCustomer", and the run reports
                // "0".
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportErpCustomer", DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// 导入供应商Excel信息
        /// </summary>
        /// <param name="dtExeclInFo"></param>

        public string ImportErpVendor(DataTable dtExeclInFo, int FLAG)
        {
            // Same skeleton as the customer import; the differences are noted where they occur.
            int intCountimp = 0;
            int flaginfo = 0;
            DataError.Columns.Add("Remarks");
            int count = dtExeclInFo.Rows.Count;
            BAS_CUSTOMEREntity objCustomer = new BAS_CUSTOMEREntity();
            foreach (DataRow dataRow in dtExeclInFo.Rows)
            {
                intCountimp++;
                ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum",
                                    count.ToString(), intCountimp.ToString());
                try
                {
                    #region 导入
                    if (dtExeclInFo.Columns.Contains("编码"))
                    {
                        objCustomer.CODE = dataRow["编码"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("名称"))
                    {
                        objCustomer.NAME = dataRow["名称"].ToString().Trim();
                        objCustomer.NAME = Util._c.IfNull(objCustomer.NAME).Replace(" ", "");
                    }
                    if (objCustomer.CODE.Trim() == "")
                        continue;
                    if (objCustomer.NAME.Trim() == "")
                        continue;

                    // Unlike the customer import, the code check here goes through BLLCustomer
                    // with flag 2.
                    if (_bllCustomer.VaildateCustomerIsExit("", objCustomer.CODE, 2))
                    {
                        AddRemarks(objCustomer.CODE + "由于编码重复无法导入。");
                        continue;
                    }
                    // Same rule as the customer import: only a failed name check whose reported
                    // flag equals FLAG rejects the row.
                    if (!_bllCustomer.ValidateCustomerName("", objCustomer.NAME, ref flaginfo) && (flaginfo == FLAG))
                    {
                        AddRemarks(objCustomer.NAME + "由于名称重复无法导入。");
                        continue;
                    }

                    if (dtExeclInFo.Columns.Contains("简称"))
                    {
                        objCustomer.SHORTNAME = dataRow["简称"].ToString().Trim();
                        objCustomer.SHORTNAME = Util._c.IfNull(objCustomer.SHORTNAME).Replace(" ", "");
                    }

                    if (dtExeclInFo.Columns.Contains("公司性质"))
                    {
                        objCustomer.COMPANYPROPERITES = dataRow["公司性质"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("传真"))
                    {
                        objCustomer.FAX = dataRow["传真"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("税号"))
                    {
                        objCustomer.REVENUENUM = dataRow["税号"].ToString().Trim();
                    }
                    bool blnIsExit = false;
                    // 运输方式
                    if (dtExeclInFo.Columns.Contains("运输方式"))
                    {
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "9", "0", dataRow["运输方式"].ToString().Trim(), 0);
                        if (dataRow["运输方式"].ToString().Trim() == "")
                        {
                            objCustomer.TRANSMODEID = -1;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.TRANSMODEID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string InByNv = InsertCUSTOMERTYPEID(dataRow["运输方式"].ToString().Trim(), 9, LoginHelper.ChainId);
                                string[] InArry = InByNv.Split(':');
                                objCustomer.TRANSMODEID = Util._c.ToDecimal(InArry[1]);
                            }
                        }
                    }

                    // Vendors get a fixed price level 0 and customer type -1, as the sheet is not
                    // read for them.
                    objCustomer.PRICELEVELID = 0;
                    objCustomer.CUSTOMERTYPEID = -1;
                    // 区域
                    blnIsExit = false;
                    if (dtExeclInFo.Columns.Contains("区域"))
                    {
                        DataTable dt = new BLLDictionary().GetDictionaryInFo(6, "10", "0", dataRow["区域"].ToString().Trim(), 0);
                        if (dataRow["区域"].ToString().Trim() == "")
                        {
                            objCustomer.AREAID = 0;
                        }
                        else
                        {
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.AREAID = Util._c.ToDecimal(dt.Rows[0]["id"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                string InByNv = InsertCUSTOMERTYPEID(dataRow["区域"].ToString().Trim(), 10, LoginHelper.ChainId);
                                string[] InArry = InByNv.Split(':');
                                objCustomer.AREAID = Util._c.ToDecimal(InArry[1]);
                            }
                        }
                    }
                    // 电话
                    if (dtExeclInFo.Columns.Contains("电话"))
                    {
                        objCustomer.TEL = dataRow["电话"].ToString().Trim();
                    }
                    // 手机
                    if (dtExeclInFo.Columns.Contains("手机"))
                    {
                        objCustomer.MOBIE = dataRow["手机"].ToString().Trim();
                    }
                    objCustomer.FLAG = FLAG;
                    // 地址
                    if (dtExeclInFo.Columns.Contains("地址"))
                    {
                        objCustomer.ADDRESS = dataRow["地址"].ToString().Trim();
                    }
                    // 邮箱
                    if (dtExeclInFo.Columns.Contains("电子邮件"))
                    {
                        objCustomer.EMAIL = dataRow["电子邮件"].ToString().Trim();
                    }
                    // 开户行
                    if (dtExeclInFo.Columns.Contains("开户行"))
                    {
                        objCustomer.ACCOUNTBANK = dataRow["开户行"].ToString().Trim();
                    }
                    // 账户
                    if (dtExeclInFo.Columns.Contains("账户"))
                    {
                        objCustomer.ACCOUNT = dataRow["账户"].ToString().Trim();
                    }
                    // 备注
                    if (dtExeclInFo.Columns.Contains("备注"))
                    {
                        objCustomer.REMARK = dataRow["备注"].ToString().Trim();
                    }

                    //业务员
                    if (dtExeclInFo.Columns.Contains("所属业务员"))
                    {
                        if (dataRow["所属业务员"].ToString().Trim() == "")
                        {
                            objCustomer.SALESMAN = 0;
                        }
                        else
                        {
                            blnIsExit = false;
                            string strTemp = "0";
                            string strWhere = " and issystem=0 and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;
                            strWhere += " and  username Like '%" + dataRow["所属业务员"].ToString().Trim().Replace("'", "''") + "%'";
                            DataTable dt = new BLLUser().GetUserInFo(ref strTemp, 1, strWhere, "", "");
                            if (dt.Rows.Count > 0)
                            {
                                objCustomer.SALESMAN = Util._c.ToDecimal(dt.Rows[0]["userid"].ToString());
                                blnIsExit = true;
                            }
                            if (!blnIsExit)
                            {
                                objCustomer.SALESMAN = 0;
                            }
                        }
                    }
                    // Unlike the customer import, the payment name is compared exactly against
                    // every payment row of the rent and chain rather than with LIKE.
                    if (dtExeclInFo.Columns.Contains("默认支付方式"))
                    {
                        if (dataRow["默认支付方式"].ToString().Trim() == "")
                        {
                            objCustomer.PAYMENTID = -1;
                        }
                        else
                        {
                            blnIsExit = false;
                            // Set to -1 first so that no exact match, a null table or an empty
                            // table all leave -1.
                            objCustomer.PAYMENTID = -1;
                            string strTemp = "0";
                            string strsql = "";
                            strsql = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId;
                            DataTable dt = _bllAccBalance.GetAccBalanceListInFo(ref strTemp, 1, strsql, "", "");
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        // The sheet value is trimmed, the stored name is not; the
                                        // first equal name wins and the loop stops.
                                        if (dt.Rows[i]["name"].ToString() == dataRow["默认支付方式"].ToString().Trim())
                                        {
                                            objCustomer.PAYMENTID = Util._c.ToDecimal(dt.Rows[i]["id"].ToString() == "" ? "0" : dt.Rows[i]["id"].ToString());
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    objCustomer.CREDITLINE = 0;
                    objCustomer.ADVANCESMONEY = 0;
                    objCustomer.ACCOUNTBANK2 = "";
                    objCustomer.ACCOUNT2 = "";
                    if (dtExeclInFo.Columns.Contains("询配网编码"))
                    {
                        // An empty cell becomes 0; anything else goes through ToInt.
                        objCustomer.XPARTSID = Util._c.ToInt(dataRow["询配网编码"].ToString().Trim() == "" ? "0" : dataRow["询配网编码"].ToString().Trim());
                    }
                    else
                    {
                        objCustomer.XPARTSID = 0;
                    }
                    if (dtExeclInFo.Columns.Contains("到货周期"))
                    {
                        if (dataRow["到货周期"].ToString().Trim() != "")
                        {
                            // When the conversion throws, a remark is added but the row is still
                            // imported with the DELIVERCYCLE left from before, and the run will
                            // report "0".
                            try
                            {
                                objCustomer.DELIVERCYCLE = Util._c.ToInt(dataRow["到货周期"].ToString().Trim()); ;
                            }
                            catch (Exception)
                            {
                                AddRemarks(objCustomer.CODE + "的到货周期必须为数值！");
                            }
                        }
                        else
                        {
                            objCustomer.DELIVERCYCLE = 0;
                        }
                    }
                    else
                    {
                        objCustomer.DELIVERCYCLE = 0;
                    }
                    //处理平台数据
                    objCustomer.RENTID = Util._c.ToInt(LoginHelper.RentID); ;
                    // Reassigned on every row so the -1 set for the previous row's platform record
                    // does not carry over.
                    objCustomer.CHAINID = Util._c.ToInt(LoginHelper.ChainId); ;
                    objCustomer.EMPCOUNTS = 0;
                    objCustomer.TURNOVER = 0;
                    objCustomer.TYPEID = 0;
                    string strCount = "";
                    if (dtExeclInFo.Columns.Contains("账期"))
                    {
                        strCount = dataRow["账期"].ToString().Trim();
                    }
                    string strAmt = "";
                    if (dtExeclInFo.Columns.Contains("额度"))
                    {
                        strAmt = dataRow["额度"].ToString().Trim();
                    }
                    objCustomer.TAXTYPE = "-";

                    string strTemp1 = "";
                    string strsql1 = "";
                    // Exact-name lookup for a platform-level record (chainid -1) in the same rent,
                    // with single quotes doubled.
                    strsql1 += " and rentid=" + LoginHelper.RentID + " and chainid=-1 and  myname='" + objCustomer.NAME.Replace("'", "''") + "'";

                    // Reads through view v_getcustomerinfo with a page size of 14.
                    DataTable dataTable = _bllCustomer.GetCustomerInFo(ref strTemp1, 1, strsql1, "", "", "v_getcustomerinfo", 14);
                    // If a platform record already exists, no new record is inserted; a non-main
                    // session only runs AuditCustomer with flag "2" for that record.
                    if (dataTable.Rows.Count > 0)
                    {
                        //如果不为自己，则表示厂家在其上添加客户
                        if (LoginHelper.IsMain != "1")
                            AuditCustomer(1, "2", LoginHelper.RentID, LoginHelper.ChainId, dataTable.Rows[0]["id"].ToString());
                    }
                    else
                    {
                        //如果企信宝端不存在该厂家，则自动添加该厂家。
                        objCustomer.CHAINID = -1;
                        // Only the platform-level record (CHAINID -1) is inserted, through this
                        // class's eight-argument AddCustomerInFo.
                        string msg = AddCustomerInFo(objCustomer, "0", "0", "0", strCount, strAmt,0,"");



                        // A result starting with "0" is recorded as a failure; otherwise the text
                        // from index 2 on is the new id, so "1:845" gives "845" for the audit and
                        // the contact.
                        if (msg.StartsWith("0"))
                        {
                            AddRemarks(objCustomer.CODE + "由于：" + msg + "导入不成功！");
                        }
                        else
                        {
                            //如果不为自己，则表示厂家在其上添加客户
                            if (LoginHelper.IsMain != "1")
                                AuditCustomer(1, "2", LoginHelper.RentID, LoginHelper.ChainId, msg.Substring(2));
                            // 客户联系人
                            if (dtExeclInFo.Columns.Contains("联系人"))
                            {
                                if (dataRow["联系人"].ToString().Trim() != "")
                                {
                                    string linkManTel = "";
                                    if (dtExeclInFo.Columns.Contains("联系人电话"))
                                    {
                                        linkManTel = dataRow["联系人电话"].ToString().Trim();
                                    }
                                    // The contact is attached to the platform record's id and
                                    // stored with chain "-1".
                                    InsertLinkMan(msg.Substring(2), dataRow["联系人"].ToString().Trim(), linkManTel, "-1");
                                }
                            }
                        }
                    }


                    #endregion
                }
                catch (Exception e)
                {
                    // Same per-row catch as the customer import: the code and the full exception
                    // text are recorded.
                    AddRemarks(objCustomer.CODE + "由于：" + e + "导入不成功！");
                }
            }
            // Progress uses the same key as the customer import, so both imports report under one
            // key.
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmCustomer_AllRowNowNum", "0", "0");

            //错误信息写入缓存
            if (DataError.Rows.Count > 0)
            {
                // Errors are cached under chain id + "_ImportErpVendor" and the run reports "0".
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportErpVendor", DataError);
                return "0";
            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// 插入联系人
        /// </summary>
        /// <param name="strCustomerid"></param>
        /// <param name="linkMan"></param>
        /// <param name="linkManTel"></param>
        /// <param name="strChainId"></param>
        public void InsertLinkMan(string strCustomerid, string linkMan, string linkManTel, string strChainId)
        {
            // Builds a contact with only name and phone filled; the rent comes from the session
            // and the chain from the argument, which both imports pass as "-1".
            BAS_LINKMANEntity objLink = new BAS_LINKMANEntity();
            objLink.RENTID = Util._c.ToDecimal(LoginHelper.RentID);
            objLink.CHAINID = Util._c.ToDecimal(strChainId);
            objLink.LINKNAME = linkMan;
            objLink.ISGUIDE = 0;
            objLink.TEL = linkManTel;
            objLink.TEL1 = "";
            objLink.MOBILENO = "";
            objLink.MOBILENO2 = "";
            objLink.ADDRESS = "";
            objLink.ADDRESS1 = "";
            objLink.POST = "";
            objLink.EMAIL = "";
            objLink.FAX = "";
            objLink.REMARKS = "";
            objLink.CREATER = LoginHelper.UserId;
            objLink.CREATERNAME = "";
            // Every imported contact gets a commission rate of 0.08 and importance 普通.
            objLink.COMMISSIONRATE = Util._c.ToDecimal("0.08");
            objLink.IMPRTLVL = "普通";
            objLink.DUTY = "";
            // The customer or vendor id from the import links the contact to its record.
            objLink.VENDORID = strCustomerid;
            // The result of the contact insert is not returned, so a failed contact leaves no
            // remark.
            new BLLLinkman().AddLinkInfoInFo(objLink, "0", "0", "0");
        }
        /// <summary>
        /// 字典表信息中添加一条指定类型的信息
        /// </summary>
        public string InsertCUSTOMERTYPEID(string customerTypeName, int typeId, string strChainId)
        {
            // The new dictionary entry gets PARENTID equal to its type id; flag, system and delete
            // markers are 0, and the name is trimmed again.
            BAS_DICTIONARYEntity objDictionary = new BAS_DICTIONARYEntity
            {
                NAME = customerTypeName.Trim(),
                TYPEID = typeId,
                FLAGID = 0,
                ISSYSTEM = 0,
                ISDELETE = 0,
                PARENTID = typeId,
                iSaleReturn = 0
            };
            // The imports split this result on ':' and take index 1 as the new entry's id.
            return AddDictionaryInFo(objDictionary, strChainId);
        }
        /// <summary>
        /// 系统使用者管理表中增加一条使用者信息
        /// </summary>
        public string InsertUser(string userName)
        {
            // Returns an empty string without any database call.
            return "";
        }
        /// <summary>
        /// 多级字典中增加一条销售组织信息
        /// </summary>
        public string InsertDepartMentID(string departMentName)
        {
            // The department entry is marked with remark 导入.
            BAS_MULTIPLEMENUEntity objManu = new BAS_MULTIPLEMENUEntity
            {
                MENUNAME = departMentName,
                REMARK = "导入"
            };
            // The imports use this result directly as the department id, with an empty result
            // treated as 0.
            return new BLLMultipleDictionary().AddMenu(objManu, "2", "0");
        }
        /// <summary>
        /// 添加导入错误信息
        /// </summary>
        public void AddRemarks(string strMessage)
        {
            // The message goes into column 0, so the "Remarks" column must already exist.
            DataRow dr = DataError.NewRow();
            dr[0] = strMessage;
            // A row is added from the new row's values, which puts the message into the table.
            DataError.Rows.Add(dr.ItemArray);
        }
        /// <summary>
        /// 获取字典表信息
        /// </summary>
        public DataTable GetDictionaryInFo(int intFlag, string strTypeId, string strDictionaryId, string strName, int intChainId)
        {
            // Rent comes from the session; the dictionary id is converted with ToInt, and a fixed
            // "0" sits between the chain id and the name.
            object[] param =
				{
                    "",
                    Util._c.ToInt(LoginHelper.RentID),//租户ID
                    Util._c.ToInt(strDictionaryId),//字典ID
                    intFlag,//sql标示
                    strTypeId,//类型ID
                    intChainId,//连锁ID
                    "0",
                    strName//名称
                };

            string strOperateTime = "   操作时间：" + DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";

            // The first table of the procedure's result is returned; the imports read its "id"
            // column.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Dictionary_GetInFo", "获取字典表信息。" + strOperateTime, param).Tables[0];
            return dt;
        }
        /// <summary>
        /// 添加字典表信息
        /// </summary>
        public string AddDictionaryInFo(BAS_DICTIONARYEntity objDictionary, string strChainId)
        {
            // Rent and chain ids are converted with ToInt; entity fields that InsertCUSTOMERTYPEID
            // leaves unset, such as REMARK and CODE, go as the entity's defaults.
            object[] param =
				{
                    "",
                    objDictionary.NAME,
                    objDictionary.REMARK,
                    Util._c.ToInt(LoginHelper.RentID),//租户ID
                    Util._c.ToInt(strChainId),//连锁ID
                    LoginHelper.UserId,
                    objDictionary.TYPEID,
                    objDictionary.FLAGID,
                    objDictionary.ISSYSTEM,
                    objDictionary.ISDELETE,
                    objDictionary.CODE,
                    objDictionary.PARENTID,
                    objDictionary.PRIORITYID,
                    objDictionary.PRIORITYCOLOR,
                    objDictionary.ISDELIVERID,
                    objDictionary.iSaleReturn,
                    objDictionary.THEMODULE,
                    objDictionary.VOCHERID
                };

            string strOperateTime = "   操作时间：" + DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";
            // Cleared before the insert, so a failing insert still leaves the entry removed.
            CacheHelper.RemoveCacheByFile(strKey);
            return _oracleDataAccess.ExecuteNonQuery("up_Dictionary_Insert", "添加字典表信息。" + strOperateTime, "rMessage", param).ToString();
        }
        #endregion

        public string EditCustomerInFoEx(string customerid, string paymentid, string transmodeid, string areaid, string taxtype, decimal planamt, string purman, string StrFlag,
            string PlanMan, int PlanManID)
        {
            // All values go as given into up_Customer_EditChain; plan amount is the only decimal,
            // the plan person id the only integer, and the strKey cache is not cleared.
            object[] strPara = {                                 
                                   "",
                                   customerid,
                                   paymentid,
                                   transmodeid,
                                   areaid,
                                   taxtype,
                                   planamt,
                                   purman,
                                   StrFlag,
                                   PlanMan,
                                   PlanManID
                               };
            string result = _oracleDataAccess.ExecuteNonQuery("up_Customer_EditChain", "客户或供应商的我的档案的保存", "rMessage", strPara).ToString();
            return result;

        }

        /// <summary>
        /// 审核操作
        /// </summary>
        public string AuditCustomer(int state, string flagID, string rentID, string chainID, string refCustomerID)
        {
            // Flag, rent, chain and referenced id are converted with ToInt; the imports pass state
            // 1.
            object[] param =
				{
                    "",
					state,
                    Util._c.ToInt(flagID),
                    Util._c.ToInt(rentID),
                    Util._c.ToInt(chainID),
                    Util._c.ToInt(refCustomerID)
                };

            string result = _oracleDataAccess.ExecuteNonQuery("up_customer_audit", "客户或供应商的审核", "rMessage", param).ToString();
            return result;
        }
        /// <summary>
        /// 查询客户或供应商信息(连锁标准)
        /// </summary>
        public DataTable GetCustomerInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog)
        {
            // Same as the six-argument GetCustomerInFo but with the chain id from the session;
            // VaildateCustomerIsExit and the list binders go through this one.
            object[] param =
                {
                    "",
					Util._c.ToInt(strUserId).ToString(),//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    LoginHelper.ChainId,//连锁ID
                    LoginHelper.RentID//租户ID
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog + strOperateTime, param).Tables[0];

            return dt;
        }
        /// <summary>
        /// 查询客户或供应商信息(连锁标准)
        /// </summary>
        public DataTable GetCustomerInFoEx(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string StrChainID)
        {
            // Same body as the six-argument GetCustomerInFo: the chain id comes from the caller
            // and the log gets the time and user suffix.
            object[] param =
                {
                    "",
					Util._c.ToInt(strUserId).ToString(),//id
					intFlag,//sql标示
					strCode,//供应商编码
                    flag,//flag 
                    StrChainID,//连锁ID
                    LoginHelper.RentID//租户ID
                };

            string strOperateTime = "   操作时间：";
            strOperateTime += DateTime.Now + "。";
            strOperateTime += "操作者ID：" + LoginHelper.UserId + "。";

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog + strOperateTime, param).Tables[0];

            return dt;
        }
        public bool ValidateCustomerNameGroup(string code, string name, ref int intFlag, string strChainId)
        {
            // First slot "0", customer id 0 and mode 2, with rent from the session and chain from
            // the caller.
            object[] param =
				{
                    "0",
                    name,
                    LoginHelper.RentID,
                    strChainId,
                    0,
                    2
                };
            // Reset before the query so a true result always leaves intFlag at 0.
            intFlag = 0;
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_validateName", "", param).Tables[0];
            // No matching row returns true.
            if (dt.Rows.Count == 0)
            {
                return true;
            }
            else
            {
                // A matching row whose first column equals code returns true; the code is compared
                // as text.
                if (code == dt.Rows[0][0].ToString())
                {
                    return true;
                }
                else
                {
                    // Otherwise the result is false and intFlag reports the row's flag: "1" gives
                    // 1, "2" gives 2, other values leave 0. Example: code "C001" against a row
                    // starting "C002" with flag "1" gives false and 1.
                    if (dt.Rows[0]["flag"].ToString() == "1")
                    {
                        intFlag = 1;
                    }
                    else if (dt.Rows[0]["flag"].ToString() == "2")
                    {
                        intFlag = 2;
                    }
                    return false;
                }
            }

        }
        public bool ValidateCustomerCode(string strcustomerId, string strCode, int flag, string strChainId)
        {
            // Mode 3 with the record id and the caller's chain; any returned row yields true.
            if (GetCustomerInFo(strcustomerId, 3, strCode, flag, "", strChainId).Rows.Count > 0)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 验证客户名称
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="intFlag">flag 1 表示名称已经存在   2 表示简称已经存在</param>
        /// <returns></returns>
        public bool ValidateCustomerNameExGroup(string customerid, string code, string name, string strFlag, ref int intFlag, string strChainId)
        {
            // Mode 1 with the caller's customer id; here true means a matching row was found, the
            // opposite sense to ValidateCustomerNameGroup, where true means no conflict.
            object[] param =
				{
                    "",
                    name,
                    LoginHelper.RentID,
                    strChainId,
                    customerid,
                    1
                };
            DataTable dt = new DataTable();
            intFlag = 0;
            dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateName", "", param).Tables[0];
            // Per the parameter comment, intFlag 1 marks the name and 2 the short name as taken;
            // any other flag value still returns true with intFlag 0.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["flag"].ToString() == "1")
                {
                    intFlag = 1;
                }
                else if (dt.Rows[0]["flag"].ToString() == "2")
                {
                    intFlag = 2;
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public void BindDropDownListTheModule(ref DropDownList ddl, string theModule)
        {
            // "1" loads mode 6 and "2" loads mode 7 of GetAccBalanceInFo; any other value binds an
            // empty table.
            DataTable dt = new DataTable();
            if (theModule == "1")
            {
                dt = new BLLAccBalance().GetAccBalanceInFo("", 6);
            }
            else if (theModule == "2")
            {
                dt = new BLLAccBalance().GetAccBalanceInFo("", 7);
            }
            // Unlike BindDropDownList, no blank first item is added.
            ddl.DataSource = dt;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
        }
        #endregion
        #region 客户关系维护中间表

        /// <summary>
        /// 客户或供应商关系查询（QP使用）
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <param name="strView"></param>
        /// <param name="intPageCount"></param>
        /// <returns></returns>
        public DataTable GetCustomerRelation(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView, int intPageCount)
        {
            // pageCount is passed straight through by reference; no page size is passed, so the
            // helper's default applies.
            IPageDataHandle idata = new DataHandleHelper();
            DataTable dt = idata.GetDataObject(strView, ref pageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户或供应商中间表");

            return dt;
        }

        /// <summary>
        /// 客户或供应商关系查询
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="groupFlag"></param>
        /// <returns></returns>
        public DataTable GetCustomerRelation(string customerid, string groupFlag)
        {
            string selsql = "";
            // groupFlag "3" or "1" searches the whole rent; any other value also restricts to the
            // session chain. The customer id goes through ToDecimal before it enters the SQL.
            if (groupFlag == "3" || groupFlag == "1")
            {
                selsql = "select * from bas_customerrelation where rentid=" + LoginHelper.RentID + " and refcustomerid=" + Util._c.ToDecimal(customerid);
            }
            else
            {
                selsql = "select * from bas_customerrelation where rentid=" + LoginHelper.RentID + " and chainid=" + LoginHelper.ChainId + " and refcustomerid=" + Util._c.ToDecimal(customerid);
            }

            DataTable dt = new DataTable();
            DataSet ds = _oracleDataAccess.ExecuteDataSet(selsql);
            // When no result table comes back, an empty table is returned.
            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

        /// <summary>
        /// 修改支付方式
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="paymentid"></param>
        /// <returns></returns>
        public int UpdatePayment(string customerid, string paymentid)
        {
            // Both ids go through ToDecimal before being formatted into the SQL.
            string strSql = string.Format("update bas_customer set paymentid={0} where id={1}",
                Util._c.ToDecimal(paymentid), Util._c.ToDecimal(customerid));
            // Returns the call's integer result; the strKey cache is not cleared.
            return _oracleDataAccess.ExecuteNonQuery(strSql);
        }



        #endregion
    }
}
