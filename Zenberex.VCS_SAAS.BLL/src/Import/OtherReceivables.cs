/*
 * Imports other-receivable rows from a spreadsheet through the AbsImporter base. Column headers
 * are mapped to field names, and then a stored procedure runs with the rent, chain, code and user
 * held by the base.
 */
using System.IO;
using XFrame.Util;
using Zenberex.VCS_SAAS.DAL;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    public class OtherReceivables : AbsImporter {

        /// <summary>
        /// Builds an importer over a stream with a table name and title. The second constructor
        /// takes rent, chain, user and code instead.
        /// </summary>
        public OtherReceivables(Stream stream, string tableName, string title) : base(stream, tableName, title)
        {
        }

        public OtherReceivables(int rentid, int chainid, int userid, string code):base( rentid,  chainid,  userid,  code)
        {
        }

        /// <summary>
        /// Sends RentId, ChainId, Code and UserId in slots 1 to 4 and returns the procedure's
        /// result as text.
        /// </summary>
        protected override string Do()
        {
            object[] objSqlParamArray = new object[5];
            objSqlParamArray[1] = RentId;
            objSqlParamArray[2] = ChainId;
            objSqlParamArray[3] = Code;
            objSqlParamArray[4] = UserId;
            return ODA.ExecuteNonQuery("up_imp_OtherReceivables", "导入其他应收信息", "rMessage", objSqlParamArray).ToString();
            
        }

        /// <summary>
        /// Matches the header text exactly. A null column is skipped, and any header not listed
        /// keeps its current Field.
        /// </summary>
        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (_v.IsNull(column)) return;
            switch (column.Title)
            {
                case "客户编码":
                    column.Field = "code" ;
                    break;
                case "客户名称":
                    column.Field = "name";
                    break;
                case "应收金额":
                    column.Field = "amt";
                    break;
                case "项目":
                    column.Field = "project";
                    break;
                case "备注":
                    column.Field = "remark";
                    break;
            }
        }
    }
}
