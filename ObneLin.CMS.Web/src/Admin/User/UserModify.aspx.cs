/*
 * Admin page that edits an existing administrator account: the user name is read-only, and the
 * real name, role and site can be changed. On first load it fills the role list, then the site
 * list without the first-level option, and then the fields from the account named by the request
 * id. Both loading and saving compare the stored roleid with the current user's RoleID from
 * BasePage. The form is filled only when the stored value is at least RoleID, and a save stops
 * silently when it is lower. Saving also sets the last login IP and time and resets logintimes to
 * 1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.Admin.User
{
	public class UserModify : ObneLin.CMS.BLL.Page.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox txtTrueName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected ObneLin.CMS.Controls.ddlSite ddlSite1;
		protected System.Web.UI.WebControls.DropDownList ddlRoles;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.Button btnAdd;

        ObneLin.CMS.SqlServerTask.st_admin dal = new ObneLin.CMS.SqlServerTask.st_admin();
        ObneLin.CMS.Model.mt_admin model = new ObneLin.CMS.Model.mt_admin();
		string id = "";
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.IsPostBack)
			{
				BindDropDownList();
				// This field is not carried over to the postback; btnAdd_Click reads the request
				// id again.
				id = Request["id"].ToString();
				BindData(id);
			}
		}
		/// <summary>
		/// 绑定角色组
		/// </summary>
		private void BindDropDownList()
		{
            ObneLin.CMS.SqlServerTask.st_roles roles = new ObneLin.CMS.SqlServerTask.st_roles();
            DataTable dtroles = roles.GetList("").Tables[0];
			FrameWork.Common.Controls.BindCtrl("0","请选择", "RoleID", "Description", dtroles, ddlRoles);
			ddlSite1.SiteID = base.SiteID.ToString();
			ddlSite1.Bind();
			// Removes the option whose value is "0" and whose text matches. ListItem equality
			// compares both text and value, so both must match for the removal to happen.
			ddlSite1.Items.Remove(new ListItem("设置为一级站点", "0"));
	       
		}
		private void BindData(string id)
		{
			int userId;
			// A non-numeric id returns here, leaving the form empty, before any query is built.
			if (!int.TryParse(id, out userId))
			{
				return;
			}
			DataSet ds = dal.GetList("id=" + userId);
			//管理员不能修改超级管理员
			if (ds.Tables[0].Rows.Count > 0 && Convert.ToInt32(ds.Tables[0].Rows[0]["roleid"]) >= Convert.ToInt32(RoleID))
			{
				DataRow dr = ds.Tables[0].Rows[0];
				txtUserName.Text = dr["username"].ToString();
				txtUserName.Enabled = false;
				txtTrueName.Text = dr["TrueName"].ToString();
				ddlRoles.SelectedValue = dr["roleid"].ToString();
				// Sets the stored site only if the bound list contains it, because assigning an
				// absent value to SelectedValue throws.
				if (ddlSite1.Items.FindByValue(dr["siteid"].ToString()) != null)
					ddlSite1.SelectedValue = dr["siteid"].ToString();
			}
		}
		protected void btnAdd_Click(object sender, EventArgs e)
		{
			model.username = txtUserName.Text;
			model.TrueName = txtTrueName.Text;
			model.lastloginip = Request.UserHostAddress;
			model.lastlogintime = DateTime.Now;
			// Saving overwrites the login statistics with this request's IP, the current time and
			// a count of 1.
			model.logintimes = 1;
			model.SiteID = ddlSite1.SelectedValue;
			model.id = Convert.ToInt32(Request["id"].ToString());
			DataSet ds = dal.GetList("id=" + model.id);
			// Repeats BindData's role check at save time for the posted id. If no row exists, or
			// the stored roleid is below the user's RoleID, the handler ends and nothing is saved.
			if (ds.Tables[0].Rows.Count == 0 || Convert.ToInt32(ds.Tables[0].Rows[0]["roleid"]) < Convert.ToInt32(RoleID))
				return;
			model.roleid = Convert.ToInt32(ddlRoles.SelectedValue);
			
				try
				{
					dal.Update(model);
					FrameWork.Common.message.Show(this, "用户修改成功！");
					Response.Redirect("UserAdmin.aspx");
				}
				catch (Exception ex)
				{ FrameWork.Common.message.Show(this, "出错信息" + ex.Message); }
		}
	}
}
