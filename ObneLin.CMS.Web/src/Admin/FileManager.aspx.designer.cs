namespace ObneLin.CMS.Web.Admin
{
    public partial class FileManager
    {
        protected global::System.Web.UI.WebControls.Repeater rptList;
    }
}
