/*
 * Header user control whose Page_Load is empty, so it adds no behaviour of its own.
 */
using System;
using System.Web.UI;

namespace ObneLin.CMS.Web.it.ascx
{
    public class head : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
