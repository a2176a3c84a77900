/*
 * Importer for stock-count adjustment sheets, built on AbsImporter. One constructor takes the
 * uploaded stream with table, title and an action value; the other takes tenant, chain, user and a
 * code. OnSetColumnField maps each Excel column title to a field name, and Do runs
 * up_imp_checkList with the inherited tenant, chain, code and user values plus the stored action.
 */
using System;
using System.IO;
using System.Web;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Import
{
     public class CheckListImport:AbsImporter
    {
        #region 构造函数
         /// <summary>
         /// Set only by the stream constructor; an instance built with the id-based constructor
         /// keeps 0 and sends that to the procedure.
         /// </summary>
         private int action = 0;
         public CheckListImport(Stream stream, String table,String title,int act)
             : base(stream, table, title)
        {
            action = act;
        }

         public CheckListImport(int rentid, int chainid, int userid, String code)
             : base(rentid, chainid, userid, code)
        { }
        #endregion

        #region 上传操作
        protected override string Do()
        {
            // Index 0 is left null; slots 1 to 5 carry RentId, ChainId, Code, UserId and action in
            // that order.
            object[] objParams = new object[6];


            objParams[1] = RentId;
            objParams[2] = ChainId;
            objParams[3] = Code;
            objParams[4] = UserId;
            objParams[5] = action;
           

            string strRecode = ODA.ExecuteNonQuery("up_imp_checkList", "盘点调整单导入", "rMessage", objParams).ToString();

            return strRecode;
        } 
        #endregion

        #region 列赋值
        protected override void OnSetColumnField(ExcelColumn column)
        {
            // A null column is ignored rather than raising an error.
            if (column == null) return;
            // Titles are trimmed and then matched exactly, and a title with no case leaves Field
            // as it was. Because matching is exact, the unit-price header must be written 帐面单价,
            // whose first character differs from the one in the 账面数 header.
            switch (column.Title.Trim())
            {
                case "零件编码":
                    column.Field = "ProdCode";
                    break;
                case "名称":
                    column.Field = "ProdName";
                    break;
                case "实盘数":
                    column.Field = "RealQty";
                    break;
                case "实盘单价":
                    column.Field = "RealPrice";
                    break;               
                case "仓位":
                    {
                    column.Field = "StkId";
                    break;
                }
                case "仓库":
                    {
                        column.Field = "Whid";
                        break;
                    }
                case "账面数":
                    {
                        column.Field = "PaperQty";
                        break;
                    }
                case "帐面单价":
                    {
                        column.Field = "PaperAmt";
                        break;
                    }
            }
        }
        #endregion
    }
}
