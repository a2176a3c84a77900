/*
 * Holds one in-site inbox message as a plain record of receiver, id, content, creator and creation
 * time, each exposed through a property over its private field with no checks or logic.
 */
using System;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 消息收件箱
    /// </summary>
    public class CRM_MESSAGEEntity
    {
        /// <summary>
        /// Leaves every field at its default: null strings, zero ids and DateTime.MinValue for
        /// CREATEDATE.
        /// </summary>
        public CRM_MESSAGEEntity()
        { }
        /// <summary>
        /// Parameters share the field names, so the this. prefix is what routes each value to the
        /// field rather than back onto the parameter.
        /// </summary>
        public CRM_MESSAGEEntity(string _rECEIVER, decimal _iD, string _cONTENT, decimal _cREATOR, DateTime _cREATEDATE)
        {
            this._rECEIVER = _rECEIVER;
            this._iD = _iD;
            this._cONTENT = _cONTENT;
            this._cREATOR = _cREATOR;
            this._cREATEDATE = _cREATEDATE;
        }
        #region Model
        private string _rECEIVER;
        private decimal _iD;
        private string _cONTENT;
        /// <summary>
        /// CREATOR is a decimal while RECEIVER is a string, so the two cannot be compared or
        /// swapped without conversion.
        /// </summary>
        private decimal _cREATOR;
        private DateTime _cREATEDATE;
        /// <summary>
        /// 收件人ID和所属简称
        /// </summary>
        public string RECEIVER
        {
            set { _rECEIVER = value; }
            get { return _rECEIVER; }
        }
        /// <summary>
        /// 序号集1-N
        /// </summary>
        public decimal ID
        {
            set { _iD = value; }
            get { return _iD; }
        }
        /// <summary>
        /// 站内信内容
        /// </summary>
        public string CONTENT
        {
            set { _cONTENT = value; }
            get { return _cONTENT; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public decimal CREATOR
        {
            set { _cREATOR = value; }
            get { return _cREATOR; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CREATEDATE
        {
            set { _cREATEDATE = value; }
            get { return _cREATEDATE; }
        }
        #endregion Model
    }
}
