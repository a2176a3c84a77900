/*
 * Handles KPI position records: a paged list from a view, a single fetch, and insert, edit and
 * delete through stored procedures. Each procedure call gets an unnamed object array, so value
 * order is what links values to procedure arguments. Tenant comes from LoginHelper. Fetch and
 * delete take the chain id from the caller, while insert and edit read it from LoginHelper. Writes
 * build a log suffix from the current time and UserId and return the call result as a string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
namespace Zenberex.VCS_SAAS.BLL.KPI
{
    /// <summary>
    /// 岗位管理
    /// </summary>
   public class BLLPosition
    {
          /// <summary>
          /// This field is instance-level and not readonly. The non-paged methods use it, while the
          /// list method uses its own DataHandleHelper.
          /// </summary>
          OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
          
          /// <summary>
          /// 查询记录
          /// </summary>
          /// <param name="PageCount">总条数（返回）</param>
          /// <param name="PageIndex">页号</param>
          /// <param name="strWhereCondition">Where条件</param>
          /// <param name="SortField">排序字段</param>
          /// <param name="SortDirectory">排序方式</param>
          /// <returns>表结构</returns>
          public DataTable GetPositionInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
          {
              //声明一个数据页数的变量
              int PageC = 0;
              IPageDataHandle iPageData = new DataHandleHelper();
              DataTable dataTable = new DataTable();

              //查询数据
              dataTable = iPageData.GetDataObject("v_getpositioninfo", ref PageC, PageIndex, strWhereCondition, SortField, SortDirectory, "查询回访项目设置信息", pageSize);
              // PageC starts at 0, so if GetDataObject does not set it the caller receives "0".
              PageCount = PageC.ToString();
              return dataTable;
          }

          /// <summary>
          /// 获取一条记录
          /// </summary>
          /// <param name="intID">岗位考核指标表主键ID</param>
          /// <param name="strOperateLog">操作日志</param>
          /// <param name="intFlag">标记</param>
          /// <param name="intChainid">连锁店ID</param>
          /// <returns>表结构</returns>
          public DataTable GetPositionInFo(int intID, string strOperateLog, int intFlag,int intChainid)
          {
              // The chain id comes from the intChainid argument rather than the login, which lets
              // the caller pick the store. The order is id, tenant, chain, flag.
              object[] objParms ={ intID, 
                                    _c.ToInt(LoginHelper.RentID), 
                                    intChainid, 
                                    intFlag };

              DataTable dataTable = new DataTable();

              // The caller's strOperateLog is used as the log text, and only the first result
              // table is returned.
              dataTable = oracleDataAccess.ExecuteDataSet("up_Position_GetInFo", strOperateLog, objParms).Tables[0];
              return dataTable;
          }

          /// <summary>
          /// 添加记录
          /// </summary>
          /// <param name="objEntity">Entity实例</param>
          /// <returns>添加结果</returns>
          public string AddPositionInfo( KPI_POSITIONEntity objEntity)
          {
              // Nine values: tenant, chain, six entity fields from NAME to REMARK, then UserId
              // through _c.ToInt. Edit reuses this order and appends ID.
              object[] objParms = {
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId),                                 
                                    objEntity.NAME,
									objEntity.BEGINDATE,
									objEntity.ENDDATE,
									objEntity.POSITIONID,
									objEntity.ISFLAG,
									objEntity.REMARK,
                                   _c.ToInt( LoginHelper.UserId)
                                  };
              // DateTime.Now is concatenated using the current culture's default format, so the
              // text depends on the server's locale and local clock.
              string strLog = "   操作时间：" + DateTime.Now;
              strLog = strLog + "操作者ID：" + LoginHelper.UserId;
              string strResult = oracleDataAccess.ExecuteNonQuery("up_position_Insert", "添加岗位考核指标表信息" + strLog, "rMessage", objParms).ToString();
              return strResult;
          }

          /// <summary>
          /// 更新记录
          /// </summary>
          /// <param name="objEntity">Entity实例</param>
          /// <returns>更新结果</returns>
          public string EditPositionInfo(KPI_POSITIONEntity objEntity)
          {
              // This array matches AddPositionInfo exactly plus objEntity.ID in tenth place.
              object[] objParms ={
                                    _c.ToInt(LoginHelper.RentID),
                                    _c.ToInt(LoginHelper.ChainId),                                 
                                    objEntity.NAME,
									objEntity.BEGINDATE,
									objEntity.ENDDATE,
									objEntity.POSITIONID,
									objEntity.ISFLAG,
									objEntity.REMARK,
                                   _c.ToInt( LoginHelper.UserId),
                                    objEntity.ID
                                  };
              string strLog = "   操作时间：" + DateTime.Now;
              strLog = strLog + "操作者ID：" + LoginHelper.UserId;
              string strResult = oracleDataAccess.ExecuteNonQuery("up_position_Edit", "修改岗位考核指标表ID为'" + objEntity.ID.ToString() + "'的信息" + strLog, "rMessage", objParms).ToString();
              return strResult;
          }
          /// <summary>
          /// 删除记录
          /// </summary>
          /// <param name="intID">删除的主键ID</param>
          /// <param name="intChainid">连锁店ID</param>
          /// <returns>删除结果</returns>
          public string DeletePositionInfo(int intID,int intChainid)
          {
              // The order is tenant, caller-given chain, then id, which is not the id-first order
              // used by the single fetch.
              object[] objParms ={
                                    _c.ToInt(LoginHelper.RentID),
                                    intChainid,
                                    intID
                                  };
              string strLog = "   操作时间：" + DateTime.Now;
              strLog = strLog + "操作者ID：" + LoginHelper.UserId;
              string strResult = oracleDataAccess.ExecuteNonQuery("up_position_Delete", "删除岗位考核指标表ID为'" + intID + "'的信息" + strLog, "rMessage", objParms).ToString();
              return strResult;
          }

    }
}
