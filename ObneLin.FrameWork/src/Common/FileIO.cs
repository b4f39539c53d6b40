/*
 * Turns a byte count into a readable size with two decimals in 1024 steps: 500 gives "500 B" and
 * 1536 gives "1.50 KB".
 */
using System;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 文件大小格式化
    /// </summary>
    public static class FileIO
    {
        public static string FileSize(long size)
        {
            if (size < 1024) return size + " B";
            if (size < 1024 * 1024) return (size / 1024.0).ToString("0.00") + " KB";
            if (size < 1024 * 1024 * 1024) return (size / 1048576.0).ToString("0.00") + " MB";
            return (size / 1073741824.0).ToString("0.00") + " GB";
        }
    }
}
