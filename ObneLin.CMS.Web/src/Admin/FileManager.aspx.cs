/*
 * Browses server directories from an admin page. The directory comes from the "path" query value
 * and defaults to the page's own physical folder. The act value is handed to FileManagerProcessor,
 * and any message it returns is collected in builder. The path is turned into breadcrumb links
 * and, when it is not a drive root, into a link to the parent folder. A second processor then
 * lists the folder into rptList when access is granted, and any collected message is finally
 * wrapped in a script that shows it in the #tips box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using ObneLin.CMS.BLL;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web.Admin
{
    public partial class FileManager : System.Web.UI.Page
    {
        /// <summary>
        /// 当前路径
        /// </summary>
        protected string folderPath = HttpContext.Current.Request.QueryString["path"];
        /// <summary>
        /// 当前路径字符串
        /// </summary>
        protected StringBuilder currPath = new StringBuilder("");
        /// <summary>
        /// 当前目录下的目录数
        /// </summary>
        protected int folderNum = 0;
        protected int fileNum = 0;
        /// <summary>
        /// Collects the messages to show; by the end of Page_Load its text has been replaced by the
        /// script that displays them.
        /// </summary>
        protected StringBuilder builder = new StringBuilder("");

        /// <summary>
        /// 返回上级目录
        /// </summary>
        protected string backHtml;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["act"] == "logout")
            {
                System.Web.Security.FormsAuthentication.SignOut();
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
            }

            // Whatever the processor reports for the act value is kept as the first message shown
            // to the user.
            FileManagerProcessor fileManagerManager = new FileManagerProcessor(Request.QueryString["act"]);
            builder.Append(fileManagerManager.Value);

            //设置默认根路径
            if (string.IsNullOrEmpty(folderPath))
            {
                folderPath = Server.MapPath(".");
            }

            //当前目录分割
            string path = "";
            // For "C:\web\admin" the segments give link texts "C:\", "web\" and "admin\" pointing
            // to "C:", "C:\web" and "C:\web\admin", so each link opens the folder up to that
            // segment.
            foreach (string vPath in folderPath.Split(Path.DirectorySeparatorChar))
            {
                path += vPath;
                currPath.AppendFormat("<a href=\"FileManager.aspx?path={1}\">{0}</a>", vPath + Path.DirectorySeparatorChar, path);
                path += Path.DirectorySeparatorChar;
            }
            DirectoryInfo vDir = new DirectoryInfo(folderPath);
            // The root "C:\" with its backslash removed is "C:", so only a bare drive path such as
            // "C:" or "c:" counts as the root; in that case no back link is built and a trailing
            // backslash is added before listing.
            if (vDir.Root.ToString().Replace("\\", "") != folderPath.ToUpper())
            {
                // Cuts at the last separator, so "C:\web\admin" goes back to "C:\web" and "C:\web"
                // goes back to "C:", which the root check above then handles.
                string parentDir = folderPath.Substring(0, folderPath.LastIndexOf(Path.DirectorySeparatorChar));
                backHtml = "<tr class=\"m-row2\"><td colspan=\"5\"><a href=\"FileManager.aspx?path=" + Server.UrlEncode(parentDir) + "\"><img src=\"Images/IcoLeft.gif\" alt=\"返回上级\" align=\"absmiddle\"  border=0  /> 返回上级</a></td></tr>";
            }
            else
            {
                folderPath += "\\";
            }
            // A fresh processor with no act value is used for the listing, and it supplies the
            // counts and the Access result read below.
            fileManagerManager = new FileManagerProcessor();
            List<Model.FileFolderInfo> listDirectory = fileManagerManager.GetDirectories(folderPath);
            if (fileManagerManager.Access)
            {
                folderNum = fileManagerManager.FolderNum;
                fileNum = fileManagerManager.FileNum;
                rptList.DataSource = listDirectory;
                rptList.DataBind();
            }
            else
            {
                builder.Append("无权限访问该目录. <a href='javascript:history.go(-1);' style='font-weight: normal'>后退</a>");
            }
            if (builder.ToString() != "")
            {
                string strMsg = builder.ToString();
                builder = new StringBuilder("");
                // Backslashes are doubled so that file paths inside the message survive the
                // JavaScript string literal.
                builder.AppendFormat("<script type=\"text/javascript\">$(\"#tips\").show(); $(\"#tipsMsg\").html(\"{0}\"); </script>", strMsg.Replace(@"\", @"\\"));
            }
        }
    }
}
