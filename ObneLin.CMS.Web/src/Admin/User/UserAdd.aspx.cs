/*
 * Creates an admin account. The first load fills the role and site dropdowns. The add button
 * rejects a user name that already exists; otherwise it builds an mt_admin from the form, saves it
 * through st_admin and redirects to the user list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin.User
{
    public class UserAdd : System.Web.UI.Page
    {
        protected HtmlForm Form1;
        protected TextBox txtUserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtPassword1;
        protected CompareValidator CompareValidator1;
        protected TextBox txtTrueName;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected ObneLin.CMS.Controls.ddlSite ddlSite1;
        protected DropDownList ddlRoles;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox txtPassword2;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label lblMsg;
        protected Button btnAdd;

        /// <summary>
        /// dal is shared by the existence check and the insert; model is filled field by field in
        /// btnAdd_Click.
        /// </summary>
        st_admin dal = new st_admin();
        mt_admin model = new mt_admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindDropDownList();
            }
        }
       
        private void BindDropDownList()
        {

            //角色
            st_roles roles = new st_roles();

            DataTable dt = roles.GetList("").Tables[0];
            
            
            // Binds roles with RoleID as the value and Description as the text, passing "0" as the
            // value of the prompt entry.
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择", "RoleID", "Description", dt, ddlRoles);

            //点击明细 绑定站点列表数据

            ddlSite1.ParentID = "0";
            // ParentID "0" is set before Bind, which lists the sites.
            ddlSite1.Bind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {


                string info = "";

                // The trimmed name is the one checked for duplicates.
                if (dal.ExistsUser(txtUserName.Text.Trim()))
                {
                    info += "该用户名已存在！";
                }

                if (info != "")
                {
                    // On a duplicate, the message is both written out as a script that alerts and
                    // steps back in history and passed to message.Show; the method returns before
                    // anything is stored.
                    Response.Write("<script language='javascript'>alert('" + info + "');history.go(-1);</script>");
                    message.Show(this, info);
                    return;
                }
                else
                {
                    model.username = txtUserName.Text;
                    // The stored password is the Tools.md5 result of the typed text, not the text
                    // itself; userPass stores passwords the same way.
                    model.password = Tools.md5(txtPassword.Text);
                    model.lastloginip = Request.UserHostAddress;
                    // A new account starts as if it had logged in once, now, from the address of
                    // the creating request.
                    model.lastlogintime = DateTime.Now;
                    model.logintimes = 1;
                    model.TrueName = txtTrueName.Text;
                    model.SiteID =ddlSite1.SelectedValue;
                    model.roleid = Convert.ToInt32(ddlRoles.SelectedValue);

                    try
                    {
                        int uid = dal.Add(model);

                        message.Show(this, "用户添加成功！");

                        // Reached only when Add did not throw; any exception's message is shown
                        // through message.Show instead.
                        Response.Redirect("UserAdmin.aspx");
                    }
                    catch (System.Exception se)
                    {
                        message.Show(this, "出错信息" + se.Message);
                    }
                
                }

        }
    }
}
