using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.Admin.User
{
    /// <summary>
    /// Lists all roles and adds new ones by description.
    /// </summary>
    public class RoleAdmin : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtKeyWord;
        protected System.Web.UI.WebControls.Button btnQuery;
        protected System.Web.UI.WebControls.Label lblMSG;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.DropDownList ddloperation;
        protected System.Web.UI.WebControls.Button btOK;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.ImageButton BtnAdd;

        ObneLin.CMS.SqlServerTask.st_roles  dal = new ObneLin.CMS.SqlServerTask.st_roles ();
        DataSet roles;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                BindData();
            }
        }
        private void BindData()
        {
           roles = dal.GetList("");
            Repeater1.DataSource =roles ;
            Repeater1.DataBind();
        }

        protected void BtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ObneLin.CMS.Model.mt_Roles role = new ObneLin.CMS.Model.mt_Roles();
            role.Description = TextBox1.Text ;
            try
            {
                // A failure to add is shown in an alert; the list is rebound as before.
                dal.Add(role);

            }
            catch (Exception ex)
            { FrameWork.Common.message.Show(this, "角色添加失败，原因是" + ex.Message); }
            TextBox1.Text = "";
            BindData();
            
        }

        protected void btnQuery_Click(object sender, EventArgs e)
        {
            
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }

        protected void btOK_Click(object sender, EventArgs e)
        {
            
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            
        }

    }
}
