/*
 * Central data access: every public Execute method resolves to Run, which reuses the caller's
 * transaction or opens a connection, lets Prepare choose between stored procedure and SQL text,
 * executes, and then closes its own connection. Instances hold only a provider factory and a
 * connection string, so each call works on its own connection unless a DbTransaction is passed.
 * InTransaction wraps a call in a transaction that commits on success and rolls back on any
 * exception. Procedure parameters are derived from the database on every call and filled by
 * position in Bind.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;

namespace Zenberex.VCS_SAAS.DAL
{
    /// <summary>
    /// Oracle 数据访问。
    /// 连接字符串与驱动（providerName）取自配置文件的 connectionStrings：
    /// "DB" 为默认库；"rent&lt;租户ID&gt;" 为该租户的库（没有时用 "DB"）；其它按名称取（如 "DB4"）。
    /// 连接由 providerName 指定的 DbProviderFactory 创建（正式配置为 System.Data.OracleClient）。
    /// 存储过程（单个标识符，如 "up_basbrand_insert"）的参数由驱动推导，调用方的 object[] 按位置对应过程的参数：
    /// OUT 与 REF CURSOR 参数的位置只占位，缺少的末尾值为 null；outName 指定返回哪个 OUT 参数的值（不分大小写），
    /// 每个 REF CURSOR 填 DataSet 的一个表。其它文本按 SQL 执行，可带 OracleParameter。
    /// log 为操作说明，写入跟踪（Trace）。
    /// </summary>
    public class OracleDataAccess
    {
        private const string DefaultKey = "DB";
        /// <summary>
        /// Matches one identifier, optionally dotted, with surrounding whitespace only; e.g.
        /// "pkg.up_x" runs as a procedure, while "select 1 from dual" runs as SQL.
        /// </summary>
        private static readonly Regex ProcedureName = new Regex(@"^\s*[A-Za-z_][\w$#.]*\s*$");

        private readonly DbProviderFactory _factory;
        private readonly string _connectionString;

        private OracleDataAccess(ConnectionStringSettings settings)
        {
            // The provider's invariant name must be registered with DbProviderFactories, otherwise
            // creation fails here rather than on the first query.
            _factory = DbProviderFactories.GetFactory(settings.ProviderName);
            _connectionString = settings.ConnectionString;
        }

        #region 创建

        /// <summary>默认库（连接字符串 "DB"）</summary>
        public static OracleDataAccess CreateDataAccess()
        {
            return CreateDataAccess(DefaultKey);
        }

        /// <summary>租户的库（连接字符串 "rent&lt;租户ID&gt;"，没有时为默认库）；n 在各调用处都是 1</summary>
        public static OracleDataAccess CreateDataAccess(int rentId, int n)
        {
            // n is ignored; the result depends only on rentId.
            return CreateDataAccess(rentId);
        }

        /// <summary>租户的库（连接字符串 "rent&lt;租户ID&gt;"，没有时为默认库）</summary>
        public static OracleDataAccess CreateDataAccess(int rentId)
        {
            // E.g. rentId 12 uses "rent12" if configured, otherwise "DB".
            return ConfigurationManager.ConnectionStrings["rent" + rentId] != null ? CreateDataAccess("rent" + rentId) : CreateDataAccess();
        }

        /// <summary>按名称取连接字符串（如 "DB4"）</summary>
        public static OracleDataAccess CreateDataAccess(string key)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[key];
            if (settings == null) throw new ConfigurationErrorsException("配置文件中没有连接字符串 " + key);
            return new OracleDataAccess(settings);
        }

        /// <summary>新连接（未打开）</summary>
        public DbConnection CrerateConnection()
        {
            // Each call returns a new unopened connection that the caller must close, as Run and
            // ExecuteReader do.
            DbConnection conn = _factory.CreateConnection();
            conn.ConnectionString = _connectionString;
            return conn;
        }

        #endregion

        #region ExecuteNonQuery

        /// <summary>执行存储过程，返回名为 outName 的 OUT 参数的值</summary>
        public object ExecuteNonQuery(string proc, string log, string outName, params object[] values)
        {
            return ExecuteNonQuery((DbTransaction)null, proc, log, outName, values);
        }

        public object ExecuteNonQuery(DbTransaction tran, string proc, string log, string outName, params object[] values)
        {
            Log(log);
            // OutValue reads after execution, when the OUT parameters hold the values the
            // procedure set.
            return Run(tran, proc, values, null, cmd => { cmd.ExecuteNonQuery(); return OutValue(cmd, outName); });
        }

        public object ExecuteNonQuery(string proc, string log, string outName, params OracleParameter[] parameters)
        {
            Log(log);
            // With explicit parameters, Prepare skips derivation, so outName must match one of the
            // caller's parameter names.
            return Run(null, proc, null, parameters, cmd => { cmd.ExecuteNonQuery(); return OutValue(cmd, outName); });
        }

        /// <summary>执行存储过程或 SQL，返回受影响的行数</summary>
        public int ExecuteNonQuery(string proc, string log, params object[] values)
        {
            return ExecuteNonQuery((DbTransaction)null, proc, log, values);
        }

        public int ExecuteNonQuery(DbTransaction tran, string proc, string log, params object[] values)
        {
            Log(log);
            return Run(tran, proc, values, null, cmd => cmd.ExecuteNonQuery());
        }

        public int ExecuteNonQuery(DbTransaction tran, string proc, params object[] values)
        {
            return ExecuteNonQuery(tran, proc, null, values);
        }

        public int ExecuteNonQuery(string proc, params object[] values)
        {
            return ExecuteNonQuery((DbTransaction)null, proc, null, values);
        }

        public int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, (string)null);
        }

        public int ExecuteNonQuery(string sql, string log)
        {
            // The cast picks the values overload; if the text is a procedure name, every input
            // parameter gets DBNull.
            return ExecuteNonQuery((DbTransaction)null, sql, log, (object[])null);
        }

        public int ExecuteNonQuery(string sql, params OracleParameter[] parameters)
        {
            return ExecuteNonQuery((DbTransaction)null, sql, null, parameters);
        }

        public int ExecuteNonQuery(string sql, string log, params OracleParameter[] parameters)
        {
            return ExecuteNonQuery((DbTransaction)null, sql, log, parameters);
        }

        public int ExecuteNonQuery(DbTransaction tran, string proc, string log, OracleParameter[] parameters)
        {
            Log(log);
            return Run(tran, proc, null, parameters, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>level 不为 0 时存储过程在自己的事务中执行（ReadCommitted），返回名为 outName 的 OUT 参数的值</summary>
        public object ExecuteNonQuery(int level, string proc, string outName, params object[] values)
        {
            // Level 0 runs without a transaction; any other value, including a negative one, runs
            // inside a ReadCommitted transaction.
            if (level == 0) return ExecuteNonQuery(proc, null, outName, values);
            return ExecuteNonQuery(Isolation.ReadCommitted, proc, outName, values);
        }

        public object ExecuteNonQuery(bool level, string proc, string outName, params object[] values)
        {
            return ExecuteNonQuery(level ? 1 : 0, proc, outName, values);
        }

        public object ExecuteNonQuery(Isolation isolation, string proc, string outName, params object[] values)
        {
            // InTransaction opens and disposes the connection, so the procedure has committed by
            // the time this returns.
            return InTransaction((IsolationLevel)isolation, tran => ExecuteNonQuery(tran, proc, null, outName, values));
        }

        /// <summary>是存储过程还是 SQL 由 proc 的写法决定</summary>
        public object ExecuteNonQuery(CommandType commandType, string proc, string outName, params object[] values)
        {
            // commandType is ignored, and no log is written.
            return ExecuteNonQuery(proc, null, outName, values);
        }

        /// <summary>在调用方的事务中执行，level 不再起作用</summary>
        public object ExecuteNonQuery(int level, DbTransaction tran, string proc, string outName, params object[] values)
        {
            // The caller's transaction is never committed or rolled back here.
            return ExecuteNonQuery(tran, proc, null, outName, values);
        }

        public object ExecuteNonQuery(bool level, DbTransaction tran, string proc, string outName, params object[] values)
        {
            return ExecuteNonQuery(tran, proc, null, outName, values);
        }

        public object ExecuteNonQuery(DbTransLevel level, DbTransaction tran, string proc, string outName, params object[] values)
        {
            return ExecuteNonQuery(tran, proc, null, outName, values);
        }

        /// <summary>shardId 大于 0 时在库 "DB&lt;shardId&gt;" 上执行</summary>
        public object ExecuteNonQuery(int shardId, string proc, string log, string outName, object[] values)
        {
            // For shardId above 0, each call creates a new instance, so "DB<shardId>" must exist
            // in configuration or ConfigurationErrorsException is thrown.
            return (shardId > 0 ? CreateDataAccess("DB" + shardId) : this).ExecuteNonQuery(proc, log, outName, values);
        }

        #endregion

        #region ExecuteDataSet / ExecuteDataTable / ExecuteScalar / ExecuteReader

        /// <summary>执行存储过程或 SQL：每个 REF CURSOR（或查询结果）一个表</summary>
        public DataSet ExecuteDataSet(string proc, string log, params object[] values)
        {
            Log(log);
            // Fill makes one table per result set or REF CURSOR, named Table, Table1 and so on.
            return Run(null, proc, values, null, Fill);
        }

        public DataSet ExecuteDataSet(string proc, params object[] values)
        {
            return ExecuteDataSet(proc, null, values);
        }

        public DataSet ExecuteDataSet(string sql)
        {
            return ExecuteDataSet(sql, (string)null);
        }

        public DataSet ExecuteDataSet(string sql, params OracleParameter[] parameters)
        {
            return ExecuteDataSet(sql, null, parameters);
        }

        public DataSet ExecuteDataSet(string proc, string log, OracleParameter[] parameters)
        {
            Log(log);
            return Run(null, proc, null, parameters, Fill);
        }

        /// <summary>level 不为 0 时在自己的事务中执行（ReadCommitted）</summary>
        public DataSet ExecuteDataSet(string proc, string log, int level, object[] values)
        {
            if (level == 0) return ExecuteDataSet(proc, log, values);
            Log(log);
            // The log is written before the transaction starts; a failure rolls back whatever the
            // procedure changed.
            return InTransaction(IsolationLevel.ReadCommitted, tran => Run(tran, proc, values, null, Fill));
        }

        public DataTable ExecuteDataTable(string sql, OracleParameter[] parameters)
        {
            // Tables[0] throws when the command returns no result set.
            return ExecuteDataSet(sql, null, parameters).Tables[0];
        }

        public object ExecuteScalar(string sql)
        {
            return ExecuteScalar(sql, (string)null);
        }

        public object ExecuteScalar(string sql, string log)
        {
            Log(log);
            // Returns the first column of the first row, or null when there are no rows.
            return Run(null, sql, null, null, cmd => cmd.ExecuteScalar());
        }

        public object ExecuteScalar(string sql, params OracleParameter[] parameters)
        {
            return Run(null, sql, null, parameters, cmd => cmd.ExecuteScalar());
        }

        /// <summary>读取器关闭时连接随之关闭</summary>
        public IDataReader ExecuteReader(string sql)
        {
            // On success the connection stays open: CloseConnection ties it to the reader, so the
            // caller must dispose the reader.
            DbConnection conn = CrerateConnection();
            conn.Open();
            try
            {
                DbCommand cmd = conn.CreateCommand();
                Prepare(cmd, sql, null, null);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // A failure leaves no reader to close the connection, so it is closed here before
                // rethrowing.
                conn.Close();
                throw;
            }
        }

        #endregion

        #region 执行

        // 在事务的连接上（tran 不为 null）或在新打开的连接上执行 run
        private T Run<T>(DbTransaction tran, string text, object[] values, OracleParameter[] parameters, Func<DbCommand, T> run)
        {
            // A transaction brings its own open connection, which stays open for the caller;
            // otherwise a new one is opened and closed in finally.
            DbConnection conn = tran != null ? tran.Connection : CrerateConnection();
            try
            {
                if (tran == null) conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = tran;
                    Prepare(cmd, text, values, parameters);
                    T result = run(cmd);
                    // CopyBack must follow run, because output values exist only after execution.
                    CopyBack(cmd, parameters);
                    return result;
                }
            }
            finally
            {
                if (tran == null) conn.Close();
            }
        }

        private T InTransaction<T>(IsolationLevel level, Func<DbTransaction, T> run)
        {
            using (DbConnection conn = CrerateConnection())
            {
                conn.Open();
                DbTransaction tran = conn.BeginTransaction(level);
                try
                {
                    // Any exception from run leads to Rollback and is rethrown; the using block
                    // then closes the connection.
                    T result = run(tran);
                    tran.Commit();
                    return result;
                }
                catch
                {
                    tran.Rollback();
                    throw;
                }
            }
        }

        private DataSet Fill(DbCommand cmd)
        {
            // The adapter comes from the same factory as the connection, so it matches the
            // provider's command type.
            DbDataAdapter adapter = _factory.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            return ds;
        }

        // 存储过程：推导参数并按位置赋值；SQL：带上调用方的参数
        private void Prepare(DbCommand cmd, string text, object[] values, OracleParameter[] parameters)
        {
            if (ProcedureName.IsMatch(text))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = text.Trim();
                // When the caller supplies parameters, derivation and binding are skipped even for
                // a procedure name.
                if (parameters == null)
                {
                    DeriveParameters(cmd);
                    Bind(cmd, values);
                }
            }
            else
            {
                cmd.CommandText = text;
            }
            if (parameters != null) AddParameters(cmd, parameters);
        }

        // 各驱动的 CommandBuilder 都有静态的 DeriveParameters(驱动的 Command)，如 OracleCommandBuilder.DeriveParameters(OracleCommand)
        private void DeriveParameters(DbCommand cmd)
        {
            // Reflection finds the provider's own method, because DbCommandBuilder has no common
            // DeriveParameters; the connection is already open, since Run and ExecuteReader open
            // it before Prepare.
            MethodInfo derive = _factory.CreateCommandBuilder().GetType().GetMethod("DeriveParameters", new[] { cmd.GetType() });
            try
            {
                derive.Invoke(null, new object[] { cmd });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception keeps the provider's error type and stack trace
                // instead of TargetInvocationException.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        // 值比参数少、且 OUT 或游标参数的位置上有值时（调用处没给它们留 null 的位置），值依次填给输入参数
        private static void Bind(DbCommand cmd, object[] values)
        {
            // E.g. for (a IN, b OUT, c IN), the values {1, 2} fill b's position with a value, so
            // inputsOnly is true and gives a=1, c=2; the values {1, null, 2} align by position
            // instead.
            bool inputsOnly = values != null && values.Length < cmd.Parameters.Count
                && Enumerable.Range(0, values.Length).Any(i => !IsInput(cmd.Parameters[i]) && values[i] != null);
            for (int i = 0, v = 0; i < cmd.Parameters.Count; i++)
            {
                DbParameter p = cmd.Parameters[i];
                if (IsInput(p))
                {
                    int k = inputsOnly ? v++ : i;
                    // Missing or null values become DBNull, so trailing parameters may be left
                    // out.
                    p.Value = values != null && k < values.Length && values[k] != null ? values[k] : DBNull.Value;
                }
                // 推导出的字符型输出参数没有长度
                if (p.Direction != ParameterDirection.Input && p.Size == 0) p.Size = 4000;
            }
        }

        private static bool IsInput(DbParameter p)
        {
            // InputOutput counts as input, so it receives a caller value and still returns one.
            return p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput;
        }

        // 驱动不是 Oracle 时把 OracleParameter 抄成驱动自己的参数
        private static void AddParameters(DbCommand cmd, OracleParameter[] parameters)
        {
            foreach (OracleParameter op in parameters)
            {
                // OracleParameter objects are added as they are, so they receive output values
                // directly.
                if (cmd is OracleCommand)
                {
                    cmd.Parameters.Add(op);
                    continue;
                }
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = op.ParameterName;
                p.Direction = op.Direction;
                p.Size = op.Size;
                // A null Value becomes DBNull, so the provider sends SQL NULL.
                p.Value = op.Value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
        }

        // 输出值抄回调用方的 OracleParameter；Oracle 的参数从命令上取下，以便调用方再用
        private static void CopyBack(DbCommand cmd, OracleParameter[] parameters)
        {
            if (parameters == null) return;
            if (cmd is OracleCommand)
            {
                // A parameter can sit in only one collection, so clearing lets the caller pass the
                // same objects to another command.
                cmd.Parameters.Clear();
                return;
            }
            // Output values are copied back by index, matching the order in which AddParameters
            // added them.
            for (int i = 0; i < parameters.Length; i++)
                if (parameters[i].Direction != ParameterDirection.Input) parameters[i].Value = cmd.Parameters[i].Value;
        }

        private static object OutValue(DbCommand cmd, string outName)
        {
            // Names compare ignoring case and a leading colon, so ":P_ID" matches "p_id"; when
            // nothing matches, the result is null.
            foreach (DbParameter p in cmd.Parameters)
                if (string.Equals(p.ParameterName.TrimStart(':'), (outName ?? "").TrimStart(':'), StringComparison.OrdinalIgnoreCase))
                    return p.Value;
            return null;
        }

        private static void Log(string log)
        {
            // Empty logs are skipped; messages go to Trace under category OracleDataAccess.
            if (!string.IsNullOrEmpty(log)) Trace.WriteLine(log, "OracleDataAccess");
        }

        #endregion
    }
}
