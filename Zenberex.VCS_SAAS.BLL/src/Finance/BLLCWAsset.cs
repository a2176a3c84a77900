/*
 * Manages fixed-asset cards. A single-asset lookup and a delete use the LoginHelper tenant and
 * chain. A paged listing goes through DataHandleHelper with a sort the caller chooses. Add and
 * edit copy a CW_ASSETEntity field by field into an array by index for UP_ASSET_Insert or
 * UP_ASSET_Edit. Every call here passes an empty log string, and the writes return the data
 * layer's result as text.
 */
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Finance
{
    /// <summary>
    /// 固定资产卡片管理
    /// 固定资产卡片管理操作
    /// </summary>
    public class BLLCWAsset
    {
        /// <summary>
        /// Oracle数据库操作类实例
        /// </summary>
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();    


        /// <summary>
        /// 根据资产编号，获取该资产信息
        /// </summary>
        /// <param name="id">资产编号</param>
        public DataTable GetAssetInFo(int id)
        {
            // The slots hold the asset id, then tenant and chain; only the first result table is
            // returned.
            object[] objParames = new object[4];
            objParames[1] = id;
            objParames[2] = _c.ToInt(LoginHelper.RentID);
            objParames[3] = _c.ToInt(LoginHelper.ChainId);
            DataTable dtbl = oracleDataAccess.ExecuteDataSet("up_ASSET_GetInFo", "", objParames).Tables[0];
            return dtbl;
        }
        /// <summary>
        /// 获取固定资产卡片
        /// </summary>
        /// <param name="pageCount">数据表记录数量（传址）</param>
        /// <param name="pageIndex">页码（0开始）</param>
        /// <param name="strWhereCondition">查询条件（不含Where）</param>
        /// <param name="sortField">排序字段（不含Order By）</param>
        /// <param name="sortDirectory">[ASC|DESC]递增递减</param>
        public DataTable GetAssetAllInFo(ref string pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory)
        {
            int iPageCount = 0;
            IPageDataHandle idataHandle = new DataHandleHelper();
            // GetDataObject fills the row count, which is then copied back through pageCount as
            // text.
            DataTable dtbl = idataHandle.GetDataObject("v_getassetinfo", ref iPageCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取固定资产卡片");
            pageCount = iPageCount.ToString();
            return dtbl;
        }


        /// <summary>
        /// 添加固定资产卡片
        /// </summary>
        /// <param name="objAsset">固定资产卡片实体类</param>
        public string AddASSET(CW_ASSETEntity objAsset)
        {
            object[] paraValue = new object[22];
            // The 21 values are placed by index starting at 1, so adding a field means enlarging
            // the array as well as assigning its slot.
            paraValue[1] = objAsset.CODE;
            paraValue[2] = objAsset.NAME;
            paraValue[3] = objAsset.TYPEID;
            paraValue[4] = objAsset.DEPARTMENTID;
            paraValue[5] = objAsset.BEGINDATE;
            paraValue[6] = objAsset.QTY;
            paraValue[7] = objAsset.REMARKS;
            paraValue[8] = objAsset.DEPRECIATIONTYPE;
            paraValue[9] = objAsset.USEDATE;
            paraValue[10] = objAsset.SUMSUBJECTID;
            paraValue[11] = objAsset.SUMSUBJECTNAME;
            paraValue[12] = objAsset.COSTSUBJECTID;
            paraValue[13] = objAsset.COSTSUBJECTNAME;
            paraValue[14] = objAsset.CREATOR;
            paraValue[15] = objAsset.CREATEDATE;
            paraValue[16] = objAsset.ORIGINALVALUE;
            paraValue[17] = objAsset.SCRAPVALUERATE;
            paraValue[18] = objAsset.DEPRECIATIONVALUE;
            paraValue[19] = objAsset.CLEANVALUE;            
            // Tenant and chain come from the entity here, not from LoginHelper as in GetAssetInFo
            // and DeleteASSET, so the caller must set them.
            paraValue[20] = objAsset.RENTID;
            paraValue[21] = objAsset.CHAINID;
            string result = oracleDataAccess.ExecuteNonQuery("UP_ASSET_Insert", "", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 修改固定资产卡片
        /// </summary>
        /// <param name="objAsset">固定资产卡片实体类</param>
        public string EditASSET(CW_ASSETEntity objAsset)
        {
            object[] paraValue = new object[23];
            paraValue[1] = objAsset.CODE;
            paraValue[2] = objAsset.NAME;
            paraValue[3] = objAsset.TYPEID;
            paraValue[4] = objAsset.DEPARTMENTID;
            paraValue[5] = objAsset.BEGINDATE;
            paraValue[6] = objAsset.QTY;
            paraValue[7] = objAsset.REMARKS;
            paraValue[8] = objAsset.DEPRECIATIONTYPE;
            paraValue[9] = objAsset.USEDATE;
            paraValue[10] = objAsset.SUMSUBJECTID;
            paraValue[11] = objAsset.SUMSUBJECTNAME;
            paraValue[12] = objAsset.COSTSUBJECTID;
            paraValue[13] = objAsset.COSTSUBJECTNAME;
            // Slots 14 and 15 take EDITOR and EDITDATE, where the insert used CREATOR and
            // CREATEDATE.
            paraValue[14] = objAsset.EDITOR;
            paraValue[15] = objAsset.EDITDATE;
            paraValue[16] = objAsset.ORIGINALVALUE;
            paraValue[17] = objAsset.SCRAPVALUERATE;
            paraValue[18] = objAsset.DEPRECIATIONVALUE;
            paraValue[19] = objAsset.CLEANVALUE;
            // ID goes in slot 20, which pushes RENTID and CHAINID to 21 and 22. That is why this
            // array has 23 entries against the insert's 22.
            paraValue[20] = objAsset.ID;
            paraValue[21] = objAsset.RENTID;
            paraValue[22] = objAsset.CHAINID;
            string result = oracleDataAccess.ExecuteNonQuery("UP_ASSET_Edit", "", "rMessage", paraValue).ToString();
            return result;
        }

        /// <summary>
        /// 删除固定资产卡片
        /// </summary>
        public string DeleteASSET(int id)
        {
            object[] paraValue = new object[4];            
            // Tenant and chain are taken from LoginHelper and passed with the id, rather than
            // coming from the caller.
            paraValue[1] = id;
            paraValue[2] = _c.ToInt(LoginHelper.RentID);
            paraValue[3] = _c.ToInt(LoginHelper.ChainId);
            string result = oracleDataAccess.ExecuteNonQuery("UP_asset_DELETE", "", "rMessage", paraValue).ToString();
            return result;
        }



        
    }
}
