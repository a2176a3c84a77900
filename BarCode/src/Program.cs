/*
 * Entry point that chooses the first window by the number of command-line arguments. With none,
 * two or four arguments, it builds a PrintMenu from them and runs it only when CanRun is true.
 * With six, it checks the fourth argument, and with nine it opens StyleList. Any other count opens
 * no window and the process exits. An exception thrown while building or running a window is shown
 * to the user and then logged.
 */
using System;
using System.Windows.Forms;

namespace BarCode
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono: with WindowsFormsSynchronizationContext installed on the window thread, a service call (WCF over
            // HttpWebRequest) waiting there now and then deadlocks until its timeout; nothing here posts to that context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                if (args.Length == 0)
                {

                    var pm = new PrintMenu();

                    if (pm.CanRun)
                    {
                        Application.Run(pm);
                    }

                }
                else if (args.Length == 2)
                {

                    var pm = new PrintMenu(args[0], args[1]);

                    if (pm.CanRun)
                    {
                        Application.Run(pm);
                    }

                }
                else if (args.Length == 4)
                {

                    var pm = new PrintMenu(args[0], args[1], args[2], args[3]);

                    if (pm.CanRun)
                    {
                        Application.Run(pm);
                    }

                }
                else if (args.Length == 6)
                {
                    var act = args[3].Trim();
                    // The check trims and ignores case, e.g. a fourth argument of " Edit " opens
                    // StyleList; any other value opens PrintBill. Both get the whole array.
                    if ("edit".Equals(act, StringComparison.CurrentCultureIgnoreCase))
                    {
                        Application.Run(new StyleList(args));
                    }
                    else
                    {
                        Application.Run(new PrintBill(args));
                    }
                }
                else if (args.Length == 9)
                {
                    Application.Run(new StyleList(args));
                }
            }
            catch (Exception ex)
            {
                // The message is shown before the exception is logged under "BarCode.Main".
                MessageBox.Show(ex.Message);
                LogHelper.WriteServerLog("[BarCode条码打印]" + ex.Message, "BarCode.Main", ex);
            }
        }
    }
    /// <summary>
    /// The sync form uses Code as a list group key and Title as that group's label. Both are also
    /// sent as request parameters.
    /// </summary>
    public class BillType
    {
        public string Title { get; set; }
        public string Code { get; set; }
        public string Mid { get; set; }
    }
}
