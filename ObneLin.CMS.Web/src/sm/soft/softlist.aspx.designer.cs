namespace ObneLin.CMS.Web.sm.soft
{
    public partial class softlist
    {
        protected System.Web.UI.UserControl head1;
        protected System.Web.UI.WebControls.Literal litnavition;
        protected ObneLin.CMS.Controls.Soft rep11;
        protected ObneLin.CMS.Controls.smPager smPager1;
        protected System.Web.UI.UserControl foot1;
    }
}
