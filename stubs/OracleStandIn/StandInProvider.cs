// OracleStandIn: the ADO.NET classes of the plain Oracle stand-in (see StandInDb.cs for what it is and why).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace OracleStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new StandInParameter();
        public override DbDataAdapter CreateDataAdapter() => new StandInDataAdapter();
        public override DbCommandBuilder CreateCommandBuilder() => new StandInCommandBuilder();
    }

    public sealed class StandInConnection : DbConnection
    {
        private ConnectionState _state = ConnectionState.Closed;
        internal StandInTransaction Transaction;

        public override string ConnectionString { get; set; } = "";
        public override string Database => "";
        public override string DataSource => ConnectionString;
        public override string ServerVersion => "OracleStandIn";
        public override ConnectionState State => _state;

        public override void ChangeDatabase(string databaseName) { }
        /// <summary>
        /// Only the state changes here, and the connection string is never read, whereas a real
        /// provider connects and fails on an empty or bad connection string.
        /// </summary>
        public override void Open() => _state = ConnectionState.Open;

        public override void Close()
        {
            Transaction = null;
            _state = ConnectionState.Closed;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (_state != ConnectionState.Open || Transaction != null) throw new InvalidOperationException("连接未打开或已有事务");
            return Transaction = new StandInTransaction(this, isolationLevel);
        }

        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        private readonly IsolationLevel _isolationLevel;
        internal readonly List<JournalEntry> Pending = new List<JournalEntry>();

        internal StandInTransaction(StandInConnection connection, IsolationLevel isolationLevel)
        {
            _connection = connection;
            _isolationLevel = isolationLevel;
        }

        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => _isolationLevel;

        public override void Commit()
        {
            End();
            StandInDb.Write(Pending);
        }

        public override void Rollback() => End();

        private void End()
        {
            if (_connection.Transaction != this) throw new InvalidOperationException("事务已结束");
            _connection.Transaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (_connection.Transaction == this) _connection.Transaction = null;
            base.Dispose(disposing);
        }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection _parameters = new StandInParameterCollection();

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => _parameters;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new StandInParameter();

        public override int ExecuteNonQuery()
        {
            Execute();
            // Reports 1 for any procedure call or non-query text and -1 for a query, whereas a
            // real provider returns the number of rows the DML touched.
            return CommandType == CommandType.StoredProcedure || !IsQuery ? 1 : -1;
        }

        public override object ExecuteScalar()
        {
            DataTable[] results = Execute();
            return results.Length > 0 && results[0].Rows.Count > 0 && results[0].Columns.Count > 0 ? results[0].Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            DataTable[] results = Execute();
            // The behavior argument is ignored, so CommandBehavior.CloseConnection does not close
            // the connection when the reader closes, as it does with a real provider.
            return new DataTableReader(results.Length > 0 ? results : new[] { new DataTable() });
        }

        private bool IsQuery => Regex.IsMatch(CommandText, @"^\s*(select|with)\b", RegexOptions.IgnoreCase);

        // Runs the command: returns its result sets and writes it to the journal (or to the open transaction).
        private DataTable[] Execute()
        {
            var connection = (StandInConnection)Connection;
            if (connection == null || connection.State != ConnectionState.Open) throw new InvalidOperationException("连接未打开");
            var entry = new JournalEntry(CommandText, CommandType, _parameters.Cast<DbParameter>()
                .Where(p => p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                .Select(p => new KeyValuePair<string, object>(p.ParameterName, p.Value)).ToList());
            DataTable[] results = CommandType == CommandType.StoredProcedure ? RunProcedure() : RunText();
            if (connection.Transaction != null) connection.Transaction.Pending.Add(entry);
            else StandInDb.Write(new[] { entry });
            return results;
        }

        // A procedure: every OUT and IN OUT argument gets the message "1:<next number>", the n-th REF CURSOR the n-th table put in.
        private DataTable[] RunProcedure()
        {
            var args = StandInDb.FindProcedure(CommandText);
            if (args == null) throw new InvalidOperationException("ORA-06550: 存储过程 " + CommandText.Trim() + " 未声明");
            if (args.Length != _parameters.Count) throw new InvalidOperationException("PLS-00306: 调用 " + CommandText.Trim() + " 时参数个数错误");
            var results = new List<DataTable>();
            for (int i = 0; i < args.Length; i++)
            {
                // A real procedure sets its own OUT arguments, but here each OUT and IN OUT
                // argument gets the put-in message, or else "1:" plus the next counter value, so
                // the first call after Reset with two OUT arguments gets "1:1" and "1:2";
                // arguments match parameters by position, not by name.
                if (args[i].Direction == ArgDirection.RefCursor) results.Add(StandInDb.FindRows(CommandText, results.Count, args[i].Name));
                else if (args[i].Direction == ArgDirection.Out || args[i].Direction == ArgDirection.InOut) _parameters[i].Value = StandInDb.FindMessage(CommandText) ?? "1:" + StandInDb.NextNumber();
            }
            return results.ToArray();
        }

        // SQL text: a query answers the rows put in for the table or view after its first FROM, as COUNT(*)
        // when it selects that, cut by "rownum <= n" and "<rownum alias> > m" when present; other text changes nothing.
        private DataTable[] RunText()
        {
            // Text that is not a query changes nothing and yields no result set, where a real
            // database would run the insert, update or delete.
            if (!IsQuery) return new DataTable[0];
            Match from = Regex.Match(CommandText, @"\bfrom\s+([A-Za-z_][\w$#.]*)", RegexOptions.IgnoreCase);
            DataTable rows = StandInDb.FindRows(from.Success ? from.Groups[1].Value : "DUAL", 0, from.Success ? from.Groups[1].Value : "DUAL");
            // COUNT(*) counts every row put in for the table and ignores any WHERE clause, which a
            // real database would apply.
            if (Regex.IsMatch(CommandText, @"^\s*select\s+count\s*\(\s*\*\s*\)", RegexOptions.IgnoreCase))
            {
                var count = new DataTable();
                count.Columns.Add("COUNT(*)", typeof(decimal));
                count.Rows.Add((decimal)rows.Rows.Count);
                return new[] { count };
            }
            Match upTo = Regex.Match(CommandText, @"\brownum\s*<=\s*(:?\w+)", RegexOptions.IgnoreCase);
            Match alias = Regex.Match(CommandText, @"\brownum\s+(?:as\s+)?([A-Za-z_]\w*)", RegexOptions.IgnoreCase);
            Match after = alias.Success ? Regex.Match(CommandText, @"\b" + alias.Groups[1].Value + @"\s*>\s*(:?\w+)", RegexOptions.IgnoreCase) : Match.Empty;
            IEnumerable<DataRow> kept = rows.Rows.Cast<DataRow>();
            // Only the ROWNUM bounds cut the rows, and other conditions are ignored; with "rownum
            // <= :hi" at 20 and "rn > :lo" at 10, Take(20) and then Skip(10) keep the 11th to 20th
            // rows put in.
            if (upTo.Success) kept = kept.Take(ValueOf(upTo.Groups[1].Value));
            if (after.Success) kept = kept.Skip(ValueOf(after.Groups[1].Value));
            DataTable page = rows.Clone();
            foreach (DataRow row in kept.ToList()) page.ImportRow(row);
            return new[] { page };
        }

        // A number written in the text, or the value of the parameter named there.
        private int ValueOf(string token)
        {
            if (int.TryParse(token, out int n)) return n;
            DbParameter p = _parameters.Cast<DbParameter>().First(x => StandInDb.SameName(x.ParameterName, token));
            return Convert.ToInt32(p.Value, CultureInfo.InvariantCulture);
        }
    }

    public sealed class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> _items = new List<DbParameter>();

        public override int Count => _items.Count;
        public override object SyncRoot => _items;
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;

        public override int Add(object value)
        {
            _items.Add((DbParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains((DbParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf((DbParameter)value);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => StandInDb.SameName(p.ParameterName, parameterName));
        public override void Insert(int index, object value) => _items.Insert(index, (DbParameter)value);
        public override void Remove(object value) => _items.Remove((DbParameter)value);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = value;
    }

    public sealed class StandInDataAdapter : DbDataAdapter
    {
    }

    public sealed class StandInCommandBuilder : DbCommandBuilder
    {
        /// <summary>Fills the command's parameters from the procedure's declaration, like OracleCommandBuilder.DeriveParameters.</summary>
        public static void DeriveParameters(StandInCommand command)
        {
            // The arguments come from StandInDb.DeclareProcedure rather than from the database
            // catalogue that OracleCommandBuilder queries.
            var args = StandInDb.FindProcedure(command.CommandText);
            if (args == null) throw new InvalidOperationException("ORA-06564: 存储过程 " + command.CommandText.Trim() + " 未声明");
            command.Parameters.Clear();
            foreach (var arg in args)
            {
                command.Parameters.Add(new StandInParameter
                {
                    ParameterName = arg.Name.ToUpperInvariant(),
                    Direction = arg.Direction == ArgDirection.In ? ParameterDirection.Input
                        : arg.Direction == ArgDirection.InOut ? ParameterDirection.InputOutput : ParameterDirection.Output,
                    DbType = arg.Direction == ArgDirection.RefCursor ? DbType.Object : DbType.String
                });
            }
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) => "p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => ":p" + parameterOrdinal;
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
    }
}
