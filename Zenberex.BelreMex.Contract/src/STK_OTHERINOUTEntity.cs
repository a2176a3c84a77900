/*
 * Holds the header of an other-in/out stock document: number, type, state and dates, creator,
 * editor and auditor, stored totals, vendor, deliverer, receiver and logistics data, reference and
 * top-level reference fields, and public fields, some of them for waybill printing. It is a
 * passive [Serializable] record filled by a 41-parameter constructor or by individual setters, and
 * nothing checks, derives or sums its values.
 */
using System;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 其他出入库单表头
    /// </summary>
    [Serializable]
    public class STK_OTHERINOUTEntity
    {
        #region Model
        /// <summary>
        /// Creation, editing and auditing each have their own id string, name and date; nothing
        /// links an id to its name, and an unset date reads DateTime.MinValue.
        /// </summary>
        private string _rEMARKS, _cREATERNAME;
        private DateTime _cREATERDATE;
        private string _eDITER, _eDITNAME;
        private DateTime _eDITDATE;
        /// <summary>
        /// Totals are stored as given: a header for lines with QTY 3 and 5 reads TLQTY 8 only after
        /// a caller assigns 8.
        /// </summary>
        private decimal _dETAILS, _tLAMT, _tLWEIGHT;
        private string _aUDITER, _aUDITNAME;
        private DateTime _aUDITDATE;
        private decimal _iD, _rENTID, _cHAINID;
        private string _dOCNO;
        private decimal _fALGID;
        private DateTime _dATES;
        /// <summary>
        /// STATE and TYPEID are decimals with no range or transition checks, so any value can be
        /// set.
        /// </summary>
        private decimal _sTATE, _TYPEID;
        private string _wHID, _cREATER, _dEPARTMENTID;
        private string _refBillCode;
        private decimal _tlQTY;
        private decimal _vendorId;
        private string _vendorName;
        private string _deliverId, _deliverName, _deliverAdd;
        private string _tel;
        private string _receiver;
        private decimal _logisticsId;
        private string _logisticsName;
        private decimal _priorityId;
        private int _isAutomatic;
        private string _topRefBillCode;
        private decimal _refBehalFamt;
        private int _refSourceType;
        private int _topRefChainid;
        private string _newReceiver;
        private string _receiverPhone;
        /// <summary>
        /// Public fields from PaymentName through TopRefRentId sit outside the property model;
        /// neither constructor sets them, so they stay null or 0 until written directly.
        /// </summary>
        public string PaymentName;
        public string RefArrivalPlace;
        public string RefRouteName;
        public int RefbillId;
        public string SendName;
        /// <summary>
        /// RefTopRefbillCode is separate storage from TopRefBillCode; writing one leaves the other
        /// unchanged.
        /// </summary>
        public string RefTopRefbillCode;
        public int TopRefBillId;
        public int TopRefRentId;
        /// <summary>
        /// _refType, _storeId and _priorityId are reachable only through their setters; the full
        /// constructor does not take them.
        /// </summary>
        private int _refType;
        private int _storeId;
        //运单模板中打印详细备注相关字段
        public string RefInternalDescription;
        public string RefCreaterName;
        public string RefTopRoutename;
        public string RefFreightInstructions;

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
        /// dates.
        /// </summary>
        public STK_OTHERINOUTEntity()
        { }
        /// <summary>
        /// Parameters are positional and do not follow the field order: _vendorName comes after
        /// _deliverAdd, not after _vendorId, and _sourcetype and _topRefChainid fill RefSourcetype
        /// and PrefChainid. Swapping two adjacent string arguments still compiles and stores the
        /// values in the wrong fields.
        /// </summary>
        public STK_OTHERINOUTEntity(string _rEMARKS, string _cREATERNAME, DateTime _cREATERDATE,
                                    string _eDITER, string _eDITNAME, DateTime _eDITDATE, decimal _dETAILS,
                                    decimal _tLAMT, decimal _tLWEIGHT, string _aUDITER, string _aUDITNAME,
                                    DateTime _aUDITDATE, decimal _iD, decimal _rENTID, decimal _cHAINID,
                                    string _dOCNO, decimal _fALGID, DateTime _dATES, decimal _sTATE,
                                    decimal _TYPEID, string _wHID, string _cREATER, string _dEPARTMENTID,
            string _refBillCode, decimal _tlQTY, decimal _vendorId,
                string _deliverId, string _deliverName,string _deliverAdd
           , string _vendorName, string _tel
            , string _receiver, decimal _logisticsId, string _logisticsName
            , int _isAutomatic, string _topRefBillCode, decimal _refBehalFamt, int _sourcetype, int _topRefChainid,string _newReceiver, string _receiverPhone)
        {
            // Parameters shadow the fields, so the this. prefix is what stores each value on the
            // object rather than back on the parameter.
            this._rEMARKS = _rEMARKS;
            this._cREATERNAME = _cREATERNAME;
            this._cREATERDATE = _cREATERDATE;
            this._eDITER = _eDITER;
            this._eDITNAME = _eDITNAME;
            this._eDITDATE = _eDITDATE;
            this._dETAILS = _dETAILS;
            this._tLAMT = _tLAMT;
            this._tLWEIGHT = _tLWEIGHT;
            this._aUDITER = _aUDITER;
            this._aUDITNAME = _aUDITNAME;
            this._aUDITDATE = _aUDITDATE;
            this._iD = _iD;
            this._rENTID = _rENTID;
            this._cHAINID = _cHAINID;
            this._dOCNO = _dOCNO;
            this._fALGID = _fALGID;
            this._dATES = _dATES;
            this._sTATE = _sTATE;
            this._TYPEID = _TYPEID;
            this._wHID = _wHID;
            this._cREATER = _cREATER;
            this._dEPARTMENTID = _dEPARTMENTID;
            // Assignment order does not matter here; each line writes a different field.
            this._refBehalFamt = _refBehalFamt;
            this._refSourceType = _sourcetype;
            this._refBillCode = _refBillCode;
            this._tlQTY = _tlQTY;
            this._vendorId = _vendorId;
            this._vendorName = _vendorName;
            this._deliverId = _deliverId;
            this._deliverName = _deliverName;
            this._deliverAdd = _deliverAdd;
            this._tel = _tel;
            this._receiver = _receiver;
            this._logisticsId = _logisticsId;
            this._logisticsName = _logisticsName;
            this._isAutomatic = _isAutomatic;
            this._topRefBillCode = _topRefBillCode;
            // These three go through property setters, which write _topRefChainid, _newReceiver
            // and _receiverPhone exactly as direct field assignments would.
            PrefChainid = _topRefChainid;
            NewReceiver = _newReceiver;
            ReceiverPhone = _receiverPhone;
        }

        /// <summary>
        /// 单据类型 235 其他入库退货单 236 其他出库单
        /// </summary>
        public decimal TYPEID
        {
            // TYPEID accepts any decimal; the two codes listed above are not enforced.
            set { _TYPEID = value; }
            get { return _TYPEID; }
        }
        public string REMARKS
        {
            set { _rEMARKS = value; }
            get { return _rEMARKS; }
        }
        /// <summary>
        /// 公司
        /// </summary>
        public string DEPARTMENTID
        {
            set { _dEPARTMENTID = value; }
            get { return _dEPARTMENTID; }
        }
        public string CREATERNAME
        {
            set { _cREATERNAME = value; }
            get { return _cREATERNAME; }
        }
        public DateTime CREATERDATE
        {
            set { _cREATERDATE = value; }
            get { return _cREATERDATE; }
        }
        public string EDITER
        {
            set { _eDITER = value; }
            get { return _eDITER; }
        }
        public string EDITNAME
        {
            set { _eDITNAME = value; }
            get { return _eDITNAME; }
        }
        public DateTime EDITDATE
        {
            set { _eDITDATE = value; }
            get { return _eDITDATE; }
        }
        public decimal DETAILS
        {
            set { _dETAILS = value; }
            get { return _dETAILS; }
        }
        public decimal TLAMT
        {
            set { _tLAMT = value; }
            get { return _tLAMT; }
        }
        public decimal TLWEIGHT
        {
            set { _tLWEIGHT = value; }
            get { return _tLWEIGHT; }
        }
        public string AUDITER
        {
            set { _aUDITER = value; }
            get { return _aUDITER; }
        }
        public string AUDITNAME
        {
            set { _aUDITNAME = value; }
            get { return _aUDITNAME; }
        }
        public DateTime AUDITDATE
        {
            set { _aUDITDATE = value; }
            get { return _aUDITDATE; }
        }
        /// <summary>
        /// ID, RENTID and CHAINID are decimals here while WHID and DEPARTMENTID are strings.
        /// </summary>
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
        /// <summary>
        /// 单号
        /// </summary>
        public string DOCNO
        {
            set { _dOCNO = value; }
            get { return _dOCNO; }
        }
        public decimal FALGID
        {
            set { _fALGID = value; }
            get { return _fALGID; }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime DATES
        {
            set { _dATES = value; }
            get { return _dATES; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public decimal STATE
        {
            set { _sTATE = value; }
            get { return _sTATE; }
        }
        public string WHID
        {
            set { _wHID = value; }
            get { return _wHID; }
        }
        public string CREATER
        {
            set { _cREATER = value; }
            get { return _cREATER; }
        }

        public decimal RefBehalFamt
        {
            // RefBehalFamt, RefSourcetype and RefBillCode are stored as given, and nothing checks
            // them against each other.
            set { _refBehalFamt = value; }
            get { return _refBehalFamt; }
        }

        public int RefSourcetype
        {
            set { _refSourceType = value; }
            get { return _refSourceType; }
        }


        public string RefBillCode
        {
            set { _refBillCode = value; }
            get { return _refBillCode; }
        }

        public decimal TLQTY
        {
            set { _tlQTY = value; }
            get { return _tlQTY; }
        }

        public decimal VendorId
        {
            // VendorId is a decimal and VendorName a string set separately; the name is not looked
            // up from the id.
            set { _vendorId = value; }
            get { return _vendorId; }

        }
        public string VendorName
        {
            set { _vendorName = value; }
            get { return _vendorName; }
        }
        /// <summary>
        /// 发货单位单位ID
        /// </summary>
        public string DeliverId
        {
            // DeliverId is a string while LogisticsId is a decimal, so the two ids are not
            // interchangeable.
            set { _deliverId = value; }
            get { return _deliverId; }
        }
        /// <summary>
        /// 发货单位单位
        /// </summary>
        public string DeliverName
        {
            set { _deliverName = value; }
            get { return _deliverName; }
        }

        /// <summary>
        /// 发货单位地址
        /// </summary>
        public string DeliverADD
        {
            set { _deliverAdd = value; }
            get { return _deliverAdd; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }

        /// <summary>
        ///收货人
        /// </summary>
        public string Receiver
        {
            set { _receiver = value; }
            get { return _receiver; }
        }

        /// <summary>
        /// 物流公司ID
        /// </summary>
        public decimal LogisticsId
        {
            set { _logisticsId = value; }
            get { return _logisticsId; }
        }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsName
        {
            set { _logisticsName = value; }
            get { return _logisticsName; }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public decimal PriorityId
        {
            // PriorityId is not a constructor parameter and reads 0 until this setter is used.
            set { _priorityId = value; }
            get { return _priorityId; }
        }

        /// <summary>
        /// 自动生成单
        /// </summary>
        public int IsAutomatic
        {
            get { return _isAutomatic; }
            set { _isAutomatic = value; }
        }
        public string TopRefBillCode
        {
            // TopRefBillCode is filled by the constructor's _topRefBillCode parameter and is
            // independent of RefTopRefbillCode.
            get { return _topRefBillCode; }
            set { _topRefBillCode = value; }
        }
        /// <summary>
        /// 引用类型
        /// </summary>
        public int RefType
        {
            get { return _refType; }
            set { _refType = value; }
        }

        /// <summary>
        /// 发货方id
        /// </summary>
        public int StoreId
        {
            get { return _storeId; }
            set { _storeId = value; }
        }
        public int PrefChainid
        {
            // PrefChainid is the property over _topRefChainid; the constructor sets it from its
            // _topRefChainid parameter.
            get { return _topRefChainid; }
            set { _topRefChainid = value; }
        }

        public string NewReceiver
        {
            // NewReceiver is kept apart from Receiver; setting one does not change the other.
            get { return _newReceiver; }
            set { _newReceiver = value; }
        }

        //顶层原始客户电话
        public string ReceiverPhone
        {
            get { return _receiverPhone; }
            set { _receiverPhone = value; }
        }

        #endregion Model

    }
}
