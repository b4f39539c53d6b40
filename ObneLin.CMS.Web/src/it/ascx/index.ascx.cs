/*
 * Code-behind for the index user control in the it folder. It declares the controls placed in its
 * markup (nine Article lists plus head, foot, flash and friend-link controls), and its empty
 * Page_Load adds no behaviour of its own.
 */
namespace ObneLin.CMS.Web.it.ascx
{
    using System;
    using System.Web.UI;

    public class index : UserControl
    {
        protected ObneLin.CMS.Controls.Article a1;
        protected ObneLin.CMS.Controls.Article Article1;
        protected ObneLin.CMS.Controls.Article Article2;
        protected ObneLin.CMS.Controls.Article Article3;
        protected ObneLin.CMS.Controls.Article Article4;
        protected ObneLin.CMS.Controls.Article Article5;
        protected ObneLin.CMS.Controls.Article Article6;
        protected ObneLin.CMS.Controls.Article Article7;
        protected ObneLin.CMS.Controls.Article Article8;
        protected foot foot1;
        protected ObneLin.CMS.Controls.FriendLink friendlink1;
        protected flash flash1;
        protected head head1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
