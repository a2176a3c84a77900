/*
 * Imports sales history records on top of AbsImporter. The stream constructor is for reading the
 * uploaded sheet, and the id constructor is for running the import by document code.
 * OnSetColumnField turns each recognised Chinese header into an upper-case field name. Do passes
 * tenant, chain and code to up_imp_salehis and returns the procedure's message as a string.
 */
using System.IO;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    /// <summary>
    /// 销售历史记录导入
    /// </summary>
    public class SalHistoryImporter : AbsImporter
    {
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <param name="tableName">存储表名</param>
        /// <param name="title">第一行数据</param>
        public SalHistoryImporter(Stream stream, string tableName, string title)
            : base(stream, tableName, title)
        {
        }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="rentid">租赁商编码</param>
        /// <param name="chainid">连锁店编码</param>
        /// <param name="userid">用户ID</param>
        /// <param name="code">单据编码</param>
        public SalHistoryImporter(int rentid, int chainid, int userid, string code)
            : base(rentid, chainid, userid, code)
        {
        }

        protected override string Do()
        {
            // Four slots with values in 1 to 3. Unlike the two balance importers, no user id is
            // sent, even though the id constructor still takes one.
            object[] param = new object[4];
            param[1] = RentId;
            param[2] = ChainId;
            param[3] = Code;

            return ODA.ExecuteNonQuery("up_imp_salehis", "导入销售历史记录", "rMessage", param).ToString();
        }


        /// <summary>
        /// 子类重写该方法以设置列字段类型
        /// </summary>
        protected override void OnSetColumnField(ExcelColumn column)
        {
            // A column rejected by this guard is left as it is, with no field assigned.
            if (XFrame.Util._v.IsNull(column))
            {
                return;
            }

            // Headers are compared as exact strings, and seventeen titles are recognised. A title
            // with extra spaces or different wording gets no field and keeps whatever it had.
            switch (column.Title)
            {
                case "单号":
                    column.Field = "DOCNO";
                    break;
                case "客户名称":
                    column.Field = "CUSTOMERNAME";
                    break;
                case "客户编码":
                    column.Field = "CUSTOMERCODE";
                    break;
                case "单据日期":
                    column.Field = "BILLDATE";
                    // The bill date is the only column here that also sets FieldType, to 2. Every
                    // other mapped column keeps the type it already had.
                    column.FieldType = 2;
                    break;
                case "零件编码":
                    column.Field = "PRODCODE";
                    break;
                case "零件名称":
                    column.Field = "PRODNAME";
                    break;
                case "车型":
                    column.Field = "CARMODEL";
                    break;
                case "产地":
                    column.Field = "PRODAREA";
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
                    column.Field= "BRAND";
                    break;
                case "供应商名称":
                    column.Field= "VENDORNAME";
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
                    column.Field = "AMOUNT";
                    break;
            }
        }
    }
}
