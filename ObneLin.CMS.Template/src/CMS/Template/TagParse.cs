/*
 * Expands {sm:loop …}…{/sm:loop} blocks. For each match it reads the attributes with its own
 * TagVal, fills in defaults for missing ones, and dispatches on channelid to the Flash, Article,
 * FriendLink or Column helpers. Each helper receives the whole content plus the matched text and
 * returns the updated content. Blocks whose channel is photo, soft, free or unrecognised are left
 * in place.
 */
using System;
using System.Text.RegularExpressions;
using ObneLin.CMS.SqlServerTask;
namespace ObneLin.CMS.Template
{
    /// <summary>
    /// 标签解析器
    /// </summary>
    public class TagParse
    {
        public static string Parse(string content)
        {
            string attributes = "";
            string text = "";
            string matcheText = "";

            string channelid = content;
            #region 解析 列表 标签
            Regex regex = new Regex(@"(\{sm:loop\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/sm:loop\})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // The matches come from the content as it was on entry, while each helper edits the
            // current content, using the matched text to locate its block.
            foreach (Match m in regex.Matches(content))
            {
                attributes = m.Groups["attributes"].ToString();
                text = m.Groups["text"].ToString();
                matcheText = m.Groups[0].Value.ToString();

                attributes = m.Groups["attributes"].ToString();
                //获取节点属性值
                string ChannelID = "";
                ChannelID = TagVal(attributes, "channelid");
                
                string ClassID = "";
                // TagVal returns "" for a missing key, which is why these checks compare against
                // "". The defaults are "0" for the ids and flags, "news" for Orders, "8" for Count
                // and "1" for Cols. Type, TitleLen, ContentLen, Width and Height stay empty.
                ClassID = TagVal(attributes, "ClassID");
                if (ClassID == "")
                {
                    ClassID = "0";
                }
                string SpecialID = "";
                SpecialID = TagVal(attributes, "SpecialID");
                if (SpecialID == "")
                {
                    SpecialID = "0";
                }
                string IsTop = "";
                IsTop = TagVal(attributes, "IsTop");
                if (IsTop == "")
                {
                    IsTop = "0";
                }
                string flash = "";
                flash = TagVal(attributes, "Flash");
                if (flash == "")
                {
                    flash = "0";
                }
                string Commend = "";
                Commend = TagVal(attributes, "Commend");
                if (Commend == "")
                {
                    Commend = "0";
                }
                string Head = "";
                Head = TagVal(attributes, "Head");
                if (Head == "")
                {
                    Head = "0";
                }
                string Orders = "";
                Orders = TagVal(attributes, "Orders");
                if (Orders == "")
                {
                    Orders = "news";
                }
                string Count = "";
                Count = TagVal(attributes, "Count");
                if (Count == "")
                {
                    Count = "8";
                }
                string Cols = "";
                Cols = TagVal(attributes, "Cols");
                if (Cols == "")
                {
                    Cols = "1";
                }
                string Type = "";
                Type = TagVal(attributes, "Type");
                if (Type == "")
                {
                    Type = "";
                }
                string TitleLen = "";
                TitleLen = TagVal(attributes, "TitleLen");
                if (TitleLen == "")
                {
                    TitleLen = "";
                }
                string ContentLen = "";
                ContentLen = TagVal(attributes, "ContentLen");
                if (ContentLen == "")
                {
                    ContentLen = "";
                }
                string Width = "";
                Width = TagVal(attributes, "Width");
                if (Width == "")
                {
                    Width = "";
                }
                string Height = "";
                Height = TagVal(attributes, "Height");
                if (Height == "")
                {
                    Height = "";
                }
                // Channel names compare in lowercase because TagVal lowercases values.
                switch (ChannelID)
                {
                    case "article"://如果是文章
                        // Article blocks with type "flash" go to Flash.GetInfo; every other
                        // article type goes to Article.GetArticle.
                        if (Type == "flash")
                        {
                            content = Flash.GetInfo(matcheText, text, content, ChannelID, ClassID, Type, Cols, Count,Width,Height);
                        }
                        else
                        {
                            content = Article.GetArticle(matcheText, text, content, ClassID, SpecialID, IsTop, flash, Commend, Head, Orders, Count, Type, Cols, TitleLen, ContentLen);
                        }
                        break;
                    case "photo"://如果初始化图片集
                        break;
                    case "soft"://如果初始化下载集
                        break;
                    case "friendlink"://如果初始化apply集
                        content = FriendLink.GetFriendLink(matcheText, text, content, ClassID, Type, Cols, Count);
                        break;
                    case "column"://如果是栏目导航
                        content = Column.GetColumn(matcheText, text, content, ClassID, Type, Count);
                        break;
                    case "free":
                        break;
                }
            }
            #endregion
            return content;
        }
        #region 获取属性值

        private static string TagVal(string tag, string tagName)
        {
            // A value is any run of quotes, word characters, "." and "+", so both Count="10" and
            // Count=10 give "10". A value containing a space stops at the space. The first key
            // matching case-insensitively wins, and its value is lowercased with the quotes
            // removed.
            Regex regexTag = new Regex(@"(?<key>\w+)\s*=\s*(?<value>[""\w.+""]*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            foreach (Match s in regexTag.Matches(tag))
            {
                if (s.Groups["key"].ToString().Trim().ToLower() == tagName.ToLower())
                {
                    return s.Groups["value"].ToString().ToLower().Replace("\"", "");
                }
            }
            return "";
        }
        #endregion

    }
}
