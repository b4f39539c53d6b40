/*
 * Expands custom brace-delimited tags in page template text into HTML built from database rows.
 * Most public methods take the whole template string and find every occurrence of one tag kind
 * with a regular expression. Each one reads that tag's attributes through TagVal, queries a data
 * class from ObneLin.CMS.SqlServerTask, and fills the placeholders of the tag's inner text once
 * per row. The result then replaces the tag's full text. The class has no fields, so a caller
 * chains the methods by passing each returned string to the next. TagVal lowercases every value it
 * returns, which is why attribute checks such as type "pic" use lowercase literals.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;
using System.Data;
using System.Web;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Template
{
    public class Loop
    {
        /// <summary>
        /// 解析文章标签
        /// </summary>
        /// <param name="Content">文章内容</param>
        /// <param name="colid">栏目id</param>
        /// <param name="page">当前页面</param>
        /// <param name="htmlcount">生成个数</param>
        /// <returns></returns>
        public static string Analysis_Article(string content, string colid, int page, int htmlcount)
        {
            // The attribute, inner-text and full-tag variables are reused across matches, and each
            // iteration overwrites all three before use.
            string attributes = "";
            string text = "";
            string oldhtml = "";
            string oldcontent = content;


            // One article data object serves every matched tag, and GetArticle is called once per
            // tag with that tag's attributes.
            st_article stop = new st_article();
            // Matches {SPM:article attrs}template{/SPM:article}. The lazy attribute group stops at
            // the first closing brace and cannot contain ']'. The lazy body stops at the first
            // closing tag, so article tags cannot nest.
            Regex objRegex = new Regex(@"(\{SPM:article\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/SPM:article\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // The match collection comes from the string as it was before the loop, so reassigning
            // content inside does not disturb iteration. Replace swaps every identical occurrence,
            // so two identical tags are both filled on the first pass and the second pass finds
            // nothing left to replace.
            foreach (Match match in objRegex.Matches(content))
            {
                // Group 0 is the whole tag including its delimiters and is what gets replaced;
                // text is the inner template copied for each row.
                attributes = match.Groups["attributes"].ToString();
                text = match.Groups["text"].ToString();
                oldhtml = match.Groups[0].Value.ToString();

                //标签属性赋值

                //栏目编码 
                string classid = null;
                // A missing attribute yields null, and each null gets the default shown below. An
                // attribute written with an empty value stays an empty string instead.
                classid = TagVal(attributes, "ClassID");

                if (classid == null)
                {
                    classid = "0";
                }

                //专题ID
                string speciald = null;
                speciald = TagVal(attributes, "SpecialID");

                if (speciald == null)
                {
                    speciald = "0";
                }

                //是否推荐[1:是,0:否]
                string istops = null;
                istops = TagVal(attributes, "IsTop");

                if (istops == null)
                {
                    istops = "0";
                }

                //是否焦点[1:是,0:否]
                string flashs = null;
                flashs = TagVal(attributes, "Flash");

                if (flashs == null)
                {
                    flashs = "0";
                }

                //是否评论[1:是,0:否]
                string commends = null;
                commends = TagVal(attributes, "Commend");

                if (commends == null)
                {
                    commends = "0";
                }

                //是否头条
                string heads = null;
                heads = TagVal(attributes, "Head");

                if (heads == null)
                {
                    heads = "0";
                }

                //排序字段[hits点击,top推荐,addtime添加时间]
                string orders = null;
                // Orders defaults to "news", which is passed unchanged to GetArticle.
                orders = TagVal(attributes, "Orders");

                if (orders == null)
                {
                    orders = "news";
                }

                //记录数
                string count = null;
                count = TagVal(attributes, "Count");

                if (count == null)
                {
                    // Count defaults to eight articles; it stays a string and only GetArticle
                    // interprets it.
                    count = "8";
                }

                string col = null;
                col = TagVal(attributes, "Cols");

                if (col == null)
                {
                    // Cols is parsed with int.Parse below, so a non-numeric value throws
                    // FormatException rather than falling back to one column.
                    col = "1";
                }



                string type = null;
                type = TagVal(attributes, "Type");

                if (type == null)
                {
                    // Type is tested only for "pic", which selects a placeholder image when no
                    // articles are found.
                    type = "";
                }

                string titlelen = null;
                titlelen = TagVal(attributes, "TitleLen");

                if (titlelen == null)
                {
                    // An empty TitleLen or ContentLen inserts the field untrimmed. Otherwise
                    // Convert.ToInt32 parses it, and a non-numeric value throws.
                    titlelen = "";
                }

                string contentlen = null;
                contentlen = TagVal(attributes, "ContentLen");

                if (contentlen == null)
                {
                    contentlen = "";
                }

                DataView dv = new DataView();
                // Only the first table of the returned DataSet is used; its DefaultView gives the
                // row count and indexed row access for the grid layout.
                dv = stop.GetArticle(classid, speciald, istops, flashs, commends, heads, orders, count, type).Tables[0].DefaultView;

                #region //有记录
                if (dv.Count > 0)
                {
                    // {index} takes this 1-based running number, counted across all cells or
                    // blocks of one tag.
                    int icount = 1;  //用来标识文章的顺序  

                    StringBuilder strArticlehtml = new StringBuilder();

                    //如果一行显示多列文章  那时候单独处理吧  形成表格  
                    if (int.Parse(col) > 1)
                    {
                        //行数
                        int intRow = 1;

                        // The row count is the ceiling of articles over columns: 7 articles in 3
                        // columns gives 7 % 3 = 1, so 7 / 3 + 1 = 3 rows.
                        if (dv.Table.Rows.Count % int.Parse(col) == 0)
                            intRow = dv.Table.Rows.Count / int.Parse(col);
                        else
                            intRow = (dv.Table.Rows.Count / int.Parse(col) + 1);

                        StringBuilder str = new StringBuilder();
                        str.Append("<table width=100%>");

                        // r walks the article rows across the whole grid and advances even for
                        // cells past the last article. A short final row therefore just ends
                        // without extra td cells; 7 articles in 3 columns leave the third row with
                        // one cell.
                        for (int r = 0, m = 1; m <= intRow; m++)
                        {
                            str.Append("<tr>");

                            for (int n = 1; n <= int.Parse(col); n++)
                            {
                                if (r < dv.Table.Rows.Count)
                                {
                                    str.Append("<td>");
                                    str.Append(text);
                                    // Replace acts on the whole builder, but placeholders in
                                    // earlier cells were already substituted, so in effect only
                                    // the template text just appended is filled.
                                    str = str.Replace("{index}", icount.ToString());
                                    icount++;

                                    str = str.Replace("{id}", dv[r]["id"].ToString());
                                    // ShowWord from the shared framework shortens the title to the
                                    // requested length before it is inserted.
                                    if (titlelen != "")
                                        str = str.Replace("{title}", ObneLin.FrameWork.Common.Tools.ShowWord(dv[r]["title"].ToString(), Convert.ToInt32(titlelen)));
                                    else
                                        str = str.Replace("{title}", dv[r]["title"].ToString());
                                    str = str.Replace("{imgfile}", dv[r]["imgfile"].ToString());
                                    str = str.Replace("{addtime}", dv[r]["addtime"].ToString());
                                    // {url} is filled straight from the filename column, with no
                                    // path added.
                                    str = str.Replace("{url}", dv[r]["filename"].ToString());
                                    str = str.Replace("{author}", dv[r]["author"].ToString());
                                    str = str.Replace("{source}", dv[r]["source"].ToString());

                                    str = str.Replace("{source}", dv[r]["source"].ToString());
                                    // ShowContent shortens the body to ContentLen when that
                                    // attribute is set.
                                    if (contentlen != "")
                                        str = str.Replace("{content}", ObneLin.FrameWork.Common.Tools.ShowContent(dv[r]["content"].ToString(), Convert.ToInt32(contentlen)));
                                    else
                                        str = str.Replace("{content}", dv[r]["content"].ToString());

                                    str.Append("</td>");
                                }
                                r++;
                            }
                            str.Append("</tr>");
                        }

                        // The grid is copied into the result builder and the table opened above is
                        // closed after it.
                        strArticlehtml.Append(str);
                        strArticlehtml.Append("</table>");

                        // Only the full text of this tag is replaced; everything outside it is
                        // kept as is.
                        content = content.Replace(oldhtml, strArticlehtml.ToString());
                    }

                    else
                    {
                        //普通的文章连接
                        foreach (DataRow drr in dv.Table.Rows)
                        {
                            // A fresh builder per row confines each row's substitutions to its own
                            // copy of the template, and the copies are joined in row order.
                            StringBuilder strArticle = new StringBuilder();

                            strArticle.Append(text);
                            strArticle = strArticle.Replace("{index}", icount.ToString());
                            icount++;
                            strArticle = strArticle.Replace("{id}", drr["id"].ToString());

                            if (titlelen != "")
                                //ShowWord 字符串截取方法
                                strArticle = strArticle.Replace("{title}", ObneLin.FrameWork.Common.Tools.ShowWord(drr["title"].ToString(), Convert.ToInt32(titlelen)));
                            else
                                strArticle = strArticle.Replace("{title}", drr["title"].ToString());

                            strArticle = strArticle.Replace("{imgfile}", drr["imgfile"].ToString());
                            strArticle = strArticle.Replace("{addtime}", drr["addtime"].ToString());
                            strArticle = strArticle.Replace("{url}", drr["filename"].ToString());
                            strArticle = strArticle.Replace("{author}", drr["author"].ToString());
                            strArticle = strArticle.Replace("{source}", drr["source"].ToString());

                            if (contentlen != "")
                                strArticle = strArticle.Replace("{content}", ObneLin.FrameWork.Common.Tools.ShowContent(drr["content"].ToString(), Convert.ToInt32(contentlen)));
                            else
                                strArticle = strArticle.Replace("{content}", drr["content"].ToString());


                            strArticlehtml.Append(strArticle);

                        }
                        // With one column the filled copies are joined with nothing between them,
                        // so any separator must be part of the tag's inner template.
                        content = content.Replace(oldhtml, strArticlehtml.ToString());
                    }
                }
                else
                {
                    // When the query returns no rows, a pic-type tag becomes a fixed placeholder
                    // image under SysConfig.BasePath, and any other tag is removed outright.
                    if (type == "pic")
                    {
                        string newhtml = string.Empty;
                        string newimage = "images/noimages.jpeg";
                        newhtml = "<img src='" + SysConfig.BasePath + "/" + newimage + "' width=120 height=140>";
                        content = content.Replace(oldhtml, newhtml);
                    }

                    else
                        content = content.Replace(oldhtml, "");
                }

                #endregion
            }

            // Every article tag is now expanded or removed; other tag kinds are left for the other
            // methods.
            return content;
        }


        /// <summary>
        /// 解析分页标签
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public static string Analysis_Page(string content, int pid, int cid, int htmcount)
        {
            //获得列表文件名
            st_class sc = new st_class();
            // The column's row is fetched by numeric id to get its classdir, which prefixes every
            // page link. Rows[0] is read without a check, so an unknown id throws
            // IndexOutOfRangeException once a page tag is expanded.
            DataTable dtcla = sc.GetList("classid=" + cid).Tables[0];


            // maxfilename picks the first-page link form. "0" points to the column's index.html
            // and any other value uses the list_ page pattern; as set to "2" here, the list_
            // pattern is used.
            string maxfilename = "2";

            // Matches {fm:page attrs}template{/fm:page} the same way as the article tag, with the
            // attribute group ending at the first closing brace.
            Regex objRegexgg = new Regex(@"(\{fm:page\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/fm:page\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            string attributes = "";
            string text = "";
            string oldhtml = "";

            foreach (Match matchg in objRegexgg.Matches(content))
            {
                attributes = matchg.Groups["attributes"].ToString();
                text = matchg.Groups["text"].ToString();
                oldhtml = matchg.Groups[0].Value.ToString();

                string counts = null;
                counts = TagVal(attributes, "count");

                if (counts == null)
                {
                    // Count is the number of entries per page. int.Parse below throws on a
                    // non-numeric value, and 0 throws DivideByZeroException in the page
                    // arithmetic.
                    counts = "10";
                }

                //统计
                int maxcount = sc.GetCount(cid.ToString());

                int msgcount = maxcount;
                int pagecount = int.Parse(counts);

                int maxpage = 0;

                // The page count is the ceiling of total over page size: 23 entries at 10 per page
                // gives 23 % 10 = 3, so 23 / 10 + 1 = 3 pages.
                if (msgcount % pagecount == 0)
                {
                    maxpage = msgcount / pagecount;
                }
                else
                {

                    maxpage = msgcount / pagecount + 1;

                }

                // An empty column still reports one page, so every link points at page 1.
                if (maxpage == 0)
                {
                    maxpage = 1;
                }

                // A nonzero htmcount caps the page count: with 12 pages and htmcount 5, links stop
                // at page 5. A value of 0 means no cap.
                if (htmcount != 0 && htmcount < maxpage)
                {
                    maxpage = htmcount;
                }


                //替换
                string document = text;
                // The current page is inserted as passed, without being clamped to the capped page
                // count.
                document = document.Replace("{field.total}", msgcount.ToString()); //总记录数   
                document = document.Replace("{field.current}", pid.ToString()); //当前页   
                document = document.Replace("{field.amount}", maxpage.ToString()); //页数   


                // Builds "/" + classdir + "list_{cid}_{page}.html" with the class id filled and
                // {page} left for later; for cid 5 this gives "/" + classdir +
                // "list_5_{page}.html".
                StringBuilder strclassdir = new StringBuilder();
                strclassdir.Append("/");
                strclassdir.Append(dtcla.Rows[0]["classdir"].ToString() + "");
                strclassdir.Append("list_{classid}_{page}.html".Replace("{classid}", cid.ToString()));
                string sourcestrhtml = strclassdir.ToString();

                if (maxfilename == "0")
                {
                    document = document.Replace("{field.index}", "/" + dtcla.Rows[0]["classdir"].ToString() + "index.html");
                }
                else if (maxfilename == "1")
                {
                    // With the current maxfilename value, this branch and the next give the same
                    // page-1 link.
                    document = document.Replace("{field.index}", sourcestrhtml.Replace("{page}", "1"));
                }
                else
                {
                    document = document.Replace("{field.index}", sourcestrhtml.Replace("{page}", "1"));
                }

                // {field.last} links to the final page after the htmcount cap.
                document = document.Replace("{field.last}", sourcestrhtml.Replace("{page}", maxpage.ToString()));

                // Previous is pid - 1 but never below 1, and next is pid + 1 except on the last
                // page, where it stays put. With 3 pages, pid 1 gives previous 1 and next 2, while
                // pid 3 gives previous 2 and next 3.
                int currentpage = 1;
                int nextpage = 1;
                if (pid > 1)
                {
                    currentpage = pid - 1;
                }
                if (pid == maxpage)
                {
                    nextpage = pid;
                }
                else
                {
                    nextpage = pid + 1;
                }

                document = document.Replace("{field.front}", sourcestrhtml.Replace("{page}", currentpage.ToString()));
                document = document.Replace("{field.next}", sourcestrhtml.Replace("{page}", nextpage.ToString()));

                //count的内容   
                Regex objRegexnum = new Regex(@"(\{fm:number\}(?<text>[\s\S]*?)\{/fm:number\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                // The number list starts with a single space and collects page entries for each
                // {fm:number} block found in the partly filled document.
                StringBuilder strnums = new StringBuilder();
                strnums.Append(" ");

                string numtext = "";
                string numoldhtml = "";

                foreach (Match matchnum in objRegexnum.Matches(document))
                {
                    //分页页面 用来替换的
                    StringBuilder strclassdirsecond = new StringBuilder();

                    numtext = matchnum.Groups["text"].ToString();
                    numoldhtml = matchnum.Groups[0].Value.ToString();


                    // This is the same maxfilename choice as for {field.index}; with the current
                    // value the link base is the list_ pattern.
                    if (maxfilename == "0")
                    {
                        strclassdirsecond.Append("/");
                        strclassdirsecond.Append(dtcla.Rows[0]["classdir"].ToString() + "");
                        strclassdirsecond.Append("index.html");
                    }
                    else if (maxfilename == "1")
                    {
                        strclassdirsecond.Append(strclassdir);
                    }
                    else
                    {
                        strclassdirsecond.Append(strclassdir);
                    }


                    // The first entry always links to page 1. The Replace on the whole builder
                    // fills {field.count} there, since no earlier entry still holds that
                    // placeholder.
                    strnums.Append(numtext.Replace("{field.url}", strclassdirsecond.ToString().Replace("{page}", "1")));
                    strnums = strnums.Replace("{field.count}", "1");

                    // Middle pages run from 2 to maxpage - 1, and the last page is added below.
                    // Once pid exceeds 9, pages 2 through pid - 5 are skipped: pid 12 with 20
                    // pages gives 1, 8, 9, …, 19, 20. Pages after pid are never trimmed.
                    for (int j = 2; j < maxpage; j++)
                    {
                        string numtou = numtext;

                        if (pid > 9)
                        {
                            if (j < pid - 4 && j > 1)
                                continue;
                        };

                        numtou = numtou.Replace("{field.url}", sourcestrhtml.Replace("{page}", j.ToString()));
                        numtou = numtou.Replace("{field.count}", j.ToString());
                        strnums.Append(numtou);
                    }

                    // The final entry links to maxpage; when maxpage is 1, this entry and the
                    // first both link to page 1.
                    strnums.Append(numtext.Replace("{field.url}", sourcestrhtml.Replace("{page}", maxpage.ToString()).ToString()).Replace("{field.count}", maxpage.ToString()));
                }

                // numoldhtml holds the full text of the last {fm:number} block found. When the
                // template has none, the document is left unchanged.
                if (numoldhtml != "")
                {
                    document = document.Replace(numoldhtml, strnums.ToString());
                }


                // The filled pagination markup replaces the whole fm:page tag.
                content = content.Replace(oldhtml, document);

            }

            return content;
        }


        /// <summary> 
        /// 将将一个字符串划分为多个指定长度(number)的字符串  
        /// </summary> 
        /// <param name="str">要分的字符串</param> 
        /// <param name="number">字符串的长度</param> 
        /// <returns>字符串数组</returns> 
        private static ArrayList GetSubString(string str, int number)
        {
            //初始化一个
            ArrayList arrayList = new ArrayList();
            // Splits str at "#p#" into exactly number pieces. "a#p#b#p#c" with 3 gives "a", "b",
            // "c", and with 2 gives "a" and "b#p#c". Fewer than number - 1 markers makes IndexOf
            // return -1 and Substring throw; number 0 or less returns an empty list.
            string text = str;
            for (int i = 0; i < number; i++)
            {
                // Each of the first number - 1 passes keeps the text before the next marker, then
                // drops that text plus the three marker characters.
                if (i < number - 1)
                {
                    arrayList.Add(text.Substring(0, text.IndexOf("#p#")));
                    text = text.Remove(0, text.IndexOf("#p#") + 3);
                }
                if (i == number - 1)
                {
                    arrayList.Add(text);
                }
            }
            return arrayList;
        }

        /// <summary>   
        /// 文章标题   
        /// </summary>   
        /// <param name="content"></param>   
        /// <returns></returns>   
        public static StringBuilder func(StringBuilder content, string title)
        {
            // Matches {title attrs} with at least one space after "title", so a bare {title} is
            // not touched here.
            Regex objRegexbody = new Regex(@"(\{title\s+(?<attributes>[^\]]*?)\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            string attributes = "";
            string oldhtml = "";
            string Len = null;
            string newhtml = "";

            // Matches come from a string snapshot of the builder, so editing the builder inside
            // the loop does not change which tags are found.
            foreach (Match match in objRegexbody.Matches(content.ToString()))
            {
                attributes = match.Groups["attributes"].ToString();
                oldhtml = match.Groups[0].Value.ToString();

                Len = TagVal(attributes, "len");

                if (Len != null)
                {
                    // title itself is shortened, so a later tag in the same content is cut from
                    // the already shortened text rather than from the original.
                    title = ObneLin.FrameWork.Common.Tools.ShowWord(title, Convert.ToInt32(Len));
                }
                newhtml = title;
                // The passed StringBuilder is edited in place, and the same instance is returned.
                content.Replace(oldhtml, newhtml);
            }
            return content;
        }


        /// <summary>
        /// 解析Flash标签
        /// </summary>
        /// <param name="Content">文章内容</param>
        /// <returns></returns>
        public static string flash(string content)
        {
            //与article标签一样的道理  

            Regex objRegex = new Regex(@"(\{SPM:Flash\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/SPM:Flash\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            // For each tag, this reads the attributes and fetches flagged photo albums. It joins
            // up to five titles, links and image paths into pipe-separated lists, then fills the
            // tag's template with them and with fixed caption settings.
            string attributes = "";
            string text = "";
            string oldhtml = "";

            foreach (Match match in objRegex.Matches(content))
            {
                attributes = match.Groups["attributes"].ToString();
                text = match.Groups["text"].ToString();
                oldhtml = match.Groups[0].Value.ToString();

                //标签属性赋值

                //栏目编码
                string classid = null;
                classid = TagVal(attributes, "ClassID");

                if (classid == null)
                {
                    classid = "0";
                }

                //专题ID
                string speciald = null;
                speciald = TagVal(attributes, "SpecialID");

                if (speciald == null)
                {
                    speciald = "0";
                }

                //是否推荐[1:是,0:否]
                string istops = null;
                istops = TagVal(attributes, "IsTop");

                if (istops == null)
                {
                    istops = "0";
                }

                //是否焦点[1:是,0:否]
                string flashs = null;
                flashs = TagVal(attributes, "Flash");

                if (flashs == null)
                {
                    flashs = "0";
                }

                //是否评论[1:是,0:否]
                string commends = null;
                commends = TagVal(attributes, "Commend");

                if (commends == null)
                {
                    commends = "0";
                }

                //是否头条
                string heads = null;
                heads = TagVal(attributes, "Head");

                if (heads == null)
                {
                    heads = "0";
                }

                //排序字段[hits点击,top推荐,addtime添加时间]
                string orders = null;
                orders = TagVal(attributes, "Orders");

                if (orders == null)
                {
                    orders = "news";
                }

                //记录数
                string count = null;
                count = TagVal(attributes, "Count");

                if (count == null)
                {
                    count = "8";
                }


                string pswidth = null;
                pswidth = TagVal(attributes, "Width");

                if (pswidth == null)
                {
                    // Width and Height default to "0". Height is parsed with Convert.ToInt32
                    // below, so a non-numeric value throws.
                    pswidth = "0";
                }

                string psheight = null;
                psheight = TagVal(attributes, "Height");

                if (psheight == null)
                {
                    psheight = "0";
                }



                string title = ""; // 标题集合   
                string url = ""; // 链接集合   
                string img = ""; // 图片集合  

                st_photoAlbums PA = new st_photoAlbums();
                // The filter always requires flash=1 and adds the class id only when it is nonzero
                // and parses as an integer: ClassID="12" gives "flash=1  and classid= 12".
                string str = "flash=1 ";

                int classidValue;
                if (classid != "0" && int.TryParse(classid, out classidValue))
                {
                    str += " and classid= " + classidValue;
                }
                DataSet ds = PA.GetList(str);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Each row is prepended with a trailing "|", so the lists end up in
                        // reverse row order with one extra "|" at the end: rows A then B give
                        // "B|A|".
                        title = ds.Tables[0].Rows[i]["title"] + "|" + title;
                        url = SysConfig.BasePath + "/photolist.aspx?albumsid=" + ds.Tables[0].Rows[i]["id"] + "|" + url;
                        img = SysConfig.BasePath + "/" + ds.Tables[0].Rows[i]["filepath"] + "/" + ds.Tables[0].Rows[i]["fname"] + "|" + img;
                        // The break after index 4 limits each list to five rows.
                        if (i >= 4)
                            break;
                    }

                    // Drops the trailing "|" left by the last prepend. This runs only when at
                    // least one row exists, so none of the strings is empty here.
                    title = title.Substring(0, title.Length - 1);
                    url = url.Substring(0, url.Length - 1);
                    img = img.Substring(0, img.Length - 1);
                }

                // {swf_height} is Height plus 20, the same as text_height: Height 240 gives 260.
                int height = Convert.ToInt32(psheight) + 20;

                // Caption height, alignment and interval are fixed values here rather than tag
                // attributes.
                string text_height = "20";
                string text_align = "center";
                string interval_time = "5";




                StringBuilder strFlash = new StringBuilder();
                StringBuilder strarticle = new StringBuilder();

                strarticle.Append(text);
                strarticle = strarticle.Replace("{focus_width}", pswidth);
                strarticle = strarticle.Replace("{focus_height}", psheight);
                strarticle = strarticle.Replace("{swf_height}", height.ToString());
                strarticle = strarticle.Replace("{text_height}", text_height);
                strarticle = strarticle.Replace("{text_align}", text_align);
                strarticle = strarticle.Replace("{interval_time}", interval_time);
                // With no rows the three lists stay empty, so the template is still emitted with
                // blank {texts}, {links} and {pics}.
                strarticle = strarticle.Replace("{texts}", title);
                strarticle = strarticle.Replace("{links}", url);
                strarticle = strarticle.Replace("{pics}", img);

                strFlash.Append(strarticle);

                content = content.Replace(oldhtml, strFlash.ToString());

            }

            return content;
        }




        /// <summary>
        /// 解析友情连接标签
        /// </summary>
        /// <param name="content"></param>
        /// <param name="colid">栏目ID</param>
        /// <returns></returns>
        public static string Analysis_FriendLink(string content, string colid)
        {
            // Friend-link tags use the article tag's layout rules with three placeholders, and cid
            // falls back to the colid argument.
            string attributes = "";
            string text = "";
            string oldhtml = "";

            st_links sl = new st_links();
            Regex objRegex = new Regex(@"(\{SPM:friendlink\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/SPM:friendlink\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            foreach (Match match in objRegex.Matches(content))
            {
                attributes = match.Groups["attributes"].ToString();
                text = match.Groups["text"].ToString();
                oldhtml = match.Groups[0].Value.ToString();

                string type = null;
                type = TagVal(attributes, "type");

                if (type == null)
                {
                    // type defaults to "new" and, like cid and count, goes straight to GetList as
                    // a string.
                    type = "new";
                }


                string cid = null;
                cid = TagVal(attributes, "cid");

                if (cid == null)
                {
                    cid = colid.ToString();
                }


                string count = null;
                count = TagVal(attributes, "count");

                if (count == null)
                {
                    count = "8";
                }


                string cols = null;
                cols = TagVal(attributes, "cols");

                if (cols == null)
                {
                    // Cols defaults to 0, which selects the flat list. Any positive value builds a
                    // table, so cols="1" gives a one-column table rather than the flat form.
                    cols = "0";
                }

                DataView dv = new DataView();
                // Only the first table of the returned DataSet supplies the links.
                dv = sl.GetList(cid, type, count).Tables[0].DefaultView;

                #region //基本与文章一致  没有详细说明 

                if (dv.Count > 0)
                {
                    int icount = 1;

                    StringBuilder strFriendLinkhtml = new StringBuilder();

                    if (int.Parse(cols) > 0)
                    {
                        int intRow = 1;

                        // This is the same ceiling division as for articles: 10 links in 4 columns
                        // gives 10 / 4 + 1 = 3 rows.
                        if (dv.Table.Rows.Count % int.Parse(cols) == 0)
                            intRow = dv.Table.Rows.Count / int.Parse(cols);
                        else
                            intRow = (dv.Table.Rows.Count / int.Parse(cols) + 1);

                        int r = 0;

                        StringBuilder str = new StringBuilder();
                        str.Append("<table width=100%>");

                        for (int m = 1; m <= intRow; m++)
                        {
                            str.Append("<tr>");

                            for (int n = 1; n <= int.Parse(cols); n++)
                            {
                                if (r < dv.Table.Rows.Count)
                                {
                                    str.Append("<td>");
                                    str.Append(text);
                                    str = str.Replace("{title}", dv[r]["title"].ToString()); ;
                                    icount++;
                                    str = str.Replace("{url}", dv[r]["url"].ToString());
                                    str = str.Replace("{logo}", dv[r]["logo"].ToString());
                                    str.Append("</td>");
                                }
                                r++;
                            }
                            str.Append("</tr>");
                        }

                        strFriendLinkhtml.Append(str);
                        strFriendLinkhtml.Append("</table>");

                        content = content.Replace(oldhtml, strFriendLinkhtml.ToString());
                    }

                    else
                    {
                        foreach (DataRow drr in dv.Table.Rows)
                        {
                            StringBuilder strFriendLink = new StringBuilder();
                            strFriendLink.Append(text);
                            strFriendLink = strFriendLink.Replace("{title}", drr["title"].ToString());
                            strFriendLink = strFriendLink.Replace("{url}", drr["url"].ToString());
                            strFriendLink = strFriendLink.Replace("{logo}", drr["logo"].ToString());

                            strFriendLinkhtml.Append(strFriendLink);

                        }
                        content = content.Replace(oldhtml, strFriendLinkhtml.ToString());
                    }
                }
                else
                {
                    // When no links come back, the tag is removed entirely.
                    content = content.Replace(oldhtml, "");
                }

                #endregion

            }

            return content;
        }


        /// <summary>
        /// 解析栏目标签
        /// </summary>
        /// <param name="content"></param>
        /// <param name="classid"></param>
        /// <returns></returns>
        public static string Analysis_Column(string content, string classid)
        {
            //属性标签
            string attributes = null;
            // Column tags are expanded with one copy of the tag's whole inner text per class row.
            // The result replaces the tag, which disappears when no rows come back.
            string oldhtml = null;
            string text = null;

            //头模板
            string headtemplatehtml = null;
            string headtemplateoldhtml = null;

            //项模板
            string itemtemplatehtml = null;
            string itemtemplateoldhtml = null;

            //尾模板
            string foottemplatehtml = null;
            string foottemplateoldhtml = null;

            st_class sc = new st_class();
            Regex objRegex = new Regex(@"(\{SPM:column\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/SPM:column\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            foreach (Match match in objRegex.Matches(content))
            {
                StringBuilder strcolumn = new StringBuilder();

                attributes = match.Groups["attributes"].ToString();
                text = match.Groups["text"].ToString();
                oldhtml = match.Groups[0].Value.ToString();


                Regex objRegexitem = new Regex(@"(\{itemtemplate}(?<text>[\s\S]*?)\{/itemtemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchitem in objRegexitem.Matches(text))
                {
                    itemtemplatehtml = matchitem.Groups["text"].ToString();
                    itemtemplateoldhtml = matchitem.Groups[0].Value.ToString();
                }


                Regex objRegexhead = new Regex(@"(\{headtemplate}(?<text>[\s\S]*?)\{/headtemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchhead in objRegexhead.Matches(text))
                {
                    headtemplatehtml = matchhead.Groups["text"].ToString();
                    headtemplateoldhtml = matchhead.Groups[0].Value.ToString();

                }

                Regex objRegexfoot = new Regex(@"(\{foottemplate}(?<text>[\s\S]*?)\{/foottemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchfoot in objRegexitem.Matches(text))
                {
                    foottemplatehtml = matchfoot.Groups["text"].ToString();
                    foottemplateoldhtml = matchfoot.Groups[0].Value.ToString();
                }


                //标签属性

                string type = null;
                string cid = null;
                string count = null;

                type = TagVal(attributes, "type");
                if (type == null)
                {
                    // type defaults to "parent" and cid to the classid argument; both, with count,
                    // reach GetList unchanged.
                    type = "parent";
                }

                cid = TagVal(attributes, "cid");
                if (cid == null)
                {
                    cid = classid.ToString();
                }

                count = TagVal(attributes, "count");
                if (count == null)
                {
                    count = "20";
                }

                // This GetList overload takes type, id and count, unlike the filter-string
                // overload used in Analysis_Page.
                DataTable dt = sc.GetList(type, cid, count).Tables[0];

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        StringBuilder strcolumnhtml = new StringBuilder();
                        strcolumnhtml.Append(text);

                        StringBuilder strurl = new StringBuilder();
                        // Links use the hyphen form with no directory: classid 7 gives
                        // "list-7-1.html".
                        strurl.Append("list-{classid}-{page}.html".Replace("{classid}", dr["classid"].ToString()).Replace("{page}", "1"));

                        // Substitution covers the tag's whole inner text, so placeholders inside
                        // the nested head, item and foot blocks are filled too.
                        strcolumnhtml = strcolumnhtml.Replace("{classid}", dr["classid"].ToString());
                        strcolumnhtml = strcolumnhtml.Replace("{classname}", dr["classname"].ToString());
                        strcolumnhtml = strcolumnhtml.Replace("{url}", strurl.ToString());

                        strcolumn.Append(strcolumnhtml);
                    }
                }

                // strcolumn is created per tag, so each tag receives only its own rows.
                content = content.Replace(oldhtml, strcolumn.ToString());
            }

            return content;
        }




        /// <summary>
        /// 解析栏目标签
        /// </summary>
        /// <param name="content"></param>
        /// <param name="classid"></param>
        /// <returns></returns>
        public static string Analysis_Column(string content, string classid, string listdir)
        {
            //属性标签
            string attributes = null;
            // This is the same expansion as the two-argument form, with listdir prefixed to each
            // link.
            string oldhtml = null;
            string text = null;

            //头模板
            string headtemplatehtml = null;
            string headtemplateoldhtml = null;

            //项模板
            string itemtemplatehtml = null;
            string itemtemplateoldhtml = null;

            //尾模板
            string foottemplatehtml = null;
            string foottemplateoldhtml = null;

            st_class sc = new st_class();
            Regex objRegex = new Regex(@"(\{SPM:column\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/SPM:column\})", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            foreach (Match match in objRegex.Matches(content))
            {
                StringBuilder strcolumn = new StringBuilder();

                attributes = match.Groups["attributes"].ToString();
                text = match.Groups["text"].ToString();
                oldhtml = match.Groups[0].Value.ToString();


                Regex objRegexitem = new Regex(@"(\{itemtemplate}(?<text>[\s\S]*?)\{/itemtemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchitem in objRegexitem.Matches(text))
                {
                    itemtemplatehtml = matchitem.Groups["text"].ToString();
                    itemtemplateoldhtml = matchitem.Groups[0].Value.ToString();
                }


                Regex objRegexhead = new Regex(@"(\{headtemplate}(?<text>[\s\S]*?)\{/headtemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchhead in objRegexhead.Matches(text))
                {
                    headtemplatehtml = matchhead.Groups["text"].ToString();
                    headtemplateoldhtml = matchhead.Groups[0].Value.ToString();

                }

                Regex objRegexfoot = new Regex(@"(\{foottemplate}(?<text>[\s\S]*?)\{/foottemplate\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match matchfoot in objRegexitem.Matches(text))
                {
                    foottemplatehtml = matchfoot.Groups["text"].ToString();
                    foottemplateoldhtml = matchfoot.Groups[0].Value.ToString();
                }


                //标签属性

                string type = null;
                string cid = null;
                string count = null;

                type = TagVal(attributes, "type");
                if (type == null)
                {
                    type = "parent";
                }

                cid = TagVal(attributes, "cid");
                if (cid == null)
                {
                    cid = classid.ToString();
                }

                count = TagVal(attributes, "count");
                if (count == null)
                {
                    count = "20";
                }

                DataTable dt = sc.GetList(type, cid, count).Tables[0];

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        StringBuilder strcolumnhtml = new StringBuilder();
                        strcolumnhtml.Append(text);

                        StringBuilder strurl = new StringBuilder();
                        // The Replace calls bind to the literal before the concatenation, so
                        // listdir is prefixed as is and never scanned for placeholders: listdir
                        // "/news/" with classid 7 gives "/news/list-7-1.html".
                        strurl.Append(listdir + "list-{classid}-{page}.html".Replace("{classid}", dr["classid"].ToString()).Replace("{page}", "1"));

                        strcolumnhtml = strcolumnhtml.Replace("{classid}", dr["classid"].ToString());
                        strcolumnhtml = strcolumnhtml.Replace("{classname}", dr["classname"].ToString());
                        strcolumnhtml = strcolumnhtml.Replace("{url}", strurl.ToString());

                        strcolumn.Append(strcolumnhtml);
                    }
                }

                content = content.Replace(oldhtml, strcolumn.ToString());
            }

            return content;
        }






        /// <summary>
        /// 获取标签属性的具体信息
        /// </summary>
        /// <param name="tag">标签(如:id="001",name="abc")</param>
        /// <param name="tagName">标签名称(如(id,name)</param>
        /// <returns></returns>
        public static string TagVal(string tag, string tagName)
        {
            // Pulls key=value pairs from an attribute string. A value may contain only word
            // characters, dots, plus signs and double quotes, so it stops at the first other
            // character: Title="a-b" yields "a". Keys compare case-insensitively, and the first
            // matching key wins.
            Regex re = new Regex(@"(?<key>\w+)\s*=\s*(?<value>[""\w.+""]*)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

            foreach (Match m in re.Matches(tag))
            {
                //如果找到换刚好找的相应的标签
                if (m.Groups["key"].ToString().Trim().ToLower() == tagName.ToLower())
                {
                    // The value is lowercased and its quotes are removed, so ClassID="News"
                    // returns "news".
                    return m.Groups["value"].ToString().ToLower().Replace("\"", "");
                }
            }
            // null means the attribute is absent, and every caller replaces it with a default.
            return null;
        }


    }
}
