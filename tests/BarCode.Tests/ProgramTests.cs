using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BarCode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BarCode.Tests
{
    /// <summary>
    /// Main picks the window by the number of arguments. No server runs here, so each window meets the
    /// code's own failure message; whenever the program waits, the message box or dialog it shows is closed.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>Runs Main and returns the program's windows that were open, or being opened, whenever it waited.</summary>
        private static List<string> RunMain(params string[] args)
        {
            List<string> seen = new List<string>();
            EventHandler idle = (s, e) =>
            {
                foreach (StackFrame frame in new StackTrace().GetFrames())
                {
                    Type type = frame.GetMethod()?.DeclaringType;
                    if (type != null && typeof(Form).IsAssignableFrom(type) && type.Assembly == typeof(PrintMenu).Assembly)
                        seen.Add(type.Name);
                }
                List<Form> open = Application.OpenForms.Cast<Form>().ToList();
                seen.AddRange(open.Select(f => f.GetType().Name));
                // only a modal one (message box, login dialog), as a click would: the windows close themselves
                if (open.Count > 0 && open[open.Count - 1].Modal)
                    open[open.Count - 1].Close();
            };
            Application.Idle += idle;
            try
            {
                typeof(PrintMenu).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Application.Idle -= idle;
            }
            return seen.Distinct().ToList();
        }

        [Fact]
        public void NoArgumentsShowTheLoginDialog()
        {
            Assert.Contains("FrmLogin", RunMain());
        }

        [Theory]
        [InlineData("T1", "3")]
        [InlineData("T1", "12", "PP", "3")]
        public void TokenStartsOpenThePrintMenu(params string[] args)
        {
            List<string> seen = RunMain(args);
            Assert.Contains("PrintMenu", seen);
            Assert.DoesNotContain("FrmLogin", seen);
        }

        [Fact]
        public void SixArgumentsPrintTheBill()
        {
            List<string> seen = RunMain("T1", "PP", "12", "5", "0", "3");
            Assert.Contains("PrintBill", seen);
            Assert.DoesNotContain("StyleList", seen);
        }

        [Theory]
        [InlineData("T1", "PP", "12", " Edit ", "0", "3")]
        [InlineData("05", "0", "7", "3", "99", "", "3", "T1", "admin")]
        public void EditOrNineArgumentsOpenTheStyleList(params string[] args)
        {
            List<string> seen = RunMain(args);
            Assert.Contains("StyleList", seen);
            Assert.DoesNotContain("PrintBill", seen);
        }

        [Fact]
        public void OtherCountsOpenNothing()
        {
            Assert.Empty(RunMain("T1", "3", "PP"));
        }
    }
}
