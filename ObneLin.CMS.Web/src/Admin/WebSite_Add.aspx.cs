/*
 * Adds a site or, when `siteid` is in the query, edits an existing one. The first load fills the
 * parent-site dropdown and, when editing, the form. Watermark options are loaded from one
 * '|'-separated field. On save, `btSave_Click` packs the watermark options back into that field,
 * appending an uploaded or previously stored image path. It then updates the row, or for a new
 * site creates its directory next to the admin folder and adds the row. `IsUnderRoot` keeps that
 * directory inside the folder.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using ObneLin.CMS.Config;
using System.Web.UI;
using ObneLin.FrameWork.Common;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using log4net;
using ObneLin.CMS.Model;


namespace ObneLin.CMS.Web.Admin
{
    public class WebSite_Add : ObneLin.CMS.BLL.Page.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected ObneLin.CMS.Controls.ddlSite ddlSite1;
        protected System.Web.UI.WebControls.TextBox txtSiteName;
        protected System.Web.UI.WebControls.TextBox txtSiteTitle;
        protected System.Web.UI.WebControls.TextBox txtSiteUrl;
        protected System.Web.UI.WebControls.TextBox txtSiteDomain;
        protected System.Web.UI.WebControls.TextBox txtSiteDir;
        protected System.Web.UI.WebControls.TextBox txtSiteKeyword;
        protected System.Web.UI.WebControls.TextBox txtSiteDescription;
        protected System.Web.UI.WebControls.TextBox txtSiteCopyright;
        protected System.Web.UI.WebControls.TextBox txtSiteEmail;
        protected System.Web.UI.WebControls.CheckBox cbCheck;
        protected System.Web.UI.WebControls.TextBox txtWidth;
        protected System.Web.UI.WebControls.TextBox txtHeight;
        protected System.Web.UI.WebControls.RadioButtonList rblwater;
        protected System.Web.UI.WebControls.DropDownList ddlplace;
        protected System.Web.UI.WebControls.TextBox txtInfo;
        protected System.Web.UI.WebControls.TextBox txtFontSize;
        protected System.Web.UI.WebControls.TextBox txtFontColor;
        protected System.Web.UI.WebControls.DropDownList ddlFontName;
        protected System.Web.UI.WebControls.FileUpload FileUpload1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.Button btSave;
        protected System.Web.UI.WebControls.Label labinfo;

        st_WebSite dal = new st_WebSite();
        /// <summary>
        /// Set only during the first load; a new page instance handles each postback, so on the
        /// request that runs `btSave_Click` this field is empty again.
        /// </summary>
        string siteid = "";
        ILog logger = log4net.LogManager.GetLogger("loginfo");
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                // With `siteid` the page edits that site; `parentid` must also be in the query,
                // since calling `ToString` on its null value throws.
                if (Request["siteid"] != null)
                {
                    siteid = Request["siteid"].ToString();
                    string parrentid = Request["parentid"].ToString();
                    //绑定站点列表                   
                    BindSiteData(parrentid);
                    BindData(siteid);
                }
                else
                {
                    // `RoleID` "1" lists sites from the top level; other roles start at their own
                    // `SiteID`.
                    if (base.RoleID == "1") //如果是超级管理员默认为顶级站点
                    {
                        BindSiteData("0");
                    }
                    else
                    {
                        BindSiteData(base.SiteID.ToString());
                    }

                }
            }


        }


        //绑定站点
        private void BindSiteData(string parentid)
        {
            ddlSite1.SiteID = parentid;
            ddlSite1.Bind();
            // Below the top level the "0" choice is dropped so the site cannot be made first
            // level; `Remove` matches an item by both its text and its value.
            if (parentid != "0")
            {
                ((ListControl)ddlSite1).Items.Remove(new ListItem("设置为一级站点", "0"));
            }

        }
        //绑定表单
        private void BindData(string siteid)
        {
            // An id with no row leaves the form empty.
            System.Data.DataSet ds = dal.GetList(" id=" + Convert.ToInt32(siteid));
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                txtSiteName.Text = dr["site_name"].ToString();
                txtSiteTitle.Text = dr["site_title"].ToString();
                txtSiteDomain.Text = dr["site_domain"].ToString();
                txtSiteUrl.Text = dr["site_url"].ToString();
                txtSiteKeyword.Text = dr["site_keyword"].ToString();
                txtSiteCopyright.Text = dr["site_copyright"].ToString();
                txtSiteEmail.Text = dr["site_email"].ToString();
                txtSiteDescription.Text = dr["SiteDescription"].ToString();
                txtSiteDir.Text = dr["SiteDir"].ToString();

                // `watersetting` holds nine '|'-separated fields: width, height, watermark type,
                // position, text, font size, font color, font name and image path, in the order
                // `btSave_Click` writes them.
                if (dr["watersetting"].ToString() != "")
                {
                    string[] str = dr["watersetting"].ToString().Split('|');
                    this.txtWidth.Text = str[0];
                    this.txtHeight.Text = str[1];
                    // `FindByValue` returns null for a value not in the list, which makes this
                    // line throw; fewer than nine fields throws on indexing.
                    this.rblwater.Items.FindByValue(str[2]).Selected = true;
                    this.ddlplace.Items.FindByValue(str[3]).Selected = true;
                    this.txtInfo.Text = str[4];
                    this.txtFontSize.Text = str[5];
                    this.txtFontColor.Text = str[6];
                    this.ddlFontName.Items.FindByValue(str[7]).Selected = true;
                    this.Image1.ImageUrl = SysConfig.BasePath + "\\" + str[8];
                    // The stored image path is kept in the hidden field so that a save without a
                    // new file can reuse it.
                    this.HiddenField1.Value = str[8];
                }
            }
        }

        //提交表单
        protected void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                mt_website model = new mt_website();
                model.site_name = txtSiteName.Text;  //站点名称
                model.site_title = txtSiteTitle.Text;  //PC标题
                model.site_domain = txtSiteDomain.Text;//PC域名
                model.site_url = txtSiteUrl.Text;    //PC访问地址
                model.site_keyword = txtSiteKeyword.Text;     //关键字     
                model.site_copyright = txtSiteCopyright.Text;  //版权信息
                model.SiteDescription = txtSiteDescription.Text;//站点描述
                model.site_email = txtSiteEmail.Text;          //站点EMAIL                

                model.ischeck = 0;//是否审核限制访问
                model.SiteDir = txtSiteDir.Text;//站点生成html存放目录
                model.ParentID = ((ListControl)ddlSite1).SelectedValue;
                // Builds the first eight fields, each followed by '|', e.g.
                // "200|50|1|3|text|12|#fff|Arial|", and the image path is appended below; a '|'
                // typed into a text box shifts every later field when `BindData` splits it.
                model.WaterSetting = txtWidth.Text.Trim() + "|" + txtHeight.Text.Trim() + "|";
                model.WaterSetting += rblwater.SelectedValue + "|" + ddlplace.SelectedValue + "|";
                model.WaterSetting += txtInfo.Text.Trim() + "|" + txtFontSize.Text.Trim() + "|";
                model.WaterSetting += txtFontColor.Text.Trim() + "|" + ddlFontName.SelectedValue + "|";

                //处理水印图片   
                string sitedir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString(); //目录
                File_Upload myupload = new File_Upload();
                // The watermark folder comes from the `sitedir` app setting, not from
                // `txtSiteDir`.
                myupload.UploadDir = "sites/" + sitedir + "/images/";
                myupload.UploadFileExt = "gif|jpg|jpeg";
                myupload.UploadFileSize = 1024;//1M
                // The client's own file name is kept rather than a random one.
                myupload.IsUseRandFileName = false;
                bool result = myupload.Upload(this.Page, "FileUpload1");
                // `Image1` is set whether or not a file was posted; an empty `UploadPath` means no
                // new file, so the path from `HiddenField1` is used.
                Image1.ImageUrl = SysConfig.ImgShowUrl + myupload.UploadPath;
                if (myupload.UploadPath != "")
                {
                    model.WaterSetting += myupload.UploadPath;
                }
                else
                {
                    model.WaterSetting += HiddenField1.Value;
                }


                //更新/增加表
                if (Request["siteid"] != null)
                {
                    model.id = Convert.ToInt32(Request["siteid"]);
                    // On edit the chosen parent is passed as the second argument, and no directory
                    // is created.
                    dal.Update(model, Convert.ToInt32(ddlSite1.SelectedValue));
                }
                else
                {
                    //创建
                    string currpath = Server.MapPath("../" + txtSiteDir.Text);
                    // The new directory lies beside the admin folder, e.g. "shop" maps to ../shop.
                    // A name that resolves outside it, such as "..\\..\\x", is rejected. An empty
                    // name resolves to the folder itself, passes this check and is then reported
                    // as existing.
                    if (!IsUnderRoot(Server.MapPath("../"), currpath))
                    {
                        message.Show(this.Page, "目录名称不正确，请重新输入！！！");
                        return;
                    }
                    if (MyFile.PathExist(currpath))
                    {
                        message.Show(this.Page, "已经存在该目录，请重新输入！！！");
                        return;
                    }
                    // The directory is created before the row is added, so a failing `Add` leaves
                    // the new folder on disk.
                    MyFile.CreateDirectory(currpath);
                    dal.Add(model);
                }
                // `siteid` here is the field, which is empty on this postback, so the redirect
                // carries an empty `siteid`.
                message.ShowAndRedirectSelf(this.Page, "站点信息设置成功", "WebSite.aspx?siteid=" + siteid);

            }
            catch (Exception ex)
            {
                // Errors appear as a browser alert showing the exception text and are also logged.
                Response.Write("<script language='javascript'>alert('" + ex.Message + "');</script>");
                logger.Info("website_add.aspx:" + ex.Message);
            }
        }

        /// <summary>
        /// Both paths are normalized and given exactly one trailing separator before the prefix
        /// test. So C:\\site2\\ does not count as under C:\\site\\, while C:\\site\\a\\ does; case
        /// is ignored.
        /// </summary>
        private static bool IsUnderRoot(string rootPath, string path)
        {
            string root = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

    }
}
