/*
 * Renders a friend-link list for one template tag. It fetches link rows by class, type and count,
 * and fills each row's title, url and logo into the tag's inner markup. With a positive column
 * count the items go into an HTML table grid; otherwise they are joined one after another. The tag
 * text in the page content is then replaced with the result, or removed when there are no rows.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Template
{
    public class FriendLink
    {
        public static string GetFriendLink(string AllText, string Text, string content, string ClassID, string Type, string Cols, string Count)
        {
            st_links Lsql = new st_links();
            DataTable linkdt = Lsql.GetList(ClassID, Type, Count).Tables[0];
            if (linkdt.Rows.Count > 0)
            {
                int nunid = 1;
                StringBuilder sb = new StringBuilder();
                // Cols must parse as an integer or int.Parse throws; zero or less selects the flat
                // list.
                if (int.Parse(Cols) > 0)
                {
                    int leng;
                    // Row count is the ceiling of items over columns: 7 links in 3 columns give
                    // 7/3 = 2 plus 1, so 3 rows.
                    if (linkdt.Rows.Count % int.Parse(Cols) == 0)
                    {
                        leng = linkdt.Rows.Count / int.Parse(Cols);
                    }
                    else
                    {
                        leng = linkdt.Rows.Count / int.Parse(Cols) + 1;
                    }
                    int s = 0;

                    StringBuilder sbTable = new StringBuilder();
                    sbTable.Append("<table width=100%>");
                    for (var m = 1; m <= leng; m++)
                    {
                        sbTable.Append("<tr>");
                        for (var i = 1; i <= int.Parse(Cols); i++)
                        {
                            // Cells past the last link are skipped, but s still advances; in the
                            // 7-link example indices 7 and 8 give no cell.
                            if (s < linkdt.Rows.Count)
                            {
                                sbTable.Append("<td>");
                                sbTable.Append(Text);
                                // Replace runs over the whole table builder, yet only the cell
                                // just appended still holds placeholders, because earlier cells
                                // were already filled.
                                sbTable = sbTable.Replace("{title}", linkdt.Rows[s]["title"].ToString());
                                nunid++;
                                sbTable = sbTable.Replace("{url}", linkdt.Rows[s]["url"].ToString());
                                sbTable = sbTable.Replace("{logo}", linkdt.Rows[s]["logo"].ToString());
                                sbTable.Append("</td>");

                            }
                            s++;
                        }
                        sbTable.Append("</tr>");
                    }
                    sb.Append(sbTable);
                    sb.Append("</table>");
                    content = content.Replace(AllText, sb.ToString());
                }
                else
                {
                    foreach (DataRow dr in linkdt.Rows)
                    {
                        StringBuilder sb1 = new StringBuilder();
                        sb1.Append(Text);
                        sb1 = sb1.Replace("{title}", dr["title"].ToString());
                        sb1 = sb1.Replace("{url}", dr["url"].ToString());
                        sb1 = sb1.Replace("{logo}", dr["logo"].ToString());
                        sb.Append(sb1);
                    }
                    content = content.Replace(AllText, sb.ToString());
                }
            }
            else
            {
                // With no links the tag is removed from the page rather than left as raw text.
                content = content.Replace(AllText, "");
            }
            return content;
        }
    }
}
