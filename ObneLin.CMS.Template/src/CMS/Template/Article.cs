/*
 * Expands one article-list tag in a page template. It queries articles through
 * st_article.GetArticle with the tag's filter arguments and fills the tag's inner Text once per
 * returned row, replacing {index}, {id}, {title}, {imgfile}, {forecolor}, {addtime}, {url},
 * {author}, {source} and {content}. The joined result then replaces every occurrence of AllText in
 * content. When Cols parses above 1 the filled copies become cells of an HTML table; otherwise
 * they are concatenated in row order. With no rows the tag becomes a fixed placeholder image for
 * Type "pic", or nothing.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using System.Data;


namespace ObneLin.CMS.Template
{
    public class Article
    {
        /// <summary>
        /// AllText is the full tag text to replace, Text the per-row template and content the whole
        /// page. Cols, TitleLen and ContentLen shape the output; the other parameters only feed the
        /// query. When rows exist, a non-numeric Cols, or a non-empty non-numeric TitleLen or
        /// ContentLen, throws during parsing.
        /// </summary>
        public static string GetArticle(string AllText, string Text, string content,string ClassID, string SpecialID, string IsTop, string Flash, string Commend, string Head, string Orders, string Count, string Type, string Cols, string TitleLen, string ContentLen)
        {
            //调用数据层
            st_article shrnewsclass = new st_article();
            // Only the first table of the returned DataSet is read. Its rows must have id, title,
            // imgfile, forecolor, addtime, filename, author, source and content columns, or the
            // column indexer throws.
            DataTable dt = shrnewsclass.GetArticle(ClassID, SpecialID, IsTop, Flash, Commend, Head, Orders, Count, Type).Tables[0];   //取得结果集
            if (dt.Rows.Count > 0)
            {
                #region  表格
                // Numbering starts at 1 and runs on across all rows in both layouts, so in a table
                // it counts cells left to right, top to bottom.
                int iIndex = 1;  //序号
                StringBuilder totalSb = new StringBuilder();  //最终要输出的字符串
                if (int.Parse(Cols) > 1)  //是否为表格
                {
                    //表格时候的 行个数:即共有几行

                    //单元格数目 / 列数目  + 1 = 行数目
                    int iLineCount = 1;  //行数目
                    // The row count is the ceiling of records over columns. With 7 records and
                    // Cols 3, 7 % 3 = 1, so 7 / 3 + 1 = 3 table rows; with 6 records there are
                    // exactly 2.
                    if (dt.Rows.Count % int.Parse(Cols) == 0)
                    {
                        iLineCount = dt.Rows.Count / int.Parse(Cols);
                    }
                    else
                    {
                        iLineCount = dt.Rows.Count / int.Parse(Cols) + 1;
                    }

                    //Table标记开始
                    StringBuilder tempSbAll = new StringBuilder();
                    tempSbAll.Append("<table width=100%>");

                    // iCurrentRow is the data row for the next cell. It advances on every column
                    // slot, filled or not, so it stays in step with the grid position.
                    int iCurrentRow = 0;  //当前行
                    //行循环
                    for (int i = 1; i <= iLineCount; i++)
                    {
                        tempSbAll.Append("<tr>");
                        //单元格循环
                        for (int j = 1; j <= int.Parse(Cols); j++)
                        {
                            // Slots past the last record emit no <td>. With 7 records and 3
                            // columns, the third <tr> holds only one cell.
                            if (iCurrentRow < dt.Rows.Count)
                            {
                                //一个新的单元格
                                tempSbAll.Append("<td>");

                                #region   替换表格内部的标记
                                // The Replace calls below run over the whole table built so far.
                                // Earlier cells already had their placeholders substituted, so the
                                // remaining placeholders to match are those in this freshly
                                // appended copy of Text.
                                tempSbAll.Append(Text);

                                //序号
                                tempSbAll = tempSbAll.Replace("{index}", iIndex.ToString());
                                iIndex++;

                                //替换ID
                                tempSbAll = tempSbAll.Replace("{id}", dt.Rows[iCurrentRow]["id"].ToString());


                                //替换标题
                                if (TitleLen != "")
                                {
                                    // When TitleLen is set, the title and the parsed length go
                                    // through Tools.ShowWord; an empty TitleLen inserts the title
                                    // unchanged.
                                    tempSbAll = tempSbAll.Replace("{title}", ObneLin.FrameWork.Common.Tools.ShowWord(dt.Rows[iCurrentRow]["title"].ToString(), Convert.ToInt32(TitleLen)));

                                }
                                else
                                {
                                    tempSbAll = tempSbAll.Replace("{title}", dt.Rows[iCurrentRow]["title"].ToString());

                                }

                                tempSbAll = tempSbAll.Replace("{imgfile}", dt.Rows[iCurrentRow]["imgfile"].ToString());
                                tempSbAll = tempSbAll.Replace("{forecolor}", dt.Rows[iCurrentRow]["forecolor"].ToString());
                                tempSbAll = tempSbAll.Replace("{addtime}", dt.Rows[iCurrentRow]["addtime"].ToString());

                                //                                                        替换新闻URL
                                tempSbAll = tempSbAll.Replace("{url}", dt.Rows[iCurrentRow]["filename"].ToString());
                                //                                                        替换作者
                                tempSbAll = tempSbAll.Replace("{author}", dt.Rows[iCurrentRow]["author"].ToString());
                                //                                                        替换出处
                                tempSbAll = tempSbAll.Replace("{source}", dt.Rows[iCurrentRow]["source"].ToString());

                                tempSbAll = tempSbAll.Replace("{source}", dt.Rows[iCurrentRow]["source"].ToString());


                                //内容
                                if (ContentLen != "")
                                {
                                    // Content follows the same rule as the title: a non-empty
                                    // ContentLen passes the content and the parsed length to
                                    // Tools.ShowContent, otherwise the raw column value is used.
                                    tempSbAll = tempSbAll.Replace("{content}", ObneLin.FrameWork.Common.Tools.ShowContent(dt.Rows[iCurrentRow]["content"].ToString(), Convert.ToInt32(ContentLen)));
                                }
                                else
                                {
                                    tempSbAll = tempSbAll.Replace("{content}", dt.Rows[iCurrentRow]["content"].ToString());
                                }
                                #endregion

                                tempSbAll.Append("</td>");
                            }
                            iCurrentRow++;
                        }
                        tempSbAll.Append("</tr>");
                    }
                    //Table标记结束
                    totalSb.Append(tempSbAll);

                    // The closing tag goes on after all rows. The finished table then replaces
                    // every occurrence of AllText, since string.Replace is not limited to the
                    // first match.
                    totalSb.Append("</table>");


                    //替换
                    content = content.Replace(AllText, totalSb.ToString());

                }
                else
                {
                    #region 非表格
                    // This layout is used when Cols is 1 or less. Each record gets its own fresh
                    // copy of Text, which is filled and appended in query order with no wrapper
                    // markup.
                    foreach (DataRow dr in dt.Rows)
                    {

                        //替换标签
                        StringBuilder tempSbAll = new StringBuilder();

                        tempSbAll.Append(Text);

                        //序号
                        tempSbAll = tempSbAll.Replace("{index}", iIndex.ToString());
                        iIndex++;

                        //替换ID
                        tempSbAll = tempSbAll.Replace("{id}", dr["id"].ToString());


                        //替换标题
                        if (TitleLen != "")
                        {
                            tempSbAll = tempSbAll.Replace("{title}", ObneLin.FrameWork.Common.Tools.ShowWord(dr["title"].ToString(), Convert.ToInt32(TitleLen)));
                        }
                        else
                        {
                            tempSbAll = tempSbAll.Replace("{title}", dr["title"].ToString());
                        }

                        tempSbAll = tempSbAll.Replace("{forecolor}", dr["forecolor"].ToString());
                        tempSbAll = tempSbAll.Replace("{imgfile}", dr["imgfile"].ToString());
                        tempSbAll = tempSbAll.Replace("{addtime}", dr["addtime"].ToString());

                        //                                        替换新闻URL
                        tempSbAll = tempSbAll.Replace("{url}", dr["filename"].ToString());

                        //                                        替换作者
                        tempSbAll = tempSbAll.Replace("{author}", dr["author"].ToString());

                        //                                        替换出处
                        tempSbAll = tempSbAll.Replace("{source}", dr["source"].ToString());


                        //内容
                        if (ContentLen != "")
                        {
                            tempSbAll = tempSbAll.Replace("{content}", ObneLin.FrameWork.Common.Tools.ShowContent(dr["content"].ToString(), Convert.ToInt32(ContentLen)));
                        }
                        else
                        {
                            tempSbAll = tempSbAll.Replace("{content}", dr["content"].ToString());
                        }
                        #endregion

                        totalSb.Append(tempSbAll);
                    }


                    //替换
                    content = content.Replace(AllText, totalSb.ToString());

                    #endregion
                }
            }
            else
            {
                // With no records, a "pic" list gets a fixed 120 by 140 placeholder image under
                // SysConfig.BasePath; any other Type just removes the tag.
                if (Type == "pic") //pic
                {
                    string picpage ="images/noimages.jpeg" ;
                    // BasePath is joined with a slash, so a BasePath of "/site" gives a src of
                    // "/site/images/noimages.jpeg".
                    string noimagesurl = "<img src='" + SysConfig.BasePath + "/"+ picpage + "' width=120 height=140>";
                    content = content.Replace(AllText, noimagesurl);
                }
                else
                {
                    content = content.Replace(AllText, "");
                }
            }

            // If AllText does not occur in content, content comes back unchanged.
            return content;



        

        }
    }
}
