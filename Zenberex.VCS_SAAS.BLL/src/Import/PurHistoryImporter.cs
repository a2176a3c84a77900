/*
 * Imports purchase history on top of AbsImporter. Sheet column titles are mapped to upper-case
 * field names, with the document date marked as a date column, and Do passes tenant, chain and
 * import code to UP_HISTORY_purhis.
 */
using System.IO;
using NPOI.HSSF.UserModel;


namespace Zenberex.VCS_SAAS.BLL.Import
{
    public  class PurHistoryImporter:AbsImporter
    {
        public PurHistoryImporter(Stream stream, string tableName, string title) : base(stream, tableName, title)
        {
        }

        public PurHistoryImporter(int rentid, int chainid, int userid, string code) : base(rentid, chainid, userid, code)
        {
        }

        /// <summary>
        /// Only three values follow the empty slot 0. Unlike the customer import, no user id is
        /// passed.
        /// </summary>
        protected override string Do()
        {
            var param = new object[4];

            param[1] = RentId;
            param[2] = ChainId;
            param[3] = Code;

            return ODA.ExecuteNonQuery("UP_HISTORY_purhis", "导入采购历史记录", "rMessage", param).ToString();
        }

        /// <summary>
        /// A null column is skipped, and titles that are not listed keep their existing Field.
        /// </summary>
        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (XFrame.Util._v.IsNull(column))
            {
                return;
            }
            switch (column.Title)
            {
                case "单号":
                    column.Field = "DOCNO";
                    break;
                case "供应商名称":
                    column.Field = "VENDORNAME";
                    break;
                case "供应商编码":
                    column.Field = "VENDORCODE";
                    break;
                case "单据日期":
                    column.Field = "DATES";
                    // The date column is the only one given EnumColumnFieldType.Date. Every other
                    // mapped column keeps its type unchanged.
                    column.FieldType = EnumColumnFieldType.Date;
                    break;
                case "零件编码":
                    column.Field = "PRODCODE";
                    break;
                case "零件名称":
                    column.Field = "PRODNAME";
                    break;
                case "车型":
                    column.Field = "FITCARNAME";
                    break;
                case "产地":
                    column.Field = "ADDRESSNAME";
                    break;
                case "规格":
                    column.Field = "SPEC";
                    break;
                case "图号":
                    column.Field = "DRAWINGNO";
                    break;
                case "单位":
                    column.Field = "UNITNAME";
                    break;
                case "厂牌":
                    column.Field = "BRANDNAME";
                    break;
                case "仓库":
                    column.Field = "WHNAME";
                    break;
                case "数量":
                    column.Field = "QTY";
                    break;
                case "单价":
                    column.Field = "PRICE";
                    break;
                case "金额":
                    column.Field = "AMT";
                    break;
            }
        }
    }
}
