namespace ObneLin.CMS.Web
{
    public partial class List
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
