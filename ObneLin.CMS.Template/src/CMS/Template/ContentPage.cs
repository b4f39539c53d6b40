/*
 * Renders CMS article templates by plain string substitution. Both Analysis overloads fill an
 * article page's {…} placeholders from an article row, then add links to the previous and next
 * article in the same class via GetNextOrFront. The id-based overload loads the row itself and
 * also inserts a breadcrumb built by GetClass. Analysis_Article expands {flycms:article
 * …}…{/flycms:article} blocks into repeated item markup and reads each block's quoted attributes
 * through TagVal. Data comes from the st_article and st_class DataSets.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Template
{
    public class ContentPage
    {
        #region 初始化文章模板数据

        public static string Analysis(string id, string content, string dir, string filename)
        {
            st_article article = new st_article();
            // int.Parse keeps the filter numeric; a non-numeric id throws FormatException. The
            // lookup must return at least one row, or Rows[0] throws.
            DataSet ds = article.GetList(" id=" + int.Parse(id));
            DataRow rows = ds.Tables[0].Rows[0];
            // Only this overload fills the breadcrumb placeholder, using the article's class.
            content = content.Replace("{SPM.Nav}", GetClass(rows["classid"].ToString()));
            content = content.Replace("{id}", rows["id"].ToString());
            content = content.Replace("{title}", rows["Title"].ToString());
            content = content.Replace("{forecolor}", rows["forecolor"].ToString());
            content = content.Replace("{imgfile}", rows["Imgfile"].ToString());
            content = content.Replace("{addtime}", rows["AddTime"].ToString());
            content = content.Replace("{author}", rows["Author"].ToString());
            content = content.Replace("{source}", rows["Source"].ToString());
            content = content.Replace("{totalviews}", rows["totalviews"].ToString());
            // The stored body is HTML-decoded before insertion, so encoded entities become live
            // markup in the page.
            content = content.Replace("{content}", HttpContext.Current.Server.HtmlDecode(rows["content"].ToString()));
            string url = "";
            // "front" asks for the neighbouring article before this one in the same class. If no
            // table comes back, {front} stays in the output unreplaced.
            DataSet priv = article.GetNextOrFront(id, rows["classid"].ToString(), "front");
            if (priv.Tables.Count > 0)
            {
                // frows is null when there are no rows, but it is read only in the branch that has
                // rows.
                DataRow frows = priv.Tables[0].Rows.Count > 0 ? priv.Tables[0].Rows[0] : null;
                //获取上一篇文章
                if (priv.Tables[0].Rows.Count > 0)
                {
                    // The link is BasePath plus the neighbour's file name, e.g. "/cms" and
                    // "a/12.html" give "<a href=/cms/a/12.html>Title</a>"; with no neighbour the
                    // placeholder becomes "暂时没有了".
                    url = SysConfig.BasePath + "/" + frows["filename"].ToString();
                    content = content.Replace("{front}", "<a href=" + url + ">" + frows["title"].ToString() + "</a>");
                }
                else
                {
                    content = content.Replace("{front}", "暂时没有了");
                }
            }
            // The same steps for the following article; "next" selects the other direction.
            DataSet next = article.GetNextOrFront(id, rows["classid"].ToString(), "next");
            if (next.Tables.Count > 0)
            {
                DataRow nrows = next.Tables[0].Rows.Count > 0 ? next.Tables[0].Rows[0] : null;
                //获取下一篇文章
                if (next.Tables[0].Rows.Count > 0)
                {
                    url = SysConfig.BasePath + "/" + nrows["filename"].ToString();
                    content = content.Replace("{next}", "<a href=" + url + ">" + nrows["title"].ToString() + "</a>");
                }
                else
                {
                    content = content.Replace("{next}", "暂时没有了");
                }
            }
            return content;
        }
        #endregion
        #region 初始化文章模板数据

        /// <summary>
        /// Takes the row from the caller, so there is no article lookup and {SPM.Nav} is not
        /// filled. The id used for the neighbour lookups comes from the row itself.
        /// </summary>
        public static string Analysis(DataRow rows, string content, string dir, string filename)
        {
            st_article article = new st_article();
            content = content.Replace("{id}", rows["id"].ToString());
            content = content.Replace("{title}", rows["Title"].ToString());
            content = content.Replace("{forecolor}", rows["forecolor"].ToString());
            content = content.Replace("{imgfile}", rows["Imgfile"].ToString());
            content = content.Replace("{addtime}", rows["AddTime"].ToString());
            content = content.Replace("{author}", rows["Author"].ToString());
            content = content.Replace("{source}", rows["Source"].ToString());
            content = content.Replace("{totalviews}", rows["totalviews"].ToString());
            content = content.Replace("{content}", HttpContext.Current.Server.HtmlDecode(rows["content"].ToString()));
            string url = "";
            DataSet priv = article.GetNextOrFront(rows["id"].ToString(), rows["classid"].ToString(), "front");
            if (priv.Tables.Count > 0)
            {
                DataRow frows = priv.Tables[0].Rows.Count > 0 ? priv.Tables[0].Rows[0] : null;
                //获取上一篇文章
                if (priv.Tables[0].Rows.Count > 0)
                {
                    url = SysConfig.BasePath + "/" + frows["filename"].ToString();
                    content = content.Replace("{front}", "<a href=" + url + ">" + frows["title"].ToString() + "</a>");
                }
                else
                {
                    content = content.Replace("{front}", "暂时没有了");
                }
            }
            DataSet next = article.GetNextOrFront(rows["id"].ToString(), rows["classid"].ToString(), "next");
            if (next.Tables.Count > 0)
            {
                DataRow nrows = next.Tables[0].Rows.Count > 0 ? next.Tables[0].Rows[0] : null;
                //获取下一篇文章
                if (next.Tables[0].Rows.Count > 0)
                {
                    url = SysConfig.BasePath + "/" + nrows["filename"].ToString();
                    content = content.Replace("{next}", "<a href=" + url + ">" + nrows["title"].ToString() + "</a>");
                }
                else
                {
                    content = content.Replace("{next}", "暂时没有了");
                }
            }
            return content;
        }
        #endregion
        #region 栏目导航
        /// <summary>
        /// Builds a breadcrumb that always starts with a home link followed by "&gt;". A class id
        /// of "0" yields only that prefix. Each further link uses the class name as both title and
        /// text.
        /// </summary>
        public static string GetClass(string id)
        {
            StringBuilder rel = new StringBuilder();
            rel.Append("<a href='" + "url'" + " title='首页" + "'>首页" + "</a>");
            rel.Append(">");
            if (id != "0")
            {
                st_class st = new st_class();
                DataSet info = st.GetListByID(id);
                string parentpath = "";
                int boy = info.Tables[0].Rows.Count;
                // An unknown class id adds nothing past the home link.
                if (boy > 0)
                {
                    DataRow irows = info.Tables[0].Rows[0];
                    parentpath = irows["parentpath"].ToString();
                    string[] cid = parentpath.Split(',');
                    // parentpath is comma-separated, and entries 1 through Length-2 are emitted,
                    // skipping the first and last pieces. For example, "0,3,7," splits into
                    // ["0","3","7",""] and yields links for classes 3 and 7. Each lookup inside
                    // the loop assumes the class exists.
                    if (cid.Length > 1)
                    {
                        for (int i = 1; i < cid.Length - 1; i++)
                        {
                            info = st.GetListByID(cid[i]);
                            irows = info.Tables[0].Rows[0];

                            rel.Append("<a href='" + "url" + "' title='" + irows["classname"].ToString() + "'>" + irows["classname"].ToString() + "</a>");
                            rel.Append(">");
                        }
                    }
                    else
                    {
                        rel.Append("<a href='" + "url" + "' title='" + irows["classname"].ToString() + "'>" + irows["classname"].ToString() + "</a>");
                        rel.Append(">");
                    }
                }
            }
            return rel.ToString();
        }
        #endregion
        #region 标签 {flycms:article} {/flycms:article}
        public static string Analysis_Article(string content, string colid)
        {
            string attributes = "";
            string text = "";
            string matcheText = "";

            st_article artices = new st_article();

            // Matches each block lazily, so adjacent blocks stay separate. The attribute text
            // cannot contain "]", and the inner text is the item template.
            Regex regexArticle = new Regex(@"(\{flycms:article\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/flycms:article\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            foreach (Match m in regexArticle.Matches(content))
            {
                attributes = m.Groups["attributes"].ToString();
                text = m.Groups["text"].ToString();
                matcheText = m.Groups[0].Value.ToString();

                string type = null;
                // Defaults when an attribute is absent: type "new", cid the caller's colid, count
                // "8" and col "0". Values come back lowercased from TagVal.
                type = ContentPage.TagVal(attributes, "type");
                if (type == null)
                {
                    type = "new";
                }
                string cid = null;
                cid = ContentPage.TagVal(attributes, "cid");
                if (cid == null)
                {
                    cid = colid.ToString();
                }
                string count = null;
                count = ContentPage.TagVal(attributes, "count");
                if (count == null)
                {
                    count = "8";
                }
                string col = null;
                col = ContentPage.TagVal(attributes, "col");
                if (col == null)
                {
                    col = "0";
                }

                // Fetches up to count articles of the given type for cid and works on the first
                // table's default view.
                DataView list = artices.GetArticle(cid, type, count).Tables[0].DefaultView;//获取文章数据
                if (list.Count > 0) //如果返回值不为空
                {
                    int cou = 1;
                    StringBuilder rel = new StringBuilder();

                    // A positive col lays the items out in a table. The row count is the ceiling
                    // of items/col, e.g. 10 items with col 3 give 4 rows, the last holding a
                    // single cell. int.Parse throws on a non-numeric col.
                    if (int.Parse(col) > 0)//分多列显示
                    {
                        int pageNumber = 1;//总页
                        if ((list.Table.Rows.Count % int.Parse(col)) == 0)
                        {
                            pageNumber = list.Table.Rows.Count / int.Parse(col);
                        }
                        else
                        {
                            pageNumber = list.Table.Rows.Count / int.Parse(col) + 1;
                        }
                        int j = 0;
                        rel.Append("<table width=100%>");
                        for (int i = 1; i <= pageNumber; i++)
                        {
                            StringBuilder s = new StringBuilder();
                            s.Append("<tr>");
                            for (int z = 1; z <= int.Parse(col); z++)
                            {
                                // j advances for every slot, so the slots past the last item
                                // produce no <td> at all.
                                if (j < list.Table.Rows.Count)
                                {
                                    s.Append("<td>");
                                    s.Append(text);
                                    // Replace runs over the whole row builder, but earlier cells
                                    // already had their tokens replaced, so only the current
                                    // cell's placeholders remain to match. cou is a 1-based index
                                    // that runs across the entire block.
                                    s = s.Replace("{field.index}", cou.ToString());
                                    cou++;
                                    s = s.Replace("{field.docid}", list[j]["docid"].ToString());
                                    s = s.Replace("{field.cid}", list[j]["cid"].ToString());
                                    s = s.Replace("{field.cname}", list[j]["cname"].ToString());
                                    s = s.Replace("{field.click}", list[j]["click"].ToString());
                                    // Items without a thumbnail get the fixed default image path.
                                    if (list[j]["thumbnail"].ToString() == "")
                                    {
                                        s = s.Replace("{field.thumbnail}", "/images/thumbnail.jpg");
                                    }
                                    else
                                    {
                                        s = s.Replace("{field.thumbnail}", list[j]["thumbnail"].ToString());
                                    }
                                    s = s.Replace("{field.top}", list[j]["topclick"].ToString());
                                    s = s.Replace("{field.tread}", list[j]["tread"].ToString());
                                    s = s.Replace("{field.title}", list[j]["title"].ToString());
                                    // This token has no braces, so the bare text "field.color" is
                                    // replaced wherever it appears in the cell.
                                    s = s.Replace("field.color", list[j]["color"].ToString());
                                    s = s.Replace("{field.keywords}", list[j]["keyword"].ToString());
                                    s = s.Replace("{field.intro}", list[j]["intro"].ToString());
                                    s = s.Replace("{field.username}", list[j]["username"].ToString());
                                    // Items flagged html "true" link to their stored static path;
                                    // all others link to article.aspx with their docid.
                                    if (list[j]["html"].ToString().ToLower() == "true")
                                    {
                                        s = s.Replace("{field.url}", list[j]["path"].ToString());
                                    }
                                    else
                                    {
                                        s = s.Replace("{field.url}", "/article.aspx?docid=" + list[j]["docid"].ToString());
                                    }
                                    s.Append("</td>");
                                }
                                j++;
                            }
                            s.Append("</tr>");
                            rel.Append(s);
                        }
                        rel.Append("</table>");
                        content = content.Replace(matcheText, rel.ToString());
                    }
                    else
                    {
                        //循环读入
                        foreach (DataRow rows in list.Table.Rows)
                        {
                            // Without columns, each item repeats the template with only {#title#}
                            // replaced, and the copies are concatenated with no table.
                            StringBuilder s = new StringBuilder();
                            s.Append(text);
                            s = s.Replace("{#title#}", rows["title"].ToString());
                            rel.Append(s);
                        }
                        content = content.Replace(matcheText, rel.ToString());
                    }
                }
                else
                {
                    // A block whose query returns no articles is removed from the output.
                    content = content.Replace(matcheText, "");
                }
            }
            return content;

        }
        #endregion
        #region 获取每个字段的值

        /// <summary>
        /// 获取每个字段的值
        /// </summary>
        /// <param name="tag">标签名</param>
        /// <param name="tagName">字段名</param>
        /// <returns></returns>
        public static string TagVal(string tag, string tagName)
        {
            // Reads key="value" pairs and returns the first value whose key matches
            // case-insensitively, lowercased and with its quotes stripped, e.g. type="Hot" gives
            // "hot". Unquoted values never match, and a missing key gives null.
            Regex regexTag = new Regex(@"(?<key>\w+)\s*=\s*(?<value>""[^""]*"")", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            foreach (Match s in regexTag.Matches(tag))
            {
                if (s.Groups["key"].ToString().Trim().ToLower() == tagName.ToLower())
                {
                    return s.Groups["value"].ToString().ToLower().Replace("\"", "");
                }
            }
            return null;
        }
        #endregion

    }

}
