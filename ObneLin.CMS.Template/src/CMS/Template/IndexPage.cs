using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using System.Data;

namespace ObneLin.CMS.Template
{
    public class IndexPage
    {
        /// <summary>
        /// 针对内容于内容分页进行分析
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string Analysis(string id, string content)
        {

            st_article shrdocument = new st_article();


            //内容         
            DataSet ds = shrdocument.GetList(" id=" + int.Parse(id));

            // No such article: the template is returned as it is.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return content;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            content = content.Replace("{#flycms:content.Id#}", dr["id"].ToString());
            content = content.Replace("{#flycms:content.Title#}", dr["Title"].ToString());
            content = content.Replace("{#flycms:content.ForeColor#}", dr["forecolor"].ToString());
            content = content.Replace("{#flycms:content.ImgFile#}", dr["Imgfile"].ToString());
             content = content.Replace("{#flycms:content.AddTime#}",dr["AddTime"].ToString());
            content = content.Replace("{#flycms:content.Author#}", dr["Author"].ToString());
            content = content.Replace("{#flycms:content.Source#}",dr["Source"].ToString());
            content = content.Replace("{#flycms:content.Hits#}", dr["hits"].ToString());
            content = content.Replace("{#flycms:content.Content#}", dr["content"].ToString());

            DataSet dsfront = shrdocument.GetNextOrFront(id, "", "front");
           string fileurl = "";

            // With no neighbour the placeholder becomes empty, so the first and last articles show
            // no link.
            if (dsfront.Tables[0].Rows.Count > 0)
            {
                DataRow dr1 = dsfront.Tables[0].Rows[0];

                //前一个文档
                if (dr1["html"].ToString() == "1")
                {
                    fileurl = "/buildhtml/" + dr1["id"].ToString() + ".htm";
                }
                else if (dr1["html"].ToString() == "0")
                {
                    fileurl = "ShowArticle.aspx?id=" + dr1["id"].ToString();
                }
                content = content.Replace("{#flycms:content.front#}", "<a href=" + fileurl + ">" + dr1["title"].ToString() + "</a>");
            }
            else
            {
                content = content.Replace("{#flycms:content.front#}", "");
            }


            // fileurl is reused from the previous-article step. If the html flag matches neither
            // value, the next link takes the previous link's URL.
            DataSet dsnext = shrdocument.GetNextOrFront(id, "", "next");
            //后一个文档
            if (dsnext.Tables[0].Rows.Count > 0)
            {
                DataRow dr2 = dsnext.Tables[0].Rows[0];

                if (dr2["html"].ToString() == "1")
                {
                    fileurl = "/buildhtml/" + dr2["id"].ToString() + ".htm";
                }
                else if (dr2["html"].ToString() == "0")
                {
                    fileurl = "ShowArticle.aspx?id=" + dr2["id"].ToString();
                }
                content = content.Replace("{#flycms:content.next#}", "<a href=" + fileurl + ">" + dr2["title"].ToString() + "</a>");
            }
            else
            {
                content = content.Replace("{#flycms:content.next#}", "");
            }

            return content;
        }
        /// <summary>
        /// Expands every {flycms:article ...}...{/flycms:article} block. Missing attributes fall
        /// back to type "new", the page's column id, 8 items and col 0.
        /// </summary>
        public static string Analysis_Article(string content,string colid)
        {
            string attr = "";
            string text = "";
            String saAttr = "";
                //初始化 读取文档
                ObneLin.CMS.SqlServerTask.st_article shrdoc = new ObneLin.CMS.SqlServerTask.st_article();




                #region 文档读取

                // The lazy text group stops at the first closing tag, so these blocks must not be
                // nested.
                Regex regArticle = new Regex(@"(\{flycms:article\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/flycms:article\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                foreach (Match m in regArticle.Matches(content))
                {
                    attr = m.Groups["attributes"].ToString();
                    text = m.Groups["text"].ToString();
                    // Group 0 is the whole tag, including its attributes. Replacing that exact
                    // text affects every identical block in the page.
                    saAttr = m.Groups[0].Value.ToString();

                    #region 对标记进行检查
                    //cid	栏目ID，取此栏目里的文档
                    //type	new,text,wonderful等属性
                    //count	显示条数
                    //col	显示列数,如果行数超过5行以上，请适当增加列数

                    String type = TagVal(attr, "type");
                    if (type == null)
                    {
                        type = "new";
                    }

                    String cid = TagVal(attr, "cid");
                    if (cid == null)
                    {
                        cid = colid.ToString();
                        
                    }

                    string count = TagVal(attr, "count");
                    if (count == null)
                    {
                        count = "8";
                    }

                    //显示模式
                    String col = TagVal(attr, "col");
                    if (col == null)
                    {
                        col = "0";
                    }
                    #endregion

                   
                        //显示列表
                        DataView dvinfo =shrdoc.GetArticle(cid,type,count).Tables[0].DefaultView;
                        if (dvinfo.Count > 0)
                        {
                            int iIndex = 1;

                            StringBuilder totalSb = new StringBuilder();






                            // Any col above 0 gives table output. Col 0 gives the plain loop,
                            // which only fills the {#...#} placeholders.
                            if (int.Parse(col) > 0)
                            {
                                //表格时候的 行个数:即共有几行

                                //单元格数目 / 列数目  + 1 = 行数目
                                int iLineCount = 1;  //行数目
                                if (dvinfo.Table.Rows.Count % int.Parse(col) == 0)
                                {
                                    iLineCount = dvinfo.Table.Rows.Count / int.Parse(col);
                                }
                                else
                                {
                                    iLineCount = dvinfo.Table.Rows.Count / int.Parse(col) + 1;
                                }

                                int iCurrentRow = 0;  //当前行
                                totalSb.Append("<table width=100%>");
                                //行循环
                                for (int i = 1; i <= iLineCount; i++)
                                {


                                    StringBuilder tempSbAll = new StringBuilder();

                                    tempSbAll.Append("<tr>");
                                    //单元格循环
                                    for (int j = 1; j <= int.Parse(col); j++)
                                    {
                                        if (iCurrentRow < dvinfo.Table.Rows.Count)
                                        {
                                            //一个新的单元格
                                            tempSbAll.Append("<td>");

                                            #region   替换表格内部的标记
                                            tempSbAll.Append(text);

                                            //序号
                                            tempSbAll = tempSbAll.Replace("{field.index}", iIndex.ToString());
                                            iIndex++;

                                            //替换ID
                                            tempSbAll = tempSbAll.Replace("{field.docid}", dvinfo[iCurrentRow]["docid"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.cid}", dvinfo[iCurrentRow]["cid"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.cname}", dvinfo[iCurrentRow]["cname"].ToString());

                                            tempSbAll = tempSbAll.Replace("{field.click}", dvinfo[iCurrentRow]["click"].ToString());

                                            if (dvinfo[iCurrentRow]["thumbnail"].ToString() == "")
                                            {
                                                tempSbAll = tempSbAll.Replace("{field.thumbnail}", "/images/thumbnail.jpg");

                                            }
                                            else
                                            {
                                                tempSbAll = tempSbAll.Replace("{field.thumbnail}", dvinfo[iCurrentRow]["thumbnail"].ToString());

                                            }


                                            tempSbAll = tempSbAll.Replace("{field.top}", dvinfo[iCurrentRow]["topclick"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.tread}", dvinfo[iCurrentRow]["tread"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.title}", dvinfo[iCurrentRow]["title"].ToString());
                                            // This placeholder has no braces, so any literal
                                            // "field.color" in the block text is replaced too.
                                            tempSbAll = tempSbAll.Replace("field.color", dvinfo[iCurrentRow]["color"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.keywords}", dvinfo[iCurrentRow]["keyword"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.intro}", dvinfo[iCurrentRow]["intro"].ToString());
                                            tempSbAll = tempSbAll.Replace("{field.username}", dvinfo[iCurrentRow]["username"].ToString());

                                            // Rows flagged html point to their stored path. The
                                            // rest point to article.aspx by docid.
                                            if (dvinfo[iCurrentRow]["html"].ToString().ToLower() == "true")
                                            {
                                                //如果是真的HTML
                                                tempSbAll = tempSbAll.Replace("{field.url}",dvinfo[iCurrentRow]["path"].ToString());
                                            }
                                            else
                                            {
                                                tempSbAll = tempSbAll.Replace("{field.url}", "/article.aspx?docid=" + dvinfo[iCurrentRow]["docid"].ToString());
                                            }
                                            #endregion

                                            tempSbAll.Append("</td>");
                                        }
                                        iCurrentRow++;
                                    }
                                    tempSbAll.Append("</tr>");

                                    totalSb.Append(tempSbAll);

                                }

                                totalSb.Append("</table>");

                                content = content.Replace(saAttr, totalSb.ToString());

                            }
                            else
                            {

                                foreach (DataRow dr in dvinfo.Table.Rows)
                                {
                                    
                                    //替换标签
                                    StringBuilder tempSbAll = new StringBuilder();

                                    tempSbAll.Append(text);

                                    tempSbAll = tempSbAll.Replace("{#title#}", dr["title"].ToString());
                                    tempSbAll = tempSbAll.Replace("{#imgfile#}", dr["imgfile"].ToString());
                                    tempSbAll = tempSbAll.Replace("{#filename#}", dr["filename"].ToString());

                                   
                                    totalSb.Append(tempSbAll);
                                   
                                }

                                content = content.Replace(saAttr, totalSb.ToString());

                            }







                        }
                        else
                        {
                            //替换
                            content = content.Replace(saAttr, "");

                        }

                }


                #endregion



                return content;
            }

      

        /// <summary>
        /// 本操作旨在查询属性部分返回属性值
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static string TagVal(string tag, string tagName)
        {
            Regex r = new Regex(@"(?<key>\w+)\s*=\s*(?<value>""[^""]*"")", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            foreach (Match m in r.Matches(tag))
            {
                if (m.Groups["key"].ToString().Trim().ToLower() == tagName.ToLower())
                {
                    return m.Groups["value"].ToString().ToLower().Replace("\"", "");
                }
            }

            return null;
        }
        }

        
    }
