namespace ObneLin.CMS.Web
{
    public partial class NewsletterList
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
