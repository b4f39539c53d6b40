/*
 * Admin page that adds or edits a placard entry (title and content) for the current site. On first
 * load, an "id" in the request fills both boxes from the stored entry. On submit, the same id
 * decides between update and add, and the record is tagged with the SiteID supplied by BasePage.
 * The browser is then redirected to the placard list, or any exception message is shown in red in
 * the info label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.FrameWork.Common ;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Template;
using log4net;
namespace ObneLin.CMS.Web.Admin
{
    public class Placard_Add : ObneLin.CMS.BLL.Page.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;

        ILog logger = LogManager.GetLogger("loginfo");
        ObneLin.CMS.SqlServerTask.st_placard  dal = new ObneLin.CMS.SqlServerTask.st_placard ();
        /// <summary>
        /// On a postback this is a new instance, so Button1_Click sets every saved field itself
        /// instead of relying on values from BindData.
        /// </summary>
        ObneLin.CMS.Model.mt_placard  model = new ObneLin.CMS.Model.mt_placard ();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
              
                if (Request["id"] != null)
                {
                    int id = Convert.ToInt32(Request["id"].ToString());
                    BindData(id);
                }
            }

        }
        private void BindData(int id)
        {
            model = dal.GetModel(id);
            txtTitle.Text = model.Title;
            txtContent.Text = model.Content;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
           
            model.Title = txtTitle.Text;
            model.Content = txtContent.Text;
            // The site is always taken from the current session's SiteID, even when editing, so
            // saving an edit assigns the entry to the current site.
            model.SiteID = base.SiteID.ToString();

            
            try
            {
                if (Request["id"] != null)
                {
                    // The edit target comes from the posted URL's query string, not from view
                    // state.
                    model.ID = Convert.ToInt32(Request["id"].ToString());
                    dal.Update(model);
                    message.Show(this, "信息修改成功！");
                }
                else
                {
                    dal.Add(model);
                    message.Show(this, "信息添加成功！");
                }
                Response.Redirect("PlacardList.aspx");
            }
            catch (Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
            }

        }
    }
}
