namespace ObneLin.CMS.Web
{
    public partial class _default
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
