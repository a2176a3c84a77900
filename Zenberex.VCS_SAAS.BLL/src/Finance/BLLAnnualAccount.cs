/*
 * Handles financial annual accounts for the logged-in RentID and ChainId. A paged list comes from
 * the V_CW_AnnualAccount view, and carry-over, the next-year check and creation each call one
 * stored procedure. Every method takes RentID and ChainId from LoginHelper, so all four act only
 * on the current session's scope.
 */
using System.Data.Common;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
   public class BLLAnnualAccount
   {
       private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();

       /// <summary>
       /// 方法名称：SearchAnnualAccounts 
       /// 功    能：查询财务年度账套
       /// 创建日期：2013/09/27
       /// </summary>
       /// <returns></returns>
       public DataTable SearchAnnualAccounts(int pageIndex, ref int record)
       {
           // The condition starts with " and " so it can be appended to a base filter; with RentID
           // 12 and ChainId 3 it reads " and rentid=12 and chainid=3 ".
           string strWhereCondition = string.Format(" and rentid={0} and chainid={1} ", LoginHelper.RentID,
                                                      LoginHelper.ChainId);
           IPageDataHandle dataObj = new DataHandleHelper();
           // Rows are sorted by iyear descending, so the latest year comes first; record is filled
           // through ref alongside the page.
           DataTable dtTable = dataObj.GetDataObject("V_CW_AnnualAccount", ref record, pageIndex, strWhereCondition,
                                                     "iyear", "desc", "查询财务年度账套");
           return dtTable;
       }

       /// <summary>
       /// 方法名称：CarryOverAnnualProfit
       /// 功    能：年度结转
       /// 输    入：无
       /// 输    出：string
       /// 创建日期：2014/1/3
       /// </summary>
       public string CarryOverAnnualProfit()
       {
           // Slots 1 to 3 carry RentID, ChainId and UserId; slot 0 stays null.
           object[] infos = new object[4];
           infos[1] = LoginHelper.RentID;
           infos[2] = LoginHelper.ChainId;
           infos[3] = LoginHelper.UserId;
           string returnValue = _oracleDataAccess.ExecuteNonQuery("UP_AnnualProfit_CarryOver", "年度结转", "rMessage", infos).ToString();
           return returnValue;
       }

       /// <summary>
       /// 方法名称：GetNextAnnual 
       /// 功    能：判断是否存在本年度的账套而且下一年度是否有账套
       /// 输    入：无
       /// 输    出：DataTable
       /// 创建日期：2014/1/3
       /// </summary>
       public DataTable GetNextAnnual()
       {
           object[] infos = new object[3];
           infos[1] = LoginHelper.RentID;
           infos[2] = LoginHelper.ChainId;
           return _oracleDataAccess.ExecuteDataSet("up_NextAnnual_Get", infos).Tables[0];
       }

       /// <summary>
       /// 方法名称：CreateAnnualAccount 
       /// 功    能：创建年度账
       /// 输    入：无
       /// 输    出：string
       /// 创建日期：2014/1/3
       /// </summary>
       public string CreateAnnualAccount()
       {
           object[] infos = new object[5];
           infos[1] = LoginHelper.RentID;
           infos[2] = LoginHelper.ChainId;
           infos[3] = LoginHelper.UserId;
           // Apart from the procedure name, this call differs from the carry-over call only by
           // this extra slot, which is fixed at 1 on every call.
           infos[4] = 1;
           string returnValue = _oracleDataAccess.ExecuteNonQuery("up_annualchain_add", "创建年度账", "rMessage", infos).ToString();
           return returnValue;
       }
       }
}
