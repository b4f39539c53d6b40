/*
 * Edits the role named by the RoleID request value. The first load shows the role's description
 * and lists permission categories, and each category row binds a nested list of that category's
 * permissions. Renaming updates the role and rebinds; removing deletes it and returns to the role
 * list.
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


namespace ObneLin.CMS.Web.Admin.User
{
    public class ModifyRole : System.Web.UI.Page
    {
        protected HtmlForm Form1;
        protected TextBox TxtNewname;
        protected Button Button1;
        protected Button RemoveRoleButton;
        protected Label labmsg;
        protected Label RoleLabel;
        protected DataList dlRight;
        protected Button btSave;
        protected HtmlInputButton Button2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                DoInitialDataBind();
        }

        private void DoInitialDataBind()
        {
            st_roles dal = new st_roles();
            // A missing RoleID converts to 0. Rows[0] is read without a count check, so the role
            // is expected to exist.
            DataSet ds = dal.GetList(" roleid=" + Convert.ToInt32(Request["RoleID"]));

            RoleLabel.Text = "当前角色： " + ds.Tables[0].Rows[0]["Description"].ToString();
            TxtNewname.Text = ds.Tables[0].Rows[0]["Description"].ToString();


            //权限目录
            st_PermissionCatagory cat = new st_PermissionCatagory();
            DataSet dsCat = cat.GetList("");
            dlRight.DataSource = dsCat;
            dlRight.DataBind();



        }



        /// <summary>
        /// Saves the textbox as the new description, then rebinds so the label shows the saved
        /// value.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            ObneLin.CMS.Model.mt_Roles role = new ObneLin.CMS.Model.mt_Roles();
            role.RoleID = Convert.ToInt32(Request["RoleID"]);
            role.Description = TxtNewname.Text;
            new st_roles().Update(role);
            DoInitialDataBind();
        }
        protected void RemoveRoleButton_Click(object sender, EventArgs e)
        {
            new st_roles().Delete(Convert.ToInt32(Request["RoleID"]));
            Response.Redirect("RoleAdmin.aspx");
        }
        /// <summary>
        /// For each category row, finds the nested "dlSubRight" list and binds it to the
        /// permissions with that CategoryID, one query per category. Header and footer rows carry
        /// no data item and are skipped.
        /// </summary>
        protected void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    DataRowView v = (DataRowView)e.Item.DataItem;
                    string categoryID = v["CategoryID"].ToString();

                    DataList dl = (DataList)e.Item.FindControl("dlSubRight");
                    
                    
                    st_Permissions permission = new st_Permissions();
                    DataSet ds = permission.GetList(" categoryid="+categoryID);
                    dl.DataSource = ds;
                    dl.DataBind();
                    
                    break;
            }
        }
        protected void dlSubRight_ItemDataBound(object sender, DataListItemEventArgs e)
        {
        }

        protected void btSave_Click(object sender, EventArgs e)
        {
        }
    }
}
