/*
 * Ends the forms-authentication sign-in on every load and sends the browser to login.aspx.
 */
using System;
using System.Web.Security;



namespace ObneLin.CMS.Web.sm
{
	public partial class logout : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			FormsAuthentication.SignOut();
			ObneLin.FrameWork.Common.message.Redirect(this.Page,"login.aspx");
		}

	}
}
