/*
 * Admin page that creates an article record for the current site. On first load it fills the
 * category list for channel "1" and the special-topic list, and it shows a placeholder image. The
 * upload handler saves an image and writes a thumbnail and a watermarked copy next to it. It also
 * appends an img tag to the content box and stores a path in ViewState["file"]. The save handler
 * builds the article from the form and that ViewState value, adds it, and redirects to the article
 * list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.User;
using ObneLin.CMS.SqlServerTask;
using log4net;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web.Admin
{
public partial class Airticle_Add : BasePage
{
    private st_class blog_class = new st_class();
    private st_article dal = new st_article();
    private ILog logger = LogManager.GetLogger("loginfo");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindDropDown();
            BindSpecial();
            Image1.ImageUrl = "~/images/noimages.jpeg";
        }  
    }

    /// <summary>
    /// 绑定下拉列表
    /// </summary>
    private void BindDropDown()
    {
        // Categories always come from channel "1".
        string ChannelID = "1";
        ddlClassID.DataSource = blog_class.BindClassToDropList(SiteID.ToString(), ChannelID);
        ddlClassID.DataTextField = "ClassName";
        ddlClassID.DataValueField = "ClassID";
        ddlClassID.DataBind();
        // The "0" item is inserted after DataBind so that binding does not clear it; if it stays
        // selected, the article is stored with ClassID 0.
        ddlClassID.Items.Insert(0, new ListItem("请选择分类", "0"));
    }
    protected void ddlIsHide_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void BindSpecial()
    {
        sT_Special st = new sT_Special();
        // An empty condition is passed here, whereas the ad page filters its list by siteid.
        System.Data.DataTable dr = st.GetList("").Tables[0];
        ObneLin.FrameWork.Common.Controls.BindCtrl("0", "不指定文章专题", "specialid", "specialname", dr, ddlSpecial);

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        ObneLin.CMS.Model.mt_article model=new ObneLin.CMS.Model.mt_article();
        model.Title = txtTitle.Text;
        model.ForeColor = ddlforecolor.SelectedValue;
        model.Flash = cbFlash.Checked ? 1 : 0;
        model.Commend = cbCommend.Checked ? 1 : 0;
        model.Head = cbHead.Checked ?1 : 0;
        model.ClassID = Convert.ToInt32(ddlClassID.SelectedValue);
        // This removes the tree prefix and every space, so "|-- Local News" becomes "LocalNews".
        model.ClassName = ddlClassID.SelectedItem.Text.Replace("|--", "").Replace(" ", "");
        model.CatagoryID = 0;
        model.CatagoryName = "";
        model.Author = txtAuthor.Text;
        model.Source = txtSource.Text;
        model.Editor = txtEditor.Text;
        model.Link = txtLink.Text;
        model.KeyWord = txtKeyWord.Text.Trim(); 
        model.IpAddress = this.Request.UserHostAddress;
        model.IsComment =  0;
        model.IsCheck = cbCheck.Checked ? 1 : 0;
        model.SpecialID = Convert.ToInt32(ddlSpecial.SelectedValue);
        model.IsHide = 0;
        model.IsTop = cbTop.Checked ? 1 : 0;
        model.Type = 1;
        model.TotalViews = 0;
        model.CommentHits = 0;
        // The content is HTML-encoded and single quotes are stripped, so an img tag appended by
        // the upload handler is stored encoded, with "<img" becoming "&lt;img".
        model.Content = this.Server.HtmlEncode(content5.Text).Replace("'", "");
        // AddTime is stored as text in the server's current culture format.
        model.AddTime = DateTime.Now.ToString();
        model.ShowWord =0;
        model.IsPic = 0;
        // Without an upload, FileName and ImgFile keep the model's defaults.
        if (ViewState["file"] != null)
        {
            model.FileName = ViewState["file"].ToString();
            model.ImgFile = ViewState["file"].ToString();
        }

        #region 所属站点
        model.SiteID = this.SiteID;
        #endregion

        int result = 0;
        try
        {

            result = dal.Add(model);
            
            message.Show(this,"信息添加成功！" );
            Response.Redirect("Article_List.aspx");
        }
        catch (Exception ex)
        {

            // A failed add is shown in red on the page and also logged.
            labinfo.Attributes["color"]="red";
            labinfo.Text = ex.Message;
            logger.Info("article_add.aspx:" + ex.Message);
        }
    }

    protected void btUpoad_Click(object sender, EventArgs e)
    {
        File_Upload fu = new File_Upload();

        // Uploads go into a year/month folder under the site path, and the month has no leading
        // zero.
        fu.UploadDir = this.SitePath +"/upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
        fu.UploadFileExt = "gif|jpg|jpeg";
        fu.UploadFileSize = 5120;
        fu.IsUseRandFileName = true;
        try
        {
            // Everything below runs only when Upload reports success, so a rejected file leaves
            // ViewState and the content unchanged.
            if (fu.Upload(this.Page, "file1"))
            {
                ViewState["url"] = fu.UploadDir;
                ViewState["pic_name"] = fu.UploadName;
                LogoUrl.Text = fu.UploadDir;
                LogoPicName.Text = fu.UploadName;
                labmsg.Text = fu.UploadResult;
                #region 生成缩略图
                // This is the physical root of the application; with an upload named pic.jpg, the
                // thumbnail is s_pic.jpg in the same folder.
                string path = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath);
                string fromfile = path + "\\" + fu.UploadDir + fu.UploadName;
                string tofile = path + "\\" + fu.UploadDir + "s_" + fu.UploadName;
                ObneLin.FrameWork.Common.Image.MakeThumbnail(fromfile, tofile, 140, 120, "W");
                #endregion
                ViewState["simgfile"] = fu.UploadDir + "s_" + fu.UploadName;
                // The preview shows the thumbnail, not the original image.
                Image1.ImageUrl=SysConfig.InstallPath+"/"+ViewState["simgfile"].ToString();

                #region 生成水印图

                // On save, this value becomes both FileName and ImgFile.
                ViewState["file"] = fu.UploadPath+fu.UploadThumbName;

                // Each successful upload appends another img tag, and earlier tags stay in the
                // content.
                content5.Text = content5.Text+"<img src=" + SysConfig.InstallPath + "/" + fu.UploadPath+ " />";
                ViewState["flag"] = "modify";
                //保存水印图  
               string tofile2 = path + @"/" + fu.UploadDir + "w_" + fu.UploadName;
                // The watermarked copy is built from the original under a w_ prefix in the same
                // folder, using the site id.
                PhotoImages pi = new PhotoImages();
                //加载水印
                pi.buildimage2(fromfile, SiteID.ToString(), tofile2);
                #endregion
            }
        }
        catch (Exception ex)
        {
            // Upload and image errors are only logged, and the page shows no message for them.
            logger.Info("article_add.aspx:" + ex.Message);
        }
    }

}
}
