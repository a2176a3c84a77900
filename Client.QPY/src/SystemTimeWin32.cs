/*
 * P/Invoke declarations for the Kernel32 calls that get and set the system (UTC) time and the
 * local time. The Systemtime struct they pass by reference mirrors the Win32 SYSTEMTIME layout.
 * FromDateTime fills the struct from a DateTime, and ToDateTime converts it back.
 */
using System;
using System.Runtime.InteropServices;

namespace Client.QPY
{
    /// <summary>
    /// 系统时间帮助类
    /// </summary>
    public class SystemTimeWin32
    {
        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="sysTime"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "SetSystemTime")]
        public static extern bool SetSystemTime(ref Systemtime sysTime);

        /// <summary>
        /// 设置本地时间
        /// </summary>
        /// <param name="sysTime"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", EntryPoint = "SetLocalTime")]
        public static extern bool SetLocalTime(ref Systemtime sysTime);

        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <param name="sysTime"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", EntryPoint = "GetSystemTime")]
        public static extern void GetSystemTime(ref Systemtime sysTime);

        /// <summary>
        /// 获取本地时间
        /// </summary>
        /// <param name="sysTime"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", EntryPoint = "GetLocalTime")]
        public static extern void GetLocalTime(ref Systemtime sysTime);
    }

    /// <summary>
    /// 系统时间结构体
    /// </summary>
    public struct Systemtime
    {
        /// <summary>
        /// The order and 16-bit type of these eight fields must match the native SYSTEMTIME layout.
        /// A struct's default sequential layout is what makes the marshaling line up.
        /// </summary>
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;

        public void FromDateTime(DateTime time)
        {
            wYear = (ushort)time.Year;
            wMonth = (ushort)time.Month;
            // DayOfWeek counts Sunday as 0, which matches the native field, so Wednesday is stored
            // as 3.
            wDayOfWeek = (ushort)time.DayOfWeek;
            wDay = (ushort)time.Day;
            wHour = (ushort)time.Hour;
            wMinute = (ushort)time.Minute;
            wSecond = (ushort)time.Second;
            wMiliseconds = (ushort)time.Millisecond;
        }
        public DateTime ToDateTime()
        {
            // wDayOfWeek is ignored here, and the result has an unspecified Kind, so the caller
            // must know whether the struct came from a system-time or a local-time call. A zeroed
            // struct has month 0, which makes the DateTime constructor throw.
            return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond, wMiliseconds);
        }
        /// <summary>
        /// The static overload simply calls the instance method on its argument.
        /// </summary>
        public static DateTime ToDateTime(Systemtime time)
        {
            return time.ToDateTime();
        }

    }
}
