/*
 * Imports customer route detail rows from a spreadsheet table. For each row it checks required
 * columns, finds the customer by name or creates one, then inserts a route detail under the given
 * header id MID. A failing row does not stop the loop; each failure becomes a message row in
 * DataError. When any messages exist, the table is cached under the chain id plus
 * "_ImportRouteInfo" and the result is "0" instead of "1".
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using Zenberex.VCS_SAAS.Entity.Member;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 客户路线
    /// </summary>
    public class BLLRouteImport
    {
        OracleDataAccess oracleDataAccess = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// Holds one Remarks column of messages. AddRemarks writes to its first column, so that
        /// column must be added first.
        /// </summary>
        public DataTable DataError = new DataTable();
        /// <summary>
        /// A single route-detail instance is shared by every row of the import.
        /// </summary>
        BLLRouteDetail BLLRouteDetail = new BLLRouteDetail();


        public string ImportExcelToDataBase(DataTable DtExeclInFo, ref DataTable dtErrorsCustomerInFo, int MID)
        {
            // Use a new instance for each import: this column is added on every call, and a
            // DataTable rejects a second column with the same name.
            DataError.Columns.Add("Remarks");    //添加Remarks的一列
            Zenberex.VCS_SAAS.Entity.DRP_ROUTEDETAILEntity ms;

            //循环从信息表里读出每一行的数据  row表示信息表的行 column表示信息表的列  
            foreach (DataRow rows in DtExeclInFo.Rows)
            {
              
                // A fresh entity per row, so values from the previous row do not carry over.
                ms = new Zenberex.VCS_SAAS.Entity.DRP_ROUTEDETAILEntity();
                string re = "";
                try
                {
                    #region 注释1
                    re = "";
                    
                    ms.RENTID = c.ToInt(LoginHelper.RentID);      //租
                    ms.CHAINID = c.ToInt(LoginHelper.ChainId);    //连
                    ms.MID = MID;//主表ID
                    // Each check runs only when its column exists; a sheet without 客户编码 or 客户名称
                    // skips that check. A blank value logs a message and skips the row.
                    if (DtExeclInFo.Columns.Contains("客户编码"))
                    {
                        if (rows["客户编码"].ToString().Trim() == "")
                        {
                            AddRemarks("由于客户编码为空无法导入。");
                            continue;
                        }
                    }
                    if (DtExeclInFo.Columns.Contains("客户名称"))
                    {
                        if (rows["客户名称"].ToString().Trim() == "")
                        {
                            AddRemarks("由于客户名称为空无法导入。");
                            continue;
                        }
                    }
                   
                    if (DtExeclInFo.Columns.Contains("装车顺序"))
                    {
                        // A blank 装车顺序 leaves CARORDER at the entity's default.
                        if (rows["装车顺序"].ToString().Trim() != "") //如果不为空 则取值 为空则系统导入默认为空
                        {
                            ms.CARORDER = c.ToInt(rows["装车顺序"].ToString().Trim());
                        }

                      
                    }
                    // Without a 客户名称 column, no customer id is set and the row is still inserted.
                    // re keeps the name so the catch message can mention it.
                    if (DtExeclInFo.Columns.Contains("客户名称"))
                    {
                        re = rows["客户名称"].ToString().Trim();
                        string rowCount = "0";
                        // The lookup filters on rent, chain and the exact name, with single quotes
                        // doubled. If more than one customer matches, the first row's id is used.
                        string whereSql = " and rentid=" + LoginHelper.RentID + " and ChainID=" + LoginHelper.ChainId + " and myname='" + rows["客户名称"].ToString().Trim().Replace("'", "''") + "'";
                        DataTable dtCount = new BLLCustomer().GetCustomerInFo(ref rowCount, 1, whereSql, "", "", "v_getcustomerinfo", 100);
                        if (dtCount.Rows.Count > 0)
                        {
                            ms.CUSTOMERID = c.ToInt(dtCount.Rows[0]["id"].ToString());
                        }
                        else
                        {
                            //查询该客户如果 存在 则取值为ID不在执行下面的 插入语句 只进行check操作。  但是还是要验证 如果存在或者插入成功 -- 则ID 为 dtCount.Rows[0]["id"].ToString()
                            //插入客户
                             string address = "";
                            string tel="";
                            // Address and telephone stay empty when their columns are absent.
                            if (DtExeclInFo.Columns.Contains("送货地址"))
                            {
                                address = rows["送货地址"].ToString().Trim();
                            }
                            if (DtExeclInFo.Columns.Contains("电话"))
                            {
                                tel = rows["电话"].ToString().Trim();
                            }
                            // The result text is split on ':'. A first part of "0" means failure,
                            // with the message in the second part. Otherwise the second part is
                            // the new customer id; for example, "1:42" sets CUSTOMERID from 42. A
                            // result without ':' makes the index below throw, and the catch logs
                            // it.
                            string[] CustomerInfo = InsertCustomerID(rows["客户编码"].ToString().Trim(), rows["客户名称"].ToString().Trim(),address,tel).Split(':');
                            if (CustomerInfo[0].Trim() == "0")
                            {
                                AddRemarks(rows["客户名称"].ToString().Trim() + "由于：插入客户时产生错误" + CustomerInfo[1].Trim() + "导入不成功！");
                                continue;
                            }
                            ms.CUSTOMERID = c.ToInt(CustomerInfo[1].Trim());
                        }

                    }

                 ms.REMARKS="系统导入";

                    // No transaction is passed. Success is judged only by a first character of
                    // "1"; any other text is logged. An empty result makes Substring throw, and
                    // the catch logs that.
                    string rowId = BLLRouteDetail.AddRouteDetailInFo(ms, null);
                    if (rowId.Substring(0, 1) != "1")
                    {
                        AddRemarks("客户由于" + rowId + "导入不成功！");
                        continue;
                    }
                    #endregion
                    
                }
                    #region 异常
                catch (Exception e)
                {
                    //加入错误集合
                    AddRemarks(re + "由于：" + e + "导入不成功！");
                    // The message joins the customer name held in re (empty if the failure came
                    // before the name was read) with the full exception text.
                    continue;//跳出该次循环，继续执行
                }
                #endregion
            }
            // The cache key includes the chain id, so each chain's latest error list replaces its
            // earlier one under the same key.
            if (DataError.Rows.Count > 0)
            {
                //错误集合
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportRouteInfo", DataError);
                return "0";
            }
            return "1";
        }

        public void AddRemarks(string StrMessage)//增加说明
        {
            DataRow newRow = DataError.NewRow();
            newRow[0] = StrMessage;
            // Adds the values through ItemArray, producing one new row that holds the message.
            DataError.Rows.Add(newRow.ItemArray);

        }

        /// <summary>
        /// Builds a customer with fixed defaults: price level 1, flag 1, zeros for the id and money
        /// fields, empty strings for the other text fields, and the current rent and chain. Only
        /// code, name, telephone and address come from the sheet. The text from AddCustomerInFo is
        /// returned unchanged for the caller to split on ':'.
        /// </summary>
        public string InsertCustomerID(string CustomerCode, string CustomerName,string Address,string Tel)
        {
            //如果当前购买客户不存在则插入一条数据
          
            Zenberex.VCS_SAAS.Entity.BAS_CUSTOMEREntity objStructure = new Zenberex.VCS_SAAS.Entity.BAS_CUSTOMEREntity();

            objStructure.CODE = CustomerCode;
            objStructure.NAME = CustomerName;
            objStructure.SHORTNAME = "";
            objStructure.TRANSMODEID = 0;
            objStructure.PRICELEVELID = 1;
            objStructure.CUSTOMERTYPEID = 0;
            objStructure.AREAID = 0;
            objStructure.TEL = Tel;
            objStructure.MOBIE = "";
            objStructure.FLAG = 1;
            objStructure.FAX = "";
            objStructure.ADDRESS = Address;
            objStructure.CREDITLINE = 0;
            objStructure.ADVANCESMONEY = 0;
            objStructure.ACCOUNTBANK = "";
            objStructure.ACCOUNT = "";
            objStructure.REVENUENUM = "";
            objStructure.ACCOUNTBANK2 = "";
            objStructure.ACCOUNT2 = "";
            objStructure.SALESMAN = 0;
            objStructure.XPARTSID = 0;
            objStructure.RENTID = c.ToInt(LoginHelper.RentID);
            objStructure.CHAINID = c.ToInt(LoginHelper.ChainId);
            string strResult = new BLLCustomer().AddCustomerInFo(objStructure, "0", "0", "0", "", "");
          
            return strResult;

          

        }
    }
}
