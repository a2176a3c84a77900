namespace Zenberex.VCS_SAAS.BLL.Import
{
    /// <summary>
    /// Excel 列的字段类型(ExcelColumn.FieldType)：0 文本，1 数字，2 日期
    /// </summary>
    public static class EnumColumnFieldType
    {
        public const int Date = 2;
    }
}
