/*
 * Login page: the button handler first checks a typed verification code against the one kept in
 * session, then passes the trimmed name and password to the front-end login routine and either
 * redirects or shows an error message.
 */
using System;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
using ObneLin.CMS.User;

namespace ObneLin.CMS.Web.sm
{
	public partial class Login : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		private void Action()
		{

		
			// A missing session code or a missing request code fails, and the compare ignores
			// case, so "AbC" matches "abc".
			if (Session["CheckCode"] == null || Request["code"] == null || Session["CheckCode"].ToString().ToLower() != Request["code"].ToString().ToLower() ) 
			{
				Response.Write("<script language='javascript'>" +
					"alert('验证码不正确,请重新输入');</script>");
				Response.Write("<script language='javascript'>history.go(-1);</script>");
				
				
			} 
			else 
			{


			string username=txtUserName.Text.Trim();
			string password=txtPassWord.Text.Trim();

			EnumUser.EnumLoginState LogState=UserLogin.FrontAction(username,password);
			if (LogState == EnumUser.EnumLoginState.Succeed )
			{
				// With no ReturnUrl the user lands on the member home; otherwise forms
				// authentication supplies the address to return to.
				string url=System.Web.HttpContext.Current.Request.QueryString["ReturnUrl"];

				if (url==null)
				{
					Response.Redirect("~/sm/default.aspx");
				}
				else
				{
					Response.Redirect(System.Web.Security.FormsAuthentication.GetRedirectUrl(username,false));
				}
			}
			else if (LogState == EnumUser.EnumLoginState.ErrorNameOrPwdError )
			{
				ObneLin.FrameWork.Common.message.ShowAndRedirect(this.Page,"你的用户名或者密码不对，请检查！","login.aspx");
			}
			}
		}


		protected void btnLogin_Click(object sender, System.EventArgs e)
		{
			Action(); 
		}

	}
}
