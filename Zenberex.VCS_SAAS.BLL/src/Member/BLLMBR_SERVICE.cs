/*
 * Member service orders: insert, edit and delete of order headers, paged and by-id reads of the
 * v_getMBR_SERVICE view, and reads and saves of detail rows, all scoped by the RentID and ChainId
 * held in LoginHelper. Procedure calls go through the instance's OracleDataAccess and return the
 * call result as a string or the first result table. The view reads go through DataHandleHelper
 * with LoginHelper.whereSQL placed ahead of any filter. Header insert and edit fill the array from
 * index 0, while delete and the detail calls leave index 0 null.
 */
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.Member;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Member
{
    public class BLLMBR_SERVICE
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();
        public string insert(MBR_SERVICEEntity ent)
        {
            // Tenant values go in 0 and 1, the entity fields in 2 to 8 and the user id in 9; slot
            // 10 is left null.
            object[] objParams = new object[11];

            objParams[0] = LoginHelper.RentID;
            objParams[1] = LoginHelper.ChainId;

            objParams[2] = ent.FTYPE;
            objParams[3] = ent.CARDID;
            objParams[4] = ent.DECAMT;
            objParams[5] = ent.REMARKS;
            objParams[6] = ent.EMPID;
            objParams[7] = ent.ACCOUNTID;
            objParams[8] = ent.PAYMENTID;
            objParams[9] = LoginHelper.UserId;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICE_insert", "新增。", "rMessage", objParams).ToString();

            return strRecode;

        }
        public string save(MBR_SERVICEEntity ent)
        {
            // Edit sends ID but not FTYPE or CARDID, so the remaining fields shift up to slots 3
            // to 7; slot 9 is left null.
            object[] objParams = new object[10];

            objParams[0] = LoginHelper.RentID;
            objParams[1] = LoginHelper.ChainId;

            objParams[2] = ent.ID;
            objParams[3] = ent.DECAMT;
            objParams[4] = ent.REMARKS;
            objParams[5] = ent.EMPID;
            objParams[6] = ent.ACCOUNTID;
            objParams[7] = ent.PAYMENTID;
            objParams[8] = LoginHelper.UserId;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICE_edit", "保存。", "rMessage", objParams).ToString();

            return strRecode;
        }
        public string delete(string id)
        {

            // Unlike insert and save, delete leaves index 0 null, puts the tenant values in 1 and
            // 2 and the id in 3.
            object[] objParams = new object[4];

            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;

            objParams[3] = id;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICE_delete", "删除。", "rMessage", objParams).ToString();

            return strRecode;
        }

        public DataTable GetService(ref int PageCount, int pageIndex, int pageNumber, string strWhereCondition, string oby)
        {
            int recordCount = 0;
            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();
            // whereSQL comes first and the caller's fragment is appended with no separator, so the
            // fragment needs its own leading connective, as GetServiceByID does with " and id=".
            string wherestr = LoginHelper.whereSQL + strWhereCondition;
            // oby fills the sort-field argument, the direction is empty, and pageNumber is passed
            // as the page size.
            dt = PageData.GetDataObject("v_getMBR_SERVICE", ref recordCount, pageIndex, wherestr, oby, "", "获取会员服务业务单", pageNumber);
            PageCount = recordCount;
            return dt;
        }
        public DataTable GetServiceByID(string p)
        {
            int recordCount = 0;
            IPageDataHandle PageData = new DataHandleHelper();
            DataTable dt = new DataTable();
            long id;
            // TryParse leaves id at 0 on failure, so "12" yields " and id=12" while "abc" yields "
            // and id=0"; only a parsed number reaches the filter text.
            long.TryParse(p, out id);
            string wherestr = LoginHelper.whereSQL + " and id=" + id;
            // Page 1 with a page size of 1 returns at most one row, and the count is not passed
            // back.
            dt = PageData.GetDataObject("v_getMBR_SERVICE", ref recordCount, 1, wherestr, "", "", "根据ID获取会员服务业务单", 1);
            return dt;
        } 
        public DataTable GetServiceDetailByMID(string mid)
        {
            object[] objParams = new object[4];


            // Slot 0 stays null; mid comes first, then tenant and chain.
            objParams[1] = mid;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;

            DataSet dt = oracleDataAccess.ExecuteDataSet("up_mbr_servicedetail_getinfo", "获取会员服务业务单明细。", objParams);

            return dt.Tables[0];

        }

        public DataTable GetServiceDetaildByMID(string mid, string mbrid)
        {
            object[] objParams = new object[5];

            objParams[1] = mid;
            objParams[2] = LoginHelper.RentID;
            objParams[3] = LoginHelper.ChainId;
            // This variant adds mbrid at slot 4 and calls a different procedure,
            // up_mbr_servicedetaild_getinfo.
            objParams[4] = mbrid;

            DataSet dt = oracleDataAccess.ExecuteDataSet("up_mbr_servicedetaild_getinfo", "获取会员服务业务单明细。", objParams);

            return dt.Tables[0];

        }
        public string saveDetail(string curMID, string vID, string vITEMID,  decimal vPRICE , decimal vFREEQTY , decimal vQTY, decimal vCASHQTY)
        {
            object[] objParams = new object[10];


            objParams[1] = LoginHelper.RentID;
            objParams[2] = LoginHelper.ChainId;
            objParams[3] = curMID;
            objParams[4] = vID;
            objParams[5] = vITEMID;
            // The array order differs from the parameter order: vQTY goes in slot 7 before
            // vFREEQTY in slot 8, followed by vCASHQTY, so keep both sides matched when either
            // changes.
            objParams[6] = vPRICE;
            objParams[7] = vQTY;
            objParams[8] = vFREEQTY;
            objParams[9] = vCASHQTY;
            string strRecode = oracleDataAccess.ExecuteNonQuery("up_MBR_SERVICEdetail_save", "保存（或新增）会员服务业务单明细。", "rMessage", objParams).ToString();

            return strRecode;
        }
       

    }
}
