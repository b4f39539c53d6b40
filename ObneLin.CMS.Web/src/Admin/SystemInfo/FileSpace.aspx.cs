/*
 * Admin page that reports how much disk space the web application folder uses. BindList builds a
 * table with one row for the files directly in the application root (shown as "\"), one row for
 * each top-level subfolder with its recursive size, and a final total row, and binds the table to
 * Repeater1. Each size is kept both as bytes in FileSize, for summing, and as formatted text in
 * Size. The whole folder tree is walked again on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data;

namespace ObneLin.CMS.Web.Admin.SystemInfo
{
    public class FileSpace : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Repeater1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        private void BindList()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add(new DataColumn("Folder", System.Type.GetType("System.String")));
            tb.Columns.Add(new DataColumn("Size", System.Type.GetType("System.String")));
            // FileSize holds raw bytes so that tb.Compute can add them up; Size holds only the
            // display text.
            tb.Columns.Add(new DataColumn("FileSize", System.Type.GetType("System.Int64")));
            DataRow row;
            DirectoryInfo dir = new DirectoryInfo(Server.MapPath("~/"));
            row = tb.NewRow();
            row["Folder"] = "\\";
            // The root row counts only the files directly in the root, because each subfolder gets
            // its own row and would otherwise be counted twice.
            long dirsize = DirSize(dir.GetFiles());
            row["FileSize"] = dirsize;
            row["Size"] = dFileSize(dirsize);
            tb.Rows.Add(row);
            foreach (DirectoryInfo dir1 in dir.GetDirectories())
            {
                row = tb.NewRow();
                row["Folder"] = dir1.Name;
                dirsize = DirSize(dir1);
                row["FileSize"] = dirsize;
                row["Size"] = dFileSize(dirsize);
                tb.Rows.Add(row);
            }
            
            row = tb.NewRow();
            row["Folder"] = "总计";
            // The sum runs before the total row is added, and that row leaves FileSize null. For
            // example, a root of 2,048 bytes plus one folder of 1,048,576 bytes gives 1,050,624,
            // which is shown as "1 MB".
            dirsize = Convert.ToInt64(tb.Compute("sum(FileSize)",""));
            row["Size"] = dFileSize(dirsize);
            tb.Rows.Add(row);
            this.Repeater1.DataSource = tb;
            this.Repeater1.DataBind();
        }

        /// <summary>
        /// 得到一个目录中的大小
        /// </summary>
        /// <param name="fis"></param>
        /// <returns></returns>
        private long DirSize(FileInfo[] fis)
        {
            long ressult = 0;
            foreach (FileInfo fi in fis)
            {
                ressult += fi.Length;
            }
            return ressult;
        }

        /// <summary>
        /// 得到一个目录中的大小
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private long DirSize(DirectoryInfo d)
        {

            long Size = 0;
            // 添加文件
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                Size += fi.Length;
            }
            // 添加Sub目录
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                // Each subfolder's total is added recursively; a folder that cannot be read makes
                // GetFiles or GetDirectories throw, which stops the page load.
                Size += DirSize(di);
            }
            return Size;
        }

        /// <summary>
        /// 格式化文件大小显示
        /// </summary>
        /// <returns></returns>
        private string dFileSize(double FileSize)
        {
            // Values under 1024 print as raw bytes, so 512 becomes "512 B"; values under 1,048,576
            // are divided by 1024 and rounded to two places, so 1536 becomes "1.5 KB"; anything
            // larger is shown in MB, with no GB step.
            if (FileSize < 1024)
                return FileSize + " B";
            if (FileSize < 1024 * 1024)
                return Math.Round(FileSize / (double)1024, 2) + " KB";
            return Math.Round(FileSize / (double)(1024 * 1024), 2) + " MB";
        }      
    }
}
