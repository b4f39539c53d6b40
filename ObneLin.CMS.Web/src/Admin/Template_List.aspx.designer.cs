namespace ObneLin.CMS.Web.Admin
{
    public partial class Template_List
    {
        protected global::System.Web.UI.WebControls.Repeater rptList;
    }
}
