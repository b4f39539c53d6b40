/*
 * Admin page that changes a user's role and department. On the first load, with "userid" in the
 * request, it reads the user row and stops if that user's roleid is lower than the current admin's
 * RoleID; otherwise it shows the name and preselects the role and department. btnAdd_Click builds
 * an admin model from the id kept in ViewState, the shown name and the selected values. It repeats
 * the same roleid check against the stored row, updates the user and returns to UserAdmin.aspx. A
 * lower roleid outranks a higher one.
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

namespace ObneLin.CMS.Web.Admin.User
{   
    public class userupdate : ObneLin.CMS.BLL.Page.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.DropDownList ddldepart;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.DropDownList ddlRoles;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.Label RoleList;
        protected System.Web.UI.WebControls.Button btnAdd;

        st_admin dal = new st_admin();
        /// <summary>
        /// userid is only set during the first load; the save handler reads ViewState["id"]
        /// instead, because fields are not kept across postbacks.
        /// </summary>
        int userid = 0;
      
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                DataSet ds;
                if (Request["userid"] != null)
                {
                    userid = int.Parse(Request["userid"]);
                    // Keeping the id in ViewState lets btnAdd_Click find the same user without
                    // relying on the query string.
                    this.ViewState["id"] = userid;
                    // int.Parse above throws on a non-numeric userid, and Rows[0] throws when no
                    // user has that id.
                    ds= dal.GetList(" id=" + userid);
                    int rloeid = Convert.ToInt32(ds.Tables[0].Rows[0]["roleid"].ToString());
                    // For example, with a current RoleID of 2 and a target roleid of 1, 1 < 2
                    // holds and the method returns before filling the form; an equal or higher
                    // roleid passes.
                    if (rloeid < Convert.ToInt32(RoleID)) return;//管理员不能修改超级管理员
                    this.lblName.Text  = ds.Tables[0].Rows[0]["username"].ToString();
                    string departid=ds.Tables[0].Rows[0]["depart"].ToString();
                    ObneLin.CMS.SqlServerTask.st_roles user = new ObneLin.CMS.SqlServerTask.st_roles();  
                    ds= user.GetList("");
                    this.ddlRoles.DataSource = ds;      
                    this.ddlRoles.DataTextField = "Description";      
                    this.ddlRoles.DataValueField = "RoleID";      
                    this.ddlRoles.DataBind();
                    
                    // The "0" item is inserted after DataBind so that binding does not remove it;
                    // it is selected when the user's role has no matching item.
                    this.ddlRoles.Items.Insert(0, new ListItem("请选择", "0"));
                    ListItem li = this.ddlRoles.Items.FindByValue(rloeid.ToString());
                    if (li == null)
                    {
                        ddlRoles.Items.FindByValue("0").Selected = true;
                    }
                    else
                    {
                        ddlRoles.Items.FindByValue(rloeid.ToString()).Selected = true;
                    }

                    // The department list uses the same fallback: when departid has no matching
                    // item, "0" is selected.
                    this.ddldepart.Items.Insert(0, new ListItem("请选择", "0"));
                    ListItem li2 = this.ddldepart.Items.FindByValue(departid.ToString());
                    if (li2 == null)
                    {
                        ddldepart.Items.FindByValue("0").Selected = true;
                    }
                    else
                    {
                        ddldepart.Items.FindByValue(departid.ToString()).Selected = true;
                    }               
                                 
                }            
            }
        }

        private void BindRoles(int user)
        {
            
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    

        }
        #endregion

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            mt_admin model = new mt_admin();
            model.id = Convert.ToInt32(this.ViewState["id"]);
            model.username = this.lblName.Text;
            model.lastloginip = Request.UserHostAddress;
            model.lastlogintime = DateTime.Now;
            // Every save writes logintimes as 1 and sets the last-login fields to this request's
            // address and the current time.
            model.logintimes = 1;
            model.depart = this.ddldepart.SelectedValue;
            // The rank check runs again against the stored row; when it fails, the handler returns
            // without saving or redirecting.
            DataRow dr = dal.GetList(" id=" + model.id).Tables[0].Rows[0];
            if (Convert.ToInt32(dr["roleid"]) < Convert.ToInt32(RoleID)) return;
            // TrueName and SiteID are copied from the stored row so the update writes them back
            // unchanged.
            model.TrueName = dr["truename"].ToString();
            model.SiteID = dr["siteid"].ToString();
            model.roleid = Convert.ToInt32(this.ddlRoles.SelectedValue);
            try
            {
                dal.Update(model);
                // Response.Redirect(url) ends the response with a ThreadAbortException; the empty
                // catch hides any other error, so a failed update just shows the page again.
                Response.Redirect("UserAdmin.aspx");//返回到上一页去
            }
            catch (System.Exception)
            {
               
            }
        
        }
    }
}
