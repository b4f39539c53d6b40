/*
 * Builds the page body from configuration on every request: the sitepath app setting picks the
 * folder whose ascx/remark.ascx control is loaded and added to the placeholder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Configuration;

namespace ObneLin.CMS.Web
{
    public partial class Remark : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string sitepath = ConfigurationManager.AppSettings["sitepath"].ToString();
            string tmplatefile = "~/" + sitepath + "/ascx/remark.ascx";

            Control con = this.Page.LoadControl(tmplatefile);
            phtemplate.Controls.Add(con);
        }
    }
}
