using System;
using System.Data;
using System.Linq;
using System.Web;
using OracleStandIn;
using WebJobs;
using Xunit;

namespace Bll.Tests
{
    /// <summary>
    /// Every business-layer test runs logged in (tenant 2, chain 3, user 5) against a fresh database stand-in.
    /// The stand-in and HttpContext.Current are process-wide, so these tests run one at a time.
    /// </summary>
    [Collection("database stand-in")]
    public abstract class BllTestBase : IDisposable
    {
        protected BllTestBase()
        {
            StandInDb.Reset();
            WebLogin.SignIn(2, 3, 5);
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        /// <summary>Declares a procedure: its first argument as given, then n IN arguments p1..pn (pN is the code's slot N).</summary>
        protected static void Declare(string name, string first, ArgDirection direction, int n)
        {
            StandInDb.DeclareProcedure(name, new[] { (first, direction) }.Concat(Enumerable.Range(1, n).Select(i => ("p" + i, ArgDirection.In))).ToArray());
        }

        /// <summary>Declares a procedure: its first argument OUT (outName) or the REF CURSOR (outName null), then IN arguments a1..a(count-1).</summary>
        protected static void Declare(string name, string outName, int count)
        {
            StandInDb.DeclareProcedure(name, Enumerable.Range(0, count)
                .Select(i => i == 0 ? (outName ?? "cur", outName == null ? ArgDirection.RefCursor : ArgDirection.Out) : ("a" + i, ArgDirection.In)).ToArray());
        }

        /// <summary>A table with the comma-separated (untyped) columns and the given rows.</summary>
        protected static DataTable Table(string columns, params object[][] rows)
        {
            var table = new DataTable();
            foreach (string column in columns.Split(',')) table.Columns.Add(column);
            foreach (object[] row in rows) table.Rows.Add(row);
            return table;
        }

        /// <summary>A table whose columns take the types of the first row's values, and the given rows.</summary>
        protected static DataTable TypedTable(string columns, params object[][] rows)
        {
            var table = new DataTable();
            foreach (string column in columns.Split(',')) table.Columns.Add(column, rows[0][table.Columns.Count].GetType());
            foreach (object[] row in rows) table.Rows.Add(row);
            return table;
        }

        /// <summary>The journal entry of the one call to a procedure.</summary>
        protected static JournalEntry Call(string procedure)
        {
            return StandInDb.Journal.Single(e => string.Equals(e.CommandText.Trim(), procedure, StringComparison.OrdinalIgnoreCase));
        }
    }

    [CollectionDefinition("database stand-in", DisableParallelization = true)]
    public class DatabaseStandInCollection
    {
    }
}
