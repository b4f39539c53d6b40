/*
 * Thin wrappers over System.IO that check, create and delete folders and files, and read or write
 * UTF-8 text, all by physical path.
 */
using System;
using System.IO;
using System.Text;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 文件与文件夹操作(物理路径)
    /// </summary>
    public static class MyFile
    {
        public static bool PathExist(string path)
        {
            // Checks directories only, so a path that names an existing file gives false.
            return Directory.Exists(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static void FileDelete(string path)
        {
            if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>
        /// 读文本文件; 带 BOM 的按 BOM, 否则为 UTF-8
        /// </summary>
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        /// <summary>
        /// 以 UTF-8 写文本文件, 目录不存在时创建; 成功返回 true
        /// </summary>
        public static bool WriteFile(string path, string content)
        {
            try
            {
                string dir = Path.GetDirectoryName(path);
                // A bare file name has no directory part, so no folder is created and the path is
                // used as given.
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                // UTF8Encoding(false) writes no byte order mark. Any failure, such as a denied
                // write, is swallowed and returns false.
                File.WriteAllText(path, content, new UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
