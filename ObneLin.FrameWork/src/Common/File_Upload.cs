/*
 * Saves one posted file from the current request into a folder under the site root, after checking
 * that the file is present, has an allowed extension and fits the size limit. Callers set the
 * public settings, call Upload, then read UploadName and UploadPath after a true result, and
 * UploadResult for the message either way.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 文件上传: 把表单中名为 inputName 的文件存入站点下的 UploadDir
    /// </summary>
    public class File_Upload
    {
        /// <summary>保存目录, 相对站点根, 以 "/" 结尾</summary>
        public string UploadDir { get; set; }
        /// <summary>允许的扩展名, 如 "gif|jpg|jpeg"</summary>
        public string UploadFileExt { get; set; }
        /// <summary>允许的大小(KB)</summary>
        public int UploadFileSize { get; set; }
        /// <summary>是否以随机文件名保存</summary>
        public bool IsUseRandFileName { get; set; }

        /// <summary>保存后的文件名</summary>
        public string UploadName { get; private set; }
        /// <summary>保存后的路径(UploadDir + UploadName), 未上传时为空</summary>
        public string UploadPath { get; private set; }
        /// <summary>缩略图文件名; 本类不生成缩略图, 为空</summary>
        public string UploadThumbName { get; private set; }
        /// <summary>上传结果提示</summary>
        public string UploadResult { get; private set; }

        public File_Upload()
        {
            UploadDir = "upload/";
            UploadFileExt = "gif|jpg|jpeg";
            UploadFileSize = 1024;
            UploadName = "";
            UploadPath = "";
            UploadThumbName = "";
            UploadResult = "";
        }

        public bool Upload(Page page, string inputName)
        {
            HttpPostedFile file = page.Request.Files[inputName];
            if (file == null || file.ContentLength == 0 || string.IsNullOrEmpty(file.FileName))
            {
                UploadResult = "没有选择要上传的文件";
                return false;
            }
            // Backslashes become slashes, so a full client path such as C:\pics\a.jpg is cut to
            // its last segment, a.jpg.
            string fileName = Path.GetFileName(file.FileName.Replace('\\', '/'));
            string ext = Path.GetExtension(fileName).ToLower();
            // The check ignores case and the dot: "A.JPG" gives "jpg", which matches the default
            // list.
            if (Array.IndexOf(UploadFileExt.ToLower().Split('|'), ext.TrimStart('.')) < 0)
            {
                UploadResult = "不允许上传该类型的文件, 只允许: " + UploadFileExt;
                return false;
            }
            // The limit is in KB, so the default 1024 allows up to 1,048,576 bytes.
            if (file.ContentLength > UploadFileSize * 1024)
            {
                UploadResult = "文件大小超过 " + UploadFileSize + "KB";
                return false;
            }
            if (IsUseRandFileName)
            {
                // The new name is a millisecond timestamp plus a number from 1000 to 9998,
                // followed by the lower-cased extension.
                fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 9999) + ext;
            }
            string dir = UploadDir.Replace('\\', '/');
            string physical = page.Server.MapPath("~/" + dir.TrimStart('/'));
            Directory.CreateDirectory(physical);
            file.SaveAs(Path.Combine(physical, fileName));
            // UploadName and UploadPath change only here, so after a failed call they still hold
            // the values from an earlier successful one.
            UploadName = fileName;
            UploadPath = dir + fileName;
            UploadResult = "上传成功";
            return true;
        }
    }
}
