/*
 * Loads FTP connection settings from the application's appSettings once, in a static constructor,
 * and exposes them through read-only static properties. The constructor runs before the first
 * access to any property, so every read sees the values fixed at that moment, and later changes to
 * the config file are not picked up.
 */
using System;
using System.Configuration;

namespace ObneLin.CMS.Config
{
    public class FtpConfig
    {
        #region 变量
        /// <summary>
        /// Starts as String.Empty, but a key absent from appSettings overwrites this with null,
        /// since the AppSettings indexer returns null for a missing key.
        /// </summary>
        private static string _ftpaddress = String.Empty;
        /// <summary>
        /// Stays 0 when "ftpport" is missing; a value outside the Int32 range throws
        /// OverflowException, which the catch also swallows, leaving 0.
        /// </summary>
        private static int _port = 0;
        private static string _ftpremotehtmlpath = String.Empty;
        private static string _ftpremotetifpath = String.Empty;
        private static string _ftpuid = String.Empty;
        private static string _ftppwd = String.Empty;
        #endregion

        #region 静态构造函数
        /// <summary>
        /// The keys are read in order inside one try. If a number fails to parse, the later fields
        /// keep String.Empty, and the exception is swallowed.
        /// </summary>
        static FtpConfig()
        {
            try
            {
                _ftpaddress = ConfigurationManager.AppSettings["ftpaddress"];
                // A missing key gives 0, and non-numeric text throws FormatException.
                _port = Convert.ToInt32(ConfigurationManager.AppSettings["ftpport"]);
                _ftpremotehtmlpath = ConfigurationManager.AppSettings["ftpremotehtmlpath"];
                _ftpremotetifpath = ConfigurationManager.AppSettings["ftpremotetifpath"];
                _ftpuid = ConfigurationManager.AppSettings["ftpuid"];
                _ftppwd = ConfigurationManager.AppSettings["ftppwd"];
            }
            catch { }
        }
        #endregion


        #region 属性访问器
        /// <summary>ftp服务器地址</summary>
        public static string FtpAddress
        {
            get
            {
                return _ftpaddress;
            }
        }
        /// <summary>端口</summary>
        public static int port
        {
            get
            {
                // Returns 0 both when the port is configured as 0 and when the setting was absent
                // or invalid, so callers cannot tell these cases apart.
                return _port;
            }
        }
        /// <summary>文件上传目标相对web站点目录</summary>
        public static string FtpRemoteHtmlPath
        {
            get
            {
                return _ftpremotehtmlpath;
            }
        }
        /// <summary>索引文件上传目标相对目录(web站点目录)</summary>
        public static string FtpRemoteTifPath
        {
            get
            {
                return _ftpremotetifpath;
            }
        }
        /// <summary>ftp用户名</summary>
        public static string FtpUid{
            get
            {
                return _ftpuid;
            }
        }
        /// <summary>ftp密码</summary>
        public static string FtpPwd
        {
            get
            {
                return _ftppwd;
            }
        }
        #endregion
    }
}
