/*
 * Prepares the home page template. It first inlines every included template file, then fills the
 * site-wide {sm.…} placeholders from the website settings row with id 1 and from SysConfig paths.
 * If that row is absent, all {sm.…} placeholders are left as they are. Included files are read
 * from the "templates" folder under the configured site directory inside the application's
 * physical path.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Configuration;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
namespace ObneLin.CMS.Template
{
    public class Global
    {
        #region 初始化首页数据
        /// <summary>
        /// 初始化首页数据
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string Analysis(string content)
        {
            #region 首页是否要引入其他页面判断
            // Includes are expanded first so that placeholders inside included files are also
            // filled below.
            content = GetInclude(content);
            #endregion

            #region 初始化首页标题说明等
            st_WebSite webset = new st_WebSite();
            DataSet ds = webset.GetList("id=1");
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow rows = ds.Tables[0].Rows[0];
                content = content.Replace("{sm.SiteName}", rows["site_name"].ToString());
                content = content.Replace("{sm.SiteTitle}", rows["site_title"].ToString());
                content = content.Replace("{sm.sitekeyword}", rows["site_keyword"].ToString());
                content = content.Replace("{sm.sitedescription}", rows["sitedescription"].ToString());
                content = content.Replace("{sm.SiteUrl}", ObneLin.CMS.Config.SysConfig.BasePath);
                content = content.Replace("{sm.installpath}", ObneLin.CMS.Config.SysConfig.InstallPath);
                content = content.Replace("{sm.sitepath}", ObneLin.CMS.Config.SysConfig.SitePath);
            }
            #endregion
            return content;
        }
        #endregion
        #region 解析标签 {flycms:Include}
        /// <summary>
        /// 解析标签 {flycms:Include}
        /// 父模板引入其他模板
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private static string GetInclude(string content)
        {
            // The "sitedir" app setting must exist; calling ToString on a missing one throws.
            string sitedir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString();
            string path = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "/" + sitedir + "/templates/";
            // Matches {sm:include …}…{/sm:include} case-insensitively. The whole block, inner text
            // included, is replaced by the file's contents.
            Regex regex = new Regex(@"(\{sm:include\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/sm:include\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string attributes = "";
            string file = null;
            string filedata = "";
            string text = "";
            string matcheText = "";
            foreach (Match m in regex.Matches(content))
            {
                attributes = m.Groups["attributes"].ToString();
                text = m.Groups["text"].ToString();
                matcheText = m.Groups[0].Value.ToString();
                // A missing file attribute becomes an empty name, so the read targets the
                // templates folder path itself.
                file = Loop.TagVal(attributes, "file");
                if (file == null)
                {
                    file = "";
                }
                filedata = MyFile.ReadFile(path + file);
                content = content.Replace(matcheText, filedata);
            }
            return content;
        }
        #endregion

    }
}
