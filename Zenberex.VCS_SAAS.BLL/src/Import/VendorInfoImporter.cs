/*
 * Imports vendor records from a spreadsheet through AbsImporter. One constructor takes the
 * uploaded stream, a table name and a title; the other takes tenant, chain, user and code.
 * OnSetColumnField maps each column heading to a field name. Do runs up_imp_vendor with the
 * tenant, chain, code and user, and returns its rMessage result as text.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    public class VendorInfoImporter : AbsImporter
    {
        public VendorInfoImporter(Stream stream, string tableName, string title)
            : base(stream, tableName, title)
        {

        }

        public VendorInfoImporter(int rentid, int chainid, int userid, string code)
            : base(rentid, chainid, userid, code)
        {
            
        }

        /// <summary>
        /// Values start at index 1 and slot 0 stays null; RentId, ChainId, Code and UserId are
        /// base-class members.
        /// </summary>
        protected override string Do()
        {
            object[] objparam = new object[5];
            objparam[1] = RentId;
            objparam[2] = ChainId;
            objparam[3] = Code;
            objparam[4] = UserId;
            return ODA.ExecuteNonQuery("up_imp_vendor", "导入供应商", "rMessage", objparam).ToString();
        }

        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (_v.IsNull(column))
            {
                return;
            }
            // Headings must match exactly, with case and spaces significant: "手机" maps to "mobie",
            // while "手机 " with a trailing space matches nothing. An unlisted heading leaves
            // column.Field untouched, so it keeps whatever it held before.
            switch (column.Title)
            {
                case "编码": column.Field = "code";
                    break;

                case "名称": column.Field = "Name";
                    break;

                case "运输方式": column.Field = "transmode";
                    break;

                case "往来类别": column.Field = "customerType";
                    break;

                case "区域": column.Field = "Area";
                    break;

                case "电话": column.Field = "Tel";
                    break;

                case "联系人": column.Field = "LinkMan";
                    break;

                case "联系人电话": column.Field = "LinkTel";
                    break;

                case "手机": column.Field = "mobie";
                    break;

                case "地址": column.Field = "Address";
                    break;

                case "默认支付方式": column.Field = "PayMent";
                    break;

                case "所属业务员": column.Field = "SALESMAN";
                    break;

                case "电子邮件": column.Field = "Email";
                    break;

                case "开户行": column.Field = "ACCOUNTBANK";
                    break;

                case "备注": column.Field = "REMARK";
                    break;

                case "简称": column.Field = "shorName";
                    break;

                case "公司性质": column.Field = "COMPANYPROPERITES";
                    break;

                case "传真": column.Field = "Fax";
                    break;

                case "税号": column.Field = "REVENUENUM";
                    break;

                case "账户": column.Field = "ACCOUNT";
                    break;
            }
        }
    }
}
