// OracleStandIn: a plain stand-in for the product's Oracle database (its schema and ~1,720 stored procedures),
// which can't be had here. It is a small ADO.NET provider (StandInProvider.cs) that a test or example config
// registers under <system.data><DbProviderFactories> with the invariant name "OracleStandIn" and names as the
// providerName of its connection strings, in place of System.Data.OracleClient. It knows only what a test or
// the example puts into it (procedure declarations, rows per procedure / table / view), answers from that, and
// records every command it runs in a journal. It is not a database: SQL text is read only as far as the
// paging helper needs (the table or view named after the first FROM, COUNT(*), ROWNUM bounds).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OracleStandIn
{
    /// <summary>How a procedure argument is declared.</summary>
    public enum ArgDirection { In, Out, InOut, RefCursor }

    /// <summary>One command the stand-in ran: its text and the values it was given (IN and IN OUT parameters).</summary>
    public sealed class JournalEntry
    {
        public JournalEntry(string commandText, CommandType commandType, IList<KeyValuePair<string, object>> values)
        {
            CommandText = commandText;
            CommandType = commandType;
            Values = values;
        }

        public string CommandText { get; }
        public CommandType CommandType { get; }
        public IList<KeyValuePair<string, object>> Values { get; }

        /// <summary>The value given for a parameter (name without ':' and in any letter case).</summary>
        public object this[string name] => Values.First(v => StandInDb.SameName(v.Key, name)).Value;

        public override string ToString() => CommandText + "(" + string.Join(", ", Values.Select(v => v.Key + "=" + v.Value)) + ")";
    }

    /// <summary>The stand-in's store: process-wide, reset by <see cref="Reset"/>.</summary>
    public static class StandInDb
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, (string Name, ArgDirection Direction)[]> Procedures = new Dictionary<string, (string, ArgDirection)[]>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, DataTable[]> Rows = new Dictionary<string, DataTable[]>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, string> Messages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<JournalEntry> Entries = new List<JournalEntry>();
        private static int _lastNumber;

        /// <summary>Forgets all declarations, rows and journal entries, and restarts the message numbers.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                Procedures.Clear();
                Rows.Clear();
                Messages.Clear();
                Entries.Clear();
                _lastNumber = 0;
            }
        }

        /// <summary>Declares a procedure with its arguments in order, e.g. ("rMessage", ArgDirection.Out), ("vName", ArgDirection.In).</summary>
        public static void DeclareProcedure(string name, params (string Name, ArgDirection Direction)[] args)
        {
            lock (Sync) Procedures[name.Trim()] = args;
        }

        /// <summary>Rows a procedure answers (the n-th table for its n-th REF CURSOR), or that a table or view holds (the first table).</summary>
        public static void PutRows(string procedureOrTable, params DataTable[] tables)
        {
            lock (Sync) Rows[procedureOrTable.Trim()] = tables;
        }

        /// <summary>The message a procedure answers in its OUT arguments instead of "1:&lt;next number&gt;", e.g. "0:库存不足".</summary>
        public static void PutMessage(string procedure, string message)
        {
            lock (Sync) Messages[procedure.Trim()] = message;
        }

        internal static string FindMessage(string procedure)
        {
            lock (Sync) return Messages.TryGetValue(procedure.Trim(), out var message) ? message : null;
        }

        /// <summary>The committed commands, oldest first. Commands run in a transaction join it at commit; a rollback drops them.</summary>
        public static IList<JournalEntry> Journal
        {
            get { lock (Sync) return Entries.ToArray(); }
        }

        internal static (string Name, ArgDirection Direction)[] FindProcedure(string name)
        {
            lock (Sync) return Procedures.TryGetValue(name.Trim(), out var args) ? args : null;
        }

        // The n-th table put in for a name; else an empty table with one column named emptyColumn
        // (a result with no columns at all would be skipped by a data adapter and shift the tables after it).
        internal static DataTable FindRows(string name, int index, string emptyColumn)
        {
            lock (Sync)
            {
                if (Rows.TryGetValue(name.Trim(), out var tables) && index < tables.Length) return tables[index].Copy();
            }
            var empty = new DataTable();
            empty.Columns.Add(emptyColumn);
            return empty;
        }

        internal static int NextNumber()
        {
            lock (Sync) return ++_lastNumber;
        }

        internal static void Write(IEnumerable<JournalEntry> entries)
        {
            lock (Sync) Entries.AddRange(entries);
        }

        internal static bool SameName(string a, string b) => string.Equals(a.TrimStart(':'), b.TrimStart(':'), StringComparison.OrdinalIgnoreCase);
    }
}
