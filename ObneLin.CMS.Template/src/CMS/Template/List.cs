/*
 * Renders a paged article list page. ListPage finds each {sm:pageloop ...}...{/sm:pageloop} block,
 * queries one page of articles for the class and all its descendants, and fills the block's inner
 * text once per article. It then calls Analysis_Page, which fills each {sm:page ...}...{/sm:page}
 * block with totals, navigation links and page-number links. Each pass returns a new content
 * string, and all links are built from listdir plus list-<classid>-<page>.html.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using System.Data;

namespace ObneLin.CMS.Template
{
    public class List
    {
        public static string ListPage(string content,string classid,int count,int page,int htmlcount,string listdir)
        {
            string attr = "";
            string text = "";
            String saAttr = "";
            int total = 0;
            int totalpage = 0;
            st_article shrdoc = new st_article();
            // The attributes group stops at the first closing brace, and the text group stops at
            // the first {/sm:pageloop}, so a nested block would end at the inner closing tag.
            // Matching ignores case.
            Regex regListPage = new Regex(@"(\{sm:pageloop\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/sm:pageloop\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            foreach (Match m in regListPage.Matches(content))
            {
                attr = m.Groups["attributes"].ToString();
                text = m.Groups["text"].ToString();
                saAttr = m.Groups[0].Value.ToString();

                //获取列表信息
                string mywhere = "where (classid=" + Convert.ToInt32(classid) + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + Convert.ToInt32(classid) + ",%'))";

                ObneLin.CMS.SqlServerTask.sCommon shrsys = new ObneLin.CMS.SqlServerTask.sCommon();
                // The filter takes classid itself or any class whose parentpath, wrapped in
                // commas, contains ",<classid>,". For classid 5, a path "1,5,9" matches but "1,15"
                // does not. classid passes through Convert.ToInt32 first, so a non-numeric value
                // throws. Results are ordered by addtime, newest first, and count and page are
                // handed on for paging.
                DataTable dt = shrsys.GetListPage("id", "*", "t_article " +  mywhere, "order by addtime desc", count, page,ref total,ref totalpage).Tables[0];


                StringBuilder total_sb = new StringBuilder();

                if (dt.Rows.Count > 0)
                {
                    #region  表格
                    // {index} restarts at 1 for each page, so it numbers items within the page,
                    // not across the whole list.
                    int iIndex = 1;  //序号

                    //最终要输出的字符串

                    foreach (DataRow findRow in dt.Rows)
                    {
                        StringBuilder temp_sb = new StringBuilder();
                        temp_sb.Append(text);

                        //序号
                        temp_sb = temp_sb.Replace("{index}", iIndex.ToString());
                        iIndex++;

                        //替换ID
                        temp_sb = temp_sb.Replace("{id}", findRow["id"].ToString());

                        // Loop.func receives the builder while {title} is still unreplaced, before
                        // the plain {title} substitution below.
                        temp_sb = Loop.func(temp_sb, findRow["title"].ToString());

                        //替换标题
                        temp_sb = temp_sb.Replace("{title}", findRow["title"].ToString());
                        temp_sb = temp_sb.Replace("{imgfile}", findRow["imgfile"].ToString());

                        //替换URL
                        temp_sb = temp_sb.Replace("{addtime}", findRow["addtime"].ToString());
                        temp_sb = temp_sb.Replace("{url}", findRow["filename"].ToString());

                        //替换作者
                        temp_sb = temp_sb.Replace("{author}", findRow["author"].ToString());

                        //替换出处
                        temp_sb = temp_sb.Replace("{source}", findRow["source"].ToString());

                        total_sb.Append(temp_sb);
                    }
                    //替换
                    content = content.Replace(saAttr, total_sb.ToString());

                    #endregion
                }
                else
                {
                    // A page with no articles removes the whole block from content.
                    content = content.Replace(saAttr, "");
                }


                // Pagination is handled inside this loop. A template with no pageloop block
                // therefore never gets its {sm:page} tags filled.
                content = Analysis_Page(content, page, System.Convert.ToInt32(classid), htmlcount,count,listdir);

                //替换结束

            }
            return content;
        }
        /// <summary>
        /// 列表页标签中生成页码标签
        /// </summary>
        /// <param name="content"></param>
        /// <param name="pid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static string Analysis_Page(string content, int pid, int cid, int htmcount,int count,string listdir)
        {
            //分页
            st_article shrnewsclass = new st_article();
            st_class shrclass = new st_class();//栏目的结果集
            // The class row is read only in the _shtmlset "0" branches, for classdir.
            DataTable dt = shrclass.GetList("classid=" + cid).Tables[0];//栏目的结果集
            // _shtmlset is fixed at "2", so {field.index} and the number links take the
            // listdir-based URL branch.
            string _shtmlset = "2";

            Regex regListPage = new Regex(@"(\{sm:page\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/sm:page\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string attr = "";
            string text = "";
            string saAttr = "";
            foreach (Match m in regListPage.Matches(content))
            {
                attr = m.Groups["attributes"].ToString();
                text = m.Groups["text"].ToString();
                saAttr = m.Groups[0].Value.ToString();

                // total comes from a separate GetCount call for cid. It feeds both {field.total}
                // and the page count.
                int totalcount =shrnewsclass.GetCount(cid.ToString());

                int total = totalcount;
                int pagecount = count;
                int amount = 0;

                //计算可以分多少页 -----------------开始
                if (total % pagecount == 0)
                {
                    // amount is the ceiling of total over count. With 45 articles at 10 per page,
                    // 45 % 10 = 5, so 4 + 1 = 5 pages. A count of 0 throws DivideByZeroException.
                    amount = total / pagecount;
                }
                else
                {
                    amount = total / pagecount + 1;
                }
                //就算可以分多少页 -----------------结束

                //如果是0 至少1页
                if (amount == 0)
                {
                    amount = 1;
                }

                //进一步限制
                if (htmcount != 0 && htmcount <= amount)
                {
                    // A non-zero htmcount caps the number of linked pages: htmcount 3 with 5 pages
                    // gives 3, while htmcount 8 leaves 5. {field.total} still shows the uncapped
                    // article count.
                    amount = htmcount;
                }

                //关键替换
                string resStr = text;
                //总数
                resStr = resStr.Replace("{field.total}", total.ToString());

                //当前页
                resStr = resStr.Replace("{field.current}", pid.ToString());

                //总共页数
                resStr = resStr.Replace("{field.amount}", amount.ToString());

                //替换URL
                //索引主页
                StringBuilder tempSb = new StringBuilder();

                // urltemp keeps {page} as a placeholder to fill per link. For example, listdir
                // "/news/" and cid 7 give "/news/list-7-{page}.html".
                tempSb.Append(listdir +  "list-{classid}-{page}.html".Replace("{classid}",cid.ToString()));
                string urltemp = tempSb.ToString();

                if (_shtmlset == "0")
                {
                    resStr = resStr.Replace("{field.index}", "/" + dt.Rows[0]["classdir"].ToString() + "index.html");
                }
                else if (_shtmlset == "1")
                {
                    resStr = resStr.Replace("{field.index}", urltemp.Replace("{page}", "1"));
                }
                else
                {
                    resStr = resStr.Replace("{field.index}", urltemp.Replace("{page}", "1"));
                }


                //最末页
                resStr = resStr.Replace("{field.last}", urltemp.Replace("{page}", amount.ToString()));

                //上一页下一页
                int up_page = 1;
                // Previous and next are clamped. With pid 3 of 5, front is 2 and next is 4; with
                // pid 1, front stays 1; with pid 5, next stays 5.
                int next_page = 1;

                if (pid > 1)
                {
                    up_page = pid - 1;
                }

                if (pid == amount)
                {
                    next_page = pid;
                }
                else
                {
                    next_page = pid + 1;
                }

                resStr = resStr.Replace("{field.front}", urltemp.Replace("{page}", up_page.ToString()));
                resStr = resStr.Replace("{field.next}", urltemp.Replace("{page}", next_page.ToString()));

                //页码数目
                //将文本中的所有数字列处理    
                Regex regNum = new Regex(@"(\{sm:number\}(?<text>[\s\S]*?)\{/sm:number\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);



                // The number list starts with a single space and collects one filled copy of the
                // {sm:number} inner text per listed page.
                StringBuilder strPageTotal = new StringBuilder();
                strPageTotal.Append(" ");
                //取数字部分模板
                string numtext = "";
                string num_sa = "";
                foreach (Match m2 in regNum.Matches(resStr))
                {
                    StringBuilder tempSb2 = new StringBuilder();
                    numtext = m2.Groups["text"].ToString();
                    num_sa = m2.Groups[0].Value.ToString();



                    //循环次数
                    if (_shtmlset == "0")
                    {
                        tempSb2.Append("/");
                        tempSb2.Append(dt.Rows[0]["classdir"].ToString() ?? "");
                        tempSb2.Append("index.html");
                    }
                    else if (_shtmlset == "1")
                    {
                        tempSb2.Append(urltemp);
                    }
                    else
                    {
                        tempSb2.Append(urltemp);
                    }


                    strPageTotal.Append(numtext.Replace("{field.url}", tempSb2.ToString().Replace("{page}", "1")));
                    // This Replace runs over the whole builder. Only page 1's copy still holds
                    // {field.count}, because later copies are filled before they are appended.
                    strPageTotal = strPageTotal.Replace("{field.count}", "1");


                    // Middle pages run from 2 to amount - 1. Page 1 is added above, and the last
                    // page is added after the loop.
                    int i = 2;
                    while (i < amount)
                    {
                        //较多的情况的状态


                        string innertext = numtext;

                        // Past page 9, pages below pid - 4 are skipped. With pid 12 and 20 pages,
                        // the list shows 1, then 8 through 19, then 20. Pages above pid are not
                        // trimmed.
                        if (pid > 9)
                        {
                            if (i < pid - 4 && i > 1)
                            {
                                i++;
                                continue;
                            }
                        }

                        innertext = innertext.Replace("{field.url}", urltemp.Replace("{page}", i.ToString()));
                        innertext = innertext.Replace("{field.count}", i.ToString());
                        strPageTotal.Append(innertext);

                        i++;
                    }


                    // The last page is added after the others; with a single page it is page 1, already listed.
                    if (amount > 1)
                    strPageTotal.Append(numtext.Replace("{field.url}", urltemp.Replace("{page}", amount.ToString()).ToString()).Replace("{field.count}", amount.ToString()));

                }
                // num_sa stays empty when resStr has no {sm:number} block, and resStr is then used
                // without a number list.
                if (num_sa != "")
                {
                    resStr = resStr.Replace(num_sa, strPageTotal.ToString());
                }

                content = content.Replace(saAttr, resStr);
                //替换结束
            }
            return content;
        }

        } 
}
