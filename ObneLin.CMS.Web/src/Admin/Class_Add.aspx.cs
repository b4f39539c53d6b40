/*
 * Admin page that adds a class under a channel for the current site and creates the class
 * directory on disk. Page_Load reads ChannelID and ParentID from the query on every request. On
 * first load it binds the parent-class list and a disabled channel list set to that channel.
 * Saving builds the record from the form and checks that the directory resolves inside the site's
 * channel folder and does not exist yet. It then creates the directory, inserts the record and
 * redirects to that channel's class list. Changing the page-format list writes a sample article
 * URL to a label.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.User;
using System.IO;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.Web.Admin
{
    public partial class Class_Add :BasePage
    {

        /// <summary>
        /// Stays "1" when the query has no ChannelID.
        /// </summary>
        private string ChannelID = "1";
        private int ParentID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["ChannelID"] != null)
            {
                ChannelID = Request["ChannelID"].ToString();
            }
            // Convert.ToInt32 turns a missing value into 0, so without ParentID the top-level item
            // is selected.
            ParentID = Convert.ToInt32(this.Request["ParentID"]);
            if (!Page.IsPostBack)
            {
                BindData(ChannelID);                
                this.ViewState["ClassType"] = 1;
                //绑定栏目列表

                #region 绑定请选择频道
                ddlChannel1.SiteID = this.SiteID.ToString();
                ddlChannel1.Bind();
                ddlChannel1.SelectedValue = ChannelID;
                // The channel list is disabled so the class stays in the query's channel, and its
                // value is read back as model.ChannelID.
                ddlChannel1.Enabled = false;
                #endregion
            }

        }
        private void BindData(string channelid)
        {           
            ddlClassID.Items.Clear();
            ddlClassID.SiteID = this.SiteID.ToString();
            ddlClassID.ChannelID = ChannelID;
            // The top-level item is added before Bind, and its value "0" matches a ParentID of 0.
            ddlClassID.Items.Add(new ListItem("设置为一级分类", "0"));           
            ddlClassID.Bind();
            // This throws if ParentID has no matching item in the bound list.
            ddlClassID.SelectedValue = ParentID.ToString();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            ObneLin.CMS.Model.mt_class model = new ObneLin.CMS.Model.mt_class();
            model.ClassName = txtClassName.Text.Trim();
            // A parent of 0 makes the class top-level.
            model.ParentID = Convert.ToInt32(ddlClassID.SelectedValue);
            model.Readme = txtReadme.Text;
            model.ChannelID = ddlChannel1.SelectedValue;

            #region 配置数据
            model.Child = 0;
            model.NextID = 0;
            model.ClassDir = txtClassDir.Text;
            model.ClassType = 1;
            model.LinkUrl = txtLinkUrl.Text;
            model.ListPageTemplate=txtListPageTemplate.Text;
            model.ContentPageTemplate=txtContentPageTemplate.Text;
            model.ContentPageFormat = ddlContentPageFormat.SelectedValue;
            model.ListNavigation = txtListNavigation.Text;
            model.ContentNavigation = txtContentNavigation.Text;
            model.ShowOnIndex = ckShowOnIndex.Checked ? 1 : 0;
            model.SiteID = this.SiteID.ToString();
            try
            {
                #region 生成物理文件夹

                // ChannelDir is fixed to "Article", so a SitePath of "site1" gives
                // "site1/Article/".
                string virtualpath = "{SiteDir}/{ChannelDir}/".Replace("{SiteDir}", this.SitePath).Replace("{ChannelDir}", this.ChannelDir);
                // Both paths are normalized by GetFullPath and end in exactly one separator, so
                // the prefix test compares whole folder names. For example, "..\x" fails it, and
                // ".../Article2\" does not start with ".../Article\".
                string basepath = Path.GetFullPath(Server.MapPath("../" + virtualpath)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string serverpath = Server.MapPath("../" + virtualpath + @txtClassDir.Text);
                string fullpath = Path.GetFullPath(serverpath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!fullpath.StartsWith(basepath, StringComparison.OrdinalIgnoreCase))
                {
                    message.Show(this.Page, "目录名称不正确，请重新输入！！！");
                    return;
                }
                // An existing folder is rejected before anything is inserted, and that includes
                // the channel folder itself when the name is blank.
                if (MyFile.PathExist(serverpath))
                {
                    message.Show(this.Page, "已经存在该目录，请重新输入！！！");
                    return;
                }
                MyFile.CreateDirectory(serverpath);
                #endregion
                // The folder is created before the insert, so if Insert throws the folder remains
                // and a retry with the same name hits the exists check.
                int result = Class.Insert(model);
                message.Show(this.Page, "栏目设置成功");
                Response.Redirect("class_list.aspx?ChannelID=" + this.ChannelID);
            }
            catch (Exception ex)
            {
                // A failure in path handling, folder creation or the insert is shown in red in
                // labmsg.
                labmsg.Style["color"] = "red";
                labmsg.Text = @"发生了错误，错误信息:"+ex.Message;
            }
            #endregion

        }

        /// <summary>
        /// This runs on every page construction, and a missing sitedir setting makes ToString throw
        /// before Page_Load.
        /// </summary>
        private string SiteDir = ConfigurationSettings.AppSettings["sitedir"].ToString();
        private string ChannelDir = "Article";
        private ObneLin.CMS.SqlServerTask.st_class Class = new ObneLin.CMS.SqlServerTask.st_class();

        protected void ddlContentPageFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string xxx = "";
            // The port suffix is added only for ports other than 80, so 8080 gives ":8080".
            if (Request.Url.Port != 80)
            {
                xxx = ":" + Request.Url.Port;
            }
            string hrefdir="";
            string classdir = "/";
            // With a blank class folder the slash is dropped, so the sample path has no double
            // slash.
            if (txtClassDir.Text.Trim()=="")
            {
                classdir = "";
            }
            // Each known format value maps to a fixed sample path with article id 1234, and any
            // other value leaves the label unchanged.
            if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}/{dd}/{ID}.html")
            {
                labContentPageFormat.Text = @"http://" + Request.Url.Host + xxx+hrefdir + "/" + this.SitePath + "/" + ChannelDir + "/"+txtClassDir.Text+classdir+"2011-08/25/1234.html";
            }
            else if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}-{dd}/{ID}.html")
            {
                labContentPageFormat.Text = @"http://" + Request.Url.Host + xxx + hrefdir + "/" + this.SitePath + "/" + ChannelDir + "/" + txtClassDir.Text + classdir + "2011-08-25/1234.html";

            }
            else if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}/{ID}.html")
            {
                labContentPageFormat.Text = @"http://" + Request.Url.Host + xxx + hrefdir + "/" + this.SitePath + "/" + ChannelDir + "/" + txtClassDir.Text + classdir + "2011-08/1234.html";

            }
            else if (ddlContentPageFormat.SelectedValue == "{ID}.html")
            {
                labContentPageFormat.Text = @"http://" + Request.Url.Host + xxx + hrefdir + "/" + this.SitePath + "/" + ChannelDir + "/" + txtClassDir.Text + classdir + "1234.html";

            }
        }

        protected void ddlChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This rebinds the parent list when the channel list posts back.
            BindData(ddlChannel1.SelectedValue);
        }
    }
}
