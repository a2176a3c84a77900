/*
 * Runs raw SQL text against SQL Server through the SqlClient provider factory, opening a new
 * connection for each call and closing it when the call returns.
 */
using System.Data;
using System.Data.Common;

namespace XFrame.DB
{
    public enum DbProvider
    {
        MSSQL_SqlClient
    }

    /// <summary>
    /// 直接执行 SQL 的数据库帮助类
    /// </summary>
    public class DBHelper
    {
        private readonly DbProviderFactory _factory;
        private readonly string _connectionString;

        public DBHelper(DbProvider provider, string connectionString)
        {
            _factory = System.Data.SqlClient.SqlClientFactory.Instance;
            _connectionString = connectionString;
        }

        /// <summary>
        /// The adapter fills a new DataTable. Because the connection is already open, Fill leaves
        /// it open, and the using block closes it.
        /// </summary>
        public DataTable ExecuteDataTable(string sql)
        {
            using (var conn = Open())
            using (var adapter = _factory.CreateDataAdapter())
            {
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                adapter.SelectCommand = cmd;
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Returns the count reported by ExecuteNonQuery, which is the number of rows changed by
        /// insert, update or delete statements.
        /// </summary>
        public int Execute(string sql)
        {
            using (var conn = Open())
            {
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteNonQuery();
            }
        }

        private DbConnection Open()
        {
            var conn = _factory.CreateConnection();
            conn.ConnectionString = _connectionString;
            conn.Open();
            return conn;
        }
    }
}
