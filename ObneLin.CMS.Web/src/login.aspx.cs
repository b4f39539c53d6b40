/*
 * Admin login page. The button click runs Action. Action first compares the submitted code with
 * the one CheckCode stored in the session, then checks the credentials with UserLogin.Action and
 * redirects when they succeed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.User;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web
{
    public partial class Login : System.Web.UI.Page
    {
        #region Form元素

        protected System.Web.UI.WebControls.TextBox txtUsername;
        protected System.Web.UI.WebControls.TextBox txtPass;
        protected System.Web.UI.WebControls.ImageButton btnLogin;

        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        private void Action()
        {
            // The comparison ignores case. A missing session value, for example after the session
            // has expired, or a missing code field counts as a mismatch, and the script sends the
            // browser back one page.
            if (Session["CheckCode"] == null || Request["code"] == null || Session["CheckCode"].ToString().ToLower() != Request["code"].ToString().ToLower())
            {
                Response.Write("<script language='javascript'>alert('验证码不正确,请重新输入');</script>");
                Response.Write("<script language='javascript'>history.go(-1);</script>");
                return;
            }
            string username = txtUsername.Text.Trim();
            string password = txtPass.Text.Trim();
            EnumUser.EnumLoginState state = UserLogin.Action(username, password);
            if (state == EnumUser.EnumLoginState.Succeed)
            {
                //跳转到登陆前页面
                string rpurl = HttpContext.Current.Request.QueryString["ReturnUrl"];
                // Without a ReturnUrl the admin lands on the admin index. With one,
                // FormsAuthentication.GetRedirectUrl resolves the target.
                if (rpurl == null)
                {
                    Response.Redirect("~/Admin/Index.aspx");
                }
                else
                {
                    Response.Redirect(System.Web.Security.FormsAuthentication.GetRedirectUrl(username, false));
                }
            }
            else if (state == EnumUser.EnumLoginState.ErrorNameOrPwdError)
            {
                // Any other failed state falls through both branches, so the postback renders the
                // page again with no message.
                message.ShowAndRedirect(this.Page, "你的用户名或者密码不对，请检查！", "login.aspx");
            }

        }
        protected void btnLogin_Click(object sender, ImageClickEventArgs e)
        {
            this.Action();
        }
    }
}
