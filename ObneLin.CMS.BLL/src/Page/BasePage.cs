/*
 * Base class for pages that reads the forms-authentication ticket on Load and exposes the
 * signed-in user's name, ID, role and site, plus the site's path, through properties. The ticket's
 * user data is a pipe-separated list; a list with fewer than six fields sends the request to the
 * sign-in page. Unauthenticated requests leave every field at its default.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.BLL.Page
{
  public class BasePage : System.Web.UI.Page
  {
    protected int _uid;
    protected string _url;
    protected string _username;
    protected string _truename;
    protected string _roleid;
    protected string _roletype;
    protected int _type;
	protected int _siteid;
	protected string _sitepath;

    public BasePage()
    {
      // Subscribing in the base constructor means this handler runs before Load handlers added by
      // derived constructors, so subclasses see the fields already filled.
      Load += new EventHandler(BasePage_Load);
    }

    private void BasePage_Load(object sender, EventArgs e)
    {

      if (HttpContext.Current.User.Identity.IsAuthenticated)
      {
        _username = HttpContext.Current.User.Identity.Name;

        // The cast assumes forms authentication produced the identity.
        FormsIdentity id = (FormsIdentity)HttpContext.Current.User.Identity;
        FormsAuthenticationTicket ticket = id.Ticket;

        string userData = ticket.UserData;
        // Fields used by position: 1 is the user ID, 4 the role ID, 5 the site ID. Example:
        // "a|12|b|c|3|7" gives _uid 12, _roleid "3", _siteid 7.
        string[] val = userData.Split('|');
		// A member's ticket has five fields (no role, no site): an admin page sends it to the administrators' sign-in.
		if (val.Length < 6) { FormsAuthentication.RedirectToLoginPage(); Response.End(); return; }
		_roleid = val[4];
		_siteid=Convert.ToInt32(val[5]);
		_uid = Convert.ToInt32(val[1]);
		st_WebSite site = new st_WebSite();
		// Backslashes in the stored site path become forward slashes, so "sites\main" turns into
		// "sites/main".
		_sitepath = site.GetSitePath(this.SiteID.ToString()).Replace('\\','/');
      }
    }
    public int UID
    {
      get { return _uid; }
      set { _uid = value; }
    }
    public string Url
    {
      get { return _url; }
      set { _url = value; }
    }
    public string UserName
    {
      get { return _username; }
      set { _username = value; }
    }
    public string TrueName
    {
      get { return _truename; }
      set { _truename = value; }
    }

    public string RoleID
    {
      get { return _roleid; }
      set { _roleid = value; }
    }

    public string RoleType
    {
      get { return _roletype; }
      set { _roletype = value; }
    }

    public int Type
    {
      get { return _type; }
      set { _type = value; }
    }

	public int SiteID
	{
		get { return _siteid; }
		set { _siteid = value; }
	}

	public string SitePath
	{
		get { return _sitepath; }
		set { _sitepath = value; }
	}

    public static void SetCookie(int userId, string userName, string roleid, bool isAlways)
	{
	}
    }
}
