/*
 * Lets the signed-in admin, whose name BasePage supplies as UserName, change their own password.
 * The form's validators must pass, the new password is hashed with Tools.md5 and written with
 * st_admin.SetPassword, and the label reports success in blue or failure in red.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using ObneLin.FrameWork.Common;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Web.Admin.User
{
    public class userPass : ObneLin.CMS.BLL.Page.BasePage
    {
        protected HtmlForm form2;
        protected Label labusername;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtPassword1;
        protected CompareValidator CompareValidator1;
        protected Button btnUpdate;
        protected Button btnCancel;
        protected Label lblMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            labusername.Text = base.UserName;
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            // False when the required or compare validators fail, for example when the two boxes
            // differ, and then nothing is saved.
            if (Page.IsValid)
            {
                string pass = txtPassword.Text;
                pass = Tools.md5(pass);
                st_admin dal = new st_admin();

                try
                {
                    dal.SetPassword(base.UserName, pass);
                    lblMsg.ForeColor = System.Drawing.Color.Blue;
                    lblMsg.Text = "用户信息更新成功！";
                }
                catch
                {
                    lblMsg.ForeColor = System.Drawing.Color.Red;
                    lblMsg.Text = "更新用户信息发生错误！";
                }
            }
        }

        /// <summary>
        /// Only clears both boxes; the stored password is unchanged.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            txtPassword.Text = "";
            txtPassword1.Text = "";
        }
    }
}
