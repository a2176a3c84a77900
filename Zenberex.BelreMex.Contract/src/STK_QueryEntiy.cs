/*
 * Carries paging, sorting and filter values for a query as a WCF data contract; only the
 * [DataMember] properties travel on the wire, each a plain wrapper over its private field.
 */
using System.Runtime.Serialization;

namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 分页传值实体
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class STK_QueryEntiy
    {
        /// <summary>
        /// Defaults of 1 and 10 apply to objects built with new; DataContractSerializer does not
        /// run field initializers, so a message that omits PageIndex or PageSize yields 0.
        /// </summary>
        private int _pageIndex = 1;
        [DataMember]
        public int PageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        private int _pageSize = 10;
        [DataMember]
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private string _sortField;
        [DataMember]
        public string SortField
        {
            get { return _sortField; }
            set { _sortField = value; }
        }

        private string _sortDirectory;
        [DataMember]
        public string SortDirectory
        {
            get { return _sortDirectory; }
            set { _sortDirectory = value; }
        }

        /// <summary>
        /// PageCount is settable by either side; nothing here computes it from PageIndex or
        /// PageSize.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// 总条数
        /// </summary>
        [DataMember]
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        private string _zenberexCompanyId;
        /// <summary>
        ///公司的id 为了减轻服务循环引用，城市表只要公司的id 其他不要
        /// </summary>
        [DataMember]
        public string ZenberexCompanyId
        {
            get { return _zenberexCompanyId; }
            set { _zenberexCompanyId = value; }
        }

        /// <summary>
        /// StrWhere and TypeId are passed through as free text with no parsing or checks.
        /// </summary>
        private string _strWhere;
        [DataMember]
        public string StrWhere
        {
            get { return _strWhere; }
            set { _strWhere = value; }
        }

        /// <summary>
        /// 类型ID
        /// </summary>
        [DataMember]
        public string TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        private string _typeId;
    }
}
