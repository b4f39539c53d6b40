/*
 * Lets an admin edit an existing article chosen by the `id` query value. On first load the
 * category and special dropdowns are filled first, then `BindData` copies the article row into the
 * controls. `btUpoad_Click` uploads a picture and builds a thumbnail and a `w_` copy. It records
 * the saved path in `ViewState["file"]`. `Button1_Click` gathers every control into an
 * `mt_article` and updates the row. It prefers that uploaded path over the `ViewState["imgfile"]`
 * path stored by `BindData`.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using ObneLin.CMS.Config;
using System.Web.UI;


using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using log4net;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;
namespace ObneLin.CMS.Web.Admin
{
    public class Airticle_Modify : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList ddlforecolor;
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
        protected System.Web.UI.WebControls.TextBox LogoUrl;
        protected System.Web.UI.WebControls.TextBox LogoPicName;
        protected System.Web.UI.WebControls.TextBox txtAuthor;
        protected System.Web.UI.WebControls.TextBox txtEditor;
        protected System.Web.UI.WebControls.TextBox txtSource;
        protected System.Web.UI.WebControls.TextBox txtLink;
        protected System.Web.UI.WebControls.TextBox txtKeyWord;
        protected System.Web.UI.WebControls.TextBox content5;
        protected System.Web.UI.WebControls.CheckBox cbCheck;
        protected System.Web.UI.WebControls.TextBox txtTotalViews;
        protected System.Web.UI.WebControls.TextBox txtAddTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label labinfo;

        st_class blog_class = new st_class();
        st_article blog_post = new st_article();
        ILog logger = log4net.LogManager.GetLogger("loginfo");
        /// <summary>
        /// Set from the query string on every request, postbacks included, because `Page_Load` runs
        /// before the button handlers; `Button1_Click` passes it to `Update` as the row key.
        /// </summary>
        private string id = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no id the method returns before binding, so the dropdowns and fields stay
            // empty, and a save posted from that state throws while converting the empty
            // selections.
            if (Request["id"] != null)
            {
                this.id = Request["id"].ToString();
            }
            else
            {
                return;
            }

            // The order matters: both dropdowns must hold their items before `BindData` assigns
            // `SelectedValue`, which throws for a value not in the list.
            if (!Page.IsPostBack)
            {
                //绑定分类下拉列表
                BindDropDown();
                //绑定专题
                BindSpecial();
                //读取数据
                BindData(id);
            }

        }

        //绑定分类下拉列表
        private void BindDropDown()
        {
            string classtype = "1";
            // `classtype` "1" and the current `SiteID` decide which categories are listed;
            // `ClassName` is shown and `ClassID` becomes each item's value.
            this.ddlClassID.DataSource = blog_class.BindClassToDropList(this.SiteID.ToString(), classtype);
            this.ddlClassID.DataTextField = "ClassName";
            this.ddlClassID.DataValueField = "ClassID";
            this.ddlClassID.DataBind();
            // The placeholder at index 0 has value "0", so an article stored with category 0 still
            // matches an item.
            ddlClassID.Items.Insert(0, new ListItem("请选择分类", "0"));
        }

        //绑定专题
        private void BindSpecial()
        {
            sT_Special mySpecial = new sT_Special();
            DataTable dt = mySpecial.GetList("").Tables[0];
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "不指定文章专题", "specialid", "specialname", dt, ddlSpecial);
        }

        //读取数据
        private void BindData(string postid)
        {
            // Only the first row is read; if the id matches nothing, `Rows[0]` throws and the page
            // fails to load.
            System.Data.DataSet ds = blog_post.GetList(" id=" + Convert.ToInt32(postid));
            DataRow dr = ds.Tables[0].Rows[0];
            this.txtTitle.Text = dr["title"].ToString();
            // Content is stored HTML-encoded by `Button1_Click`, so it is decoded here before
            // going back into the editor box.
            this.content5.Text = Server.HtmlDecode(dr["content"].ToString());
            this.ddlforecolor.SelectedValue = dr["forecolor"].ToString();
            this.ddlClassID.SelectedValue = dr["classid"].ToString();
            this.ddlSpecial.SelectedValue = dr["specialid"].ToString();
            // Flags are stored as 1 or 0; any other value, including empty, leaves the box
            // unchecked.
            this.cbCommend.Checked = dr["commend"].ToString() == "1" ? true : false;
            cbFlash.Checked = dr["flash"].ToString() == "1" ? true : false;
            cbTop.Checked = dr["istop"].ToString() == "1" ? true : false;
            cbHead.Checked = dr["head"].ToString() == "1" ? true : false;
            cbCheck.Checked = dr["ischeck"].ToString() == "1" ? true : false;
            if (dr["imgfile"].ToString() != "")
            {
                // `imgfile` holds a path relative to the application root; an empty value falls
                // back to the placeholder image.
                Image1.ImageUrl = "~\\" + dr["imgfile"].ToString();
            }
            else
            {
                Image1.ImageUrl = "~/images/noimages.jpeg";
            }
            this.txtKeyWord.Text = dr["keyword"].ToString();
            this.txtAuthor.Text = dr["author"].ToString();
            this.txtLink.Text = dr["link"].ToString();
            this.txtSource.Text = dr["source"].ToString();
            // Kept so that a save without a new upload writes the existing image path back
            // unchanged.
            ViewState["imgfile"] = dr["imgfile"].ToString();
            txtAddTime.Text = dr["addtime"].ToString();
            txtTotalViews.Text = dr["TotalViews"].ToString();
            txtEditor.Text = dr["Editor"].ToString();
        }

        //修改文章     
        protected void Button1_Click(object sender, EventArgs e)
        {
            mt_article model = new mt_article();
            model.Title = this.txtTitle.Text;
            model.ForeColor = this.ddlforecolor.SelectedValue;
            model.Flash = cbFlash.Checked ? 1 : 0;
            model.Commend = cbCommend.Checked ? 1 : 0;
            model.Head = cbHead.Checked ? 1 : 0;
            model.ClassID = Convert.ToInt32(ddlClassID.SelectedValue);
            // The displayed class text may carry tree markers; both "|--" and every space are
            // stripped, so "  |--Local News" becomes "LocalNews".
            model.ClassName = ddlClassID.SelectedItem.Text.Replace("|--", "").Replace(" ", "");
            model.CatagoryID = 0;//hidden
            model.CatagoryName = "";//hidden
            model.Author = this.txtAuthor.Text;
            model.Source = this.txtSource.Text;
            model.Editor = this.txtEditor.Text;
            model.Link = this.txtLink.Text;
            model.KeyWord = this.txtKeyWord.Text.Trim();
            model.IpAddress = Request.UserHostAddress;
            model.IsComment = 0;//hidden
            model.IsCheck = cbCheck.Checked ? 1 : 0;
            model.SpecialID = Convert.ToInt32(ddlSpecial.SelectedValue);
            model.IsHide = 0;//hidden
            model.IsTop = cbTop.Checked ? 1 : 0;
            model.Type = 1;//文章
            // This conversion sits outside the try, so a non-numeric view count throws past the
            // error label.
            model.TotalViews = Convert.ToInt32(txtTotalViews.Text);
            // Encoded here and decoded in `BindData`, so "<p>" is stored as "&lt;p&gt;"; any
            // single quote still present after encoding is removed.
            model.Content = Server.HtmlEncode(content5.Text).Replace("'", "");
            model.AddTime = txtAddTime.Text;
            model.ShowWord = 0;
            model.IsPic = 0;

            // `ViewState["file"]` exists only after `btUpoad_Click` succeeded during this visit to
            // the page; otherwise the path loaded by `BindData` is kept.
            if (ViewState["file"] != null)
            {
                model.FileName = ViewState["file"].ToString();
                model.ImgFile = ViewState["file"].ToString();
            }
            else
            {
                model.FileName = ViewState["imgfile"].ToString();
                model.ImgFile = ViewState["imgfile"].ToString();
            }

            model.AddTime = txtAddTime.Text;
            try
            {
                // Updates the row whose id came from the query string; on success the browser is
                // sent to the list page.
                blog_post.Update(model, Convert.ToInt32(id));
                message.Show(this, "文章保存成功！");
                Response.Redirect("Article_List.aspx");
            }
            catch (Exception ex)
            {
                // On failure the user stays on the page with the exception text in `labinfo`, and
                // a log entry is written.
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
                logger.Info("article_modify.aspx:" + ex.Message);
            }
        }



        //上传图片
        protected void btUpoad_Click(object sender, EventArgs e)
        {
            File_Upload myupload = new File_Upload();
            // Files go into a per-year, per-month folder under the site path; the month is not
            // zero-padded, so July gives ".../7/".
            myupload.UploadDir = base.SitePath + "/upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
            myupload.UploadFileExt = "gif|jpg|jpeg";
            myupload.UploadFileSize = 5120; //5M
            myupload.IsUseRandFileName = true;
            try
            {
                // `Upload` reads the posted file from the input named "file1"; when it returns
                // false nothing below runs and ViewState is unchanged.
                bool isupload = myupload.Upload(this.Page, "file1");
                if (isupload)
                {
                    ViewState["url"] = myupload.UploadDir;
                    ViewState["pic_name"] = myupload.UploadName;
                    LogoUrl.Text = myupload.UploadDir;
                    LogoPicName.Text = myupload.UploadName;
                    this.labmsg.Text = myupload.UploadResult;  //上传成功消息
                    string applicationPath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
                    // Physical path of the uploaded original, used as the source for both derived
                    // images.
                    string imagfile = applicationPath + "\\" + myupload.UploadDir + myupload.UploadName;

                    //得到缩略图
                    string thumbImgFile = applicationPath + "\\" + myupload.UploadDir + "s_" + myupload.UploadName; //缩略图文件，生成位置为原图同目录
                    // The thumbnail is written beside the original with an "s_" prefix and is what
                    // `Image1` previews.
                    ObneLin.FrameWork.Common.Image.MakeThumbnail(imagfile, thumbImgFile, 140, 120, "W"); //生成缩略图
                    ViewState["simgfile"] = myupload.UploadDir + "s_" + myupload.UploadName;
                    this.Image1.ImageUrl = SysConfig.ImgShowUrl + "/" + ViewState["simgfile"].ToString(); //显示缩列图
                    // This path, not the thumbnail's, is what `Button1_Click` saves as `FileName`
                    // and `ImgFile`.
                    ViewState["file"] = myupload.UploadPath + myupload.UploadThumbName;
                    // The uploaded image is also appended to the editor text as an img tag, so it
                    // becomes part of the saved content.
                    this.content5.Text += "<img src=" + ObneLin.CMS.Config.SysConfig.ImgShowUrl + "/" + myupload.UploadPath + " />";
                    ViewState["flag"] = "modify";

                    //生成修改了密度的大图片
                    string bigImgFile = applicationPath + "/" + myupload.UploadDir + "w_" + myupload.UploadName;
                    PhotoImages PImage = new PhotoImages();
                    // A third copy with a "w_" prefix is built from the original for the current
                    // site.
                    PImage.buildimage2(imagfile, base.SiteID.ToString(), bigImgFile);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and the user sees no message; ViewState entries set
                // before the failure stay in place.
                logger.Info("article_modify.aspx:" + ex.Message);
            }
        }

    }
}
