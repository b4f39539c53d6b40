/*
 * Pop-up file browser that walks the site's upload folder, filters files by extension and hands a
 * chosen path back to the opener window. The position between postbacks lives in two hidden
 * fields. hdfDir holds the item picked on the client, and currentDir holds the folder last opened,
 * which is relisted when the extension filter changes. Every handler lists through BindFiles.
 * BindFiles accepts only paths under the upload root or the "sm" root and falls back to the upload
 * root for anything else.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace ObneLin.CMS.Web.Admin.DownLoad
{
    public partial class AppFileSelect : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Starts at the site's upload folder, which is also what currentDir is set to.
                BindFiles(Server.MapPath("../../" + ObneLin.CMS.Template.sm.sitepath + "/upload/"));

                BindDirShortCut(Server.MapPath("../../" + ObneLin.CMS.Template.sm.sitepath + "/upload/"));
                currentDir.Value = Server.MapPath("../../" + ObneLin.CMS.Template.sm.sitepath + "/upload/");
            }
        }

        /// <summary>
        /// 绑定快捷方式
        /// </summary>
        /// <param name="path"></param>
        private void BindDirShortCut(string path)
        {
            // Only the upload root's immediate subfolders become shortcuts, listed after a "Root"
            // entry.
            string[] dirs = Directory.GetDirectories(path);
            ListItem item = new ListItem();
            item.Text = "Root";
            // "Root" points at the "sm" folder, the second of the two roots that BindFiles
            // accepts.
            item.Value =Server.MapPath("../../sm").ToString();
            ddlGotoDir.Items.Add(item);
            foreach (string dir in dirs)
            {
                item = new ListItem();
                item.Text = Path.GetFileName(dir);
                item.Value = dir;
                ddlGotoDir.Items.Add(item);
            }
        }

        /// <summary>
        /// 绑定当前目录下的文件
        /// </summary>
        /// <param name="path"></param>
        private void BindFiles(string path)
        {
            string uploadDir = Server.MapPath("../../" + ObneLin.CMS.Template.sm.sitepath + "/upload/");
            // A path outside both roots is replaced by the upload root, and so is an empty one,
            // because IsUnderDir returns false for empty.
            if (!IsUnderDir(path, uploadDir) && !IsUnderDir(path, Server.MapPath("../../sm")))
            {
                path = uploadDir;
            }
            string[] files = Directory.GetFiles(path);
            string[] dirs = Directory.GetDirectories(path);
            DataTable table = new DataTable();
            table.Columns.Add("FileName", typeof(string));
            table.Columns.Add("FileType", typeof(string));
            table.Columns.Add("FilePath", typeof(string));
            foreach (string file in files)
            {
                // Extensions are compared lower-cased against the drop-down value, and ".*" shows
                // every file. Folders are listed below regardless of the filter.
                if (Path.GetExtension(file).ToLower() == ddlExtension.SelectedValue || ddlExtension.SelectedValue == ".*")
                {
                    DataRow row = table.NewRow();
                    row["FileName"] = Path.GetFileName(file);
                    row["FileType"] = "file";
                    row["FilePath"] = file;
                    table.Rows.Add(row);
                }
            }
            foreach (string dir in dirs)
            {
                DataRow row = table.NewRow();
                row["FileName"] = Path.GetFileName(dir);
                row["FileType"] = "dir";
                row["FilePath"] = dir;
                table.Rows.Add(row);
            }
            DataView view = table.DefaultView;
            // Sorting on FileType puts "dir" rows before "file" rows, so folders come first.
            view.Sort = "FileType";
            FileList.DataSource = view;
            FileList.DataBind();
        }

        private bool IsUnderDir(string path, string baseDir)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        protected void btnUp_Click(object sender, EventArgs e)
        {
            // At the upload root, or with nothing picked, going up just relists the root and
            // leaves both hidden fields unchanged.
            if (hdfDir.Value.EndsWith(Path.DirectorySeparatorChar + "upload") || hdfDir.Value == string.Empty)
            {
                BindFiles(Server.MapPath("../../"+ObneLin.CMS.Template.sm.sitepath+"/upload/").ToString());
                tbxSelectedFiles.Text = string.Empty;
                return;
            }
            string currentpath = hdfDir.Value.Remove(hdfDir.Value.LastIndexOf(Path.DirectorySeparatorChar));
            hdfDir.Value = currentpath;
            currentDir.Value = currentpath;
            BindFiles(hdfDir.Value);
            tbxSelectedFiles.Text = string.Empty;
        }

        /// <summary>
        /// 选中文件后打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Backslashes in the picked path become '#', and the result is JavaScript-encoded
            // before being placed in the script. The script sets the dialog's return value and
            // closes the window.
            ScriptManager.RegisterClientScriptBlock(UpdatePanel1, this.GetType(), "click", "window.returnValue='" + HttpUtility.JavaScriptStringEncode(hdfDir.Value.Replace('\\', '#')) + "';window.close();", true);
        }


        /// <summary>
        /// 选中文件夹打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOpenDir_Click(object sender, EventArgs e)
        {
            tbxSelectedFiles.Text = string.Empty;
            // The picked folder becomes the current one, so a later extension change relists it.
            currentDir.Value = hdfDir.Value;
            BindFiles(hdfDir.Value);
        }

        /// <summary>
        /// 选择预置目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlGotoDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dir = ddlGotoDir.SelectedValue;
            hdfDir.Value = dir;
            currentDir.Value = dir;
            BindFiles(ddlGotoDir.SelectedValue);
        }

        protected void FileList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // The icon depends on the hidden FileType value bound with each row: "file" gets the
            // file icon and anything else the folder icon.
            Image img = (Image)e.Item.FindControl("imgFileICO");
            HiddenField Type = (HiddenField)e.Item.FindControl("hdfFileType");
            if (Type.Value == "file")
            {
                img.ImageUrl = "~/Images/file.png";
            }
            else
            {
                img.ImageUrl = "~/Images/doc.png";
            }
        }
        protected void ddlExtension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relists from currentDir, the folder last opened, not from hdfDir.
            BindFiles(currentDir.Value);
        }
    }
}
