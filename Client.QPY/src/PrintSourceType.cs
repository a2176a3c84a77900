namespace Client.QPY
{
    /// <summary>
    /// 打印数据来源，与 PrintBill.IsView 比较(0 标准打印格式，3 列表打印)
    /// </summary>
    public enum PrintSourceType
    {
        /// <summary>
        /// 单张单据(标准打印格式)
        /// </summary>
        SingleBillPrint = 0,

        /// <summary>
        /// 列表打印(通过单据列表开单)
        /// </summary>
        ListTemplatePrint = 3,

        /// <summary>
        /// 数据中心的数据转为列表打印
        /// </summary>
        ConvertDataCenterDataToList = 5
    }
}
