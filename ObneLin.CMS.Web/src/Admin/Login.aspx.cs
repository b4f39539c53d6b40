/*
 * Admin sign-in page. On a click, it checks the typed verification code against
 * Session["CheckCode"], then checks the trimmed user name and password with UserLogin.Action. On
 * success it redirects either to the admin index or, when a ReturnUrl query value exists, to the
 * URL from FormsAuthentication.GetRedirectUrl. A wrong name or password shows a message and
 * returns to login.aspx.
 */
using System;
using ObneLin.CMS.Config;
using ObneLin.CMS.User;
using ObneLin.FrameWork.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ObneLin.CMS.Web.Admin
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtPassWord;
        protected System.Web.UI.WebControls.TextBox txtSysCode;
        protected System.Web.UI.WebControls.Button btnLogin;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private void Action()
        {
            // The check fails when either code is missing. Both sides are lowercased, so "AbC"
            // matches "abc". On failure the script goes back one page and the credentials are not
            // checked.
            if (Session["CheckCode"] == null || Request["code"] == null || Session["CheckCode"].ToString().ToLower() != Request["code"].ToLower())
            {
                Response.Write("<script language='javascript'>alert('验证码不正确,请重新输入');</script>");
                Response.Write("<script language='javascript'>history.go(-1);</script>");
                return;
            }
            string UserName = txtUserName.Text.Trim();
            string UserPassWord = txtPassWord.Text.Trim();
            EnumUser.EnumLoginState state = UserLogin.Action(UserName, UserPassWord);
            // Only Succeed and ErrorNameOrPwdError are handled. Any other state writes nothing.
            if (state == Config.EnumUser.EnumLoginState.Succeed)
            {

                string returnUrl = System.Web.HttpContext.Current.Request.QueryString["ReturnUrl"];
                if (returnUrl == null)
                {
                    //跳向管理界面
                    Response.Redirect("~/Admin/Index.aspx");
                }
                else
                {
                    //跳向帐户原来要访问的页面
                    Response.Redirect(FormsAuthentication.GetRedirectUrl(UserName, false));
                }



            }
            else if (state == Config.EnumUser.EnumLoginState.ErrorNameOrPwdError)
            {
                message.ShowAndRedirect(this.Page, "你的用户名或者密码不对，请检查！", "login.aspx");

            }

        }
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            Action();
        }

    }
}
