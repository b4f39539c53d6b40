/*
 * Sends alerts and redirects to the browser as startup scripts registered on the page, so they run
 * once the page has loaded. Messages and URLs are first escaped into single-quoted JavaScript
 * strings.
 */
using System;
using System.Web.UI;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 页面提示: 把 alert / 跳转脚本写进页面
    /// </summary>
    public static class message
    {
        private static string Js(string s)
        {
            // Backslashes are doubled first so that the backslashes added by the later
            // replacements are not doubled again. "</" becomes "<\/" so that text such as
            // "</script>" cannot close the script block early.
            return (s ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n").Replace("</", "<\\/");
        }

        private static int _count;

        /// <summary>
        /// 写一段脚本, 在页面载入完成时执行
        /// </summary>
        public static void ResponseScript(Page page, string script)
        {
            // RegisterStartupScript keeps only the first script for each type and key, so the
            // counter gives every call its own key and several messages on one page all run.
            page.ClientScript.RegisterStartupScript(typeof(message), "msg" + System.Threading.Interlocked.Increment(ref _count), script, true);
        }

        /// <summary>
        /// 弹出提示
        /// </summary>
        public static void Show(Page page, string msg)
        {
            ResponseScript(page, "alert('" + Js(msg) + "');");
        }

        /// <summary>
        /// 弹出提示后转到 url
        /// </summary>
        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            ResponseScript(page, "alert('" + Js(msg) + "');window.location.href='" + Js(url) + "';");
        }

        /// <summary>
        /// 弹出提示后在本窗口(框架)内转到 url
        /// </summary>
        public static void ShowAndRedirectSelf(Page page, string msg, string url)
        {
            ResponseScript(page, "alert('" + Js(msg) + "');self.location.href='" + Js(url) + "';");
        }

        /// <summary>
        /// 转到 url
        /// </summary>
        public static void Redirect(Page page, string url)
        {
            ResponseScript(page, "window.location.href='" + Js(url) + "';");
        }
    }
}
