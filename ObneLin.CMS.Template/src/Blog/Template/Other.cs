/*
 * Builds small contact-link HTML snippets by replacing "#"-prefixed placeholders in fixed
 * templates: one is an msnim chat link, the other a QQ message link with a status image. Values
 * are inserted exactly as passed.
 */
using System;

namespace ObneLin.Blog.Template
{
    public class other
    {
        /// <summary>
        /// 获得的连接到MSNshowID
        /// </summary>
        /// <param name="mailadd">MSN 邮件地址</param>
        /// <param name="text">显示文字</param>
        /// <returns></returns>
        public static string GetLinkToMSNFirend(string mailadd, string text)
        {
            string html = "<a href=\"msnim:chat?contact=#mailadd\" target=\"_blank\" >#text</a>";
            html = html.Replace("#mailadd", mailadd);
            // Runs after the address substitution, so a "#text" inside mailadd would also be
            // replaced.
            html = html.Replace("#text", text);
            return html;
        }

        /// <summary>
        /// 获得QQ在线状态的html代码
        /// </summary>
        /// <param name="qq">qq号码</param>
        /// <param name="sitename">站点名称</param>
        /// <param name="msg">客服服务进行中...&nbsp;</param>
        /// <returns></returns>
        public static string GetQQStateHtml(string qq,string sitename,string msg)
        {
            string html = "<a href=tencent://message/?uin=#qq&Site=#sitename&Menu=no><img border=\"0\" SRC=http://wpa.qq.com/pa?p=1:#qq:1 alt=\"#msg\"></a>";
            // The template holds "#qq" twice, in the link and in the image URL; Replace
            // substitutes every occurrence.
            html = html.Replace("#qq", qq);
            html = html.Replace("#sitename", sitename);
            html = html.Replace("#msg", msg);
            return html;
        }
    }
}
