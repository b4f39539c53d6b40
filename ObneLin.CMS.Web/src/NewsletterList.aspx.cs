/*
 * Renders the newsletter list by loading NewsletterList.ascx from the site folder named by sitedir
 * into the placeholder on every request.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Configuration;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web
{
    public partial class NewsletterList : System.Web.UI.Page
    {
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            basepath = SysConfig.BasePath;


            string siteDir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
           
            string tempUrl = "~/" + siteDir + "/ascx/NewsletterList.ascx";

            // The control is loaded on postbacks too, since dynamically added controls must be
            // recreated each time to keep their state and events. A sitedir of "main" gives
            // "~/main/ascx/NewsletterList.ascx".
            Control control = this.Page.LoadControl(tempUrl);
            phtemplate.Controls.Add(control);
        }
    }
}
