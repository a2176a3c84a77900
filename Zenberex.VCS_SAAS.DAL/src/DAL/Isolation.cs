using System.Data;

namespace Zenberex.VCS_SAAS.DAL
{
    /// <summary>
    /// 存储过程在自己的事务中执行时的隔离级别
    /// </summary>
    public enum Isolation
    {
        ReadCommitted = IsolationLevel.ReadCommitted
    }

    /// <summary>
    /// 事务级别：None 表示不另开事务（在调用方给出的事务中执行）
    /// </summary>
    public enum DbTransLevel
    {
        None = 0
    }
}
