/*
 * Imports other-payables rows through the AbsImporter base class. Both constructors only hand
 * their arguments to the base: one gives a stream, table name and title, the other tenant, chain,
 * user and a code. OnSetColumnField maps each recognised column title (supplier code, supplier
 * name, amount payable, project, remarks) to a field name. Do calls up_imp_OtherPayable with
 * tenant, chain, code and user and returns the result as a string.
 */
using System.IO;
using System.Data.OleDb;
using SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;



namespace Zenberex.VCS_SAAS.BLL.Import
{
    /// <summary>
    /// 其他应付款导入
    /// BLLOtherPayable
    /// </summary>
    public class OtherPayable : AbsImporter
    {

        public OtherPayable(Stream stream, string tableName, string title)
            : base(stream, tableName, title)
        {
            
        }

        public OtherPayable(int rentid, int chainid, int userid, string code)
                : base(rentid, chainid, userid, code)
        {
            
        }
        #region protected override string Do()
        /// <summary>
        /// 执行过程
        /// </summary>
        protected override string Do()
        {
            // Slot 0 stays null; RentId, ChainId, Code and UserId are read from the base class,
            // and ODA is the base's data access object.
            var inputs = new object[5];
            inputs[1] = RentId;
            inputs[2] = ChainId;
            inputs[3] = Code;
            inputs[4] = UserId;
            return ODA.ExecuteNonQuery("up_imp_OtherPayable", "导入其他应付信息", "rMessage", inputs).ToString();
        }
        #endregion

        protected override void OnSetColumnField(ExcelColumn column)
        {
            // A null column is ignored, and a title not listed below leaves column.Field as it
            // was.
            if (_v.IsNull(column)) return;
            switch (column.Title)
            {
                case "供应商编码":
                    column.Field = "code";
                    break;
                case "供应商名称":
                    column.Field = "name";
                    break;
                case "应付金额":
                    column.Field = "amt";
                    break;
                case "项目":
                    column.Field = "project";
                    break;
                case  "备注":
                    column.Field = "remark";
                    break;
            }
        }
    }
}
