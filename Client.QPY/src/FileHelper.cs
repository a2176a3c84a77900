/*
 * Recursive file helpers: one totals the size of a directory tree, two delete old or all files
 * under a tree, and one copies a tree. Deletion goes through DeleteFile, which logs and swallows
 * failures, so one locked file does not stop a sweep. No directory is ever removed. The copy stops
 * and returns false at the first failure.
 */
using System;
using System.IO;
using XFrame.Util;

namespace Client.QPY
{
    /// <summary>
    /// 文件系统辅助
    /// </summary>
    public class FileHelper
    {


        /// <summary>
        /// 获取文件夹长度
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
		public static long GetDirectoryLength(string dirPath) {
            // A missing directory counts as zero bytes.
            if(!Directory.Exists(dirPath))
                return 0;
            long len = 0;
            DirectoryInfo di = new DirectoryInfo(dirPath);
            foreach(FileInfo fl in di.GetFiles()) {
                len += fl.Length;
            }

            DirectoryInfo[] dis = di.GetDirectories();
            if(dis.Length > 0) {
                for(int i = 0; i < dis.Length; i++) {
                    // The total is the files at this level plus each subdirectory, found
                    // recursively. For example, files of 100 and 50 bytes plus a subfolder holding
                    // 25 bytes give 175.
                    len += GetDirectoryLength(dis[i].FullName);
                }
            }
            return len;
        }



        /// <summary>
        /// 清除指定时间内的缓存文件
        /// </summary>
        /// <param name="cachePath">缓存文件路径</param>
        /// <param name="n">n个月</param>
        public static void ClearCacheFiles(string cachePath, int n) {



            if(Directory.Exists(cachePath))//如果存在这个文件夹删除之 
            {
                // The cutoff is recomputed from the current time at every recursion level. With n
                // = 3, only files last written more than three months ago are deleted.
                DateTime baseTime = DateTime.Now.AddMonths(-n);
                DirectoryInfo diParent = new DirectoryInfo(cachePath);
                foreach(FileInfo f in diParent.GetFiles()) {
                    if(f.LastWriteTime < baseTime) {
                        DeleteFile(f.FullName);
                    }

                }

                // Subdirectories are only walked into, never deleted, so emptied folders remain.
                DirectoryInfo[] diChends = diParent.GetDirectories();
                if(diChends.Length > 0) {
                    foreach(DirectoryInfo diChend in diChends) {
                        ClearCacheFiles(diChend.FullName, n);
                    }

                }

            }

        }

        /// <summary>
        /// 清除所以缓存文件
        /// </summary>
        /// <param name="cachePath"></param>
        public static void ClearCacheAllFiles(string cachePath) {
            if(Directory.Exists(cachePath))//如果存在这个文件夹删除之 
            {
                DirectoryInfo diParent = new DirectoryInfo(cachePath);
                foreach(FileInfo f in diParent.GetFiles()) {

                    // Every file is deleted regardless of age. Failures are logged inside
                    // DeleteFile and the loop continues.
                    DeleteFile(f.FullName);

                }

                DirectoryInfo[] diChends = diParent.GetDirectories();
                if(diChends.Length > 0) {
                    foreach(DirectoryInfo diChend in diChends) {
                        ClearCacheAllFiles(diChend.FullName);
                    }

                }

            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath"></param>
        public static void DeleteFile(string filePath) {
            try {
                // A file that is missing or cannot be deleted does not throw to the caller. The
                // error is only logged.
                if(File.Exists(filePath))
                    File.Delete(filePath);//删除这个文件 

            } catch(Exception ex) {
                Loger.WriteServerLog(string.Format("[删除文件][路径:{0}]异常:", filePath) + ex.Message.ToString(), "FileHelper.DeleteFile", ex);
            }


        }


        /// <summary>
        /// 复制文件到新的文件夹,如果存在则覆盖
        /// </summary>
        /// <param name="sourcePath">源文件夹</param>
        /// <param name="savePath">保存文件夹</param>
        /// <returns></returns>
        public static bool CopyFilesToNew(string sourcePath, string savePath) {
            //不存在，则创建;
            if(!Directory.Exists(savePath)) {
                // The target directory is created outside the try, so a failure here throws
                // instead of returning false.
                Directory.CreateDirectory(savePath);
            }
            ;
            try {
                //获取子目录,并创建目录,然后再复制;
                string[] dirs = Directory.GetDirectories(sourcePath);
                //首先复制文件,获取当前目录内容
                string[] files = Directory.GetFiles(sourcePath);
                if(files.Length > 0) {
                    //存在文件
                    for(int i = 0; i < files.Length; i++) {
                        // Paths are built with a backslash separator, and true overwrites existing
                        // files in the target.
                        File.Copy(sourcePath + "\\" + Path.GetFileName(files[i]), savePath + "\\" + Path.GetFileName(files[i]), true);//copy file first, that is, copy all the files in this directory  
                    }

                }
                //复制文件
                if(dirs.Length > 0) {
                    for(int n = 0; n < dirs.Length; n++) {
                        string[] dirss = Directory.GetDirectories(sourcePath + "\\" + Path.GetFileName(dirs[n]));
                        // A false result from a subdirectory stops the copy right away, leaving
                        // whatever was already copied in place.
                        if(!CopyFilesToNew(sourcePath + "\\" + Path.GetFileName(dirs[n]), savePath + "\\" + Path.GetFileName(dirs[n])))
                            return false;
                    }
                }
            } catch(Exception) {
                // Any exception while listing or copying becomes a false result.
                return false;
            }
            return true;

        }
    }
}
