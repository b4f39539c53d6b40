namespace ObneLin.CMS.Web
{
    public partial class search
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
