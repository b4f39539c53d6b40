/*
 * Admin page that creates or edits one custom form record holding a form name, a table name and a
 * description. On first load, an "id" in the request puts the page in edit mode and fills the
 * three text boxes from the stored record; without an id the boxes start empty. On submit, the
 * same "id" check decides whether to update that record or add a new one, and then the browser is
 * redirected to the form list. If an exception occurs, its message is shown in red in the info
 * label instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.FrameWork.Common ;
using ObneLin.CMS.Template;
using log4net;
namespace ObneLin.CMS.Web.Admin
{
    public class Form_Add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtFormName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtTableName;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;
   
        ObneLin.CMS.SqlServerTask.st_CustomForm  dal = new ObneLin.CMS.SqlServerTask.st_CustomForm ();
        /// <summary>
        /// Record to save. On a postback this is a fresh instance, not the one BindData loaded, so
        /// Button1_Click sets every saved field from the text boxes.
        /// </summary>
        ObneLin.CMS.Model.mt_CustomForm  model = new ObneLin.CMS.Model.mt_CustomForm ();
        ILog logger = LogManager.GetLogger("loginfo");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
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
            // The loaded model is used only to fill the text boxes; nothing else on this page
            // reads it later.
            model = dal.GetModel(id);
            txtFormName.Text = model.FormName;
            txtTableName.Text = model.TableName;
            txtDescription.Text = model.Description;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
           
            model.FormName = txtFormName.Text;
            model.TableName = txtTableName.Text;
            model.Description = txtDescription.Text;

            
            try
            {
                if (Request["id"] != null)
                {
                    // The edit target comes from the posted URL's query string, not from view
                    // state, so it is whatever id the form was opened with.
                    model.ID = Convert.ToInt32(Request["id"].ToString());
                    dal.Update(model);
                    message.Show(this, "自定义表单修改成功！");
                }
                else
                {
                    dal.Add(model);
                    message.Show(this, "自定义表单添加成功！");
                }
                Response.Redirect("FormList.aspx");
            }
            catch (Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
            }

        }
    }
}
