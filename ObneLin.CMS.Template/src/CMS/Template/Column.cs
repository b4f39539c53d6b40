/*
 * Expands one column-list tag. It fetches classes through st_class.GetList(type, classid, count)
 * and fills the tag's Text once per row with the row's classid, classname and a first-page list
 * URL. The concatenation then replaces every occurrence of AllText in content.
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
   public class Column
    {
       public static string GetColumn(string AllText, string Text, string content,string classid,string type, string count)
       {
           st_class shrclass = new st_class();//栏目的结果集
           StringBuilder totalSb = new StringBuilder();

           DataTable dt = shrclass.GetList(type, classid, count).Tables[0];

           // With no rows, totalSb stays empty and the tag is removed from content rather than
           // left in place.
           if (dt.Rows.Count > 0)
           {
               //遍历栏目信息
               foreach (DataRow classRow in dt.Rows)
               {
                   //替换标签
                   StringBuilder tempSb = new StringBuilder();
                   tempSb.Append(Text);

                   StringBuilder urltemp = new StringBuilder();
                   // The URL comes from its own fixed pattern, so classid 12 yields
                   // "list-12-1.html": always page 1, with no directory prefix.
                   urltemp.Append("list-{classid}-{page}.html".Replace("{classid}", classRow["classid"].ToString()).Replace("{page}", "1"));

                   tempSb = tempSb.Replace("{classid}", classRow["classid"].ToString());
                   tempSb = tempSb.Replace("{classname}",classRow["classname"].ToString());
                   tempSb = tempSb.Replace("{url}", urltemp.ToString());

                   //加入字符串
                   totalSb.Append(tempSb);
               }
           }
           //替换标签
           content = content.Replace(AllText, totalSb.ToString());

           return content;

       }
    }
}
