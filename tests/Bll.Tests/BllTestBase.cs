using System;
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
