/*
 * Renders the list page by loading list.ascx from the folder named by the sitedir setting into the
 * placeholder. basepath is public so the page markup can use it.
 */
using System;
using System.Web.UI;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web
{

    public partial class List : System.Web.UI.Page
    {
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            basepath = SysConfig.BasePath;

            string siteDir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();

            string tempUrl = "~/" + siteDir + "/ascx/list.ascx";

            Control control = this.Page.LoadControl(tempUrl);
            phtemplate.Controls.Add(control);
        }
    }
}
