/*
 * Builds the slide-show block for one template tag. It reads flagged rows from either the article
 * table or the photo album table and joins their titles, links and image paths into three
 * pipe-separated lists. It then fills those lists and fixed display settings into the tag's inner
 * markup. Finally it swaps the whole tag text in the page content for the result.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;


namespace ObneLin.CMS.Template
{
    public class Flash
    {
        public static string GetInfo(string AllText, string Text, string content, string channelid, string ClassID,string Type, string Cols, string Count,string Width,string Height)
        {
            string texts = "";
            string links = "";
            string pics = "";
         
            st_photoAlbums pLsql = new st_photoAlbums();
            st_article aLsql = new st_article();
            // Only rows marked flash=1 are used; a ClassID of "0" leaves the category filter off.
            string sqlpiclistwhere = "flash=1 ";
            if (ClassID != "0")
            {
                int classIdValue;
                // A non-numeric ClassID leaves classIdValue at 0, so the filter becomes classid=
                // 0.
                int.TryParse(ClassID, out classIdValue);
                sqlpiclistwhere += " and classid= " + classIdValue;
            }

            DataSet pladt;
            // "article" links go to each row's file name; any other channel links to the album's
            // photo list page by id.
            if (channelid == "article")
            {
                pladt = aLsql.GetListByTop(sqlpiclistwhere, Count);
                if (pladt.Tables[0].Rows.Count > 0)
                {
                    // Walking backwards while prepending keeps the rows in their original order:
                    // rows A,B give "B|" then "A|B|".
                    for (int i = pladt.Tables[0].Rows.Count - 1; i >= 0; i--)
                    {
                        texts = pladt.Tables[0].Rows[i]["title"].ToString() + "|" + texts;
                        links = Config.SysConfig.BasePath + "/" + pladt.Tables[0].Rows[i]["filename"].ToString() + "|" + links;
                        pics = SysConfig.BasePath + "/" + pladt.Tables[0].Rows[i]["imgfile"].ToString() + "|" + pics;
                    }
                    // Drops the trailing pipe, so "A|B|" becomes "A|B"; with no rows all three
                    // lists stay empty.
                    texts = texts.Substring(0, texts.Length - 1);
                    links = links.Substring(0, links.Length - 1);
                    pics = pics.Substring(0, pics.Length - 1);
                }
            }
            else
            {
                pladt = pLsql.GetListByTop(sqlpiclistwhere, Count);
                if (pladt.Tables[0].Rows.Count > 0)
                {
                    for (int i = pladt.Tables[0].Rows.Count - 1; i >= 0; i--)
                    {
                        texts = pladt.Tables[0].Rows[i]["title"].ToString() + "|" + texts;
                        links = Config.SysConfig.BasePath + "/photolist.aspx?albumsid="+pladt.Tables[0].Rows[i]["id"].ToString() + "|" + links;
                        pics = SysConfig.BasePath + "/" +pladt.Tables[0].Rows[i]["imgfile"].ToString() + "|" + pics;
                    }
                    texts = texts.Substring(0, texts.Length - 1);
                    links = links.Substring(0, links.Length - 1);
                    pics = pics.Substring(0, pics.Length - 1);
                }
            }
            
                // Height must be numeric or Convert.ToInt32 throws; the player is 20 pixels taller
                // than the image, e.g. 200 gives 220, to make room for the caption.
                int swf_height = Convert.ToInt32(Height) + 20;
                string text_height = "20";
                string text_align = "center";
                string interval_time = "5";            
                StringBuilder Templatesb = new StringBuilder();
                StringBuilder sb = new StringBuilder();
                sb.Append(Text);
                sb = sb.Replace("{focus_width}", Width);
                sb = sb.Replace("{focus_height}", Height);
                sb = sb.Replace("{swf_height}", swf_height.ToString());
                sb = sb.Replace("{text_height}", text_height);
                sb = sb.Replace("{text_align}", text_align);
                sb = sb.Replace("{interval_time}", interval_time);
                sb = sb.Replace("{texts}", texts);
                sb = sb.Replace("{links}", links);
                sb = sb.Replace("{pics}", pics);
                Templatesb.Append(sb);
                // Every occurrence of the full tag text in content is replaced, not only the
                // first.
                content = content.Replace(AllText, Templatesb.ToString());
            
            return content;
        }
    }
}
