using System;
using SoaStandIn;
using Xunit;

namespace BarCode.Tests
{
    /// <summary>
    /// The SOA services stand-in, on the port the test config's service addresses name, for the tests of the
    /// program's jobs (class fixture: started once for the class, stopped after it).
    /// </summary>
    public class SoaStandInFixture : IDisposable
    {
        public SoaStandInFixture()
        {
            Host = SoaHost.Start(18739);
        }

        public SoaHost Host { get; }

        public void Dispose()
        {
            Host.Dispose();
        }
    }
}
