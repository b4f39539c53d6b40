/*
 * Loads mail server settings from appSettings once, in the static constructor, and exposes them
 * through static read-only properties.
 */
using System;
using System.Configuration;

namespace ObneLin.CMS.Config
{
    public class EmailConfig
    {
        #region 变量
        private static string _host = String.Empty;
        private static int _port = 0;
        private static string _from = String.Empty;
        private static string _dispname = String.Empty;
        private static string _username = String.Empty;
        private static string _password = String.Empty;
        #endregion

        #region 静态构造函数
        static EmailConfig()
        {
            // All six reads share one try block, so a failure stops the rest. For example, a port
            // value of "abc" makes Convert.ToInt32 throw FormatException: host is already set, but
            // from, dispname, username and password stay String.Empty. A missing port key gives
            // null, which Convert.ToInt32 turns into 0 without throwing.
            try
            {
                // A key absent from appSettings sets the field to null, not String.Empty.
                _host = ConfigurationManager.AppSettings["host"];
                _port = Convert.ToInt32(ConfigurationManager.AppSettings["port"]);
                _from = ConfigurationManager.AppSettings["from"];
                _dispname = ConfigurationManager.AppSettings["dispname"];
                _username = ConfigurationManager.AppSettings["username"];
                _password = ConfigurationManager.AppSettings["password"];
            }
            catch { }
        }
        #endregion

        /// <summary>邮件服务器地址</summary>
        public static string host { get { return _host; } }
        /// <summary>邮件服务器端口</summary>
        public static int port { get { return _port; } }
        /// <summary>邮件发送者地址</summary>
        public static string from { get { return _from; } }
        /// <summary>邮件发送者姓名</summary>
        public static string dispname { get { return _dispname; } }
        /// <summary>邮件账号</summary>
        public static string username { get { return _username; } }
        /// <summary>邮件密码</summary>
        public static string password { get { return _password; } }
    }
}
