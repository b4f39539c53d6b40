/*
 * Browses the current site's template folder, showing a clickable breadcrumb, a parent-folder
 * link, and a repeater of folders and files with edit links for HTML pages. Page_Load takes the
 * folder from the path query parameter and falls back to the template root when that value is
 * empty or lies outside it. It then asks FileManagerProcessor for the entries and counts. Messages
 * from the act parameter's action, or from denied access, collect in builder and are finally
 * wrapped in a script that shows them in the tips area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using ObneLin.CMS.BLL;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL.Page;
namespace ObneLin.CMS.Web.Admin
{
    public partial class Template_List : BasePage
    {
        /// <summary>
        /// Read raw from the query string; Page_Load replaces it with the template root when it
        /// fails IsInFolder.
        /// </summary>
        protected string folderPath = HttpContext.Current.Request.QueryString["path"];
        protected StringBuilder currPath = new StringBuilder("");
        protected int folderNum = 0;
        protected int fileNum = 0;
        protected StringBuilder builder = new StringBuilder("");
        protected string backHtml;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["act"] == "logout")
            {
                FormsAuthentication.SignOut();
                FormsAuthentication.RedirectToLoginPage();
            }

            FileManagerProcessor fmp = new FileManagerProcessor(Request.QueryString["act"]);
            builder.Append(fmp.Value);

            string templateRoot = Server.MapPath("../" + SitePath);
            if (string.IsNullOrEmpty(folderPath) || !IsInFolder(folderPath, templateRoot))
            {
                folderPath = templateRoot;
            }
            
            string tempPath = "";
            // Each segment becomes a link to the path built so far: D:\site\tpl gives links to D:,
            // D:\site and D:\site\tpl.
            string[] pathDiv = folderPath.Split(Path.DirectorySeparatorChar);
            for (int i = 0; i < pathDiv.Length; i++)
            {


                string str = pathDiv[i];
                tempPath += str;
                currPath.AppendFormat("<a href=\"Template_List.aspx?path={1}\">{0}</a>", str + Path.DirectorySeparatorChar, tempPath);
                tempPath += Path.DirectorySeparatorChar;
            }
            // Compares the drive root with backslashes removed, such as D:, against the
            // upper-cased path. A folder below the drive root gets a back link to the text before
            // its last separator.
            if (new DirectoryInfo(folderPath).Root.ToString().Replace("\\", "") != folderPath.ToUpper())
            {
                string parentPath = folderPath.Substring(0, folderPath.LastIndexOf(Path.DirectorySeparatorChar));

                backHtml = "<tr class=\"m-row2\"><td colspan=\"5\"><a href=\"Template_List.aspx?path=" + Server.UrlEncode(parentPath) + "\"><img src=\"Images/IcoLeft.gif\" alt=\"返回上级\" align=\"absmiddle\"  border=0  /> 返回上级</a></td></tr>";
            }
            else
            {
                // At a drive root such as D: a trailing backslash is added so the path names the
                // root directory.
                folderPath += "\\";
            }


            string allowFinder = ".html|.htm|.aspx|.shtml";
            //绑定数据申明
            fmp = new FileManagerProcessor();
       

            List<FileFolderInfo> fileList = fmp.GetDirectories(folderPath, allowFinder);

            if (fmp.Access)
            {
                folderNum = fmp.FolderNum;
                fileNum = fmp.FileNum;
                rptList.DataSource = fileList;
                rptList.DataBind();
            }
            else
            {
                builder.Append("无权限访问该目录. <a href='javascript:history.go(-1);' style='font-weight: normal'>后退</a>");
            }

            if (builder.ToString() != "")
            {
                string str = builder.ToString();
                builder = new StringBuilder("");
                
                // Backslashes are doubled so paths keep them inside the JavaScript string literal.
                builder.AppendFormat("<script type=\"text/javascript\">$(\"#tips\").show(); $(\"#tipsMsg\").html(\"{0}\"); </script>", str.Replace("\\", "\\\\"));
            }
        }



        internal static bool IsInFolder(string path, string baseFolder)
        {
            try
            {
                // Both paths are normalised and lose trailing separators, so D:\tpl\ and D:\tpl
                // compare equal.
                string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
                string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar);
                // Requiring a separator after the root stops D:\tpl2 from counting as inside
                // D:\tpl; case is ignored.
                return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                    || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path that GetFullPath rejects counts as outside, so the caller falls back to
                // the template root.
                return false;
            }
        }

        protected void rptList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header and footer rows have negative indexes and carry no data item.
            if (e.Item.ItemIndex < 0) return;
            FileFolderInfo file = (FileFolderInfo)e.Item.DataItem;
            // Only .html and .htm files get an edit link, with the full name URL-encoded into the
            // query string.
            if (file.Ext.ToString() == ".html" || file.Ext.ToString() == ".htm")
            {
             LinkButton lkedit = (LinkButton)e.Item.FindControl("lkedit");
                if (lkedit!=null)
                {
                    lkedit.Text = "&nbsp;<a class=\"submodal-700-400\" href=\"Template_Edit.aspx?objfile=" + Server.UrlEncode(file.FullName.ToString()) + "\"><img src=\"Images/IcoNotepad.gif\" alt=\"编辑\" align=\"absmiddle\"  border=0  /></a>";

                }
                
            }

        }




    }
}
