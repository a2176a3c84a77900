/*
 * Importer for part drawing numbers, built on AbsImporter. Excel columns titled 编码 and 图号 map to
 * Code and DrawingNo, and Do runs up_import_drawingNumber with the inherited tenant, chain, code
 * and user values. One constructor takes a stream, table name and title, the other tenant, chain,
 * user and code, and both pass straight to the base.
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
    public class DrawingNumberImporter : AbsImporter
    {
        #region 构造函数
        public DrawingNumberImporter(Stream stream, string tableName, string title)
            : base(stream, tableName, title)
        { }

        public DrawingNumberImporter(int rentid, int chainid, int userid, String code)
            : base(rentid, chainid, userid,code)
        { }
        #endregion

        protected override string Do()
        {
            // Slot 0 stays null; slots 1 to 4 hold RentId, ChainId, Code and UserId.
            object[] objParams = new object[5];

            objParams[1] = RentId;
            objParams[2] = ChainId;
            objParams[3] = Code;
            objParams[4] = UserId;

            string strRecode = ODA.ExecuteNonQuery("up_import_drawingNumber", "导入配件图号", "rMessage", objParams).ToString();

            return strRecode;
        }


        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (column == null) return;
            // Trimmed titles other than these two leave the column's Field unchanged.
            switch (column.Title.Trim())
            {
                case "编码":
                    column.Field = "Code";
                    break;
                case "图号":
                    column.Field = "DrawingNo";
                    break;
            }
        }
    }
}
