/*
 * Quality-certificate records, their pictures, their product links and related rule entries, each
 * written through stored procedures on the instance's OracleDataAccess or read page by page
 * through DataHandleHelper. Most writers take RentID and ChainId from LoginHelper rather than from
 * the caller, so the login context must be set before they run. The array layout is not uniform:
 * certificate, picture and link calls start at index 0, while the rule calls leave index 0 null
 * and start at index 1. Each writer returns the call result as a string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.DAL;

using Zenberex.VCS_SAAS.Interface.Common;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLQtyCertifica
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        #region 新增
        public string insert(ENTBAS_QTYCERTIFICA ent)
        {
            // Slots 0 and 1 hold the tenant values and slots 2 to 8 the entity fields; slot 9 is
            // left null.
            object[] objParams = new object[10];

            objParams[0] = LoginHelper.RentID;
            objParams[1] = LoginHelper.ChainId;

            objParams[2] = ent.TITLE;
            objParams[3] = ent.POSITION;
            objParams[4] = ent.EXPLAIN;
            objParams[5] = ent.RULE;
            objParams[6] = ent.PRODAREA;
            objParams[7] = ent.ISPRODUCT;
            objParams[8] = ent.PRODID;

            // The description argument is empty for every call in this class; the output name is
            // written "RMESSAGE" here but "rMessage" in the picture-insert and rule calls.
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QTYCERTIFICA_insert", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        #endregion
        #region 编辑
        public string save(ENTBAS_QTYCERTIFICA ent)
        {
            // Same layout as insert, shifted by one to make room for ent.ID at slot 2; slot 10 is
            // left null.
            object[] objParams = new object[11];

            objParams[0] = LoginHelper.RentID;
            objParams[1] = LoginHelper.ChainId;

            objParams[2] = ent.ID;
            objParams[3] = ent.TITLE;
            objParams[4] = ent.POSITION;
            objParams[5] = ent.EXPLAIN;
            objParams[6] = ent.RULE;
            objParams[7] = ent.PRODAREA;
            objParams[8] = ent.ISPRODUCT;
            objParams[9] = ent.PRODID;

            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QTYCERTIFICA_edit", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        #endregion
        #region 删除
        public string delete(string ID)
        {

            object[] objParams = new object[2];

            // Only the ID is sent, at slot 0, with no tenant values; slot 1 is left null.
            objParams[0] = ID;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QTYCERTIFICA_delete", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        #endregion

        #region 导入图片
        public string AddImg(string MID, string serverPath)
        {
            // Records serverPath against MID, with tenant, chain, user id and user name in slots 2
            // to 5; slot 6 is left null.
            object[] objParams = new object[7];

            objParams[0] = MID;
            objParams[1] = serverPath;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;
            objParams[4] = LoginHelper.UserId;
            // A new BLLUser is created just to fetch the current user name.
            objParams[5] = new BLLUser().GetUserName();

            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QTYCERTIFICAPIC_insert", "", "rMessage", objParams).ToString();

            return strRecode;
        }
        public string deletePic(string PicID)
        {

            object[] objParams = new object[2];

            // Removes one picture row by PicID in slot 0.
            objParams[0] = PicID;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QTYCERTIFICAPIC_delete", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        public DataTable GetImageUrlInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int pageSize)
        {
            int recordCount = 0;

            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Reads the BAS_QTYCERTIFICAPIC table directly; the caller's where, sort field and
            // direction pass through, and the total count comes back as text in PageCount.
            dt = PageData.GetDataObject("BAS_QTYCERTIFICAPIC", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取质量认证信息", pageSize);
            PageCount = recordCount.ToString();
            return dt;
        }
        #endregion

        public DataTable GetQtyCertiFicaInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int recordCount = 0;

            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();
            // Same paged read as the picture query, but over the bas_qtycertifica table.
            dt = PageData.GetDataObject("bas_qtycertifica", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取质量认证信息", pageSize);

            PageCount = recordCount.ToString();

            return dt;
        }
        /// <summary>
        /// 新增信息
        /// </summary>
        /// <param name="QCID"></param>
        /// <param name="PRODID"></param>
        /// <returns></returns>
        public string insertDetail(string QCID, string  PRODID)
        {
            object[] objParams = new object[5];

            objParams[0] = LoginHelper.RentID;
            objParams[1] = LoginHelper.ChainId;
            // PRODID is placed before QCID, the reverse of the parameter order; slot 4 is left
            // null.
            objParams[2] = PRODID;
            objParams[3] = QCID;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QCDETAIL_insert", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        public string deleteDetail(string QCID, string PRODID)
        {

            object[] objParams = new object[3];


            // Here QCID comes first and PRODID second, with no tenant values, so insert and delete
            // order the pair differently.
            objParams[0] = QCID;
            objParams[1] = PRODID;

            string strRecode = oracleDataAccess.ExecuteNonQuery("up_BAS_QCDETAIL_delete", "", "RMESSAGE", objParams).ToString();

            return strRecode;
        }
        public DataTable GetDetail(ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory)
        {
            int recordCount = 0;
            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();

            // This call uses the helper overload without a page size, and PageCount is returned as
            // an int rather than a string.
            dt = PageData.GetDataObject("v_getQCDetail", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "");
            PageCount = recordCount;
            return dt;
        }       

        public string AddQtycertificaRules(string Remarks, string TypeCode)
        {
            object[] objParams = new object[7];

            // Rule writers leave index 0 null: tenant and chain, remarks, user id and user name,
            // then TypeCode in slot 6.
            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = Remarks;
            objParams[4] = LoginHelper.UserId;
            objParams[5] = new BLLUser().GetUserName();
            objParams[6] = TypeCode;

            string strRecode = oracleDataAccess.ExecuteNonQuery("up_QTYCERTIFICARULES_insert", "", "rMessage", objParams).ToString();

            return strRecode;
        }
        public string EditQtycertificaRules(string Remarks, int Vid, string TypeCode)
        {
            object[] objParams = new object[8];

            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = Remarks;
            objParams[4] = LoginHelper.UserId;
            objParams[5] = new BLLUser().GetUserName();
            // Edit puts Vid at slot 6 and pushes TypeCode to slot 7, so its array is one longer
            // than the add method's.
            objParams[6] = Vid;
            objParams[7] = TypeCode;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_QTYCERTIFICARULES_Edit", "", "rMessage", objParams).ToString();

            return strRecode;
        }
         public string DeleteQtycertificaRules(int Vid)
         {

             object[] objParams = new object[2];

             // Delete sends only Vid, in slot 1.
             objParams[1] = Vid;

             string strRecode = oracleDataAccess.ExecuteNonQuery("up_QTYCERTIFICARULES_Delete", "", "rMessage", objParams).ToString();

             return strRecode;
         }
         public DataTable GetQtycertificaRules( ref int PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory,int PageSize)
         {
             int recordCount = 0;
             IPageDataHandle PageData = new DataHandleHelper();
             DataTable dt = new DataTable();

             // The source is an inline subquery: each rule row is left-joined to BAS_MULTIPLEMENU
             // on matching code, menu id, tenant and chain with TYPEID=1, and gains the menu name
             // as typename. The left join keeps rules with no matching menu row, leaving typename
             // null, and the caller's where and sort apply to this derived set.
             dt = PageData.GetDataObject("(select a.*,b.MENUNAME as typename from BAS_QTYCERTIFICARULES a left join BAS_MULTIPLEMENU b on b.MENUCODE=a.typecode and b.TYPEID=1 and b.rentid=a.rentid and b.chainid=a.chainid and b.MENUID=a.typeid)", ref recordCount, PageIndex, strWhereCondition, SortField, SortDirectory, "获取三包规则", PageSize);
             PageCount = recordCount;
             return dt;
         }
         
    }
}
