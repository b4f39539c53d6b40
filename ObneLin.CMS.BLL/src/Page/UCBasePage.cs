/*
 * A user-control base that, on the first request only, fills protected fields from the database:
 * the configured site's title, keywords and description, the class name for a numeric classid, and
 * the article title for a numeric id. Derived controls or their markup can then render these
 * fields. The public properties below are plain wrappers over protected fields that the hosting
 * page or a derived control sets. Nothing in this class reads those properties apart from ClassID,
 * which the load handler uses.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

namespace ObneLin.CMS.BLL.Page 
{		
    public class UCBasePage : System.Web.UI.UserControl
	{
		protected string _classid;
		protected string _url;

		protected string _username;
		protected string _truename;
		protected int _roleid;
		protected string _roletype;
		protected int _hmenuid;
		protected int _smenuid;
		protected int _contycode;
		protected int _citycode;
		protected string _scid;

		protected string _areacode;
		protected string _submenuurl;
		protected int _type;

		protected string _sitepath;

		protected string sitetitle = "";
		protected string sitekeywords= "";
		protected string sitedescription="";
		protected string classname = "";
		protected string title = "";		

		public UCBasePage()
		{
			// The handler is attached in the constructor, so every derived control runs the
			// lookups on Load without having to override anything.
			this.Load += new System.EventHandler(BasePage_Load);
		}

		#region 页面自动赋值属性声明


		/// <summary>
		/// 首次加载时读取站点、栏目及文章信息
		/// </summary>
		private void BasePage_Load(object sender, System.EventArgs e)
		{
			// On a postback the lookups are skipped. For that request sitetitle, classname, title
			// and _sitepath keep their initial values unless something else sets them.
			if(!this.Page.IsPostBack)
			{				
				ObneLin.CMS.SqlServerTask.st_WebSite st_WebSite = new ObneLin.CMS.SqlServerTask.st_WebSite();
				string sitedir = System.Configuration.ConfigurationSettings.AppSettings["sitepath"].ToString();
				DataSet ds2 = st_WebSite.GetList("sitedir='" + sitedir + "'");
				// Only the first matching site row is used. If no row matches the configured
				// sitepath, the three site fields stay empty strings.
				if (ds2.Tables[0].Rows.Count>0)
				{
					DataRow dr = ds2.Tables[0].Rows[0];
					sitetitle = dr["site_title"].ToString();
					sitekeywords = dr["site_keyword"].ToString();
					sitedescription = dr["SiteDescription"].ToString();
				}

				int classId;
				// A missing or non-numeric classid leaves classname empty. Because the value is
				// parsed to int before the filter is built, only its integer value reaches the
				// query text.
				if (Request["classid"]!=null && int.TryParse(ClassID, out classId))
				{
					ObneLin.CMS.SqlServerTask.st_class st_class =new ObneLin.CMS.SqlServerTask.st_class();
					DataSet ds = st_class.GetList("classid=" + classId);
					if (ds.Tables[0].Rows.Count>0)
					{
						classname =  ds.Tables[0].Rows[0]["classname"].ToString();
					}
				}

				int articleId;
				// The id is parsed the same way, so id=42 gives the filter "id=42". A missing,
				// empty or non-numeric id leaves title as an empty string.
				if (Request["id"]!=null && int.TryParse(Request["id"].ToString(), out articleId))
				{
					ObneLin.CMS.SqlServerTask.st_article st_article = new ObneLin.CMS.SqlServerTask.st_article();
					DataSet ds = st_article.GetList("id=" + articleId);
					if (ds.Tables[0].Rows.Count>0)
					{
						title = ds.Tables[0].Rows[0]["title"].ToString();
					}
				}

				// Backslashes are turned into forward slashes for use in URLs, so a setting of
				// "a\b" becomes "a/b".
				_sitepath = sitedir.Replace('\\','/') ;
			}
		}
	
		/// <summary>
		/// 各个页面的包含使用此页面，其中ClassID在URL中始终带有,直接通过Request取值使用
		/// </summary>
		public string ClassID
		{
			get
			{
				// The query string is read on every call; the backing field is not consulted.
				return HttpContext.Current.Request.QueryString["classid"].ToString();
			}
			set
			{
				_classid = value;
			}
		}


		/// <summary>
		/// 已经去掉UID的URL
		/// </summary>
		public string Url
		{
			get
			{
				return _url ;
			}
			set 
			{
				_url  = value ;
			}
		}

		public string UserName
		{
			get
			{
				return _username ;
			}
			set
			{
				_username = value ; 
			}
		}
		
		public string TrueName
		{
			get
			{
				return _truename ;
			}
			set
			{
				_truename = value ; 
			}
		}

		public int RoleID
		{
			get
			{
				return _roleid;
			}
			set
			{
				_roleid = value;
			}
		}

		public string RoleType
		{
			get
			{
				return _roletype;
			}
			set
			{
				_roletype = value;
			}
		}

		public int HMenuID
		{
			get
			{
				return _hmenuid;
			}
			set
			{
				_hmenuid = value;
			}
		}

		public int SMenuID
		{
			get
			{
				return _smenuid;
			}
			set
			{
				_smenuid = value;
			}
		}

		public int ContyCode
		{
			get
			{
				return _contycode;
			}
			set
			{
				_contycode = value;
			}
		}

		public int CityCode
		{
			get
			{
				return _citycode;
			}
			set
			{
				_citycode = value;
			}
		}

		public string SCID
		{
			get
			{
				return _scid;
			}
			set
			{
				_scid = value;
			}
		}


		public string AreaCode
		{
			get
			{
				return _areacode;
			}
			set
			{
				_areacode = value;
			}
		}

		public string SubMenuUrl
		{
			get
			{
				return _submenuurl;
			}
			set
			{
				_submenuurl = value;
			}
		}

		public int Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string sitepath
		{
			get
			{
				return _sitepath;
			}
			set
			{
				_sitepath = value;
			}
		}

		public string myName="";
		#endregion	
	}
}
