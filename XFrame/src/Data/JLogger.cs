/*
 * Appends plain text entries to one log file per logger name and day, under the program's Logs
 * folder. Each public method picks a level and forwards to Write. Write builds the entry:
 * timestamp with milliseconds, level in brackets, name, optional source and message, then the
 * exception on the next line. A process-wide lock serialises the append so concurrent writers
 * don't interleave their entries.
 */
using System;
using System.IO;
using System.Text;

namespace XFrame.Data
{
    /// <summary>
    /// 日志：写到程序目录下 Logs/{名称}_{日期}.log
    /// </summary>
    public class JLogger
    {
        /// <summary>
        /// Created on the first read of Current with the name XFrame, and shared by every caller of
        /// Current after that.
        /// </summary>
        private static JLogger _current;
        private static readonly object SyncRoot = new object();
        private readonly string _name;

        public JLogger(string name)
        {
            _name = name;
        }

        /// <summary>
        /// The type's full name, namespace included, becomes the file name prefix.
        /// </summary>
        public JLogger(Type type) : this(type.FullName)
        {
        }

        public static JLogger Current
        {
            get { return _current ?? (_current = new JLogger("XFrame")); }
        }

        public void Debug(string message)
        {
            Write("DEBUG", null, message, null);
        }

        public void Info(string source, string message)
        {
            Write("INFO", source, message, null);
        }

        public void Error(string message)
        {
            Write("ERROR", null, message, null);
        }

        public void Error(Exception ex)
        {
            Write("ERROR", null, null, ex);
        }

        public void Error(string message, Exception ex)
        {
            Write("ERROR", null, message, ex);
        }

        public void Error(string source, string message, Exception ex)
        {
            Write("ERROR", source, message, ex);
        }

        private void Write(string level, string source, string message, Exception ex)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, _name);
            if (!string.IsNullOrEmpty(source))
                sb.Append(" ").Append(source);
            if (!string.IsNullOrEmpty(message))
                sb.Append(" - ").Append(message);
            // The exception's ToString, with its type, message and stack trace, goes on a line of
            // its own.
            if (ex != null)
                sb.AppendLine().Append(ex);
            sb.AppendLine();
            // Only IOException is caught. Other exception types, such as
            // UnauthorizedAccessException for a folder that can't be written, reach the caller.
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                Directory.CreateDirectory(folder);
                lock (SyncRoot)
                    File.AppendAllText(Path.Combine(folder, string.Format("{0}_{1:yyyyMMdd}.log", _name, DateTime.Now)), sb.ToString(), Encoding.UTF8);
            }
            catch (IOException)
            {
                // 日志写不进去时不影响业务
            }
        }
    }

    /// <summary>
    /// 导出列
    /// </summary>
    public class ExpColumn
    {
        public string Field { get; set; }

        public string Title { get; set; }
    }
}
