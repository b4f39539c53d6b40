/*
 * Admin page for adding photos to one album. Page_Load reads the album id from the request and, on
 * first load, lists that album's newest photos in dl1. Uploading (btUpoad_Click) saves the file,
 * writes a thumbnail and a watermarked copy next to it, and keeps the stored paths in view state.
 * Saving (Button1_Click) reads those view state paths into a new photo record and redirects back
 * to this page for the same album. Row commands on dl1 either delete a photo together with its
 * file or pass its paths to UpdatePage for its album.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;  

using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.FrameWork.Common;
using log4net;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;


namespace ObneLin.CMS.Web.Admin
{
    public partial class photo_add : BasePage
    {

        public string basepath = "";

        /// <summary>
        /// Data access object used by saving and by the row command; BindData and the delete
        /// handler create their own instances.
        /// </summary>
        st_photo dal = new st_photo();
        /// <summary>
        /// Album id as raw request text; it stays empty when the request has none, and BindData
        /// then turns that into album 0.
        /// </summary>
        public string albumsid =""; 
        int RecordCount = 0;
        int PageCount = 0;
        /// <summary>
        /// Only the first page of this many rows is ever requested, so an album with 45 photos
        /// shows its 30 newest; RecordCount and PageCount are handed to the paging query by ref.
        /// </summary>
        int PageSize = 30;

        private ILog logger = log4net.LogManager.GetLogger("loginfo");
        protected void Page_Load(object sender, EventArgs e)
        {

            basepath = SysConfig.BasePath;

            // Read on every request, postbacks included, because the delete handler rebinds with
            // this value.
            if (Request["albumsid"] != null)
            {
                albumsid = Request["albumsid"].ToString();
            }

            if (!Page.IsPostBack)
            {

                BindData(albumsid);
            }

        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            Model.mt_photo model = new Model.mt_photo();
            model.Title = txtTitle.Text;
            model.Content = txtContent.Text;

            model.IpAddress = Request.UserHostAddress;
            model.type = 2;
            // The album id comes straight from the request rather than from the albumsid field, so
            // the request must carry a numeric albumsid.
            model.AlbumsID = Convert.ToInt32(Request["albumsid"].ToString());
            model.SiteID = SiteID.ToString();
            int i;

            // Both paths are set only by a successful upload earlier on this page; saving without
            // uploading leaves the image fields unset.
            if (this.ViewState["file"] != null)
            {
                model.ImgFile = this.ViewState["file"].ToString();
            }
            if (this.ViewState["simgfile"] != null)
            {
                model.sImgFile = this.ViewState["simgfile"].ToString();
            }

            try
            {
                i = dal.Add(model);
                labmsg.Attributes["color"] = "red";
                labmsg.Text = "你的照片已经发表成功!";
                // Reopens this page for the same album; the query key differs in case from the one
                // Page_Load reads, which still finds it because request collections ignore case.
                Response.Redirect("photo_add.aspx?AlbumsID=" + model.AlbumsID + "&title=" + model.Title);

            }
            catch (Exception ex)
            {
                labmsg.Text = "出错信息" + ex.Message;
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="albumsid"></param>
        private void BindData(string albumsid)
        {
            st_photo photodal = new st_photo();
            int albumsidValue;
            // TryParse leaves 0 on empty or non-numeric text, so the filter always holds a number:
            // "12" gives " where albumsid=12" and "" gives " where albumsid=0".
            int.TryParse(albumsid, out albumsidValue);
            string strwhere = " where albumsid=" + albumsidValue;
            sCommon myList = new sCommon();
            // Sorting by id descending puts the newest photos first, and only page 1 of PageSize
            // rows is fetched.
            DataSet ds = myList.GetListPage("id", "*", "t_photo " + strwhere, " order by id desc", PageSize, 1, ref RecordCount, ref PageCount);
            dl1.DataSource = ds;
            dl1.DataBind();
        }

        /// <summary>
        /// Keeps a growing table in session: the first call creates it with four text columns, each
        /// call appends one row, and the session table is returned.
        /// </summary>
        private DataTable BuildDT(string title, string content, string url, string pic_name)
        {
            DataRow dr;
            DataTable dt;
            if (Session["dt"] != null)
            {
                dt = (DataTable)Session["dt"];
                dr = dt.NewRow();
                dr["title"] = title;
                dr["content"] = content;
                dr["url"] = url;
                dr["pic_name"] = pic_name;
                dt.Rows.Add(dr);
                Session["dt"] = dt;
            }
            else
            {
                dt = new DataTable("newtable");
                dt.Columns.Add("title");
                dt.Columns.Add("content");
                dt.Columns.Add("url");
                dt.Columns.Add("pic_name");

                dr = dt.NewRow();
                dr["title"] = title;
                dr["content"] = content;
                dr["url"] = url;
                dr["pic_name"] = pic_name;
                dt.Rows.Add(dr);

                Session["dt"] = dt;
            }
            return (DataTable)Session["dt"];
        }
        protected void dl1_ItemCreated(object sender, DataListItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    LinkButton linkDel = new LinkButton();
                    // Every item and alternating item must contain a lkDel control; when the user
                    // declines the browser confirm, the delete postback is cancelled.
                    linkDel = (LinkButton)e.Item.FindControl("lkDel");
                    linkDel.Attributes.Add("onclick", "return confirm('确定要删除该照片吗？')");
                    break;
            }
        }
        protected void dl1_DeleteCommand(object source, DataListCommandEventArgs e)
        {
            st_photo photodal = new st_photo();
            // DataKeys holds each row's id column, so the item index maps to the photo id.
            int id = (int)dl1.DataKeys[e.Item.ItemIndex];

            DataSet ds = photodal.GetList("id=" + id);
            // Expects the lookup to return the row; imgfile is stored relative to the application
            // root and is joined to its physical path below.
            if (ds.Tables[0].Rows[0]["imgfile"].ToString() != "")
            {
                //如果数据是存为绝对路径，依据下面的实例算出文件的实际路径
                string fileName = Server.MapPath(Request.ApplicationPath) + @"/" + ds.Tables[0].Rows[0]["imgfile"].ToString();
                // The record is deleted only after the file delete returns, and any error is
                // swallowed, so a failed file delete leaves the record in place. Rows with an
                // empty imgfile are deleted without touching any file.
                try
                {
                    MyFile.FileDelete(fileName);//重点在这一句
                    photodal.Delete2(id);
                }
                catch
                {
                }
            }
            else
            {
                photodal.Delete2(id);
            }

            // Rebinds the same album so the removed row disappears from the list.
            BindData(albumsid);
        }

        protected void btUpoad_Click(object sender, EventArgs e)
        {


            ObneLin.FrameWork.Common.File_Upload myupload = new File_Upload();

            // Files go under the site path in a folder per year and month, and the month is not
            // zero-padded, so month 5 gives a folder named 5.
            myupload.UploadDir = this.SitePath + @"/upload/" + System.DateTime.Now.Year + "/" + System.DateTime.Now.Month + "/";
            myupload.UploadFileExt = "gif|jpg|jpeg";
            // Only gif, jpg and jpeg files within this size limit are accepted, and random file
            // names keep uploads from clashing in the shared folder.
            myupload.UploadFileSize = 1024 * 5;
            myupload.IsUseRandFileName = true;


            try
            {
                if (myupload.Upload(Page, "file1") == true)
                {
                    this.ViewState["url"] = myupload.UploadDir;
                    this.ViewState["pic_name"] = myupload.UploadName;
                    this.ViewState["content"] = txtContent.Text;
                    labmsg.Text = myupload.UploadResult;

                    // These view state entries carry the upload over to Button1_Click, which reads
                    // only file and simgfile.
                    this.ViewState["file"] = myupload.UploadPath;



                    string basepath;
                    basepath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);

                    // Physical paths are the application root plus the relative upload dir; the
                    // thumbnail gets an s_ prefix and the watermarked copy a w_ prefix in the same
                    // folder, so abc.jpg yields s_abc.jpg and w_abc.jpg.
                    string othImgPath = basepath + @"/" + myupload.UploadDir + myupload.UploadName; //要加水印的图 
                    string againImagesPath = basepath + "/" + myupload.UploadDir + "s_" + myupload.UploadName;
                    // Writes a 140 by 120 thumbnail in mode W; its relative path is then stored
                    // for saving.
                    ObneLin.FrameWork.Common.Image.MakeThumbnail(othImgPath, againImagesPath, 140, 120, "W");//还是原名
                    this.ViewState["simgfile"] = myupload.UploadDir + "s_" + myupload.UploadName;

                    string imgPath = basepath + @"/" + myupload.UploadDir + "w_" + myupload.UploadName;//文件物理路径

                    PhotoImages phot = new PhotoImages();
                    // Builds the watermarked copy for this site from the uploaded original.
                    phot.buildimage(othImgPath, this.SiteID.ToString(), imgPath);


                    Image1.ImageUrl = SysConfig.BasePath + "/" + myupload.UploadPath;
                    string thumbImg = ObneLin.CMS.Config.SysConfig.ImgShowUrl + myupload.UploadPath + myupload.UploadThumbName;
                    DataTable dts = (DataTable)Session["dt"];




                }

            }
            catch (Exception ex)
            {
                // Failures in the upload, thumbnail or watermark steps are only logged, and view
                // state entries set before the failure remain set.
                logger.Info("photo_add.aspx:" + ex.Message);
            }

        }

        protected void btDel_Click(object sender, EventArgs e)
        {

        }
        protected void dl1_ItemCommand(object source, DataListCommandEventArgs e)
        {
            // Header and footer items have index -1 and carry no data key.
            if (e.Item.ItemIndex != -1)
            {
                if (e.CommandName == "shezhi")
                {
                    int pid = (int)dl1.DataKeys[e.Item.ItemIndex];//根据ID获取单张照片的路径
                    DataSet ds = dal.GetList("id=" + pid);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // Passes the chosen photo's album id and both of its image paths to
                        // UpdatePage.
                        dal.UpdatePage(Convert.ToInt32(dr["albumsid"].ToString()), dr["imgfile"].ToString(), dr["simgfile"].ToString());


                    }



                }
            }
        }
        protected void dl1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
        }
    }
}
