/*
 * Imports customers on top of AbsImporter. OnSetColumnField turns each Chinese spreadsheet column
 * title into the field name it fills, and Do hands tenant, chain, import code and user to the
 * up_imp_customer procedure. The two constructors pass either a stream, table name and title, or
 * tenant, chain, user and code, straight to the base class.
 */
using System.IO;
using NPOI.HSSF.UserModel;


namespace Zenberex.VCS_SAAS.BLL.Import
{
    public  class CustomerInfoImporter:AbsImporter
    {
        public CustomerInfoImporter(Stream stream, string tableName, string title) : base(stream, tableName, title)
        {
        }

        public CustomerInfoImporter(int rentid, int chainid, int userid, string code) : base(rentid, chainid, userid, code)
        {
        }

        /// <summary>
        /// Slot 0 is left null, and slots 1 to 4 hold RentId, ChainId, Code and UserId from the
        /// base class. The procedure's rMessage result is returned as text.
        /// </summary>
        protected override string Do()
        {
            var param = new object[5];

            param[1] = RentId;
            param[2] = ChainId;
            param[3] = Code;
            param[4] = UserId;

            return ODA.ExecuteNonQuery("up_imp_customer", "导入客户信息", "rMessage", param).ToString();
        }

        /// <summary>
        /// Titles must match exactly. A null column is ignored, and an unlisted title leaves the
        /// column's Field as it was.
        /// </summary>
        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (XFrame.Util._v.IsNull(column))
            {
                return;
            }
            // Each case sets only Field, and no FieldType is set for any customer column. Field
            // names keep the mixed upper and lower case written here.
            switch (column.Title)
            {
                case "编码":
                    column.Field = "code";
                    break;
                case "名称":
                    column.Field = "name";
                    break;
                case "运输方式":
                    column.Field = "transmode";
                    break;
                case "来往类别":
                    column.Field = "flag";
                    break;
                case "价格级别":
                    column.Field = "pricelevel";
                    break;
                case "客户类型":
                    column.Field = "customertype";
                    break;
                case "区域":
                    column.Field = "area";
                    break;
                case "电话":
                    column.Field = "tel";
                    break;
                case "联系人":
                    column.Field = "linkman";
                    break;
                case "手机":
                    column.Field = "mobie";
                    break;
                case "联系人电话":
                    column.Field = "LinkTel";
                    break;
                case "地址":
                    column.Field = "address";
                    break;
                case "默认支付方式":
                    column.Field = "payment";
                    break;
                case "所属业务员":
                    column.Field = "salesman";
                    break;
                case "电子邮件":
                    column.Field = "email";
                    break;
                case "开户行":
                    column.Field = "ACCOUNTBANK";
                    break;
                case "账户":
                    column.Field = "ACCOUNT";
                    break;
                case "备注":
                    column.Field = "remark";
                    break;
                case "传真":
                    column.Field = "fax";
                    break;
                case "税号":
                    column.Field = "REVENUENUM";
                    break;
                case "账期":
                    column.Field = "CREDITDAYS";
                    break;
                case "额度":
                    column.Field = "CREDITLINE";
                    break;
            }
        }
    }
}
