/*
 * Streams a progress bar into the response during a long operation. Start writes the bar's markup
 * and Show writes scripts that update it, and each is flushed at once. Start must be called first,
 * because Show's script looks up the bar by its element ids.
 */
using System;
using System.Web;

namespace ObneLin.FrameWork
{
    /// <summary>
    /// 长时间操作时, 把进度条写到响应中并立即输出
    /// </summary>
    public static class HProgressBar
    {
        public static void Start(string title)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Write("<div id=\"hprogress\" style=\"width:400px;border:1px solid #999;margin:10px\"><div style=\"padding:2px\">" + HttpUtility.HtmlEncode(title) + "</div>"
                + "<div id=\"hprogressbar\" style=\"width:0%;height:12px;background:#39c\"></div><div id=\"hprogressinfo\"></div></div>");
            response.Flush();
        }

        public static void Show(string info, int percent)
        {
            HttpResponse response = HttpContext.Current.Response;
            string text = HttpUtility.JavaScriptStringEncode(info ?? "");
            // The percent is clamped to 0 to 100. The info text is escaped as a JavaScript string
            // but is still set as HTML through innerHTML.
            response.Write("<script type=\"text/javascript\">document.getElementById('hprogressbar').style.width='" + Math.Max(0, Math.Min(100, percent)) + "%';document.getElementById('hprogressinfo').innerHTML='" + text + "';</script>");
            response.Flush();
        }
    }
}
