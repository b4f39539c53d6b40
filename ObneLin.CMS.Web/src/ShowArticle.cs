/*
 * Shows an article through a user control chosen by the "sitedir" app setting and added to a
 * placeholder on the first request; basepath is public so the markup can read it.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Template;
using ObneLin.CMS.Config;




namespace ObneLin.CMS.Web
{
    public class ShowArticle : System.Web.UI.Page
    {
        protected PlaceHolder phtemplate;
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                basepath = SysConfig.BasePath;
          
                string sitedir = ConfigurationManager.AppSettings["sitedir"].ToString();
                // With sitedir "it" the path becomes "~/it/ascx/showarticle.ascx".
                string path = "~/" + sitedir + "/ascx/showarticle.ascx";

               Control c1 = this.Page.LoadControl(path);
               phtemplate.Controls.Add(c1);
            }
        }
    }
}
