/*
 * Serves site-wide settings as static properties. URL prefixes and a cache path are read from
 * appSettings once, two byte arrays are fixed in code, and several paths are computed on each call
 * from the current request or the sitedir setting.
 */
using System;
using System.Configuration;
using System.Web;
using System.Security.Cryptography;

namespace ObneLin.CMS.Config
{
    public class SysConfig
    {
        #region 变量
	    /// <summary>
	    /// Fields start as String.Empty, but the static constructor sets a field to null when its
	    /// key is missing from appSettings.
	    /// </summary>
	    private static string _imgshowurl=String.Empty;
        private static string _url2 = String.Empty;
        private static string _url3 = String.Empty;
        private static string _loginurl = String.Empty;
        private static string _cachepath = String.Empty;
        /// <summary>
        /// Eight-byte arrays fixed at declaration and not read from configuration; the properties
        /// return these same array instances.
        /// </summary>
        private static byte[] _userkey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private static byte[] _useriv = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	    #endregion

	    #region 静态构造函数
        static SysConfig()
	    {
            // One try covers all five reads, so an exception leaves the fields not yet read at
            // String.Empty.
            try
            {
                _imgshowurl = ConfigurationManager.AppSettings["imgshowurl"];
                _url2 = ConfigurationManager.AppSettings["url2"];
                _url3 = ConfigurationManager.AppSettings["url3"];
                _loginurl = ConfigurationManager.AppSettings["loginurl"];
                _cachepath = ConfigurationManager.AppSettings["cachepath"];
            }
            catch { }
	    }
	    #endregion


        #region 属性访问器
        /// <summary>获取图片显示前缀</summary>
        public static string ImgShowUrl { get { return _imgshowurl; } }
        /// <summary>获取业务前缀</summary>
        public static string Url2 { get { return _url2; } }
        /// <summary>获取业务前缀-wap2</summary>
        public static string Url3 { get { return _url3; } }
        /// <summary>获取登录页面地址</summary>
        public static string LoginUrl { get { return _loginurl; } }
        /// <summary>获取静态缓存路径</summary>
        public static string CachePath { get { return _cachepath; } }
        /// <summary>获取程序起始目录</summary>
        public static string BasePath
        {
            get
            {
                string path = HttpContext.Current.Request.ApplicationPath;
                // The root application reports "/", which becomes "", so joining the result with
                // "/page" gives "/page" rather than "//page". A virtual directory such as "/cms"
                // is returned unchanged. This works only during a request, because
                // HttpContext.Current is null outside one.
                if (path == "/") path = "";
                return path;
            }
        }
        /// <summary>获取用户密码密钥</summary>
        public static byte[] UserKey { get { return _userkey; } }
        /// <summary>获取用户密码偏移量</summary>
        public static byte[] UserIV { get { return _useriv; } }
        /// <summary>模板及静态页面上一级路径</summary>
        public static string SitePath
        {
            get
            {
                // Read on every access. A missing sitedir key makes AppSettings return null, and
                // ToString then throws NullReferenceException. Backslashes become forward slashes,
                // so "D:\site\web" is returned as "D:/site/web".
                string path = ConfigurationSettings.AppSettings["sitedir"].ToString();
                string newPath = path.Replace('\\', '/');
                return newPath;
            }
        }
        /// <summary>取絶対目录</summary>
        public static string InstallPath
        {
            get
            {
                // Same computation as BasePath, and it also needs HttpContext.Current.
                string path = HttpContext.Current.Request.ApplicationPath;
                if (path == "/") path = "";
                return path;
            }
        }
        #endregion

    }
}
