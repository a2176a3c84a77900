/*
 * Wraps the customer, supplier, original-maker and insurer rows of bas_customer, which FLAG tells
 * apart, along with related records. It reaches them through Oracle stored procedures, direct SQL
 * and a paging helper. Writes build a positional object[] of arguments, usually led by an empty
 * string, and pass it with a procedure name and a readable log description to the one
 * OracleDataAccess made in the constructor; the result comes back as a string or an int. Reads
 * either page through a named view via IPageDataHandle, handing the total row count back through a
 * ref argument, or call a procedure and return its first table. Tenant, chain and user values
 * mostly come from LoginHelper at call time, so many methods need a logged-in context unless an
 * overload takes rent and chain as arguments. Writes that change customer rows, such as add, edit,
 * stop, run, lock, delete and merge, clear cached data under the file key "Bas_Customer" so later
 * cached reads reload.
 */
using System;
using System.Data;
using System.Text;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

using System.Web.UI.WebControls;

using Zenberex.VCS_SAAS.DAL;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Entity;
using System.Web.UI;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 客户表信息业务逻辑层:包括客户基础信息表、供应商基础信息表、原厂基础信息。
    /// </summary>
    public class BLLCustomer : BaseBLL
    {
        /// <summary>
        /// Single data-access object built by whichever constructor ran. Every procedure call,
        /// direct SQL statement and scalar query in this class goes through it. The paged reads
        /// build their own DataHandleHelper instead.
        /// </summary>
        private OracleDataAccess _oracleDataAccess;
        /// <summary>
        /// File-cache key cleared by CacheHelper.RemoveCacheByFile after add, edit, stop, run,
        /// lock, delete, merge and salesman changes. Updates to email, XPARTSID, bonus code,
        /// share-tag password and several others do not clear it.
        /// </summary>
        private string strKey = "Bas_Customer";//Cache键值
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLCustomer(string strRentId)
        {
            // Tenant-scoped construction: the rent id string goes through _c.ToInt and is passed
            // with a second argument of 1 to CreateDataAccess. Every call from this instance then
            // uses what that factory call returns, not the default one below.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(XFrame.Util._c.ToInt(strRentId), 1);
        }
        public BLLCustomer()
        {
            // Default construction with no tenant argument. The paged reads are unaffected by this
            // choice, since they use DataHandleHelper rather than this field.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        #endregion

        #region 公共方法

        #region 客户表
        /// <summary>
        /// 新增客户信息
        /// </summary>
        /// <param name="objCustomer">客户实体</param>
        /// <param name="strGrades">客户等级</param>
        /// <param name="strSource">客户来源</param>
        /// <param name="strCustomerstate">客户状态</param>
        /// <returns></returns>
        public string AddCustomerInFo(BAS_CUSTOMEREntity objCustomer, string strGrades, string strSource, string strCustomerstate, string creditdays, string creditamt)
        {
            // The array carries no names, so its order alone ties each value to a parameter of
            // up_Customer_Insert. It holds a leading empty string, then tenant and chain from the
            // entity, the entity fields, the current user id, the three option strings passed
            // through _c.ToDecimal, and near the end creditdays and creditamt as raw strings.
            // Unlike the edit array there is no ID. RENTID, CHAINID, LINKMAN, CREDITLINE,
            // ADVANCESMONEY, TYPEID, ISPASS, ORGANIZATIONCODE and MANAGELICENCE appear only here.
            object[] aobj ={ 
                               "",                                              
                               objCustomer.RENTID,                              
                               objCustomer.CHAINID,                             
                               objCustomer.CODE,                                
                               objCustomer.NAME,                                
                               objCustomer.SHORTNAME,                           
                               objCustomer.TRANSMODEID,                         
                               objCustomer.PRICELEVELID,                        
                               objCustomer.CUSTOMERTYPEID,                      
                               objCustomer.AREAID,                              
                               objCustomer.LINKMAN,                             
                               objCustomer.TEL,                                 
                               objCustomer.MOBIE,                               
                               objCustomer.FLAG,                                
                               objCustomer.FAX,                                 
                               objCustomer.ADDRESS,                             
                               objCustomer.CREDITLINE,                          
                               objCustomer.ADVANCESMONEY,                       
                               objCustomer.ACCOUNTBANK,                         
                               objCustomer.ACCOUNT,                             
                               objCustomer.REVENUENUM,                          
                               objCustomer.ACCOUNTBANK2,                        
                               objCustomer.ACCOUNT2,                            
                               objCustomer.SALESMAN,                            
                               objCustomer.REMARK,                              
                               XFrame.Util._c.ToInt(LoginHelper.UserId),        
                               objCustomer.REFCHAIN,                            
                               objCustomer.XPARTSID,                            
                               objCustomer.PAYMENTID,                            
                               objCustomer.DEPARTMENTID,                         
                               objCustomer.EMAIL,                                
                               objCustomer.SHORTCODE,                        
                               XFrame.Util._c.ToDecimal(strGrades),              
                               XFrame.Util._c.ToDecimal(strSource),              
                               XFrame.Util._c.ToDecimal(strCustomerstate),      
                               objCustomer.EMPCOUNTS,                            
                               objCustomer.TURNOVER,                             
                               objCustomer.MAKER,                               
                               objCustomer.PROCESS,                              
                               objCustomer.OPPONENT,                             
                               objCustomer.INFODEGREE,                           
                               objCustomer.DELIVERCYCLE,                        
                               objCustomer.TYPEID,                              
                               objCustomer.ROUTEID,                              
                               objCustomer.ISDIE,                                
                               objCustomer.DIEDATE,                              
                               objCustomer.CUSTOMERTOLEAMT,                      
                               objCustomer.CUSTOMERMONTHAMT,                     
                               objCustomer.PLANAMT,                              
                               objCustomer.TOTALAMT,                            
                               objCustomer.TOTALASSETS,                          
                               objCustomer.EMPLOYEEMUNBER,                       
                               objCustomer.BUSINESSPROCECT,                      
                               objCustomer.URL,                                  
                               objCustomer.LEGALREPRESENTATIVE,                  
                               objCustomer.COMPANYPROPERITES,                    
                               objCustomer.LEADTIME,                            
                               objCustomer.TAXTYPE, 
                               creditdays,
                               creditamt,
                               objCustomer.ISFREIGHT,
                               objCustomer.OLDCODE,
                               objCustomer.IDNUMBER,
                               objCustomer.PROVINCE,
                               objCustomer.MUNICIPAL,
                               objCustomer.COUNTYLEVEL,
                               objCustomer.PURMAN,
                               objCustomer.PRICELOCKED,
                               objCustomer.TONPRICE,
                               objCustomer.FLITCHPRICE,
                               objCustomer.REVPAYNAME,
                               objCustomer.PURGROUP,
                               objCustomer.ISPASS,
                               objCustomer.ORGANIZATIONCODE,
                               objCustomer.MANAGELICENCE

                           };
            // strFalg only feeds the log description, not the stored data. FLAG 0 and any value
            // outside 0, 2, 3 and 4, including 1, get the customer label; 2 gets supplier, 3
            // original maker and 4 insurance company.
            string strFalg;
            if (objCustomer.FLAG == 0)
            {
                strFalg = "客户";
            }
            else if (objCustomer.FLAG == 2)
            {
                strFalg = "供应商";
            }
            else if (objCustomer.FLAG == 3)
            {
                strFalg = "原厂";
            }
            else if (objCustomer.FLAG == 4)
            {
                strFalg = "保险公司";
            }
            else
            {
                strFalg = "客户";
            }
            // The description is built from the label and NAME: for FLAG 3 and NAME 'X' it reads
            // "[原厂模块] 新增 原厂 名称为：'X'信息。". This overload is given the name "rmessage", and its
            // returned object is turned into a string with ToString, so callers compare text.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_Insert", "[" + strFalg + "模块] 新增 " + strFalg + " 名称为：'" + objCustomer.NAME + "'信息。", "rmessage", aobj).ToString();
            // The cache is cleared only after the insert call returns; if that call throws, this
            // line is skipped.
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 获取银企互联查询的图片
        /// </summary>
        public DataTable GetNameImgUrl()
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Reads page 1 of view xt_nameimg with no filter or sort and a page size of 100000, so
            // one call returns at most that many rows. The total record count is filled in but not
            // passed back.
            DataTable dtNameImgUrl = iDataHandle.GetDataObject("xt_nameimg", ref  intRecordCount, 1, "", "", "", "获取出恒达图片", 100000);
            return dtNameImgUrl;
        }

        /// <summary>
        /// 插入没找到图片文件的路径
        /// </summary>
        public string InsertNameImgUrl(string strName, string url)
        {
            // A leading empty string, then the name and the URL, in the order
            // up_NameTreeImage_Insert receives them.
            object[] aobj ={ 
                               "",
                               strName,
                               url
                           };
            // The overload without a result name returns an int, as TrueDeleteCustomerInFo shows,
            // and that int is turned into a string here. No cache key is cleared.
            return _oracleDataAccess.ExecuteNonQuery("up_NameTreeImage_Insert", "插入未找到文件的图片路径", aobj).ToString();
        }

        /// <summary>
        /// 修改客户信息
        /// </summary>
        /// <param name="objCustomer">客户实体</param>
        /// <param name="strGrades">客户等级</param>
        /// <param name="strSource">客户来源</param>
        /// <param name="strCustomerstate">客户状态</param>
        /// <returns></returns>
        public string EditCustomerInFo(BAS_CUSTOMEREntity objCustomer, string strGrades, string strSource, string strCustomerstate)
        {
            // Positional arguments for up_Customer_Edit. ID comes second and picks the row.
            // LoginHelper.UserId goes in unconverted, and FLAG sits after it rather than near the
            // start as in the insert. creditdays and creditamt have no slot. A new field must go
            // in at its matching procedure position, or every later value shifts.
            object[] aobj ={ 
                               "",
                               objCustomer.ID,                             
                               objCustomer.CODE,                           
                               objCustomer.NAME,                           
                               objCustomer.SHORTNAME,                      
                               objCustomer.TRANSMODEID,                    
                               objCustomer.PRICELEVELID,                   
                               objCustomer.CUSTOMERTYPEID,                 
                               objCustomer.AREAID,                         
                               objCustomer.TEL,                            
                               objCustomer.MOBIE,                          
                               objCustomer.ADDRESS,                        
                               objCustomer.ACCOUNTBANK,                    
                               objCustomer.ACCOUNT,                        
                               objCustomer.ACCOUNTBANK2,                   
                               objCustomer.ACCOUNT2,                       
                               objCustomer.REVENUENUM,                     
                               objCustomer.SALESMAN,                       
                               objCustomer.FAX,                            
                               objCustomer.REMARK,
                               LoginHelper.UserId,
                               objCustomer.FLAG,                              
                               objCustomer.REFCHAIN,                          
                               objCustomer.XPARTSID,                            
                               objCustomer.PAYMENTID,                       
                               objCustomer.DEPARTMENTID,                    
                               objCustomer.EMAIL,                           
                               objCustomer.SHORTCODE,                     
                               XFrame.Util._c.ToDecimal(strGrades),        
                               XFrame.Util._c.ToDecimal(strSource),        
                               XFrame.Util._c.ToDecimal(strCustomerstate), 
                               objCustomer.EMPCOUNTS,                         
                               objCustomer.TURNOVER,                        
                               objCustomer.MAKER,                          
                               objCustomer.PROCESS,                        
                               objCustomer.OPPONENT,                       
                               objCustomer.INFODEGREE,                        
                               objCustomer.DELIVERCYCLE,                    
                               objCustomer.ROUTEID,                           
                               objCustomer.ISDIE,                              
                               objCustomer.DIEDATE,                          
                               objCustomer.CUSTOMERTOLEAMT,                 
                               objCustomer.CUSTOMERMONTHAMT,                
                               objCustomer.PLANAMT,                           
                               objCustomer.TOTALAMT,                        
                               objCustomer.TOTALASSETS,                     
                               objCustomer.EMPLOYEEMUNBER,                  
                               objCustomer.BUSINESSPROCECT,                 
                               objCustomer.URL,                             
                               objCustomer.LEGALREPRESENTATIVE,             
                               objCustomer.COMPANYPROPERITES,               
                               objCustomer.LEADTIME,                        
                               objCustomer.TAXTYPE,
                               objCustomer.ISFREIGHT,
                               objCustomer.OLDCODE,
                               objCustomer.IDNUMBER,
                               objCustomer.PROVINCE,
                               objCustomer.MUNICIPAL,
                               objCustomer.COUNTYLEVEL,
                               objCustomer.PURMAN,
                               objCustomer.PRICELOCKED,
                               objCustomer.TONPRICE,
                               objCustomer.FLITCHPRICE,
                               objCustomer.REVPAYNAME,
                               objCustomer.PURGROUP
                           };
            // Same label choice as the insert log, except that FLAG 0 reads here as both customer
            // and supplier. FLAG 1 and any unknown value fall to the customer label.
            string strFalg;
            if (objCustomer.FLAG == 0)
            {
                strFalg = "既是客户又是供应商";
            }
            else if (objCustomer.FLAG == 2)
            {
                strFalg = "供应商";
            }
            else if (objCustomer.FLAG == 3)
            {
                strFalg = "原厂";
            }
            else if (objCustomer.FLAG == 4)
            {
                strFalg = "保险公司";
            }
            else
            {
                strFalg = "客户";
            }
            // The description carries the label, ID and NAME: FLAG 2, ID 15 and NAME 'X' give
            // "[供应商模块] 修改 供应商ID为'15'名称为'X'信息。". The result name here is spelled "rMessage", while
            // the insert uses "rmessage".
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_Edit", "[" + strFalg + "模块] 修改 " + strFalg + "ID为'" + objCustomer.ID + "'名称为'" + objCustomer.NAME + "'信息。", "rMessage", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }
        /// <summary>
        /// 修改会员经纬度
        /// </summary>
        /// <param name="strCustomerId">会员ID</param>
        /// <param name="strCoordinateX">纬度</param>
        /// <param name="strCoordinateY">经度</param>
        /// <returns></returns>
        public string EditCustomerInFo(string strCustomerId, string strCoordinateX, string strCoordinateY)
        {
            object[] aobj ={ 
                               "",
                               strCustomerId,
                               strCoordinateX,
                               strCoordinateY
                           };
            // In this overload the cache is cleared before the coordinate update runs rather than
            // after it. The id and both coordinate strings pass through unconverted.
            CacheHelper.RemoveCacheByFile(strKey);
            return _oracleDataAccess.ExecuteNonQuery("up_CustomerMap_Edit", "[客户模块] 修改 客户地图坐标地址 客户ID为'" + strCustomerId + "'的地图坐标信息。", aobj).ToString();
        }

        /// <summary>
        /// 作废客户信息：停用客户信息
        /// </summary>
        /// <param name="strCustomerId">客户ID</param>
        /// <returns></returns>
        public string DeleteCustomerInFoByCustomerId(string strCustomerId)
        {
            object[] aobj ={
                               "",
                               strCustomerId
                           };
            // The id string goes in unconverted and the result name is "rmessage". The text result
            // is returned once the cache key is cleared.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_Delete", "[客户模块] 停用 客户ID为'" + strCustomerId + "'的信息。", "rmessage", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 删除客户信息（真删除）
        /// </summary>
        /// <param name="strCustomerId">供应商ID</param>
        /// <returns></returns>
        public int TrueDeleteCustomerInFo(string strCustomerId)
        {
            object[] aobj ={ 
                               "",
                               strCustomerId
                           };
            // The int from the nameless overload is returned as is. This variant sends only the
            // id, while TrueDeleteCustomerInFos calls the same procedure with a flag and a user
            // name as well, so the two differ in argument count.
            int intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_TrueDelete", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", aobj);
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 删除客户信息（真删除）
        /// </summary>
        /// <param name="strCustomerId">供应商ID</param>
        /// <returns></returns>
        public string TrueDeleteCustomerInFos(string strCustomerId, int flag)
        {
            // Three values follow the leading empty string: the id, the caller's flag, and the
            // current user's name from a new BLLUser. GetUserName runs while the array is built,
            // before the procedure call.
            object[] aobj ={ 
                               "",
                               strCustomerId,
                               flag,
                               new BLLUser().GetUserName()

                           };
            // Same procedure as TrueDeleteCustomerInFo, but through the overload that names
            // "rMessage", so the caller gets that result as text.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_TrueDelete", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", "rMessage", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 启用客户信息：启用客户信息
        /// </summary>
        /// <param name="strCustomerId">客户ID</param>
        /// <returns></returns>
        public int RunCustomerInFoByCustomerId(string strCustomerId)
        {
            // Only the id follows the leading empty string. The int from the nameless overload is
            // passed back unchanged after the cache is cleared.
            object[] aobj ={ 
                               "",
                               strCustomerId
                           };
            int intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_Run", "[客户模块] 启用 客户ID为'" + strCustomerId + "'的信息。", aobj);
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 客户的锁定与解锁
        /// </summary>
        /// <param name="strCustomerId">客户Id：保证与界面上的客户Id对应上</param>
        /// <param name="remarks">备注信息</param> 
        /// <returns></returns>
        public string IsLockCustomer(string strCustomerId, string remarks, int state)
        {
            // Tenant, chain and customer id go in through _c.ToInt, while state, user id, user
            // name and remarks go in as given. The same state value drives both the stored change
            // and the log wording.
            object[] aobj ={    
                               "",                                             
                               XFrame.Util._c.ToInt(LoginHelper.RentID),
                               XFrame.Util._c.ToInt(LoginHelper.ChainId),
                               XFrame.Util._c.ToInt(strCustomerId),          
                               state,
                               LoginHelper.UserId,
                               new BLLUser().GetUserName(),
                               remarks
                           };
            // Only state 1 is labelled as a lock in the log; 0, 2 or any other value is labelled
            // as an unlock. The procedure still receives the raw number.
            string statename = state == 1 ? "锁定" : "解锁";
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_Customer_IsLock", "[客户模块] " + statename + " 客户ID为'" + strCustomerId + "'信息。", "rMessage", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 查询客户或供应商或原厂信息同时可以实现多条件查询
        /// </summary>
        /// <param name="pageCount">查询的记录总数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>        
        /// <param name="strView">试图名称</param>
        /// <param name="intPageCount">当前页显示记录数</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView, int intPageCount)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // The caller picks the view and the page size. The helper fills intRecordCount by
            // reference, and sortField and sortDirectory pass through as given.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject(strView, ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户信息", intPageCount);
            // The count is handed back as a string through ref pageCount, overwriting the caller's
            // value: a count of 53 becomes "53".
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }


        /// <summary>
        /// 查询假删除字典表信息
        /// </summary>
        public DataTable GetCumRecycledelLogInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Fixed view v_getrecycledellog with no page-size argument, so the helper's own
            // default page size applies.
            DataTable dtCumRecycledelLogInFo = iDataHandle.GetDataObject("v_getrecycledellog", ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览假删除字典表信息");
            pageCount = intRecordCount.ToString();
            return dtCumRecycledelLogInFo;
        }


        /// <summary>
        /// 查询客户或供应商或原厂信息同时可以实现多条件查询
        /// </summary>
        /// <param name="pageCount">查询的记录总数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>        
        /// <returns>DataTable</returns>
        public DataTable SearchCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition,
                                            string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Fixed view v_Searchcustomerinfo with the helper's default page size. The overload
            // below is the same except that it forwards an explicit pagesize.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject("v_Searchcustomerinfo", ref  intRecordCount, pageIndex,
                                                                 strWhereCondition, sortField, sortDirectory, "查询客户信息");
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }
        /// <summary>
        /// 查询客户或供应商或原厂信息同时可以实现多条件查询
        /// </summary>
        /// <param name="pageCount">查询的记录总数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>        
        /// <returns>DataTable</returns>
        public DataTable SearchCustomerInFo(ref string pageCount, int pageIndex, string strWhereCondition,
                                            string sortField, string sortDirectory, int pagesize)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Explicit page-size variant: pagesize 20 and pageIndex 3 are forwarded as they are,
            // and pageCount still receives the record count from the helper.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject("v_Searchcustomerinfo", ref  intRecordCount, pageIndex,
                                                                 strWhereCondition, sortField, sortDirectory, "查询客户信息", pagesize);
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }
        /// <summary>
        /// 统计已连接询配网客户数量
        /// </summary>
        public DataTable CountCustomerAboutZenberexInFo(string strWhere)
        {
            // strWhere is appended right after "1=1 ", so it must begin with "and", e.g. "and
            // bc.areaid=5". Rows whose flag is NULL drop out, because NULL != 1 is not true in
            // SQL. Only ids come back, so callers count the rows of the returned table.
            DataTable dtCustomer = _oracleDataAccess.ExecuteDataSet("select bc.id  from bas_customer bc where  bc.flag!=1 and  1=1 " + strWhere).Tables[0];
            return dtCustomer;
        }

        /// <summary>
        /// Selects every column of bas_customer for one id. Because id is an int, only digits are
        /// formatted into the SQL for it.
        /// </summary>
        public DataTable GetCustomerById(int id)
        {
            DataTable dtCustomer = _oracleDataAccess.ExecuteDataSet(string.Format("select * from bas_customer a where a.id={0}", id)).Tables[0];
            return dtCustomer;
        }
        /// <summary>
        /// 查询供应商信息同时可以实现多条件查询
        /// </summary>
        /// <param name="pageCount">查询的记录总数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="sortField">排序字段</param>
        /// <param name="sortDirectory">排序方式</param>        
        /// <param name="strView">试图名称</param>
        /// <returns>DataTable</returns>
        public DataTable GetSupplyCompanyInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Same paging pattern with a caller-chosen view and the helper's default page size;
            // the log text names the supplier query.
            DataTable dtSupplyCompanyInFo = iDataHandle.GetDataObject(strView, ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息");
            pageCount = intRecordCount.ToString();
            return dtSupplyCompanyInFo;
        }
        public DataTable GetSupplyOnlineInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, string strView, int pageSize)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Same as the method above except for the explicit pageSize, which is forwarded to the
            // helper as its last argument.
            DataTable dtSupplyCompanyInFo = iDataHandle.GetDataObject(strView, ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询供应商信息", pageSize);
            pageCount = intRecordCount.ToString();
            return dtSupplyCompanyInFo;
        }

        /// <summary>
        /// 查询供应商信息同时可以实现多条件查询
        /// </summary>
        /// <param name="intRecordCount">查询的记录总数</param>
        /// <param name="intPageIndex">当前页码</param>
        /// <param name="strWhereCondition">查询的条件</param>
        /// <param name="strview">视图</param>
        /// <returns>DataTable</returns>
        public DataTable GetSupplyCompanyInFo(ref int intRecordCount, int intPageIndex, string strWhereCondition, string strview)
        {
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // A different helper overload that returns a DataSet, with page size 1000000, fixed
            // sort "id desc" and the last three text arguments empty. The record count goes
            // straight back through the caller's ref int, and only the first table is returned.
            DataSet ds = iDataHandle.GetDataObject(ref  intRecordCount, strview, intPageIndex, 1000000, strWhereCondition, "id desc", "", "", "");
            return ds.Tables[0];
        }

        /// <summary>
        /// 验证客户信息编号是否存在
        /// </summary> 
        /// <param name="strCustomerId">要添加的客户编号</param>
        /// <returns>true表示编号已经存在，false表示编号不存在</returns>
        public bool VaildateCustomerIsExit(string strCustomerId, string strCode, int flag)
        {
            // The branch rests on an exactly empty id. "" means a new record and checks the code
            // with mode 2. Any other value, null included, means an edit and checks with mode 3
            // against that id.
            if (strCustomerId == "")
            {
                // Mode 2 with an empty id asks up_Customer_GetInFo for rows with strCode under
                // this flag, tenant and chain. One or more rows means the code is taken.
                DataTable dtAdd = GetCustomerInFo("", 2, strCode, flag, "");
                if (dtAdd.Rows.Count > 0)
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
                // Mode 3 adds the record's own id to the lookup. ValidateCustomerCode makes the
                // same call, so the two agree for edits.
                DataTable dtEdit = GetCustomerInFo(strCustomerId, 3, strCode, flag, "");
                if (dtEdit.Rows.Count > 0)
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
        /// 验证客户名称是否可用
        /// </summary> 
        /// <param name="code">客户编码</param>
        /// <param name="name">客户名称</param>
        /// <returns>true表示名称可用，false表示名称已被其他客户使用</returns>
        public bool ValidateCustomerName(string code, string name, ref int intFlag)
        {
            // This array starts with "0" instead of the usual empty string, then holds the name,
            // tenant, chain, a customer id of 0 and mode 2. code is not sent; it is only compared
            // with the result afterwards.
            object[] aobj ={
                               "0",
                               name,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               0,
                               2
                           };
            // intFlag is reset before the query, so every true result leaves it at 0.
            intFlag = 0;
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_validateName", "", aobj).Tables[0];
            // No row holding the name means the name is free.
            if (dt.Rows.Count == 0)
            {
                return true;
            }
            else if (code == dt.Rows[0][0].ToString())
            {
                // A match with the caller's own record does not count as a clash. When the first
                // column of the first row equals code, the name already belongs to this customer;
                // for example, editing code "C01" while keeping its name returns true.
                return true;
            }
            else
            {
                // The first row's flag column says what kind of record holds the name: "1" gives
                // intFlag 1, "2" gives 2, and any other value leaves it at 0. The method returns
                // false in all three cases.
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

        /// <summary>
        /// 验证客户名称是否存在
        /// </summary> 
        /// <param name="customerid">客户ID</param>
        /// <param name="name">客户名称</param>
        /// <returns>true表示存在，false表示名称不存在</returns>
        public bool ValidateCustomerName(string customerid, string code, string name, string strFlag, ref int intFlag)
        {
            // Mode 1 with the customer id as sent. Name, tenant and chain sit in the same
            // positions as in the overload above.
            object[] aobj ={	
                               "",                               
                               name,                               
                               LoginHelper.RentID,              
                               LoginHelper.ChainId,             
                               customerid,
                               1
                           };
            intFlag = 0;
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateName", "", aobj).Tables[0];
            // Here any returned row means the name is already in use. True means taken, the
            // opposite sense of the three-argument overload.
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
                else if (dt.Rows[0]["flag"].ToString() == "0")
                {
                    // Flag "0" maps to 3 rather than 0. That lets the caller tell a record with
                    // flag 0 from the initial 0, which is left when the flag is none of 0, 1 or 2.
                    intFlag = 3;
                }
                return true;
            }
            else
            {
                // No row: the name is unused and intFlag stays 0.
                return false;
            }
        }


        /// <summary>
        /// 验证客户编码是否存在
        /// </summary> 
        /// <param name="strcustomerId">客户Id</param>
        /// <param name="strCode">客户编码</param>
        /// <returns>true表示已经存在，false表示编码不存在</returns>
        public bool ValidateCustomerCode(string strcustomerId, string strCode, int flag)
        {
            // Always uses mode 3, even when strcustomerId is empty, unlike VaildateCustomerIsExit,
            // which switches to mode 2 for a new record.
            DataTable dtValidate = GetCustomerInFo(strcustomerId, 3, strCode, flag, "");
            if (dtValidate.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询客户和供应商和原厂的信息
        /// </summary>
        /// <param name="strUserId">用户Id</param>
        /// <param name="intFlag">账户等级标示符【内置】</param>
        /// <param name="strCode">账户名称</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        /// <param name="strOperateLog">操作描述</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog)
        {
            // The user id goes through _c.ToInt and is turned back into text before it is sent.
            // Chain is placed before rent, an order the explicit-tenant overloads below keep.
            object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(strUserId).ToString(),
                               intFlag,
                               strCode,
                               flag,
                               LoginHelper.ChainId,
                               LoginHelper.RentID
                           };
            // Appends a suffix to the caller's log text. A log of "Q" for user 7 becomes "Q
            // 操作时间：<current time>。操作者ID：7。", with DateTime.Now formatted by the current culture.
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            // The first table of the result is returned; mode, code and flag together decide which
            // rows the procedure gives back.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog + strInfo, aobj).Tables[0];
            return dt;
        }/// <summary>
        /// 查询客户和供应商和原厂的信息
        /// </summary>
        /// <param name="strUserId">用户Id</param>
        /// <param name="intFlag">账户等级标示符【内置】</param>
        /// <param name="strCode">账户名称</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        /// <param name="strOperateLog">操作描述</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerZenberexIDInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string strWhere)
        {
            // Unlike GetCustomerInFo, the user id goes in unconverted, and a caller-built strWhere
            // is added last for the separate procedure up_CustomerZenberexID_GetInFo.
            object[] aobj ={
                               "",
                               strUserId,
                               intFlag,
                               strCode,
                               flag,
                               LoginHelper.ChainId,
                               LoginHelper.RentID,
							   strWhere
                           };
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_CustomerZenberexID_GetInFo", strOperateLog + strInfo, aobj).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询客户和供应商和原厂的信息
        /// </summary>
        /// <param name="strUserId">用户Id</param>
        /// <param name="intFlag">账户等级标示符【内置】</param>
        /// <param name="strCode">账户名称</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        /// <param name="strOperateLog">操作描述</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerInFo(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string rentId, string chainId)
        {
            // Same arguments as the LoginHelper overload, except that chain and rent come from the
            // caller. Only the log suffix still reads LoginHelper.UserId.
            object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(strUserId).ToString(),
                               intFlag,
                               strCode,
                               flag,
                               chainId,
                               rentId
                           };
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog + strInfo, aobj).Tables[0];
            return dt;
        }




        /// <summary>
        /// 通过询配网ID，查询客户和供应商和原厂的信息
        /// </summary>
        /// <param name="strUserId">用户Id</param>
        /// <param name="intFlag">账户等级标示符【内置】</param>
        /// <param name="strCode">账户名称</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        /// <param name="strOperateLog">操作描述</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerInFoByZenberexId(string strUserId, int intFlag, string strCode, int flag, string strOperateLog)
        {
            object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(strUserId).ToString(),
                               intFlag,
                               strCode,
                               flag,
                               LoginHelper.ChainId,
                               LoginHelper.RentID
                           };            
            // Same procedure and arguments as GetCustomerInFo; the only difference is that the log
            // text is sent without the time and user suffix.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog, aobj).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询客户和供应商和原厂的信息
        /// </summary>
        /// <param name="strUserId">用户Id</param>
        /// <param name="intFlag">账户等级标示符【内置】</param>
        /// <param name="strCode">账户名称</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        /// <param name="strOperateLog">操作描述</param>
        /// <returns>DataTable</returns>
        public DataTable GetCustomerInFoForDS(string strUserId, int intFlag, string strCode, int flag, string strOperateLog, string strRentid, string strChainid)
        {
            // Explicit rent and chain, as in the seven-argument GetCustomerInFo, but with the bare
            // log text. The caller's rent and chain strings go in without conversion.
            object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(strUserId).ToString(),
                               intFlag,
                               strCode,
                               flag,
                               strChainid,
                               strRentid
                           };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_GetInFo", strOperateLog, aobj).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询客户和供应商和原厂的信息并绑定到下拉框
        /// </summary>
        /// <param name="ddl">下拉框</param>
        /// <param name="flag">客户标识符：0：既是客户又是供应商；1：客户；2：供应商；3原厂</param>
        public void BindDropDownList(ref DropDownList ddl, int flag)
        {
            // Starts as an empty table, so a flag outside the handled set binds no rows and leaves
            // only the blank entry added below.
            DataTable dtCustomerInFo = new DataTable();
            // Each if is separate, but the flag values are distinct, so at most one query runs.
            // The (mode, customer flag) pairs passed on are 1→(5,1), 2→(4,2), 3→(7,1), 11→(13,1),
            // 12→(12,1), 13→(15,1) and 17→(17,1).
            if (flag == 1)//查询客户信息
            {
                dtCustomerInFo = GetCustomerInFo("", 5, "", 1, "查询所有客户信息");
            }
            if (flag == 2)//查询供应商信息
            {
                dtCustomerInFo = GetCustomerInFo("", 4, "", 2, "查询所有供应商信息");
            }
            if (flag == 3)//查询有询配网ID的供应商信息
            {
                dtCustomerInFo = GetCustomerInFo("", 7, "", 1, "获取有xpartsid的供应商");
            }
            if (flag == 11)//查询原厂信息
            {
                dtCustomerInFo = GetCustomerInFo("", 13, "", 1, "查询所有原厂公司信息");
            }
            if (flag == 12)//查询保险公司信息
            {
                dtCustomerInFo = GetCustomerInFo("", 12, "", 1, "查询所有保险信息");
            }
            if (flag == 13)//查询有询配网ID的客户信息
            {
                dtCustomerInFo = GetCustomerInFo("", 15, "", 1, "获取有xpartsid的客户");
            }
            if (flag == 17)//查询有货运的客户信息
            {
                dtCustomerInFo = GetCustomerInFo("", 17, "", 1, "查询所有有货运的客户");
            }
            // Binding reads the name and id columns of whichever table the branch produced, so any
            // mode used here must return both.
            ddl.DataSource = dtCustomerInFo;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            // A blank item with value "0" is inserted at index 0 after binding, so it sits ahead
            // of the bound rows. A selected value of "0" therefore means the blank entry.
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 查询有询配网ID的供应商信息并绑定到下拉框
        /// </summary>
        /// <param name="ddl">下拉框</param>
        /// <param name="flag">3：有询配网ID的供应商</param>
        /// <param name="strWhere">附加查询条件</param>
        public void BindDropDownListZenberex(ref DropDownList ddl, int flag, string strWhere)
        {
            DataTable dtCustomerInFo = new DataTable();
            // Only flag 3 loads data; any other flag leaves the list with just the blank item.
            if (flag == 3)//查询供应商信息
            {
                // Passes mode 7 with customer flag 1, plus the caller's strWhere, to the separate
                // procedure.
                dtCustomerInFo = GetCustomerZenberexIDInFo("", 7, "", 1, "获取有xpartsid的供应商", strWhere);
            }
            ddl.DataSource = dtCustomerInFo;
            ddl.DataTextField = "name";
            ddl.DataValueField = "id";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("", "0"));
        }

        /// <summary>
        /// 将有询配网ID的供应商追加到下拉框
        /// </summary>
        /// <param name="myDdl">下拉框</param>
        public void addZenberexVendorToDDL(ref DropDownList myDdl)
        {
            DataTable dtCustomerInFo = new DataTable();
            // Same mode 7 query as BindDropDownList flag 3, but the rows are appended to whatever
            // the list already holds instead of rebinding it.
            dtCustomerInFo = GetCustomerInFo("", 7, "", 1, "获取有xpartsid的供应商");
            foreach (DataRow dr in dtCustomerInFo.Rows)
            {
                // Appends at the end, with Name as the text and XPARTSID, not id, as the value.
                // The next line tags Items[Count - 1], which is the item just added: with 4
                // existing items the new one lands at index 4 and gets the tag.
                myDdl.Items.Insert(myDdl.Items.Count, new ListItem(dr["Name"].ToString(), dr["XPARTSID"].ToString()));
                //在属性里标示出这是一个来自询配网的供应商XPARTSID
                myDdl.Items[myDdl.Items.Count - 1].Attributes["ISXPART"] = "1";
            }
        }
        /// <summary>
        /// 根据报价类型对应关系返回金额列名
        /// </summary>
        /// <param name="typeId"></param>
        public string GetPriceColumnNameByTypeId(int typeId)
        {
            // Maps type ids 1 to 11 to price column names. Zero, negatives and 12 or more fall to
            // the default.
            switch (typeId)
            {
                case 1:
                    return "RETAILPRICE";//零售价
                case 2:
                    return "WHOLESALEPRICE";//批发价
                case 3:
                    return "TRANSFERPRICE";//门市价
                case 4:
                    return "COUNTERCLAIMPRICE";//索赔价
                case 5:
                    return "STANDBYPRICE1";//备用价1
                case 6:
                    return "STANDBYPRICE2";//备用价2
                case 7:
                    return "STANDBYPRICE3";//备用价3
                case 8:
                    return "BATCHPRICE";//协议价
                case 9:
                    return "CONSULTPRICE";//零售优惠价
                case 10:
                    return "purnowprice";//现报价
                case 11:
                    return "LASTPURPRICE";//上次采购单价
                // Unknown ids get the same column as type 1.
                default:
                    return "RETAILPRICE";
            }

        }
        /// <summary>
        /// 通过供应商的ID查询询配网ID
        /// </summary>
        /// <param name="vendorid">供应商ID</param>
        /// <returns></returns>
        public string getXpartID(string vendorid)
        {
            // The id is converted to an int before it is formatted into the SQL, so only a number
            // is placed there.
            int id = XFrame.Util._c.ToInt(vendorid);
            // max() makes the aggregate return exactly one row, whose value is NULL when no
            // customer has that id. That scalar then goes through _c.IfNull before it is returned.
            string zenberexId = XFrame.Util._c.IfNull(_oracleDataAccess.ExecuteScalar(string.Format("select max(XPARTSID) as XPARTSID from BAS_CUSTOMER ac where ac.id={0}", id)));
            return zenberexId;
        }

        /// <summary>
        /// 批量修改所属业务员
        /// </summary>
        /// <param name="vid">客户或供应商ID</param>
        /// <param name="vUserId">业务员ID</param>
        /// <returns></returns>
        public string EditCustomerUser(string vid, string vUserId)
        {
            // The literal text "undefined" in vUserId skips the write and returns "0" without
            // touching the cache.
            if (vUserId != "undefined")
            {

                // Both ids go through _c.ToInt before they are sent.
                object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(vid),
                               XFrame.Util._c.ToInt(vUserId)//业务员ID
                                
                           };
                // Here the cache is cleared before the update, not after it as in the add and edit
                // methods.
                CacheHelper.RemoveCacheByFile(strKey);
                return _oracleDataAccess.ExecuteNonQuery("up_Customer_EditUser", "[客户模块] 批量修改所属业务员 客户或供应商ID为'" + vid + "'", "rMessage", aobj).ToString();
            }
            else
            {
                return "0";
            }
        }


        /// <summary>
        /// 修改验证对象的联系电话是否存在
        /// </summary>
        /// <param name="customerid">客户Id</param>
        /// <param name="strTel">联系电话</param>
        /// <returns></returns>
        public bool ValidateCustomerTel(decimal customerid, string strTel, decimal flag, ref string rMessage)
        {
            // The id of the customer being edited, the phone text, tenant, chain and the caller's
            // flag go to up_Customer_ValidateTel.
            object[] aobj ={
                               "",                               
                               customerid,
                               strTel,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               flag
                           };
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "编辑时对联系电话验证：" + strTel + "。";
            // The log text gets the usual time and user suffix plus the phone number being
            // checked.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateTel", strInfo, aobj).Tables[0];
            //返回客户名称
            if (dt.Rows.Count > 0)
            {
                // A match reports the holder's name through rMessage and returns true. With no
                // row, rMessage keeps whatever value the caller passed in.
                rMessage = dt.Rows[0]["customername"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 修改验证对象的手机电话是否存在
        /// </summary>
        /// <param name="customerid">客户Id</param>
        /// <param name="strMobie">手机电话</param>
        /// <returns></returns>
        public bool ValidateCustomerMobie(decimal customerid, string strMobie, decimal flag, ref string rMessage)
        {
            // Same layout as ValidateCustomerTel, with the mobile number in the phone slot.
            object[] aobj ={
                               "",                               
                               customerid,
                               strMobie,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               flag
                           };
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "编辑时对手机电话验证：" + strMobie + "。";
            // Same pattern as ValidateCustomerTel, except that the log text also ends with the
            // customer id.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateMobie", strInfo + "客户ID为：" + customerid + "。", aobj).Tables[0];
            //返回客户名称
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
        /// 修改分销报价库的访问密码(editShareTagPWD)
        /// </summary>
        /// <param name="customerId">公司帐号</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public string editShareTagPWD(string customerId, string pwd)
        {
            // Tenant and chain go through _c.ToInt here, while pwd is sent as given.
            object[] aobj ={
                               "",
                               customerId,
                               pwd,
                               XFrame.Util._c.ToInt(LoginHelper.RentID),
                               XFrame.Util._c.ToInt(LoginHelper.ChainId)
                           };
            // No cache clear follows this update.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_Customer_editShareTagPWD", "[客户模块] 修改分销报价库的访问密码 客户ID为'" + customerId + "'", "rMessage", aobj).ToString();
            return intReturn;
        }


        /// <summary>
        /// 修改分销报价库的点击率 editShareTagViewCount
        /// </summary>
        /// <param name="customerId">公司帐号</param>
        /// <param name="rentid">租户ID</param>
        /// <param name="chainid">连锁ID</param>
        /// <returns></returns>
        public string editShareTagViewCount(string customerId, string rentid, string chainid)
        {
            // Tenant and chain come from the arguments, not LoginHelper, so this call does not
            // depend on the current login for them.
            object[] aobj ={
                               "",
                               customerId,
                               rentid,
                               chainid
                           };
            // The text result comes back under "rMessage", and the cache is left alone.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_Customer_editSTagViewCount", "[客户模块] 递增分销报价库的点击率 客户ID为'" + customerId + "'", "rMessage", aobj).ToString();
            return intReturn;
        }
        #endregion

        /// <summary>
        /// 修改邮箱地址
        /// </summary> 
        /// <param name="id"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public string addEmail(int id, string email)
        {
            // Tenant and chain come from LoginHelper and go in ahead of the id, the reverse of
            // OpenZenberex, which puts the id first.
            object[] aobj ={
                               "",
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               id,
                               email
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_customer_updateemail", "[客户模块] 修改客户邮箱地址 客户ID为'" + id + "'", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 更新是否发送邀请
        /// </summary>
        /// <param name="id"></param>
        /// <param name="issend"></param>
        /// <returns></returns>
        public string UpdateIsSend(int id, int issend)
        {
            // issend is forwarded as given; nothing here limits it to 0 or 1.
            object[] aobj ={
                               "",
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               id,
                               issend
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_updateissend", "[客户模块] 更新是否有发送邀请 客户ID为'" + id + "'", "rMessage", aobj).ToString();
        }


        /// <summary>
        /// 修改XpartsId
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="xpartsid"></param>
        /// <returns></returns>
        public string UpdateCustomerByZenberexId(int customerid, int xpartsid)
        {
            // Tenant and chain come from LoginHelper. The overload below takes them as strings,
            // and the SOA variant sends 0 for both; all three call up_customer_updateXPARTSID with
            // the same layout.
            object[] aobj ={
                               "",                               
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               customerid,
                               xpartsid
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "[客户模块] 修改询配编码 客户ID为'" + customerid + "'的询配编码信息。", "rMessage", aobj).ToString();

        }


        /// <summary>
        /// 修改XpartsId
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="xpartsid"></param>
        /// <returns></returns>
        public string UpdateCustomerZenberexIdAndState(int customerid, int xpartsid, int state)
        {
            // Adds a state value after xpartsid and calls a different procedure,
            // up_customer_ZenberexIspass, while reusing the XPARTSID log text.
            object[] aobj ={
                               "",                               
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               customerid,
                               xpartsid,
                               state
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_ZenberexIspass", "[客户模块] 修改询配编码 客户ID为'" + customerid + "'的询配编码信息。", "rMessage", aobj).ToString();

        }
        /// <summary>
        /// 修改XpartsId
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="xpartsid"></param>
        /// <returns></returns>
        public string UpdateCustomerByZenberexId(int customerid, int xpartsid, string strRentId, string strChainId)
        {
            // Same layout as the LoginHelper overload, with tenant and chain taken from the
            // caller's strings.
            object[] aobj ={
                               "",                               
                               strRentId,
                               strChainId,
                               customerid,
                               xpartsid
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "[客户模块] 修改询配编码 客户ID为'" + customerid + "'的询配编码信息。", "rMessage", aobj).ToString();

        }
        /// <summary>
        /// 修改XpartsId
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="xpartsid"></param>
        /// <returns></returns>
        public string UpdateCustomerByZenberexIdBySOA(int customerid, int xpartsid)
        {
            // 0 is sent for both tenant and chain, with a fixed log line.
            object[] aobj ={
                               "",                               
                               0,
                               0,
                               customerid,
                               xpartsid
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_updateXPARTSID", "通过身份验证写入XPARTSID", "rMessage", aobj).ToString();

        }

        /// <summary>
        /// 查询操作历史信息
        /// </summary>
        public DataTable GetCzHisInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Reads BAS_CUSTOMERHISLOCK with a fixed page size of 10, so callers paging through it
            // get at most ten rows per page.
            DataTable dtCumRecycledelLogInFo = iDataHandle.GetDataObject("BAS_CUSTOMERHISLOCK", ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "浏览操作历史信息", 10);
            pageCount = intRecordCount.ToString();
            return dtCumRecycledelLogInFo;
        }



        /// <summary>
        /// 验证对象的对应系统是否存在
        /// </summary>
        /// <param name="strRefchain">对应系统代码</param>
        /// <param name="flag">0:新增状态时判断是否已经存在，1：编辑状态判断是否存在</param>
        /// <returns></returns>
        public bool ValidateCustomerRefchain(string strRefchain, int flag, ref string rMessage, string customerFlag)
        {
            // Starts with "0" and a customer id of 0, which is how this array differs from the
            // edit overload below. customerFlag is passed as the text given.
            object[] aobj ={
                               "0",
                               0,                               
                               strRefchain,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               flag,
                               customerFlag
                           };
            // No log text is given here, unlike the edit overload.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateRefchain", aobj).Tables[0];

            //返回客户名称 
            int isHave = XFrame.Util._c.ToInt(dt.Rows[0]["isHave"].ToString());
            // Row 0 is read without checking the count, so the procedure must return at least one
            // row carrying isHave. isHave above 0 means the code is taken, and customername names
            // the holder.
            if (isHave > 0)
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
        /// 修改验证对象的对应系统是否存在
        /// </summary>
        /// <param name="customerid">客户Id</param>
        /// <param name="strRefchain">对应系统代码</param>
        /// <returns></returns>
        public bool ValidateCustomerRefchain(string customerid, string strRefchain, int flag, ref string rMessage, string customerFlag)
        {
            // The customer id goes through _c.ToInt and sits where the add overload sends 0; the
            // rest of the layout is shared.
            object[] aobj ={
                               "",
                               XFrame.Util._c.ToInt(customerid),
                               
                               strRefchain,
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               flag,
                               customerFlag
                           };
            string strInfo = "   操作时间：";
            strInfo = strInfo + DateTime.Now + "。";
            strInfo = strInfo + "操作者ID：" + LoginHelper.UserId + "。";
            strInfo = strInfo + "编辑时对应系统连锁验证：" + strRefchain + "。";
            // Same procedure as the add check, now with a log line recording the code being
            // checked. The isHave read that follows also needs at least one row back.
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Customer_ValidateRefchain", strInfo, aobj).Tables[0];

            //返回客户名称
            int isHave = XFrame.Util._c.ToInt(dt.Rows[0]["isHave"].ToString());
            if (isHave > 0)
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
        /// 供应商明细信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="flagId"></param>
        /// <param name="vFormula"></param>
        public DataTable VendorDetailInFo(int id, int flagId, string vFormula)
        {
            // id, flagId and the formula text go in after the leading empty string; no log text is
            // passed.
            object[] aobj ={
                              "",
                              id,
                              flagId,
                              vFormula
                           };
            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_Vendor_DetailInFo", aobj).Tables[0];
            return dt;
        }
        /// <summary>
        /// 客户合并
        /// </summary>
        /// <param name="strCustomerId1">被合并客户ID</param>
        /// <param name="strCustomerId2">保留客户ID</param>
        public string CustomerMergeInFo(string strCustomerId1, string strCustomerId2)
        {
            // The merged id comes before the kept id. Swapping the two arguments would keep the
            // wrong record.
            object[] aobj ={
                               "",    
                               LoginHelper.RentID,                               
                               LoginHelper.ChainId,    
                               strCustomerId1,    
                               strCustomerId2,    
                               LoginHelper.UserId
                           };
            // The result name here is "amessage", unlike the "rMessage" or "rmessage" used by the
            // other methods.
            string retVal = _oracleDataAccess.ExecuteNonQuery("up_Customer_merge", "[客户模块] 客户合并 被合并客户ID为'" + strCustomerId1 + "保留客户ID为'" + strCustomerId2 + "'。", "amessage", aobj).ToString();
            // Merging changes customer rows, so the shared cache key is cleared once the call
            // returns.
            CacheHelper.RemoveCacheByFile(strKey);
            return retVal;
        }

        /// <summary>
        /// 供应商合并
        /// </summary>
        /// <param name="strCustomerId1">被合并供应商ID</param>
        /// <param name="strCustomerId2">保留供应商ID</param>
        public string VendorMergeInFo(string strCustomerId1, string strCustomerId2)
        {
            object[] aobj ={
                               "",    
                               LoginHelper.RentID,                               
                               LoginHelper.ChainId,    
                               strCustomerId1,    
                               strCustomerId2,    
                               LoginHelper.UserId
                           };
            // Same layout and result name as the customer merge, but calls up_Vendor_merge. It
            // clears the same customer cache key.
            string retVal = _oracleDataAccess.ExecuteNonQuery("up_Vendor_merge", "[供应商模块] 供应商合并 被合并供应商ID为'" + strCustomerId1 + "保留供应商ID为'" + strCustomerId2 + "'。", "amessage", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return retVal;
        }
        /// <summary>
        /// 获取拼音编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetStringPinYin(string str)
        {
            string pinyin = string.Empty;
            // Null or empty input returns string.Empty without any database call.
            if (!string.IsNullOrEmpty(str))
            {
                // The input text followed by two null slots, with no leading empty string.
                // GetStringWuBi builds the same array shape.
                object[] o = { str, null, null };
                // Asks word_wb_py for the "py" result; GetStringWuBi asks the same procedure for
                // "wb".
                pinyin = _oracleDataAccess.ExecuteNonQuery("word_wb_py", "获取拼音编码", "py", o).ToString();
            }
            return pinyin;
        }
        /// <summary>
        /// 获取五笔编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetStringWuBi(string str)
        {
            // Null or empty input returns string.Empty without calling word_wb_py.
            string wubi = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                object[] o = { str, null, null };
                // Same procedure and array as the pinyin lookup, but reads the "wb" result.
                wubi = _oracleDataAccess.ExecuteNonQuery("word_wb_py", "获取五笔编码", "wb", o).ToString();
            }
            return wubi;
        }

        /// <summary>
        /// 为某个客户新增电商登录信息
        /// </summary>
        /// <returns></returns>
        public string AddSoaUserInfo(string customerId, string passWord, string code, int isInvalid, int isShowQty, int secretkey, int ismackey, int isShowPrice)
        {
            // The password goes through XFrame.Util.Coder.DesEncrypt before it enters the array.
            // The integer switches follow in the order the procedure takes them.
            object[] aobj ={ 
                               "",                                                              
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               customerId,
                               XFrame.Util.Coder.DesEncrypt(passWord),
                               code,
                               isInvalid,
                               isShowQty, 
                               secretkey,
                               ismackey,
                               isShowPrice
                               
                           };
            // No cache clear; the text result comes back under "rmessage".
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_SoaUserInfo_Insert", "[客户模块] 新增电商用户名密码 客户ID为'" + customerId + "'信息。", "rmessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 根据某个客户ID增加/编辑积分商城标示
        /// </summary>
        /// <param name="customerid">客户id</param>
        /// <param name="isbonus">是否参与/ 供应商的广告信息</param>
        /// <returns></returns>
        public string EditCustomerBonus(string customerid, int isbonus)
        {
            // isbonus is forwarded unchanged after the customer id.
            object[] aobj ={
                               "",   
                               customerid,
                               isbonus
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_bascustomer_editbonus", "[客户模块] 修改积分商城标示 客户ID为'" + customerid + "'信息。", "rMessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 供应商/客户托管信息
        /// </summary>
        public DataTable GetCustomerTrustInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Fixed view v_getcustomertrust with the helper's default page size.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject("v_getcustomertrust", ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "[采购模块] 供应商档案信息");
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }
        /// <summary>
        ///添加/编辑供应商/客户托管信息
        /// </summary>
        /// <param name="customerid">供应商/客户id</param>
        /// <param name="relationid">供应商/客户托管的供应商/客户id，逗号间隔</param>
        /// <param name="flag">0供应商托管 1客户托管</param>
        /// <returns></returns>
        public string InsertCustomerTrust(string customerid, string relationid, int flag)
        {
            // relationid is passed as one comma-separated string and is not split here. The user
            // id goes through _c.ToInt, and the user name comes from a new BLLUser.
            object[] aobj ={
                               "",
                               customerid,
                               relationid,
                               XFrame.Util._c.ToInt(LoginHelper.UserId),
                               new BLLUser().GetUserName(),
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               flag       
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_customertrust_Insert", "[客户模块] 添加客户托管 客户ID为'" + customerid + "'信息。", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 删除客户托管信息（删除）
        /// </summary>
        /// <param name="strCustomerId">客户id</param>
        /// <returns></returns>
        public string DeleteCustomerInFo(int strCustomerId)
        {
            // Despite the method name, this calls UP_customertrust_DELETE rather than any
            // up_Customer_* procedure, and it still clears the customer cache key.
            object[] aobj ={
                              "",
                              strCustomerId
                          };
            // The nameless overload's int result is turned into a string.
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_customertrust_DELETE", "[客户模块] 删除 客户ID为'" + strCustomerId + "'的信息。", aobj).ToString();
            CacheHelper.RemoveCacheByFile(strKey);
            return intReturn;
        }

        /// <summary>
        /// 【客户对应的物流信息】
        /// </summary>
        /// <param name="intCustomerId"></param>
        /// <param name="intLogistId"></param>
        /// <returns></returns>
        public string AddCustomerAndLogist(int intCustomerId, int intLogistId)
        {
            // Customer id, then logistics id, then tenant and chain; the log text is left empty.
            object[] aobj ={
                               "",
                               intCustomerId,
                               intLogistId,
                               LoginHelper.RentID,
                               LoginHelper.ChainId  
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Insert", "", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 【客户负责人维护负责年度销售额等，无用已=作废】
        /// </summary>
        public string InsertCustomerAnnualTask(int inVendorId, decimal annualTask, int annualLeveId, string annualLeveRemark)
        {
            // Vendor id, target amount, level id and remark, followed by the current user name.
            object[] aobj ={
                              "",
                              inVendorId,
                              annualTask,
                              annualLeveId,
                              annualLeveRemark,
                              new BLLUser().GetUserName()
                          };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_CUSTOMERANNUAL_insert", "", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 【客户负责人维护负责年度销售额等，无用已=作废】
        /// </summary>
        public string EditCustomerAnnualTask(int intId, decimal annualTask, int annualLeveId, string annualLeveRemark)
        {
            // Same layout as the insert, but keyed by the record id instead of the vendor id.
            object[] aobj ={
                              "",
                              intId,
                              annualTask,
                              annualLeveId,
                              annualLeveRemark,
                              new BLLUser().GetUserName()
                          };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_CUSTOMERANNUAL_EDIT", "", "rMessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 【客户负责人维护负责年度销售额等，无用已=作废】
        /// </summary>
        public string DeleteCustomerAnnualTask(int intId)
        {
            // Only the record id is sent.
            object[] aobj ={
                              "",
                              intId
                          };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("UP_CUSTOMERANNUAL_delete", "", "rMessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 【客户负责人维护负责年度销售额等，无用已=作废】
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GettAnnualTaskInfo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Fixed view v_GetAnnualTaskinfo with the helper's default page size.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject("v_GetAnnualTaskinfo", ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户与物流关联信息");
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }

        /// <summary>
        /// 【修改客户对应的物流信息】
        /// </summary>
        /// <param name="intLogistId"></param>
        /// <param name="intId"></param>
        /// <returns></returns>
        public string EditCustomerAndLogist(int intLogistId, int intId)
        {
            // Parameters arrive as (logistics id, record id), but the array puts the record id
            // first. That matches AddCustomerAndLogist, where the customer id comes before the
            // logistics id.
            object[] aobj ={
                               "",
                               intId,
                               intLogistId,
                               LoginHelper.RentID,
                               LoginHelper.ChainId  
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Edit", "", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 【删除客户对应的物流信息】
        /// </summary>
        /// <param name="intId"></param>
        /// <returns></returns>
        public string DeleteCustomerAndLogist(int intId)
        {
            // Record id plus tenant and chain.
            object[] aobj ={
                               "",
                               intId,
                               LoginHelper.RentID,
                               LoginHelper.ChainId  
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_CustomerAndLogist_Delete", "", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 【查询客户对应的物流信息】
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable GetCustomerAndLogist(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // Fixed view v_getCustomerAndLogistinfo with the helper's default page size.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject("v_getCustomerAndLogistinfo", ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "查询客户与物流关联信息");
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }

        /// <summary>
        /// 修改积分会员编码
        /// </summary>
        /// <param name="customerid"></param>
        /// <param name="strBonuscode"></param>
        /// <returns></returns>
        public string UpdateCustomerByBONUSCODE(int customerid, string strBonuscode, string strRentId, string strChainId)
        {
            // Explicit tenant and chain strings, then the customer id and the bonus code text.
            object[] aobj ={
                               "",                               
                               strRentId,
                               strChainId,
                               customerid,
                               strBonuscode
                           };
            return _oracleDataAccess.ExecuteNonQuery("up_customer_updateBonuscode", "[客户模块] 修改积分会员编码 客户ID为'" + customerid + "'的信息。", "rMessage", aobj).ToString();

        }
        /// <summary>
        /// 添加用户的mac地址
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public string AddSoaUserMacInfo(string customerId, string macAddress, string flag)
        {
            // flag is passed as text after the MAC address; tenant and chain come from
            // LoginHelper.
            object[] aobj ={ 
                              "",
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              customerId,
                              macAddress,
                              flag
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_insert", "[客户模块] 新增电商用户名MAC地址 客户ID为'" + customerId + "'信息。", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="macAddress"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string EditSoaUserMacInfo(string customerId, string macAddress, string id, string flag)
        {
            // Same layout as the add call, with the record id inserted between the MAC address and
            // flag.
            object[] aobj ={ 
                              "",
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              customerId,
                              macAddress,
                              id,
                              flag
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_Edit", "[客户模块] 编辑电商用户名MAC地址 客户ID为'" + customerId + "'信息。", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteSoaUserMacInfo(string id)
        {
            // Only the record id follows the leading empty string.
            object[] aobj ={ 
                              "",
                              id         
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_USERMACINFO_Delete", "[客户模块] 编辑电商用户名MAC地址 MacID为'" + id + "'信息。", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 通过ID查询Mac地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable SoaUserMacInFoByID(string flagId, string id)
        {
            // flagId, then id, after the leading empty string; no log text is passed.
            object[] aobj ={
                              "",
                              flagId,
                              id
                          };
            DataTable dtCustomerInFo = _oracleDataAccess.ExecuteDataSet("up_USERMACINFO_GetInFo", aobj).Tables[0];
            return dtCustomerInFo;
        }
        /// <summary>
        /// 查询Mac地址
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="strWhereCondition"></param>
        /// <param name="sortField"></param>
        /// <param name="sortDirectory"></param>
        /// <returns></returns>
        public DataTable SoaUserMacInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string strTableView)
        {
            int intRecordCount = 0;
            IPageDataHandle iDataHandle = new DataHandleHelper();
            // The caller supplies both the view name and the page size.
            DataTable dtCustomerInFo = iDataHandle.GetDataObject(strTableView, ref  intRecordCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取附加项目", pageSize);
            pageCount = intRecordCount.ToString();
            return dtCustomerInFo;
        }

        #region IBMSFI

        /// <summary>
        /// 新增登录信息
        /// </summary>
        /// <returns></returns>
        public string OpenOnlineCustomerYTSFIBM(string code, string name, string passWord, int intQty, string customerSoaUrl)
        {
            // Code, name and password text, then the quantity and the service URL; the password is
            // sent as given.
            object[] aobj ={ 
                               "",                                                              
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               code,
                               name,                               
                               passWord,
                               intQty,
                               customerSoaUrl
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_customerYT_Open", "恒达IBM系统客户开通电商信息。", "rMessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 开通询配网
        /// </summary>
        /// <param name="id"></param>
        /// <param name="zenberexId"></param>
        /// <param name="soaUrl"></param>
        /// <returns></returns>
        public string OpenZenberex(int id, string zenberexId, string soaUrl)
        {
            // Here the record id comes before tenant and chain, followed by the xparts id text and
            // the URL.
            object[] aobj ={ 
                              "",
                              id,                                                              
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              zenberexId,                               
                              soaUrl
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_customer_OpenZenberex", "开通租赁信息", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// Excel文件上传到服务器后，导入信息的进度
        /// </summary>
        /// <returns></returns>
        public string ExcelImportMessageEdit(string strFlagId, string strCode, string strAllrowcount, string strRownownum)
        {
            // strFlagId is the first parameter but the last array entry. Code, total row count and
            // current row number go in as text between tenant/chain and it.
            object[] aobj ={ 
                               "",                                                              
                               LoginHelper.RentID,
                               LoginHelper.ChainId,
                               strCode,
                               strAllrowcount,
                               strRownownum,
                               strFlagId
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_EXCELIMPORTMESSAGE_Update", "更新导入进度信息", "rMessage", aobj).ToString();
            return intReturn;
        }

        /// <summary>
        /// 状态标识
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isPass"></param>
        /// <returns></returns>
        public string UpdateCustomer_IsPass(int id, int isPass)
        {
            // isPass is forwarded unchanged after the id.
            object[] aobj ={ 
                              "",           
                              id,
                              isPass
                           };
            string intReturn = _oracleDataAccess.ExecuteNonQuery("up_customer_updateispass", "更新开通状态", "rMessage", aobj).ToString();
            return intReturn;
        }
        /// <summary>
        /// 更新bas_customer表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ispass"></param>
        /// <param name="zenberex"></param>
        /// <returns></returns>
        public int UpdateCustomerById(int id, int ispass, int zenberex)
        {
            // Sets ispass and xpartsid together in one statement. All three values are ints, so
            // only numbers are formatted into the SQL, and no cache clear follows.
            string strSql = string.Format(@"update bas_customer  set  ispass={0} ,xpartsid={1} where id={2} ", ispass, zenberex, id);
            return _oracleDataAccess.ExecuteNonQuery(strSql);
        }

        #endregion
        /// <summary>
        /// 获取银企互联系统需要的客户列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetCustomerListByRentidAndChainid(string rentid, string chainid)
        {
            // The query is built in pieces; each fragment starts or ends with a space, so the
            // joined SQL keeps its words apart.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select t.email, ");
            strSql.Append("  case ");
            // When mobie contains a full-width semicolon, myphone takes the text after the first
            // one, up to 100 characters. "A；B" gives "B", and "A；B；C" gives "B；C".
            strSql.Append("      when instr( t.mobie, '；')>0 ");
            strSql.Append("          then substr(t.mobie,instr(t.mobie, '；')+1,100) ");
            strSql.Append("      else t.mobie ");
            strSql.Append("  end myphone ");
            strSql.Append("from  bas_customer t ");
            // Only flag 0 and 1 rows are read. A row is kept when it has a mobile number or an
            // email, so myphone can still be NULL for rows kept for their email.
            strSql.Append("  where t.flag in( 0,1) ");
            strSql.Append("  and (t.mobie is not null or t.email is not null) ");
            // Tenant and chain go through _c.ToInt before formatting.
            strSql.AppendFormat("  and t.rentid={0} and t.chainid={1}", XFrame.Util._c.ToInt(rentid), XFrame.Util._c.ToInt(chainid));
            return _oracleDataAccess.ExecuteDataSet(strSql.ToString()).Tables[0];
        }
        /// <summary>
        /// 通过客户的xpartsid来获取对应的名称
        /// </summary>
        /// <param name="zenberexId"></param>
        /// <returns></returns>
        public string GetCustomerNameByZenberexID(int zenberexId)
        {
            // Only flag 1 rows are searched, and the int xparts id is formatted straight into the
            // SQL.
            string strSql = string.Format(@"select b.name from bas_customer b where b.flag=1 and b.xpartsid={0}", zenberexId);
            // The scalar goes through _c.IfNull. If several flag-1 rows share the id, the query
            // sets no order for which name is read.
            return XFrame.Util._c.IfNull(_oracleDataAccess.ExecuteScalar(strSql));
        }

    }
    #endregion

}
