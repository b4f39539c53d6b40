/*
 * Changes the signed-in user's password. Button1_Click passes the lowercased MD5 of the old
 * password to dbt_User.IsLogin. If that check succeeds, it stores the lowercased MD5 of the
 * retyped password with Update3. Page_Load does nothing.
 */
using System;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Config;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.BLL;
using ObneLin.CMS.BLL.Page;

namespace ObneLin.CMS.Web.sm.mycms
{
	 public class mypassword : FrontPage
	{
        protected System.Web.UI.HtmlControls.HtmlForm formadduser;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox OldPass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox pass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox rePass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Button Button1;

        #region Page_Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                dbt_User duser = new dbt_User();
                // Input is trimmed before hashing, so spaces around it are ignored. The hash is
                // lowercased so both sides use the same case.
                if (duser.IsLogin(UserName, Tools.md5(OldPass.Text.Trim()).ToLower()))
                {
                    // The stored value comes from rePass, not pass, using the same trim, hash and
                    // lowercase steps.
                    duser.Update3(Tools.md5(rePass.Text.Trim()).ToLower(), UserName);
                    message.ShowAndRedirect(this, "您已经成功修改密码", "../default.aspx");
                }
                else
                {
                    // A wrong old password sends the user back to this page to try again.
                    message.ShowAndRedirect(this, "您输入的原密码不正确", "mypassword1.aspx");
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
