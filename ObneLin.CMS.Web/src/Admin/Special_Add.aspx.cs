/*
 * Admin page that creates or edits a special. Edit mode depends on "id" in the request: BindData
 * loads the record with GetModel and keeps its picture path in ViewState["file"], and
 * btUpoad_Click replaces that path with a newly uploaded image. Button1_Click fills the page's
 * model and either updates the record, or, for a new special, first creates a folder named by
 * txtSpecialDir under the configured site directory and then adds the record. After saving it
 * redirects to SpecialList.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using log4net;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web.Admin
{
    public class Special_Add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtSpecialName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtSpecialDir;
        protected System.Web.UI.WebControls.TextBox txtSpecialTemplate;
        protected System.Web.UI.WebControls.TextBox txtSpecialPageNames;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Button btUpoad;
        protected System.Web.UI.WebControls.Label labmsg;
        protected System.Web.UI.WebControls.Button btDel;
        protected System.Web.UI.WebControls.TextBox LogoUrl;
        protected System.Web.UI.WebControls.TextBox LogoPicName;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;

        ObneLin.CMS.SqlServerTask.sT_Special dal = new sT_Special();
        /// <summary>
        /// The model is a field created again on each request, so on a postback save it carries
        /// only the values set in Button1_Click, not the ones BindData loaded earlier.
        /// </summary>
        mT_Special model = new mT_Special();
        ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// "sitedir" is read from appSettings when the page object is built; if the key is missing,
        /// ToString throws at that point.
        /// </summary>
        String SiteDir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Image1.ImageUrl = "~/images/noimages.jpeg";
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
            this.txtSpecialName.Text = model.SpecialName;
            this.txtSpecialDir.Text = model.SpecialDir;
            this.txtSpecialTemplate.Text = model.SpecialTemplate;
            // A stored picture is shown relative to the application root, while btUpoad_Click
            // shows new uploads through SysConfig.ImgShowUrl.
            Image1.ImageUrl = "~/" + model.PicUrl;

            this.ViewState["file"] = model.PicUrl;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            model.SpecialName = this.txtSpecialName.Text;
            model.SpecialDir = this.txtSpecialDir.Text;
            model.ChannelID = 1;
            model.orders = 0;
            model.SpecialTemplate = this.txtSpecialTemplate.Text;

            // ViewState["file"] holds either the loaded picture or the latest upload; with
            // neither, PicUrl is left unset.
            if (this.ViewState["file"] != null)
            {
                model.PicUrl = this.ViewState["file"].ToString();
            }

            try
            {
                if (Request["id"] != null)
                {
                    if (this.ViewState["file"] != null)
                        model.PicUrl = this.ViewState["file"].ToString();

                    model.SpecialID =Convert.ToInt32(Request["id"].ToString());
                    dal.Update(model);
                    message.Show(this.Page, "专题修改成功！");
                }
                else
                {


                    // The Replace yields SiteDir + "/", so with sitedir "it" and directory "news"
                    // the path checked is Server.MapPath("../it/news").
                    string page = "{SiteDir}/".Replace("{SiteDir}", SiteDir);
                    string path = Server.MapPath("../" + page + this.txtSpecialDir.Text);
                    // If the folder already exists, the add stops with a message and nothing is
                    // saved, so this page refuses a second special with the same directory name.
                    if (MyFile.PathExist(path))
                    {
                        message.Show(this.Page,"已经存在该目录，请重新输入！！！");
                        return;
                    }
                    // The folder is created before the record is added; if Add then throws, the
                    // folder remains and the next attempt with that name is stopped by the check
                    // above.
                    MyFile.CreateDirectory(path);
                    dal.Add(model);
                    message.Show(this.Page, "专题添加成功！");
                }


                Response.Redirect("SpecialList.aspx");
            }
            catch (System.Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
            }
        }

        protected void btUpoad_Click(object sender, EventArgs e)
        {
            String SiteDir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString();
            ObneLin.FrameWork.Common.File_Upload pic = new ObneLin.FrameWork.Common.File_Upload(); 
            // Uploads go under sitedir rather than SitePath, in the same year/month layout with a
            // month that is not zero-padded.
            pic.UploadDir = SiteDir +"/upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
            pic.UploadFileExt = "gif|jpg|jpeg|swf";
            pic.UploadFileSize = 2048;
            pic.IsUseRandFileName = true;
            pic.Upload(this.Page, "file1");
            this.ViewState["url"] = pic.UploadDir;
            this.ViewState["pic_name"] = pic.UploadName;
            LogoUrl.Text = pic.UploadDir;
            LogoPicName.Text = pic.UploadName;
            labmsg.Text = pic.UploadResult; 

            Image1.ImageUrl = SysConfig.ImgShowUrl + "/" + pic.UploadPath;
            // This path is what Button1_Click later saves as PicUrl.
            this.ViewState["file"] = pic.UploadPath;
        }
    }
}
