/*
 * Business-layer access to repair old-part (旧件) records. Paged reads go through the paging helper
 * over views or an inline query. Add, edit, lookup and delete of single records, and an approval
 * step for handling an old part, go through Oracle stored procedures. Add and edit put the login
 * tenant and chain in slots 1 and 2. Add, edit and delete append the current time and user id to
 * their log text. Every write returns the procedure's result as a string.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;

namespace Zenberex.VCS_SAAS.BLL.MainTain
{
    public class BLLRepairOldProduct
    {
        /// <summary>
        /// Data-access object created once per instance and used by every procedure call here.
        /// </summary>
        Zenberex.VCS_SAAS.DAL.OracleDataAccess oracleDataAccess = Zenberex.VCS_SAAS.DAL.OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 获取维修旧件信息
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <returns>数据集</returns>
        public DataTable GetRepairOldProductInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle DataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtRepairOldProduct = new DataTable();
            // An inline subquery stands in for a view name. It joins each record to bas_store on
            // the id held in t.whild, adds the store name, and computes amt as QTY times PRICE, so
            // QTY 3 and PRICE 20 give amt 60. The helper's totalRecords comes back as text in
            // PageCount.
            dtRepairOldProduct = DataHandleHelper.GetDataObject("(select t.*,a.name,t.QTY*t.PRICE as amt from SER_REPAIROLDPRODUCT t left join bas_store a on a.id=t.whild)", out totalRecords, PageIndex, strWhereCondition, SortField, SortDirectory, "维修附加项目信息管理", pageSize);
            PageCount = totalRecords.ToString();
            return dtRepairOldProduct;
        }

        /// <summary>
       /// 从视图获取数据
        /// </summary>
        /// <param name="PageIndex">页码</param>
        /// <returns>数据集</returns>
        public DataTable GetRepairOldProductInInFo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle DataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();         
            DataTable dtRepairOldProduct=new DataTable();            
            // Same paging call and description text as above, against the view
            // v_repairoldproductlinfo.
            dtRepairOldProduct = DataHandleHelper.GetDataObject("v_repairoldproductlinfo", out totalRecords, PageIndex, strWhereCondition, SortField, SortDirectory, "维修附加项目信息管理",pageSize);
            PageCount = totalRecords.ToString();
            return dtRepairOldProduct;
        }

        /// <summary>
        /// 添加维修附加项目信息
        /// </summary>
        /// <param name="obj">维修附加项目</param>
        /// <returns>0：失败1：成功</returns>
        public string AddRepairOldProductInfo(Zenberex.VCS_SAAS.Entity.SER_REPAIROLDPRODUCTEntity obj)
        {
            // Sixteen slots with values in 1 to 15: tenant, chain, then MID, PRODID, PRODNAME,
            // PRODCODE, FITCAR, PRODAREA, ENGINENAME, TYPENAME, UNITNAME, QTY, PRICE and WHILD
            // from the entity, and finally the acting user.
            object[] param = new object[16];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);//租赁商编码
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);//连锁编码
            param[3] = obj.MID;

            param[4] = obj.PRODID;
            param[5] = obj.PRODNAME;
            param[6] = obj.PRODCODE;
            param[7] = obj.FITCAR;
            param[8] = obj.PRODAREA;
            param[9] = obj.ENGINENAME;

            param[10] = obj.TYPENAME;
            param[11] = obj.UNITNAME;
            param[12] = obj.QTY;
            param[13] = obj.PRICE;
            param[14] = obj.WHILD;
           
            param[15] = XFrame.Util._c.ToInt(LoginHelper.UserId);//操作人              
            string sMessage;
            // DateTime.Now becomes text in the current culture's format when it is concatenated
            // into the log message.
            sMessage = "   操作时间：" + DateTime.Now;
            sMessage = sMessage + "操作者ID：" + LoginHelper.UserId;
            string reStr = oracleDataAccess.ExecuteNonQuery("up_REPAIROLDPRODUCT_insert", "添加维修旧件信息管理" + sMessage, "rmessage", param).ToString();
            return reStr;
        }

        /// <summary>
        /// 编辑维修附加项目信息
        /// </summary>
        /// <param name="obj">维修附加项目</param>
        /// <returns>0：失败1：成功</returns>
        public string EditRepairOldProductInfo(Zenberex.VCS_SAAS.Entity.SER_REPAIROLDPRODUCTEntity obj)
        {
            // Only QTY and PRICE are sent as new values, together with tenant, chain, user and the
            // record ID. The entity's other fields are not passed.
            object[] param = new object[7];
            param[1] = XFrame.Util._c.ToInt(LoginHelper.RentID);//租赁商编码
            param[2] = XFrame.Util._c.ToInt(LoginHelper.ChainId);//连锁编码  
            param[3] = obj.QTY;
            param[4] = obj.PRICE;
            param[5] = XFrame.Util._c.ToInt(LoginHelper.UserId);//操作人
            param[6] = obj.ID;//ID       

            string sMessage;
            sMessage = "   操作时间：" + DateTime.Now;
            sMessage = sMessage + "操作者ID：" + LoginHelper.UserId;
            string reStr = oracleDataAccess.ExecuteNonQuery("up_REPAIROLDPRODUCT_Edit", "编辑维修旧件信息管理" + sMessage, "rmessage", param).ToString();
            return reStr;
        }

        /// <summary>
        /// 根据ID以及标识查找相应信息
        /// </summary>
        /// <param name="strID">编码</param>
        /// <param name="intFlag">标识</param>
        /// <returns></returns>
        public DataTable GetRepairOldProductInFoByID(string strID, int intFlag)
        {
            // Only the id, still a string, and the flag are sent, in slots 1 and 2. No tenant or
            // chain goes with this lookup, and no log text is given.
            object[] param = new object[3];
            param[1] = strID;
            param[2] = intFlag;
            return oracleDataAccess.ExecuteDataSet("Up_REPAIROLDPRODUCT_GETINFO", param).Tables[0];
        }

        /// <summary>
        /// 删除维修旧件信息
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>0：失败；1：成功</returns>
        public string DeleteRepairOldProductInfo(int ID)
        {
            // Delete sends just the ID, in slot 1 of a two-slot array. The log text still records
            // the time and the user.
            object[] param = new object[2];
            param[1] = ID;
            string sMessage;
            sMessage = "   操作时间：" + DateTime.Now;
            sMessage = sMessage + "操作者ID：" + LoginHelper.UserId;
            string reStr = oracleDataAccess.ExecuteNonQuery("up_REPAIROLDPRODUCT_Delete", "删除维修旧件信息管理" + sMessage, "rmessage", param).ToString();
            return reStr;
        }

        public DataTable Getrepairgetinfo(ref string PageCount, int PageIndex, string strWhereCondition, string SortField, string SortDirectory, int pageSize)
        {
            int totalRecords = 0;
            Zenberex.VCS_SAAS.Interface.Common.IPageDataHandle DataHandleHelper = (Zenberex.VCS_SAAS.Common.DataHandleHelper)new Zenberex.VCS_SAAS.Common.DataHandleHelper();
            DataTable dtRepairOldProduct = new DataTable();
            // Same paging call and description text as the other reads, against the view
            // v_getrepair_OldProduct.
            dtRepairOldProduct = DataHandleHelper.GetDataObject("v_getrepair_OldProduct", out totalRecords, PageIndex, strWhereCondition, SortField, SortDirectory, "维修附加项目信息管理", pageSize);
            PageCount = totalRecords.ToString();
            return dtRepairOldProduct;
        }


        
        /// <summary>
        /// 旧件处理
        /// </summary>
        /// <returns>数据集</returns>
        public string CheckOldHandle(int prodid, int id,int whid,string stkid, string billcode,int  billid,string ProdCode,int Qty,int PurPrice)
        {
            // Unlike the other calls here, this array is filled from slot 0: prodid and id first,
            // then tenant, chain, user id, user name, whid, stkid, billcode, billid, ProdCode, Qty
            // and PurPrice in slots 2 to 12. Slot 13 stays null.
            object[] param = new object[14];
            param[0] = prodid;
            param[1] = id;
            param[2] = XFrame.Util._c.ToInt(LoginHelper.RentID); 
            param[3] = XFrame.Util._c.ToInt(LoginHelper.ChainId);          
            param[4] = LoginHelper.UserId;
            // The user name is looked up through a new BLLUser on each call.
            param[5] = new BLLUser().GetUserName();       
            param[6] =whid;           
            param[7] = stkid;
            param[8] = billcode;
            param[9] = billid;

            param[10] =ProdCode;
            param[11] =Qty;
            param[12] = PurPrice;
          
            // The output parameter here is named aMessage rather than rmessage, and the call's
            // result is returned as a string.
            string reStr = oracleDataAccess.ExecuteNonQuery("App_Check_OldHandle", "[旧件] 旧件审核信息", "aMessage", param).ToString();
            return reStr;
        }

    }
}
