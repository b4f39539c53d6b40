/*
 * Page that loads the photo-list user control from the configured site folder on every request,
 * including postbacks, and adds it to the phtemplate placeholder. For sitedir "it" the control
 * path is "~/it/ascx/PhotoList.ascx". basepath is exposed to the page markup.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web
{
	public class PhotoList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.PlaceHolder phtemplate;

		public string basepath = "";
		protected void Page_Load(object sender, EventArgs e)
		{
			
				basepath = ObneLin.CMS.Config.SysConfig.BasePath;
			string sitedir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
			string usercontrolFile = "~/" + sitedir.ToString() + "/ascx/PhotoList.ascx";
			System.Web.UI.Control childPage = this.Page.LoadControl(usercontrolFile);
			phtemplate.Controls.Add(childPage);	
		}	
				
	}
}
