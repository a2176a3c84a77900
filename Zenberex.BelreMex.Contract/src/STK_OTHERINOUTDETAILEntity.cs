/*
 * Holds one line of an other-in/out stock document: product details, price, quantity and amount,
 * warehouse and stock ids, reference codes and a few return and transfer fields. It is a passive
 * [Serializable] record, so every instance field, public or private, takes part in serialization.
 * Values arrive either through the 25-parameter constructor or one property at a time; nothing
 * computes or cross-checks them, so AMT, PRICE and QTY, or IsFlag and PRICE, stay consistent only
 * if callers keep them so.
 */
using System;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 其他出入库单表体
    /// </summary>
    [Serializable]
    public class STK_OTHERINOUTDETAILEntity
    {
        #region Model

        /// <summary>
        /// Fields are grouped by type rather than by property order; ids such as PRODID, RENTID,
        /// CHAINID and MID are decimals while WHID and STKID are strings.
        /// </summary>
        private string _pRODCODE, _pRODNAME, _sPEC, _fITCAR, _pRODAREA, _bRANDNAME, _rEMARKS;
        private decimal _pRICE, _aMT, _pRODID, _iD, _rENTID, _cHAINID, _mID;
        private string _wHID, _sTKID;
        private decimal _qTY;
        private string _refersCode, _drawingno;
        private decimal _vendorId, _isFlag;
        private string _unitName, _featurecode;
        private decimal _singleWeight;
        private string _refdocno;
        private decimal _vendorBalancePrice;
        private int _refType;
        private string _RefWhidName;
        public string RefOutWhstkidName;//退货仓位，电商订单退货时用来记录退货仓位

        private string _barCode;//条码


        /// <summary>
        /// Only reachable through CurrentQty; neither constructor sets it, so it reads 0 until
        /// assigned.
        /// </summary>
        private decimal _currentQty;
        /// <summary>
        /// 电商退货时当前退货的数量
        /// </summary>
        public decimal CurrentQty
        {
            get { return _currentQty; }
            set { _currentQty = value; }
        }

        /// <summary>
        /// Leaves every field at its default: null for strings and 0 for decimals and RefType.
        /// </summary>
        public STK_OTHERINOUTDETAILEntity()
        { }
        /// <summary>
        /// Takes 25 values in a fixed positional order that differs from the property order;
        /// SingleWeight, VendorBalancePrice, RefType, BarCode, CurrentQty and RefOutWhstkidName are
        /// not among them and stay at their defaults.
        /// </summary>
        public STK_OTHERINOUTDETAILEntity(string _pRODCODE, string _pRODNAME, string _sPEC,
            string _fITCAR, string _pRODAREA, string _bRANDNAME, string _rEMARKS, decimal _pRICE,
            decimal _aMT, decimal _pRODID, decimal _iD, decimal _rENTID, decimal _cHAINID,
            decimal _mID, string _wHID, string _sTKID, decimal _qTY,
            string _refersCode, string _drawingno, decimal _vendorId, decimal _isFlag, string _unitName, string _featurecode,
            string _refdocno, string _refWhidName)
        {
            // Each parameter shadows the field of the same name, so the this. prefix is what
            // stores the value in the object; without it the parameter would be assigned to
            // itself.
            this._pRODCODE = _pRODCODE;
            this._pRODNAME = _pRODNAME;
            this._sPEC = _sPEC;
            this._fITCAR = _fITCAR;
            this._pRODAREA = _pRODAREA;
            this._bRANDNAME = _bRANDNAME;
            this._rEMARKS = _rEMARKS;
            this._pRICE = _pRICE;
            this._aMT = _aMT;
            this._pRODID = _pRODID;
            this._iD = _iD;
            this._rENTID = _rENTID;
            this._cHAINID = _cHAINID;
            this._mID = _mID;
            this._wHID = _wHID;
            this._sTKID = _sTKID;
            this._qTY = _qTY;
            this._refersCode = _refersCode;
            this._drawingno = _drawingno;
            this._vendorId = _vendorId;
            this._isFlag = _isFlag;
            this._unitName = _unitName;
            this._featurecode = _featurecode;
            this._refdocno = _refdocno;
            // Goes through the RefWhidName setter, which writes _RefWhidName just as a direct
            // assignment would.
            this.RefWhidName = _refWhidName;
        }

        public string PRODCODE
        {
            set { _pRODCODE = value; }
            get { return _pRODCODE; }
        }
        public string PRODNAME
        {
            set { _pRODNAME = value; }
            get { return _pRODNAME; }
        }
        public string SPEC
        {
            set { _sPEC = value; }
            get { return _sPEC; }
        }
        public string FITCAR
        {
            set { _fITCAR = value; }
            get { return _fITCAR; }
        }
        public string PRODAREA
        {
            set { _pRODAREA = value; }
            get { return _pRODAREA; }
        }
        public string BRANDNAME
        {
            set { _bRANDNAME = value; }
            get { return _bRANDNAME; }
        }
        public string REMARKS
        {
            set { _rEMARKS = value; }
            get { return _rEMARKS; }
        }
        public decimal PRICE
        {
            set { _pRICE = value; }
            get { return _pRICE; }
        }
        /// <summary>
        /// AMT is stored, not computed: with PRICE 2.5 and QTY 4 it reads 10 only if a caller sets
        /// it to 10.
        /// </summary>
        public decimal AMT
        {
            set { _aMT = value; }
            get { return _aMT; }
        }
        public decimal PRODID
        {
            set { _pRODID = value; }
            get { return _pRODID; }
        }
        public decimal ID
        {
            set { _iD = value; }
            get { return _iD; }
        }
        public decimal RENTID
        {
            set { _rENTID = value; }
            get { return _rENTID; }
        }
        public decimal CHAINID
        {
            set { _cHAINID = value; }
            get { return _cHAINID; }
        }
        public decimal MID
        {
            set { _mID = value; }
            get { return _mID; }
        }
        public string WHID
        {
            set { _wHID = value; }
            get { return _wHID; }
        }
        public string STKID
        {
            set { _sTKID = value; }
            get { return _sTKID; }
        }
        public decimal QTY
        {
            set { _qTY = value; }
            get { return _qTY; }
        }
        /// <summary>
        /// 参考编号
        /// </summary>
        public string RefersCode
        {
            set { _refersCode = value; }
            get { return _refersCode; }
        }
        /// <summary>
        /// 图号
        /// </summary>
        public string Drawingno
        {
            set { _drawingno = value; }
            get { return _drawingno; }
        }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public decimal VerdorId
        {
            // VerdorId reads and writes _vendorId, the field the constructor's _vendorId parameter
            // fills.
            set { _vendorId = value; }
            get { return _vendorId; }
        }
        /// <summary>
        /// 是否新零件 新零件的话价格填0
        /// </summary>
        public decimal IsFlag
        {
            // Setting IsFlag does not touch PRICE; a zero price for a new part has to be set
            // separately.
            set { _isFlag = value; }
            get { return _isFlag; }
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
        /// 特征码
        /// </summary>
        public string Featurecode
        {
            set { _featurecode = value; }
            get { return _featurecode; }
        }

        /// <summary>
        /// 单重
        /// </summary>
        public decimal SingleWeight
        {
            get { return _singleWeight; }
            set { _singleWeight = value; }
        }

        /// <summary>
        /// 上层单据据号
        /// </summary>
        public string refDocno
        {
            // refDocno is stored as given, with no link to RefType or RefersCode.
            set { _refdocno = value; }
            get { return _refdocno; }
        }

        /// <summary>
        /// 成本价 只适用于 移库的时候使用
        /// </summary>
        public decimal VendorBalancePrice
        {
            get { return _vendorBalancePrice; }
            set { _vendorBalancePrice = value; }
        }
        /// <summary>
        /// 上层单据类型 (1周转 2关联)  暂时引用不可用和 上层单据据号
        /// </summary>
        public int RefType
        {
            // RefType is an int with no range check, so values outside those listed above are
            // accepted.
            get { return _refType; }
            set { _refType = value; }
        }
        /// <summary>
        /// 仓位名称
        /// </summary>
        public string RefWhidName
        {
            get { return _RefWhidName; }
            set { _RefWhidName = value; }
        }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode
        {
            // BarCode is set only through this property; neither constructor fills it.
            get { return _barCode; }
            set { _barCode = value; }
        }
        #endregion Model
    }
}
