namespace ObneLin.CMS.Web
{
    public partial class Remark
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phtemplate;
    }
}
