/*
 * Provides static access to site settings: the sitepath appSetting with backslashes turned into
 * slashes, the application's virtual root with "/" mapped to an empty string, and the title,
 * keywords and description of the website row whose sitedir equals that setting. sitetitle is a
 * plain instance property.
 */
using System;
using System.Data ;
using System.Configuration ;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls ;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model ;

namespace ObneLin.CMS.Template
{
	/// <summary>
	/// sm 的摘要说明。
	/// </summary>
	public class sm
	{
		/// <summary>
		/// 发布到的安装目录
		/// </summary>
		public static string sitepath
		{
			// Read on every access; a missing sitepath key throws. "a\b" becomes "a/b".
			get
			{
				string str=System.Configuration.ConfigurationSettings.AppSettings["sitepath"].ToString() ;//安装目录
				string path=str.Replace('\\','/') ;
				return path;
			}
		}
		/// <summary>
		/// Web安装目录
		/// </summary>
		public static string installpath
		{
			get
			{
				string path=HttpContext.Current.Request.ApplicationPath ;
				// A root application yields "", so installpath + "/page" gives "/page", not
				// "//page".
				if(path == "/" )
				{
					path="";
				}
				return path;
			}
		}

		/// <summary>
		/// 站点信息
		/// </summary>
		public static mt_website siteinfo()
		{
			st_WebSite so =	new st_WebSite() ;
			string sitedir=System.Configuration.ConfigurationSettings.AppSettings["sitepath"].ToString() ;//安装目录

			// Single quotes are doubled so the setting stays one string literal in the condition.
			DataSet	ds=so.GetList("sitedir='"+sitedir.Replace("'","''")+"'");
			mt_website wb =	new mt_website() ;
			// With no matching row, the object is returned without these three fields set.
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr=ds.Tables[0].Rows[0];
				wb.site_title=dr["site_title"].ToString() ;
				wb.site_keyword=dr["site_keyword"].ToString() ;
				wb.SiteDescription=dr["SiteDescription"].ToString() ;
						
			} 
			return 	wb;
		}
		protected string _sitetitle;
		public string sitetitle
		{
			get{return _sitetitle;}
			set{_sitetitle=value;}
		}
	}
}
