namespace ObneLin.CMS.Web.sm.soft
{
    public partial class soft
    {
        protected System.Web.UI.UserControl head1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Label lbClass;
        protected ObneLin.CMS.Controls.Soft rephit;
        protected ObneLin.CMS.Controls.Soft Soft1;
        protected System.Web.UI.WebControls.Repeater softrep;
        protected System.Web.UI.UserControl comment1;
    }
}
