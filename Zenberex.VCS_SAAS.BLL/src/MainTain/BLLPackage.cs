/*
 * Wraps the Oracle stored procedures and paged views behind repair packages, the repair items
 * listed under each package, and the parts listed under each package. Package lists come from
 * up_Package_GetInFo. Item and part lists come from a DataHandleHelper paging call over the
 * v_getpackagemaintain and v_getpackageproduct views, and the total row count goes back through a
 * ref string. Every write goes through the shared oracleDataAccess object's ExecuteNonQuery with a
 * procedure name, a log text, the literal "rMessage" and positional values. Inserts add the
 * logged-in rent and chain ids, while edits and deletes name the row by ID alone.
 */
using System;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using System.Data;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    /// <summary>
    /// 维修套餐
    /// </summary>
    public class BLLPackage
    {
        //数据库保存包
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        #region 维修套餐
        /// <summary>
        /// 获取维修套餐信息
        /// </summary>
        public DataTable GetPackageInfo()
        {
            // PageCount stays an empty string. It only fills the argument slot between the
            // procedure name and the rent and chain ids, and this method never reads it back.
            string PageCount = "";
            // Tables[0] takes the first result table. If the returned DataSet holds no tables, the
            // indexer throws rather than returning null.
            DataTable dtAccount = oracleDataAccess.ExecuteDataSet("up_Package_GetInFo",
                                                                    PageCount,
                                                                    XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                                    XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId)
                                                                    ).Tables[0];
            return dtAccount;
        }

        /// <summary>
        /// 获取维修套餐信息
        /// </summary>
        public DataTable GetPackageInfo(int intRentid, int intChainid)
        {
            // This is the same call as the parameterless overload, except that the rent and chain
            // ids come from the caller instead of LoginHelper. That lets it read packages for ids
            // other than the logged-in user's.
            string PageCount = "";
            DataTable dtAccount = oracleDataAccess.ExecuteDataSet("up_Package_GetInFo",
                                                                    PageCount,
                                                                    intRentid,
                                                                    intChainid
                                                                    ).Tables[0];
            return dtAccount;
        }

        /// <summary>
        /// 添加维修套餐信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEEntity，维修套餐实体类</param>
        /// <returns>string</returns>
        public string AddPackageInfo(SER_PACKAGEEntity objEntity)
        {

            // The values carry no names, so their order is what decides which slot each one fills:
            // rent id, chain id, package name, user id, then user name. Only NAME is read from
            // objEntity, and none of its other fields are sent.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_Package_Insert",
                                                 "添加维修套餐信息信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                                 objEntity.NAME,
                                                 Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 new Common.BLLUser().GetUserName()
                                                ).ToString();
            // Callers get whatever ExecuteNonQuery returned, converted to text. This method does
            // not interpret that result.
            return objReturn;
        }

        /// <summary>
        /// 编辑维修套餐信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEEntity，维修套餐实体类</param>
        /// <returns>string</returns>
        public string EditPackageInfo(SER_PACKAGEEntity objEntity)
        {

            // The edit sends only ID and NAME, with no rent or chain id, so the row is picked by
            // ID alone. The log text embeds the ID in quotes, so editing package 12 logs '12'
            // before the time and user id.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_Package_Edit",
                                                 "编辑维修套餐ID为'" + objEntity.ID.ToString() + "'的信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 objEntity.ID,
                                                 objEntity.NAME
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 删除维修套餐信息
        /// </summary>
        /// <param name="intID">维修套餐ID</param>
        /// <returns>string</returns>
        public string DeletePackageInfo(int intID)
        {

            // Only the package ID is sent. This method itself deletes no items or parts linked to
            // the package.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_Package_Delete",
                                                 "删除维修套餐ID为'" + intID + "'的信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 intID
                                                ).ToString();
            return objReturn;
        }
        #endregion

        #region 维修套餐对应维修项目
        /// <summary>
        /// 获取维修套餐对应维修项目信息
        /// </summary>
        public DataTable GetMainTainInFo(ref string PageCount, int PageIndex, string strWhereCondition,
                                      string SortField, string SortDirectory, int pageSize)
        {
            int Count = 0;

            // A new DataHandleHelper is created on every call and used through IPageDataHandle, so
            // no paging state carries over between calls.
            Interface.Common.IPageDataHandle PageHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtReturn = new DataTable();
            // The view name fixes what is paged. strWhereCondition, SortField, SortDirectory and
            // pageSize are passed through unchanged, so any limit to one package has to be in the
            // caller's where fragment.
            dtReturn = PageHandle.GetDataObject("v_getpackagemaintain", out Count, PageIndex, strWhereCondition, SortField,
                                                SortDirectory, "获取维修套餐对应维修项目信息", pageSize);

            // GetDataObject fills Count through its out parameter, and the value is copied into
            // PageCount as text. For example, 37 matching rows come back as "37", whatever
            // pageSize is.
            PageCount = Count.ToString();
            return dtReturn;
        }
        #endregion

        #region 维修套餐对应零件
        /// <summary>
        /// 获取维修套餐对应零件信息
        /// </summary>
        public DataTable GetPackageProductInFo(ref string PageCount, int PageIndex, string strWhereCondition,
                                      string SortField, string SortDirectory, int pageSize)
        {
            int Count = 0;

            Interface.Common.IPageDataHandle PageHandle = new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtReturn = new DataTable();
            // This follows the same paging flow as GetMainTainInFo, but over v_getpackageproduct.
            // Only the view name and the description text differ.
            dtReturn = PageHandle.GetDataObject("v_getpackageproduct", out Count, PageIndex, strWhereCondition, SortField,
                                                SortDirectory, "获取维修套餐对应零件信息", pageSize);

            // As in GetMainTainInFo, the total row count, not the row count of the returned page,
            // is what reaches the caller through PageCount.
            PageCount = Count.ToString();
            return dtReturn;
        }
        #endregion

        #region 维修套餐对应维修项目
        /// <summary>
        /// 添加维修套餐对应维修项目信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEMAINTAINEntity，维修套餐对应维修项目实体类</param>
        /// <param name="intRefID">BD_MAINTAINFee中的id</param>
        /// <returns>string</returns>
        public string AddPackageMainTainInfo(SER_PACKAGEMAINTAINEntity objEntity, int intRefID)
        {

            // The insert takes rent and chain ids from LoginHelper and MID from the entity, which
            // ties the new item to its package. It then sends code, name, type, work time, price
            // and amount, with intRefID last. WORKAMT is sent as set on the entity; nothing here
            // computes it from WORKTIME and WORKPRICE.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packagemaintain_Insert",
                                                 "添加维修套餐对应维修项目信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                                 objEntity.MID,
                                                 objEntity.REFCODE,
                                                 objEntity.REFNAME,
                                                 objEntity.TYPEID,
                                                 objEntity.WORKTIME,
                                                 objEntity.WORKPRICE,
                                                 objEntity.WORKAMT,
                                                 intRefID
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 编辑维修套餐对应维修项目信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEMAINTAINEntity，维修套餐对应维修项目实体类</param>
        /// <param name="intRefID">BD_MAINTAINFee中的id</param>
        /// <returns>string</returns>
        public string EditPackageMainTainInfo(SER_PACKAGEMAINTAINEntity objEntity, int intRefID)
        {

            // Unlike the insert, the edit puts ID where the rent id, chain id and MID were. An
            // item therefore cannot be moved to another package or tenant through this call. The
            // remaining values keep the insert's order, from REFCODE through intRefID.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packagemaintain_Edit",
                                                 "编辑维修套餐对应维修项目信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 objEntity.ID,
                                                 objEntity.REFCODE,
                                                 objEntity.REFNAME,
                                                 objEntity.TYPEID,
                                                 objEntity.WORKTIME,
                                                 objEntity.WORKPRICE,
                                                 objEntity.WORKAMT,
                                                 intRefID
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 删除维修套餐对应维修项目信息
        /// </summary>
        /// <param name="intID">维修套餐对应维修项目ID</param>
        /// <returns>string</returns>
        public string DeletePackageMainTainInfo(int intID)
        {

            // Only the item ID is sent. The log text quotes it, so deleting item 5 logs '5'.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packagemaintain_Delete",
                                                 "删除维修套餐对应维修项目信息ID为'" + intID + "'的信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 intID
                                                ).ToString();
            return objReturn;
        }
        #endregion

        #region 维修套餐对应零件
        /// <summary>
        /// 添加维修套餐对应零件信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEPRODUCTEntity，维修套餐对应零件实体类</param>
        /// <returns>string</returns>
        public string AddPackageProductInfo(SER_PACKAGEPRODUCTEntity objEntity)
        {

            // This mirrors AddPackageMainTainInfo for parts. Rent and chain come from LoginHelper
            // and MID from the entity, followed by code, name, FITCAR, quantity, price and amount,
            // with PRODID last. AMT is sent as set on the entity and is not derived from QTY and
            // PRICE here.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packageproduct_Insert",
                                                 "添加维修套餐对应零件信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.RentID),
                                                 XFrame.Util._c.ToInt(Zenberex.VCS_SAAS.Common.LoginHelper.ChainId),
                                                 objEntity.MID,
                                                 objEntity.CODE,
                                                 objEntity.NAME,
                                                 objEntity.FITCAR,
                                                 objEntity.QTY,
                                                 objEntity.PRICE,
                                                 objEntity.AMT,
                                                objEntity.PRODID
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 编辑维修套餐对应零件信息
        /// </summary>
        /// <param name="objEntity">SER_PACKAGEPRODUCTEntity，维修套餐对应零件实体类</param>
        /// <returns>string</returns>
        public string EditPackageProductInfo(SER_PACKAGEPRODUCTEntity objEntity)
        {

            // The edit replaces rent, chain and MID with ID at the front and keeps the rest of the
            // insert's order, PRODID included. A part cannot change package through this call.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packageproduct_Edit",
                                                 "编辑维修套餐对应零件信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 objEntity.ID,
                                                 objEntity.CODE,
                                                 objEntity.NAME,
                                                 objEntity.FITCAR,
                                                 objEntity.QTY,
                                                 objEntity.PRICE,
                                                 objEntity.AMT,
                                                objEntity.PRODID
                                                ).ToString();
            return objReturn;
        }

        /// <summary>
        /// 删除维修套餐对应零件信息
        /// </summary>
        /// <param name="intID">维修套餐对应零件ID</param>
        /// <returns>string</returns>
        public string DeletePackageProductInfo(int intID)
        {

            // Only the part ID is sent. The log text quotes it the same way the other delete
            // methods do.
            string objReturn = oracleDataAccess.ExecuteNonQuery(
                                                "up_packageproduct_Delete",
                                                 "维修套餐对应零件信息ID为'" + intID + "'的信息" + "   操作时间：" + System.DateTime.Now + "操作者ID：" + Zenberex.VCS_SAAS.Common.LoginHelper.UserId,
                                                 "rMessage",
                                                 intID
                                                ).ToString();
            return objReturn;
        }
        #endregion
    }
}
