/*
 * Imports accessory data from an Excel stream, building on AbsImporter. One constructor takes the
 * stream, target table name and title; the other takes tenant, chain, operator and a code.
 * OnSetColumnField maps each Excel header title to a field name. Do passes tenant, chain, code and
 * user to the up_imp_product procedure and returns its result as text.
 */
using System;
using System.IO;
using Zenberex.VCS_SAAS.DAL;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    public class ProductImporter : AbsImporter
    {
        /// <summary>
        /// 初始化配件信息导入实例
        /// </summary>
        /// <param name="stream">导入Excel数据流</param>
        /// <param name="tableName"></param>
        /// <param name="title"></param>
        public ProductImporter(Stream stream,string tableName,string title) 
            : base(stream,tableName,title)
        {
        }

        /// <summary>
        /// 初始化配件信息导入实例
        /// </summary>
        /// <param name="rentid">集团ID</param>
        /// <param name="chainid">商ID</param>
        /// <param name="userid">操作员ID</param>
        /// <param name="code">uuid</param>
        public ProductImporter(int rentid, int chainid, int userid,string code)
            : base(rentid,chainid,userid,code)
        {
        }

        protected override string Do()
        {
            // Slot 0 stays unset; RentId, ChainId, Code and UserId are values held by the base
            // class, sent in slots 1 to 4.
            object[] objValue = new object[5];
            objValue[1] = RentId;
            objValue[2] = ChainId;
            objValue[3] = Code;
            objValue[4] = UserId;
            return ODA.ExecuteNonQuery("up_imp_product", "导入配件信息", "rMessage", objValue).ToString();
        }

        protected override void OnSetColumnField(ExcelColumn column)
        {
            // A null column is skipped, and nothing is assigned.
            if (_v.IsNull(column)) return;
            // The title is trimmed before matching, so " 编码 " still maps to Code; apart from
            // surrounding spaces, titles must match exactly.
            switch (column.Title.Trim())
            {
                case "编码":
                    column.Field = "Code";
                    break;
                case "名称":
                    column.Field = "Name";
                    break;
                case "旧编码":
                    column.Field = "OldCode";
                    break;
                case "外文名":
                    column.Field = "EnglishName";
                    break;
                case "条形码":
                    column.Field = "BarCode";
                    break;
                case "图号":
                    column.Field = "DrawingNo";
                    break;
                case "规格":
                    column.Field = "Spec";
                    break;
                case "特征码":
                    column.Field = "FeatuerCode";
                    break;
                case "类别":
                    column.Field = "TypeName";
                    break;
                case "适用车型":
                    column.Field = "FitCarName";
                    break;
                case "厂牌":
                    column.Field = "BrandName";
                    break;
                case "包装数":
                    column.Field = "PackNumber";
                    break;
                case "单位":
                    column.Field = "UnitName";
                    break;
                case "默认仓库":
                    column.Field = "WhId";
                    break;
                case "发动机":
                    column.Field = "EngineName";
                    break;
                case "零售价":
                    column.Field = "RetailPrice";
                    break;
                case "批发价":
                    column.Field = "WholeSalePrice";
                    break;
                case "参考成本价":
                    column.Field = "ConsultPrice";
                    break;
                case "供应商":
                    column.Field = "SupplyName";
                    break;
                case "车型组":
                    column.Field = "ProductType";
                    break;
                case "批量数":
                    column.Field = "BatchNumber";
                    break;
                case "批量价":
                    column.Field = "BatchPrice";
                    break;
                case "淘汰":
                    column.Field = "ISREADYSTOP";
                    break;
                case "备注":
                    column.Field = "Remark";
                    break;
                case "产地":
                    column.Field = "AddressName";
                    break;
                // A title not listed above leaves the column's Field as it already was.
                default:
                    break;
            }
        }
    }
}
