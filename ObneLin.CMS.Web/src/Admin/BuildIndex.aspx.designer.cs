namespace ObneLin.CMS.Web.Admin
{
    public partial class BuildIndex
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
