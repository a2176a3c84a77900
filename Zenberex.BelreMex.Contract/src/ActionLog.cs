/*
 * Carries one operation log record: a title and message, the vendor, customer and user ids with
 * the customer and user names, and the request and response packets of the logged call. Each
 * property only reads and writes its own private field, so there is no validation, derivation or
 * shared state, and each value is whatever the caller last set.
 */
namespace Zenberex.BelreMex.Contract.Data
{
    /// <summary>
    /// 操作日志 对象
    /// </summary>
    public class ActionLog
    {
        /// <summary>
        /// 操作标题
        /// </summary>
        public string Title
        {
            get { return Title1; }
            set { Title1 = value; }
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Message
        {
            get { return Message1; }
            set { Message1 = value; }
        }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public int VendorZenberexId
        {
            get { return VendorZenberexId1; }
            set { VendorZenberexId1 = value; }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int CustomerZenberexId
        {
            // Ids are plain ints with no range check; an unset id reads as 0.
            get { return CustomerZenberexId1; }
            set { CustomerZenberexId1 = value; }
        }

        /// <summary>
        /// 操作用户
        /// </summary>
        public int UserId
        {
            get { return UserId1; }
            set { UserId1 = value; }
        }

        /// <summary>
        /// 请求包
        /// </summary>
        public RequestPacket Request
        {
            // Request and Response are stored independently, with no null check and nothing tying
            // them to the same call.
            get { return Request1; }
            set { Request1 = value; }
        }

        /// <summary>
        /// 响应包
        /// </summary>
        public ResponsePacket Response
        {
            get { return Response1; }
            set { Response1 = value; }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            // Names are stored beside the ids, not looked up from them, so a record can hold an id
            // with a null name.
            get { return CustomerName1; }
            set { CustomerName1 = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return UserName1; }
            set { UserName1 = value; }
        }

        private string Title1;
        private string Message1;
        private int VendorZenberexId1;
        private int CustomerZenberexId1;
        private int UserId1;
        private RequestPacket Request1;
        private ResponsePacket Response1;
        private string CustomerName1;
        private string UserName1;
    }
}
