using System.Collections.Generic;

namespace BarCode.Entity
{
    /// <summary>
    /// 确保订单汇总 对象
    /// </summary>
    public class EnsureThe
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public int XTLSH { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string XSDH { get; set; }
        /// <summary>
        /// 客户代码
        /// </summary>
        public string KHDM { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string KHMC { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public string DATE1 { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal AMT { get; set; }
        /// <summary>
        /// 开户行账号
        /// </summary>
        public string invoice_bankno { get; set; }
        /// <summary>
        /// 购 名 称：
        /// </summary>
        public string invoiceunit { get; set; }
        /// <summary>
        /// 税务登记号：
        /// </summary>
        public string taxpayerno { get; set; }

        /// <summary>
        /// 地 址:
        /// </summary>
        public string invoice_addr { get; set; }
        /// <summary>
        /// 电 话:
        /// </summary>
        public string invoice_tel { get; set; }
        /// <summary>
        /// 电 话:
        /// </summary>
        public string finance_tel { get; set; }
        /// <summary>
        /// 开 户 行:
        /// </summary>
        public string invoice_bank { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public List<EnsureTheItem> Items { get; set; }
        /// <summary>
        /// Both indexers return the key itself. No property is looked up.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return key;
            }
        }
        /// <summary>
        /// default2 is ignored, so the result is the key.
        /// </summary>
        public string this[string key, string default2]
        {
            get
            {
                return key;
            }
        }
        /// <summary>
        /// Items is never null after construction unless a caller assigns null.
        /// </summary>
        public EnsureThe()
        {
            Items = new List<EnsureTheItem>();
        }
    }
    /// <summary>
    /// 确保订单汇总 对象明细
    /// </summary>
    public class EnsureTheItem
    {
        /// <summary>
        /// 配件代码
        /// </summary>
        public string CPDM { get; set; }
        /// <summary>
        /// 配件名称
        /// </summary>
        public string cpmc { get; set; }
        /// <summary>
        /// 配件名称
        /// </summary>
        public string cpmc2 { get; set; }
        /// <summary>
        /// 配件单位
        /// </summary>
        public string cpdw { get; set; }
        /// <summary>
        /// 税收分类编码
        /// </summary>
        public string tax_categorycode { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal cpsl { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal cpdj { get; set; }
        /// <summary>
        /// 含税单价
        /// </summary>
        public decimal hsdj { get; set; }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal bhsje { get; set; }
        /// <summary>
        /// 配件税额
        /// </summary>
        public decimal se { get; set; }
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal hsje { get; set; }
        /// <summary>
        /// 配件税率
        /// </summary>
        public decimal sl { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal zkl { get; set; }
        public decimal cpy { get; set; }
        
        /// <summary>
        /// 箱号
        /// </summary>
        public string packnumber { get; set; }
    }
}
