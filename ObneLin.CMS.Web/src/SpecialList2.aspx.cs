/*
 * Page shell that loads Special_List.ascx from the sitedir folder into the phtemplate placeholder
 * and sets basepath. Both happen only on the first request; on a postback no control is added, so
 * the placeholder is empty in that response.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace ObneLin.CMS.Web
{
    public class SpecialList2 : System.Web.UI.Page
    {
        protected PlaceHolder phtemplate;

        public string basepath = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

                basepath = ObneLin.CMS.Config.SysConfig.BasePath;
                string dir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
                string tempfile = "~/" + dir + "/ascx/Special_List.ascx";
                System.Web.UI.Control ctl = Page.LoadControl(tempfile);
                phtemplate.Controls.Add(ctl);
            }

        }
    }
}
