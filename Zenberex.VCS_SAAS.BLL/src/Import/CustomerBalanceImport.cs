/*
 * Imports customer opening balances on top of AbsImporter. The stream constructor takes the
 * uploaded file, the target table and the title row. The id constructor takes tenant, chain, user
 * and a document code for the step that runs Do. OnSetColumnField maps the three known header
 * titles to field names. Do hands the code to up_imp_customerbalance and returns its message as a
 * string.
 */
using System.IO;
using System.Data.Common;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    /// <summary>
    /// 客户余额导入
    /// </summary>
    public class CustomerBalanceImport : AbsImporter
    {
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <param name="tableName">存储表名</param>
        /// <param name="title">第一行数据</param>
        public CustomerBalanceImport(Stream stream, string tableName, string title)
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
        public CustomerBalanceImport(int rentid, int chainid, int userid, string code)
            : base(rentid, chainid, userid, code)
        {
        }

        protected override string Do()
        {
            // Slot 0 stays null, and tenant, chain, document code and user id fill slots 1 to 4.
            object[] param = new object[5];
            param[1] = RentId;
            param[2] = ChainId;
            param[3] = Code; 
            param[4] = UserId; 
            return ODA.ExecuteNonQuery("up_imp_customerbalance", "导入客户余额信息", "rMessage", param).ToString();
        }

        /// <summary>
        /// 子类重写该方法以设置列字段类型
        /// </summary>
        protected override void OnSetColumnField(ExcelColumn column)
        {
            if (XFrame.Util._v.IsNull(column))
            {
                return;
            }

            // Titles are matched as exact strings, so any other header keeps its Field unchanged.
            switch (column.Title)
            {
                case "客户编码":                    
                    column.Field = "code";
                    break;
                case "客户名称":
                    column.Field = "name";
                    break;
                case "余额":                    
                    column.Field = "beginbalanceamt";
                    break;
            }
        }
    }
}
