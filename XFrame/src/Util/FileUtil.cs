/*
 * Thin wrappers over System.IO for paths, folders and file search, plus the program folder, a
 * fixed tenant constant and a customer type value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace XFrame.Util
{
    /// <summary>
    /// 文件、目录
    /// </summary>
    public static class FileUtil
    {
        public static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public static bool ExistsFolder(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateFolder(string path)
        {
            // Also creates any missing parent folders, and does nothing when the folder already
            // exists.
            Directory.CreateDirectory(path);
        }

        public static bool ExistsFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// 查找文件，目录不存在时返回 null
        /// </summary>
        public static List<FileInfo> FindFiles(string path, string pattern, bool recursive)
        {
            // A missing folder gives null rather than an empty list, so callers must check before
            // iterating. An existing empty folder gives an empty list.
            if (!Directory.Exists(path))
                return null;
            return new DirectoryInfo(path).GetFiles(pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).ToList();
        }

        /// <summary>
        /// 扩展名(不含点)
        /// </summary>
        public static string GetExtName(string fileName)
        {
            // Only the last extension is kept, without its dot; e.g. "a.tar.gz" gives "gz". Null,
            // or a name with no extension, gives an empty string.
            return Path.GetExtension(_c.IfNull(fileName)).TrimStart('.');
        }
    }

    public static class EnvironmentUtil
    {
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string FolderPath4App
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }
    }

    public static class CommonStaticUtil
    {
        /// <summary>
        /// 平台租户
        /// </summary>
        public const string RentIDPT = "1";
    }

    public enum CustomerType
    {
        /// <summary>
        /// 供应商
        /// </summary>
        Supplier = 2
    }
}
