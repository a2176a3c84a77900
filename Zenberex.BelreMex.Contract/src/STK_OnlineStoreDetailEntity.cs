/*
 * Holds one line of an online-store stock document: product code, name, vehicle model, spec, unit,
 * location, drawing and feature codes, price, quantity and amount, a three-part bill reference,
 * and tenant, chain, product and warehouse ids. It is a passive [Serializable] record with only a
 * parameterless constructor, so every value is set one property at a time and unset ones stay null
 * or 0; nothing validates or derives them.
 */
using System;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 电商商城详细表实体类
    /// </summary>
    [Serializable]
    public class STK_OnlineStoreDetailEntity
    {
        public STK_OnlineStoreDetailEntity() { }
        #region Model

        /// <summary>
        /// All ids, including Whid, are decimals, whereas the other stock entities keep WHID as a
        /// string; converting between the two forms is left to the caller.
        /// </summary>
        private decimal _id;
        private decimal _mid;
        private string _code;
        private string _prodName;
        private string _fitcharName;
        private string _spec;
        private string _unitName;
        private string _addressName;
        private string _drawon;
        private string _featureCode;
        private string _remark;
        private decimal _price;
        private decimal _qty;
        private decimal _amt;
        private decimal _refBillId;
        private decimal _refBillType;
        private string _refBillCode;
        private decimal _rentId;
        private decimal _chainId;
        private decimal _prodId;
        private decimal _whid;

        /// <summary>
        /// 编号
        /// </summary>
        public decimal Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 出库单编号
        /// </summary>
        public decimal MId
        {
            // MId is stored as given; nothing here links it to a header object or checks that it
            // exists.
            set { _mid = value; }
            get { return _mid; }
        }
        /// <summary>
        /// 零件编码
        /// </summary>
        public string Code
        {
            // Code and ProdId are held independently, so a line can carry a code that does not
            // match its ProdId.
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 零件名称
        /// </summary>
        public string ProdName
        {
            set { _prodName = value; }
            get { return _prodName; }
        }
        /// <summary>
        /// 车型
        /// </summary>
        public string FitcharName
        {
            set { _fitcharName = value; }
            get { return _fitcharName; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string SPEC
        {
            set { _spec = value; }
            get { return _spec; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName
        {
            set { _unitName = value; }
            get { return _unitName; }
        }
        /// <summary>
        /// 版位
        /// </summary>
        public string AddressName
        {
            set { _addressName = value; }
            get { return _addressName; }
        }
        /// <summary>
        /// 图号
        /// </summary>
        public string Drawon
        {
            set { _drawon = value; }
            get { return _drawon; }
        }
        /// <summary>
        /// 特征码
        /// </summary>
        public string FeatureCode
        {
            set { _featureCode = value; }
            get { return _featureCode; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal QTY
        {
            set { _qty = value; }
            get { return _qty; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal AMT
        {
            // AMT is not computed from Price and QTY: a line with Price 12 and QTY 3 reads 36 only
            // if the caller sets it.
            set { _amt = value; }
            get { return _amt; }
        }
        /// <summary>
        /// 引用单据编号
        /// </summary>
        public decimal RefBillId
        {
            // RefBillId, RefBillType and RefBillCode are three separate fields; setting one leaves
            // the others unchanged and unchecked.
            set { _refBillId = value; }
            get { return _refBillId; }
        }
        /// <summary>
        /// 引用单据类型
        /// </summary>
        public decimal RefBillType
        {
            set { _refBillType = value; }
            get { return _refBillType; }
        }
        /// <summary>
        /// 引用单据号
        /// </summary>
        public string RefBillCode
        {
            set { _refBillCode = value; }
            get { return _refBillCode; }
        }
        /// <summary>
        /// 租户ID
        /// </summary>
        public decimal RentId
        {
            // RentId and ChainId have no defaults beyond 0, so an unset line reads as tenant 0 and
            // chain 0.
            set { _rentId = value; }
            get { return _rentId; }
        }
        /// <summary>
        /// 连锁ID
        /// </summary>
        public decimal ChainId
        {
            set { _chainId = value; }
            get { return _chainId; }
        }
        /// <summary>
        /// 零件编号
        /// </summary>
        public decimal ProdId
        {
            set { _prodId = value; }
            get { return _prodId; }
        }
        /// <summary>
        /// 仓位编号
        /// </summary>
        public decimal Whid
        {
            // Whid reads 0 until set, and a zero value looks the same as an explicit zero.
            set { _whid = value; }
            get { return _whid; }
        }
        #endregion Model

    }
}
