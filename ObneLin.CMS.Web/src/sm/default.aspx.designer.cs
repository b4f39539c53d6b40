namespace ObneLin.CMS.Web.sm
{
	public partial class _default
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
	}
}
