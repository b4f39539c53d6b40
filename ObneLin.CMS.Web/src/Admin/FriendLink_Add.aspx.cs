/*
 * Admin page that edits one friendly-link record or creates a new one. On the first load, an "id"
 * in the request selects edit mode, and BindData fills the text boxes from the matching row. On
 * submit, Button1_Click fills the page's model from those boxes and checks "id" again to either
 * update that row or add a new one, then redirects to FriendLink.aspx. Exceptions thrown while
 * saving are shown in red in labinfo.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.BLL.Page;
using log4net;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin
{
    public class FriendLink_Add : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtLogo;
        protected System.Web.UI.WebControls.TextBox txtOrderID;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;

        private ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// The data object and the model are page fields, so a new pair is created on each request;
        /// the model is only filled in Button1_Click.
        /// </summary>
        ObneLin.CMS.SqlServerTask.st_links dal = new ObneLin.CMS.SqlServerTask.st_links();
        ObneLin.CMS.Model.mt_links model = new ObneLin.CMS.Model.mt_links();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Edit mode depends only on whether "id" is present; a non-numeric value makes
                // Convert.ToInt32 throw here, outside any try block.
                if (Request["id"] != null)
                {
                    int id = Convert.ToInt32(Request["id"].ToString());
                    BindData(id);
                }
            }
        }

        private void BindData(int id)
        {
            // Because id is an int, the filter holds only digits, for example "id=7"; when no row
            // matches, the boxes stay empty.
            DataSet ds = dal.GetList("id=" + id);
            if (ds.Tables[0].Rows.Count>0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                txtTitle.Text = dr["title"].ToString();
                txtUrl.Text = dr["url"].ToString();
                txtLogo.Text = dr["logo"].ToString();
                txtOrderID.Text = dr["orderid"].ToString();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            model.title = this.txtTitle.Text;
            model.url = this.txtUrl.Text;
            model.logo = this.txtLogo.Text;
            // This conversion runs before the try, so empty or non-numeric order text throws out
            // of the handler instead of being shown in labinfo.
            model.orderid =Convert.ToInt32( this.txtOrderID.Text);
            // Every link saved from this page, new or edited, gets ispass set to 1.
            model.ispass = 1;
            model.SiteID = this.SiteID.ToString();
            try
            {
                // This is the same "id" test as Page_Load, so the id must still be in the request
                // on postback for the save to become an update.
                if (Request["id"] != null)
                {
                    model.id = Convert.ToInt32(Request["id"].ToString());
                    dal.Update(model);
                    message.Show(this.Page, "信息修改成功！");
                }
                else
                {
                    dal.Add(model);
                    message.Show(this.Page, "信息添加成功！");
                }
                Response.Redirect("FriendLink.aspx");
            }
            catch (System.Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
            }
        }
    }
}
