/*
 * Admin page that creates or edits a photo album. On the first load it fills the class and special
 * drop-downs, and if "albumsid" is present it loads that album into the form. The upload button
 * stores an image under a year/month folder, writes a 140x120 thumbnail and a watermarked copy,
 * and keeps the image and thumbnail paths in ViewState. Button1_Click reads those ViewState paths
 * together with the form fields into a new model, then updates or adds the album depending on
 * "albumsid" and redirects to the photo list. An uploaded image is kept only if the save happens
 * on a later postback of the same page.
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
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;
using log4net;

namespace ObneLin.CMS.Web.Admin.Photo
{
    public class PhotoAlbums_Add : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.CheckBox cbFlash;
        protected System.Web.UI.WebControls.CheckBox cbTop;
        protected System.Web.UI.WebControls.CheckBox cbHead;
        protected System.Web.UI.WebControls.CheckBox cbCommend;
        protected System.Web.UI.WebControls.DropDownList ddlClassID;
        protected System.Web.UI.WebControls.DropDownList ddlSpecial;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Button btUpoad;
        protected System.Web.UI.WebControls.Label labmsg;
        protected System.Web.UI.WebControls.Button btDel;
        protected System.Web.UI.WebControls.TextBox LogoUrl;
        protected System.Web.UI.WebControls.TextBox LogoPicName;
        protected System.Web.UI.WebControls.TextBox txtAuthor;
        protected System.Web.UI.WebControls.TextBox txtSource;
        protected System.Web.UI.WebControls.TextBox txtLink;
        protected System.Web.UI.WebControls.TextBox txtKeyWord;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected System.Web.UI.WebControls.CheckBox cbCheck;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;

        ObneLin.CMS.SqlServerTask.st_class blog_class = new st_class();
        ObneLin.CMS.SqlServerTask.st_photoAlbums dal = new st_photoAlbums();
        ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// albumsid is only set during the first load; on postbacks the handlers read "albumsid"
        /// from the request again.
        /// </summary>
        private string albumsid = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The drop-downs are bound before BindData so that setting SelectedValue there can
                // find a matching item.
                BindDropDown();
                BindSpecial();
                Image1.ImageUrl = "~/images/noimages.jpeg";
                if (Request["albumsid"] != null)
                {
                    albumsid = Request["albumsid"].ToString();
                    BindData(albumsid);
                }
            }
        }

        private void BindData(string id)
        {
            int albumId;
            // A non-numeric id leaves albumId at 0 through TryParse; when no row matches, Rows[0]
            // throws.
            int.TryParse(id, out albumId);
            DataSet ds = dal.GetList(" id=" + albumId);
            DataRow dr = ds.Tables[0].Rows[0];
            this.txtTitle.Text = dr["title"].ToString();
            // HtmlDecode turns entities such as &lt; in the stored content back into characters
            // for editing in the text box.
            this.txtContent.Text =Server.HtmlDecode( dr["content"].ToString());
            ddlClassID.SelectedValue =dr["classid"].ToString();
            ddlSpecial.SelectedValue = dr["specialid"].ToString();
            // A flag column counts as set only when its text is exactly "1"; any other value,
            // including DBNull, leaves the box unchecked.
            cbCommend.Checked = dr["commend"].ToString() == "1" ? true : false;
            cbFlash.Checked = dr["flash"].ToString() == "1" ? true : false;
            cbTop.Checked = dr["istop"].ToString() == "1" ? true : false;

            cbHead.Checked = dr["head"].ToString() == "1" ? true : false;
            cbCheck.Checked = dr["ischeck"].ToString() == "1" ? true : false;

            // An empty imgfile falls back to the placeholder image; otherwise the stored relative
            // path is prefixed with "~\\".
            if (dr["imgfile"].ToString() != "")
            {
                Image1.ImageUrl = "~\\" + dr["imgfile"].ToString();
            }
            else
            {
                Image1.ImageUrl = "~/images/noimages.jpeg";
            }
            this.txtKeyWord.Text = dr["keyword"].ToString();
            this.txtAuthor.Text = dr["author"].ToString();
            this.txtSource.Text = dr["source"].ToString();
            // Keeping the stored paths in ViewState lets a save without a new upload write the
            // existing image and thumbnail back unchanged.
            this.ViewState["imgfile"] = dr["imgfile"].ToString();
            this.ViewState["simgfile"] = dr["simgfile"].ToString();
        }

        private void BindDropDown()
        {
            string type = "2";//类型为相册分类
            this.ddlClassID.DataSource = blog_class.BindClassToDropList(type);
            this.ddlClassID.DataTextField = "ClassName";
            this.ddlClassID.DataValueField = "ClassID";
            this.ddlClassID.DataBind();
            // The top "0" item means no class is chosen; saving with it stores ClassID 0.
            this.ddlClassID.Items.Insert(0, new ListItem("请选择分类", "0"));
        }

        /// <summary>
        /// 绑定专题
        /// </summary>
        private void BindSpecial()
        {
            ObneLin.CMS.SqlServerTask.sT_Special BllSpecial = new ObneLin.CMS.SqlServerTask.sT_Special();
            System.Data.DataTable dt = BllSpecial.GetList("").Tables[0];
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "不指定专题", "specialid", "specialname", dt, ddlSpecial);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            mt_photoAlbums model = new mt_photoAlbums();
            model.Title = this.txtTitle.Text;
            model.Flash = this.cbFlash.Checked ? 1 : 0;
            model.Commend = this.cbCommend.Checked ? 1 : 0;
            // The drop-down values are converted before the try; the "0" placeholder items become
            // 0.
            model.ClassID = Convert.ToInt32(this.ddlClassID.SelectedValue);
            model.Author = this.txtAuthor.Text;
            model.Source = this.txtSource.Text;
            model.KeyWord = this.txtKeyWord.Text.Trim();
            model.IpAddress = Request.UserHostAddress;
            model.IsComment = 0;
            model.IsCheck = this.cbCheck.Checked ? 1 : 0;
            model.SpecialID =Convert.ToInt32( this.ddlSpecial.SelectedValue);
            model.IsHide = 0;
            model.IsTop = cbTop.Checked ? 1 : 0;
            model.TotalViews = 0;
            model.CommentHits = 0;
            // Only apostrophes are removed from the content before saving; all other characters
            // are stored as typed.
            model.Content = this.txtContent.Text.Replace("'", "");
            model.SiteID = this.SiteID.ToString();
            // Convert.ToString turns a missing ViewState entry into an empty string, so an album
            // saved without a loaded or uploaded image gets empty paths.
            model.ImgFile = Convert.ToString(this.ViewState["imgfile"]);
            model.sImgFile = Convert.ToString(this.ViewState["simgfile"]);
            int returnid=0;
            try
            {
                if (Request["albumsid"] != null)
                {
                    model.ID = Convert.ToInt32(Request["albumsid"].ToString());
                    dal.Update(model);
                    message.Show(this.Page, "信息修改成功！");
                }
                else
                {
                    returnid=dal.Add(model);
                    message.Show(this.Page, "信息添加成功！");
                }
                Response.Redirect("../photo_list.aspx");
            }
            catch (System.Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
            }
        }

        protected void btUpoad_Click(object sender, EventArgs e)
        {
            ObneLin.FrameWork.Common.File_Upload pic = new ObneLin.FrameWork.Common.File_Upload(); 
            // The month is not zero-padded, so an upload in March goes to SitePath +
            // "/upload/<year>/3/".
            pic.UploadDir = SitePath+"/upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
            pic.UploadFileExt = "gif|jpg|jpeg";
            pic.UploadFileSize = 5120;
            pic.IsUseRandFileName = true;
            try
            {
                // "file1" is the name of the posted file input; when Upload returns false, nothing
                // below runs and the earlier ViewState paths remain.
                if (pic.Upload(this.Page, "file1"))
                {
                    LogoUrl.Text = pic.UploadDir;
                    LogoPicName.Text = pic.UploadName;
                    labmsg.Text = pic.UploadResult; 
                    Image1.ImageUrl = "~/" + pic.UploadPath;
                    this.ViewState["imgfile"] = pic.UploadPath + pic.UploadThumbName;
                
                
                    //生成缩略图
                    string serverpaht = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath);
                    // The physical paths join the application root from MapPath with UploadDir and
                    // the uploaded name; the thumbnail is written to the same folder with an "s_"
                    // prefix.
                    string filename = serverpaht + "\\" + pic.UploadDir + pic.UploadName;
                    string filename2 = serverpaht + "\\" + pic.UploadDir + "s_" + pic.UploadName;
                    ObneLin.FrameWork.Common.Image.MakeThumbnail(filename, filename2, 140, 120, "W");
                    // This relative "s_" path is what Button1_Click later saves as sImgFile.
                    this.ViewState["simgfile"] = pic.UploadDir + "s_" + pic.UploadName;
                    this.ViewState["flag"] = "modify";
                    //生成水印图片
                    string simgfile = serverpaht + "/" + pic.UploadDir + "w_" + pic.UploadName;
                    PhotoImages photos = new PhotoImages();
                    photos.buildimage2(filename, this.SiteID.ToString(), simgfile);  
                }
            }
            catch (Exception ex)
            {
                 // Upload, thumbnail and watermark failures are only logged, and no error is shown
                 // on the page; any ViewState values set before the failure stay in place.
                 logger.Info("photoalbums_add.aspx:"+ex.Message);
            }

        }

        protected void btDel_Click(object sender, EventArgs e)
        {

        }
    }
}
