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
            // as Program.Main: no WindowsFormsSynchronizationContext on the window thread (on Mono a service call
            // waiting under it now and then deadlocks until its timeout)
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            Host = SoaHost.Start(18739);
            RestoreSettings();
        }

        public SoaHost Host { get; }

        /// <summary>
        /// The program saves what a login or a chain choice sets (AppUtil.SaveConfig, also into the test config file, where
        /// it would outlast the run): puts back the values the test config (app.config) names.
        /// </summary>
        public void RestoreSettings()
        {
            AppUtil.SaveConfig("Rent", "2");
            AppUtil.SaveConfig("Chain", "0");
            AppUtil.SaveConfig("Code", "7");
            AppUtil.SaveConfig("LoginToken", "");
            AppUtil.SaveConfig("BarCode.SOA.URL", SoaHost.Address(18739, "ERP"));
        }

        public void Dispose()
        {
            RestoreSettings();
            Host.Dispose();
        }
    }
}
