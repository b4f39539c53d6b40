/*
 * User control whose code-behind has only an empty Page_Load.
 */
namespace ObneLin.CMS.Web.sm.ascx
{
    using System;
    using System.Web.UI;

    public class Remark : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
