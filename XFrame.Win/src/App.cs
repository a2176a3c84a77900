/*
 * Holds one process-wide App, stored through SetCurrent, and gives overridable defaults for the
 * main form, login form, back color, login state and tray icon setup. Current<T> returns the
 * stored instance when it is a T. Otherwise it builds a new T. MainForm creates its form on first
 * read and then reuses it.
 */
using System;
using System.Windows.Forms;
using XFrame.Win.Forms;

namespace XFrame.Win
{
    /// <summary>
    /// 应用程序类
    /// </summary>
    public class App
    {
         static App? _current;

        internal static void SetCurrent(App app)
        {
            _current = app;
        }

        public static T Current<T>()
            where T: App
        {
            
            // When nothing is stored, or the stored app is another type, a new T is made with its
            // parameterless constructor on every call and never saved, so repeated calls return
            // different objects.
            if (_current is not T lApp)
            {
                return Activator.CreateInstance<T>();
            }

            return lApp;
        }
        /// <summary>
        /// 系统托盘
        /// </summary>
        protected internal NotifyIcon NotifyIcon { get; set; } = null!;

        private Form? _frmMain;
        public virtual System.Drawing.Color FromBackColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(238, 246, 251);
            }
        }

        public virtual bool IsLogined { get { return false; } }


        public virtual Form MainForm
        {
            get
            {
                // Built from this app on the first read only; the internal setter can swap in
                // another form.
                _frmMain ??= new FrmMain(this);
                
                return _frmMain;
            }
            internal set
            {
                _frmMain = value;
            }
        }


        public virtual Form? LoginForm
        {
            get
            {
                // No login form by default; subclasses override this to supply one.
                return null;
            }
        }

        /// <summary>
        /// 初始化控制台菜单
        /// </summary>
        protected internal virtual void InitializeNotifyIcon()
        {
        }
    }
}
