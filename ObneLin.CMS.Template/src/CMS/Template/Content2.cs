/*
 * Builds an HTML fragment that lays out articles from st_article.GetArticle in a grid of `cols`
 * columns, with an optional picture cell on the left. The first table of the returned data set is
 * used, and the grid fills row by row from a single running index. The picture is the first
 * non-empty imgfile among the first few rows, or the default path when none has one. When the
 * query returns no rows, or cols is zero or negative, the result is an empty string.
 */
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using ObneLin.FrameWork.Common;
using System.Web;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Template
{
    public class Content2
    {
        public static string GetArticle(int classid, int specialid, int istop, int flash, int commend, int head, string orders, string count, int cols, bool img)
        {
            string strtab = "";
            StringBuilder ctab = new StringBuilder();
            ObneLin.CMS.SqlServerTask.st_article bll = new ObneLin.CMS.SqlServerTask.st_article();
            bool Orders = true;
           
            string imgfile = "images/noimages.jpeg";
            StringBuilder tags = new StringBuilder();
            DataTable dt = bll.GetArticle(classid, specialid, istop, flash, commend, head, orders, count).Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (cols > 0)
                {
                    // endl is the number of grid rows, the row count divided by cols and rounded
                    // up. For example, 7 articles in 3 columns give 7 / 3 + 1 = 3 rows, and 6
                    // articles give 6 / 3 = 2 rows.
                    int endl = 1;
                    if (dt.Rows.Count % cols == 0)
                    {
                        endl = dt.Rows.Count / cols;
                    }
                    else
                    {
                        endl = dt.Rows.Count / cols + 1;
                    }
                    tags.Append(" <table cellspacing=0 cellpadding=0 width=100% border=0>");
                    tags.Append("<tr>");
                    // The picture search checks only rows 0 to endl - 1, not every row. Since endl
                    // is never larger than the row count when cols is at least 1, these indexes
                    // exist. With 7 rows and 3 columns, it checks rows 0 to 2.
                    for (int i = 0; i < endl; i++)
                    {
                        if (dt.Rows[i]["imgfile"].ToString() != "")
                        {
                            imgfile = dt.Rows[i]["imgfile"].ToString();
                            break;
                        }
                    }

                    if (img)
                    {
                        tags.Append("<td align=left  valign=middle width=40%>");
                        tags.Append("<table><tr><td width=10px></td><td>");
                        tags.Append("<img src='" + SysConfig.BasePath + "/" + imgfile + "' width=120 height=140>");
                        tags.Append("</td></tr></table>");
                        tags.Append("</td>");
                    }
                    tags.Append("<td align=left valign=top>");
                    tags.Append(" <table cellspacing=0 cellpadding=0 width=100% border=0>");
                    // b3 is the index of the next article to write. It carries on from one grid
                    // row to the next, so articles fill the grid left to right, then top to
                    // bottom.
                    int b3 = 0;
                    for (int i = 0; i < endl; i++)
                    {
                        tags.Append("<tr class=DalmevikU40X27_7500_1960_draroren_25_news_listrow1>");
                        for (int j = 1; j <= cols; j++)
                        {
                            // The last grid row may be partial. With 7 articles in 3 columns, the
                            // third row gets one cell and then stops here.
                            if (b3 >= dt.Rows.Count) break;

                            tags.Append("<td valign=top width=1><img src=" + SysConfig.BasePath + "/sites/elravel/images/3.jpg border=0>&nbsp;</td>");
                            tags.Append("<td valign=top>");
                            // Title and id are attribute-encoded for the link, and the visible
                            // text is HTML-encoded after Tools.ShowWord(title, 13).
                            tags.Append("<a class=listrow1 title=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[b3]["title"].ToString()) + "\" href=showarticle.aspx?id=" + HttpUtility.HtmlAttributeEncode(dt.Rows[b3]["id"].ToString()) + " target=_blank>");
                            tags.Append("<span id=DalmevikHV0460_5571_7733_draroren_25__dTitle_87044>" + HttpUtility.HtmlEncode(Tools.ShowWord(dt.Rows[b3]["title"].ToString(), 13)) + "</span></a>");
                            tags.Append("</td>");
                            b3++;
                        }
                        tags.Append("</tr>");
                    }
                    tags.Append("</table>");
                    tags.Append("</td>");
                    tags.Append("</tr>");
                    tags.Append("</table>");
                }
            }
            return tags.ToString();
        }

    }
}
