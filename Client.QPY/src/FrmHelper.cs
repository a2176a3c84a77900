/*
 * Static Windows Forms helpers with no state of their own. They build folder paths under the
 * startup directory and check whether a form with a given name is open. They also start a named
 * Windows service if it is not running, read and toggle lock keys by sending simulated key presses
 * through user32, ping a host, and raise a window by briefly attaching this thread's input to the
 * foreground window's thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Net.NetworkInformation;


namespace Client.QPY
{
    /// <summary>
    /// 窗体助手类
    /// </summary>
    public class FrmHelper
    {
        /// <summary>
        /// 扩展键标志
        /// </summary>
        private const uint KEYEVENTF_EXTENDEDKEY = 0x0001;
        /// <summary>
        /// 键被释放
        /// </summary>
        private const uint KEYEVENTF_KEYUP = 0x0002;
        /// <summary>
        /// 获取指定虚拟键状态
        /// </summary>
        /// <param name="nVirtKey"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetKeyState")]
        static extern short GetKeyState(int nVirtKey);
        /// <summary>
        /// 按下 释放 虚拟按键
        /// </summary>
        /// <param name="bVk"></param>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        private static extern void keybd_event(
            byte bVk,
            byte bScan,
            uint dwFlags,
            uint dwExtraInfo
            );
        /// <summary>
        /// 谁拥有焦点
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// 获取线程id
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="ProcessId"></param>
        /// <returns></returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);
        /// <summary>
        /// 附加线程
        /// </summary>
        /// <param name="idAttach"></param>
        /// <param name="idAttachTo"></param>
        /// <param name="fAttach"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "AttachThreadInput")]
        private static extern IntPtr AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, int fAttach);
        /// <summary>
        /// 获取当前线程id
        /// </summary>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
        private static extern IntPtr GetCurrentThreadId();
        /// <summary>
        /// Z轴
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "BringWindowToTop")]
        private static extern int BringWindowToTop(IntPtr hWnd);
        /// <summary>
        /// 当前应用所在目录
        /// </summary>
        public static String CurrAppStartupPath
        {
            get { 
               // StartupPath normally has no trailing separator, so "C:\App" becomes "C:\App/",
               // and the Logs and BarCode paths below are appended to that.
               String tempPath= System.Windows.Forms.Application.StartupPath;

                  if(!tempPath.EndsWith("/"))
                  {
                      tempPath += "/";
                  }

                  return tempPath;
            }
        }

        /// <summary>
        /// 当前应用日志目录
        /// </summary>
        public static String CurrLogPath
        {
            get
            {
                // Builds on CurrAppStartupPath, so with startup "C:\App" this yields
                // "C:\App/Logs/"; the folder is not created here.
                return CurrAppStartupPath + "Logs/";
            }
        }


        /// <summary>
        /// 当前应用打印目录
        /// </summary>
        public static String CurrPrinterPath
        {
            get
            {
                return CurrAppStartupPath + "BarCode/";
            }
        }

        /// <summary>
        /// 窗体是否已经打开
        /// </summary>
        /// <param name="Forms"></param>
        /// <returns></returns>
        public static bool CheckFormIsOpen(string Forms)
        {
            bool b = false;
            // The match is against Form.Name, not the form's type or caption, using a
            // culture-aware case-insensitive comparison; with no open forms the loop never runs
            // and false is returned.
            FormCollection fc = Application.OpenForms;
            foreach (Form item in fc)
            {
                if (item.Name.Equals(Forms, StringComparison.CurrentCultureIgnoreCase))
                {
                    b = true; break;
                }
            }
            return b;

        }

        /// <summary>
        /// 检测服务状态
        /// </summary>
        public static void CheckServerState(string ServiceName)
        {

            try
            {
                // Every failure in this method, including a null ServiceName or an error from
                // Start, is swallowed by the empty catch, so callers get no signal that the
                // service is still stopped.
                ServiceController[] services = ServiceController.GetServices();

                for(int i=0;i<services.Length;i++ )
                {
                    // The argument is trimmed before comparing, so " MyService " matches a service
                    // named "myservice".
                    if (services[i].ServiceName.Equals(ServiceName.Trim(),StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (services[i].Status == ServiceControllerStatus.Running)
                        {
                            break;
                        }
                        else
                        {
                            // Start only requests the start and does not wait for the Running
                            // status; the loop stops at the first name match either way.
                            services[i].Start();
                            break;
                        }                        
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置按大小写键
        /// </summary>
        public static void SetCapsLock()
        {           
            SetState(VirtualKeys.VK_CAPITAL, true);
        }
        /// <summary>
        /// 设置按小写键
        /// </summary>
        public static void SetCapsLockFalse()
        {
            SetState(VirtualKeys.VK_CAPITAL, false);
        }
        /// <summary>
        /// 设置指定虚拟键状态
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="State"></param>
        public static void SetState(VirtualKeys Key, bool State)
        {
            // GetState reads the current toggle state, so a key press and release are sent only
            // when it differs, and calling twice with the same State toggles once.
            if (State != GetState( Key))
            {

                // The first call presses the key and the second releases it; both carry the
                // extended-key flag and the same fixed scan code, and together they flip the lock
                // state.
                keybd_event((byte)Key, 0x45, KEYEVENTF_EXTENDEDKEY, 0);
                keybd_event((byte)Key, 0x45, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, 0);
            }
        }
        /// <summary>
        /// 获取指定虚拟键状态
        /// </summary>
        /// <param name="Key">虚拟键键码</param>
        /// <returns></returns>
        public static bool GetState(VirtualKeys  Key)
        {
            // GetKeyState sets the low bit when the key is toggled on and the high bit while it is
            // held down, so this equals 1, and returns true, only when the key is toggled on and
            // not being pressed at that moment.
            return GetKeyState((byte)Key) == 1;
        }

        /// <summary>
        /// ping
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static PingReply Ping(string address)
        {
            // Send uses the default timeout and blocks until a reply or timeout; exceptions such
            // as an unresolvable host are not caught here and reach the caller, and the Ping
            // object is disposed after the reply is taken.
            using (Ping p = new Ping())
            {
                return p.Send(address);
            }
        }
        /// <summary>
        /// 激活一个指定窗口
        /// </summary>
        /// <param name="h"></param>
        public static void ActiveWin(IntPtr h)
        {

            //获取顶层窗口句柄
            IntPtr h1 = GetForegroundWindow();
            //获取顶层窗口所属线程id
            IntPtr h2 = GetWindowThreadProcessId(h1, IntPtr.Zero);
            //获取当前线程id
            IntPtr t = GetCurrentThreadId();
            //附加线程（把两个线程绑定关联）
            AttachThreadInput(h2, t, 1);
            //把h顶层
            BringWindowToTop(h);
            //卸载线程
            AttachThreadInput(h2, t, 0);
        }
    }

    /// <summary>
    /// 虚拟键  数值对应
    /// </summary>
    public enum VirtualKeys : byte
    {
        /// <summary>
        /// 数字小键盘的 Num Lock 键
        /// </summary>
        VK_NUMLOCK = 0x90,
        /// <summary>
        /// 滚动锁定键
        /// </summary>
        VK_SCROLL = 0x91,
        /// <summary>
        ///大小锁定键
        /// </summary>
        VK_CAPITAL = 0x14,

        VK_A = 0x3E
    }



}
