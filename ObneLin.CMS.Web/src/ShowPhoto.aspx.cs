/*
 * On every request, postbacks included, loads showphoto.ascx from the folder named by the sitedir
 * setting into the placeholder. Re-adding it each time keeps the dynamic control present across
 * postbacks, and basepath gives the markup SysConfig.BasePath.
 */
using System;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web
{
    public class ShowPhoto : System.Web.UI.Page
    {
        protected PlaceHolder phtemplate;
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            this.basepath = SysConfig.BasePath;
            string templatepath = ConfigurationManager.AppSettings["sitedir"].ToString();
            string path = "~/" + templatepath + "/ascx/showphoto.ascx";
            Control ctl = this.Page.LoadControl(path);
            this.phtemplate.Controls.Add(ctl);
        }
    }
}
