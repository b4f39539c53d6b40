/*
 * Reads the SQLConnString app setting once, when the class is first used, and serves it through a
 * static read-only property.
 */
using System;
using System.Configuration;

namespace ObneLin.CMS.Config
{
    public class DBConfig
    {

        #region 变量
        private static string _connStr;
        #endregion

        #region 静态构造函数
        static DBConfig()
        {
            _connStr = String.Empty;
            try
            {
                // A missing key makes AppSettings return null, so the String.Empty default remains
                // only if reading the configuration throws.
                _connStr = ConfigurationManager.AppSettings["SQLConnString"];
            }
            catch { }
        }
        #endregion


        #region 属性访问器
        /// <summary>数据库连接字符串</summary>
        public static string ConnString { get { return _connStr; } }
        #endregion
    }
}
