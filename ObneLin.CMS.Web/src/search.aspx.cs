/*
 * Loads the search user control from the folder named by the "sitedir" app setting into phtemplate
 * on every request, and exposes the configured base path to the markup through basepath.
 */
using System;
using System.Web.UI;
using System.Configuration;

namespace ObneLin.CMS.Web
{
    public partial class search : System.Web.UI.Page
    {
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            basepath = ObneLin.CMS.Config.SysConfig.BasePath;
            // The sitedir key must exist: a missing key returns null, and the ToString call then
            // throws.
            string sitedir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
            string txa = "~/" + sitedir + "/ascx/search.ascx";
            Control uc = (Control)Page.LoadControl(txa);
            this.phtemplate.Controls.Add(uc);
        }
    }
}
