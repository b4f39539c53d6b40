namespace ObneLin.CMS.Web
{
    public partial class ShowNewsletter
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
