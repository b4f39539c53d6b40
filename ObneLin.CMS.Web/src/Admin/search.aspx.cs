/*
 * Admin search page whose code does nothing when it loads.
 */
using System;
using System.Web.UI;

namespace ObneLin.CMS.Web.Admin
{
    public class search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
