/*
 * Admin start page that writes the current user's name, taken from the UserName member of
 * BasePage, into labUserName on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.BLL.Page;

namespace ObneLin.CMS.Web.Admin
{
    public class index : BasePage
    {
        protected System.Web.UI.WebControls.Label labUserName;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.labUserName.Text = this.UserName;
        }
    }
}
