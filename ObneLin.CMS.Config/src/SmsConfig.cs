/*
 * Loads SMS gateway settings from appSettings once, in a static constructor, and exposes them
 * through read-only static properties. The values are fixed at the first access to any member of
 * the class and are not reloaded afterwards.
 */
using System;
using System.Configuration;

namespace ObneLin.CMS.Config
{
    public class SmsConfig
    {
        #region 变量
        /// <summary>
        /// Set from the "smsurl" key, not from a key named after the host, and becomes null if that
        /// key is absent.
        /// </summary>
        private static string _host=String.Empty;
        private static int _port = 0;
        private static string _mobilephone = String.Empty;
        private static string _telecomphone = String.Empty;
        private static string _username= String.Empty;
        private static string _password= String.Empty;
        #endregion

        #region 静态构造函数
        /// <summary>
        /// If "smsport" is not numeric, the phone numbers and credentials after it keep
        /// String.Empty, because the catch swallows the error.
        /// </summary>
        static SmsConfig()
        {
            try
            {
                _host = ConfigurationManager.AppSettings["smsurl"];
                // A missing "smsport" key yields 0; non-numeric or out-of-range text throws, the
                // catch swallows it, and _port keeps 0.
                _port = Convert.ToInt32(ConfigurationManager.AppSettings["smsport"]);
                // Reached only if the port parsed, so a bad "smsport" leaves these four fields
                // empty while _host already holds its value.
                _mobilephone = ConfigurationManager.AppSettings["mobilephone"];
                _telecomphone = ConfigurationManager.AppSettings["telecomphone"];
                _username = ConfigurationManager.AppSettings["smsusername"];
                _password = ConfigurationManager.AppSettings["smspassword"];
            }
            catch { }
        }
        #endregion


        #region 属性访问器
        /// <summary>短信网关IP地址</summary>
        public static string host
        {
            get
            {
                return _host;
            }
        }
        /// <summary>短信端口</summary>
        public static int port
        {
            get
            {
                // Returns 0 both when the port is configured as 0 and when it could not be read.
                return _port;
            }
        }
        /// <summary>移动外部服务号码</summary>
        public static string mobilephone
        {
            get
            {
                return _mobilephone;
            }
        }
        /// <summary>电信外部服务号码</summary>
        public static string telecomphone
        {
            get
            {
                return _telecomphone;
            }
        }
        /// <summary>短信用户名</summary>
        public static string username
        {
            get
            {
                return _username;
            }
        }
        /// <summary>短信密码</summary>
        public static string password
        {
            get
            {
                return _password;
            }
        }
        #endregion
    }
}
