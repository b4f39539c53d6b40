/*
 * Lets an admin edit an existing template file or create a new one inside the site folder. The
 * first GET either reads the file named by objfile, with its encoding, or, when objfolder is
 * given, proposes new.html in that folder. lblNew carries the new-or-existing flag through the
 * postback. OnSaveFile checks the path again before FileManagerProcessor.SaveTextFile writes it,
 * and that check requires the site folder and an .html or .htm extension.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ObneLin.CMS.BLL;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork;
using System.IO;

namespace ObneLin.CMS.Web.Admin
{
    public partial class Template_Edit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //小心 这不一定是绝对路径，这个页面可能会在任意文件夹内
                string strFilePath = Server.UrlDecode(Request.QueryString["objfile"]);
                string strFolderPath = Request.QueryString["objfolder"];//检查是否是新建文件
                if (String.IsNullOrEmpty(strFolderPath))//编辑文件
                {

                    // The folder check runs first, and only a path inside the site folder is then
                    // tested for existence.
                    if (Template_List.IsInFolder(strFilePath, Server.MapPath("../" + SitePath)) && System.IO.File.Exists(strFilePath))
                    {
                        string strFileContent = "";
                        string strEncode = "";
                        // The encoding detected while reading is put back into ddlEncode, so
                        // saving again reuses it unless changed.
                        new FileManagerProcessor().ReadTextFile(strFilePath, out strFileContent, out strEncode);
                        lblNew.Text = "false";
                        txtFilePath.Text = strFilePath;
                        txtFileContent.Text = strFileContent;
                        ddlEncode.SelectedValue = strEncode;
                    }
                    else
                    {
                        // Messages are written as a script block so the browser shows them as an
                        // alert.
                        lblMsg.Text = "<script type=\"text/javascript\">alert(\"没有找到文件\");</script>";
                    }
                }
                else//新建文件
                {
                    lblNew.Text = "true";
                    // For example, folder "D:\site\tpl" gives "D:\site\tpl\new.html". Only in this
                    // branch is the path box editable, so the name can be changed before saving.
                    txtFilePath.Text = strFolderPath + Path.DirectorySeparatorChar + "new.html";
                    txtFilePath.ReadOnly = false;
                    txtFileContent.Text = "在此输入内容";
                }
            }
            // The handler is attached on every request, postbacks included, because the click
            // event is raised after Page_Load and needs a subscriber by then.
            btnSave.Click += new EventHandler(OnSaveFile);
        }
        //保存模板文件
        protected void OnSaveFile(object sender, EventArgs e)
        {
            string strFilePath = txtFilePath.Text;
            string strFileContent = txtFileContent.Text;
            string strEncode = ddlEncode.SelectedValue;
            // lblNew holds "true" or "false", and any other text makes Convert.ToBoolean throw.
            bool blnIsNew = Convert.ToBoolean(lblNew.Text);
            //只能保存模板目录内的 .html/.htm 文件
            string strExt = Path.GetExtension(strFilePath).ToLower();
            // The extension is lowercased, so ".HTML" and ".Htm" pass as well.
            if (!Template_List.IsInFolder(strFilePath, Server.MapPath("../" + SitePath)) || (strExt != ".html" && strExt != ".htm"))
            {
                lblMsg.Text = "<script type=\"text/javascript\">alert(\"无权限访问该目录\");</script>";
                return;
            }

            if (blnIsNew)
            {
                // Only a new file is refused when the target exists, and saving an existing file
                // overwrites it.
                if (System.IO.File.Exists(strFilePath))
                {
                    lblMsg.Text = "<script type=\"text/javascript\">alert(\"新建的文件名称目录下已存在\");</script>";
                    return;
                }
            }
            // Whatever text SaveTextFile returns becomes the page message.
            lblMsg.Text = new FileManagerProcessor().SaveTextFile(strFilePath, strFileContent, strEncode);
        }
    }
}
