namespace BarCode.Entity
{
    /// <summary>
    /// 数据库连接设置
    /// </summary>
    public interface IDBSetting
    {
        /// <summary>
        /// 服务器
        /// </summary>
        string Server { get; }

        /// <summary>
        /// 数据库
        /// </summary>
        string Database { get; }
    }
}
