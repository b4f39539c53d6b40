/*
 * Admin page that regenerates static list pages for site classes. On first load, the list box is
 * filled with classes from the class data object, with the class id as the item value. btAll asks
 * the template engine to build every list page, and btSel builds only the selected class. Both
 * report success or the exception message in a popup. btArticle also builds the selected class,
 * but it has no error handling.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using ObneLin.CMS.SqlServerTask;
using log4net;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.Admin
{
    public class BuildListHtml : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.ListBox lbClassID;
        protected System.Web.UI.WebControls.Button btAll;
        protected System.Web.UI.WebControls.Button btSel;
        protected System.Web.UI.WebControls.Label labinfo;

        ObneLin.CMS.SqlServerTask.st_class dal = new ObneLin.CMS.SqlServerTask.st_class();
        ILog logger = LogManager.GetLogger("loginfo");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindClass();

            }

        }

        private void BindClass()
        {
            DataTable dt = dal.BindClassToDropList("1");
            // Binds classid as the item value and classname as the text, so SelectedValue in the
            // handlers below is a class id.
            FrameWork.Common.Controls.BindCtrl("classid", "classname", dt, lbClassID);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
           

            
        }
     
        protected void btAll_Click(object sender, EventArgs e)
        {
            try
            {
                 Engine.BuildListHtml(500);
                 FrameWork.Common.message.Show(this, "栏目页全部生成成功！");

            }
            catch (Exception vce)
            { FrameWork.Common.message.Show(this, "栏目页全部生成失败，原因" + vce.Message); }

        }

        protected void btSel_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the handler stops before reading a
            // class id.
            if (lbClassID.SelectedIndex <= -1)
            {
                FrameWork.Common.message.Show(this, "请选择一个栏目！");
                return;
            }
            string classid = lbClassID.SelectedValue;
            try
            {
                ObneLin.CMS.Template.Engine.BuildListHtml(classid,100);
                FrameWork.Common.message.Show(this, "栏目页生成成功！");
            }
            catch (Exception vce)
            { FrameWork.Common.message.Show(this, "栏目页生成失败，原因" + vce.Message); }
            
        }

        protected void btArticle_Click(object sender, EventArgs e)
        {
            // This check uses <= 0, unlike btSel's, so selecting the first entry is also treated
            // as no selection. Engine errors here are not caught.
            if (lbClassID.SelectedIndex <=0)
            {
                FrameWork.Common.message.Show(this, "请选择一个栏目！");
                return;
            }
            string classid = lbClassID.SelectedValue;
            ObneLin.CMS.Template.Engine.BuildListHtml(classid,100);
           
        }

    }
}
