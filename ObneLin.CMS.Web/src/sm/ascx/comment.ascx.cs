/*
 * Code for a user control whose Page_Load does nothing.
 */
using System;
using System.Web.UI;
namespace ObneLin.CMS.Web.sm.ascx
{
    public class comment : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
