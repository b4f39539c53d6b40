namespace ObneLin.CMS.Web.sample
{
    public partial class TestRegular
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
