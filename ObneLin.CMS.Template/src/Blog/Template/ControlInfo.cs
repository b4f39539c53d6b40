/*
 * Builds HTML paging bars for GET-driven list pages and returns them as strings. Both static
 * methods read the current page number from the request and rebuild the query string without its
 * page parameter. Each emits one form holding first/previous/next/last links, a "current/total"
 * counter, the page size and a jump-to select. ShowPageControl1 targets a user's home or category
 * path and links to "<n>.aspx". ShowPageControl2 targets the application path plus a given file
 * name and links to a bare "<n>". Both rely on HttpContext.Current and Application["Path"], so
 * they only work while a request is being handled.
 */
using System;

namespace ObneLin.Blog.Template
{
    public class ControlInfo
    {
        #region 构造函数
        /// <summary>
        /// Every member is static, so an instance is never needed.
        /// </summary>
        public ControlInfo()
        {
        }
        #endregion
        #region 用户空间 GET方式的分页代码，还需使用 Handle_ShowPage_Click函数
        /// <summary>
        /// 用户空间GET方式的分页代码，还需使用 Handle_ShowPage_Click函数

        /// </summary>
        /// <returns>分页字符串</returns>
        public static string ShowPageControl1(int PageSize, int PageCount, int catagoryid)
        {
            string ss = "";
            // The request must carry a "name" value; calling ToString on a missing one throws
            // before any markup is built.
            string name = System.Web.HttpContext.Current.Request["name"].ToString();//获取当前用户名
            // The default target is the user's home listing, e.g. Path "/site" and name "abc" give
            // "/site/u/abc/home".
            string url = System.Web.HttpContext.Current.Application["Path"] + "/u/" + name + "/home";
            // A catagoryid of 0 means the home listing; any other value switches to the category
            // path, e.g. 5 gives "/site/u/abc/catagory/5".
            if (catagoryid != 0)
            {
                //不是首页
                url = System.Web.HttpContext.Current.Application["Path"] + "/u/" + name + "/catagory/" + catagoryid;
            }
            // The raw query string is split into "key=value" pieces so that it can be rebuilt
            // without the page entry.
            string[] heidsp = System.Web.HttpContext.Current.Request.QueryString.ToString().Split('&');
            string newsp = "";
            int currentpage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null)
            {
                // Convert.ToInt16 throws on a non-numeric page value or on one outside the Int16
                // range.
                currentpage = System.Convert.ToInt16(System.Web.HttpContext.Current.Request["page"].ToString());
            }
            // Keeps each non-empty key except "page" (compared case-insensitively) and ends each
            // kept pair with "&", so "name=abc&page=3" becomes "name=abc&". An empty query string
            // gives one empty piece, which is skipped.
            for (int i = 0; i < heidsp.Length; i++)
            {
                string s = heidsp[i].ToString();
                string[] values = s.Split('=');
                if (values[0].ToString() != "")
                {
                    if (values[0].ToLower() != "page")
                    {
                        newsp = newsp + values[0] + "=" + values[1] + "&";
                    }
                }
            }
            // The href attributes get the HTML-encoded URL, while the onsubmit and onchange
            // handlers get JavaScript-string-encoded copies of the URL and query.
            string hrefUrl = System.Web.HttpUtility.HtmlEncode(url);
            string scriptUrl = System.Web.HttpUtility.JavaScriptStringEncode(url);
            string scriptQuery = System.Web.HttpUtility.JavaScriptStringEncode(newsp);
            // On submit the browser goes to "<url>?<kept pairs>Page=<selected>", reading the "sp"
            // select emitted below. Returning false stops the normal form submission.
            ss += "<form id=\"f1\" method=get onsubmit=\"document.location = '" + scriptUrl + "?" + scriptQuery + "Page='+ document.all.sp.value;return false;\">";
            // On page 1 or below, "first" and "previous" are plain text rather than links.
            if (currentpage <= 1)
            {
                ss += "首页  上页 ";
            }
            else
            {
                ss = ss + " <A HREF='" + hrefUrl + "/1.aspx'>首页</A>  ";
                // Page links have the form "<url>/<n>.aspx", e.g. on page 3 "previous" points to
                // ".../2.aspx".
                ss = ss + " <A HREF='" + hrefUrl + "/" + (currentpage - 1) + ".aspx'>上页</A>  ";
            }
            // At or past the last page, "next" and "last" are plain text; a PageCount of 0 also
            // lands here.
            if (currentpage >= PageCount)
            {
                ss += "下页  尾页";
            }
            else
            {
                ss = ss + "  <A HREF='" + hrefUrl + "/" + (currentpage + 1) + ".aspx'>下页</A> ";
                ss = ss + "  <A HREF='" + hrefUrl + "/" + PageCount + ".aspx'>尾页</A>";
            }
            ss = ss + " 页次：" + currentpage + "/" + PageCount + "页";
            ss = ss + " 每页记录数" + PageSize.ToString();
            // Choosing an option navigates straight to "<url>/<n>.aspx", without the kept query
            // pairs.
            ss = ss + " 转到 <select id=\"sp\" name=\"sp\" onchange=\"javascript:window.location = '" + scriptUrl + "/'+ this.options[this.selectedIndex].value+'.aspx';\">";

            string Select = "";
            // Adds one option per page from 1 to PageCount and marks the current page as selected;
            // a PageCount of 0 leaves the select empty.
            for (int i = 1; i <= PageCount; i++)
            {
                if (currentpage == i)
                {
                    Select = "selected";
                }
                else
                {
                    Select = "";
                }

                ss = ss + "<option value=" + i + " " + Select + ">" + i + "</option>";

            }
            ss = ss + "</select>";
            ss = ss + "</form>";
            return ss;

        }
        #endregion
        #region 用户站点 GET方式的分页代码，还需使用 Handle_ShowPage_Click函数
        /// <summary>
        /// 用户空间GET方式的分页代码，还需使用 Handle_ShowPage_Click函数

        /// </summary>
        /// <returns>分页字符串</returns>
        public static string ShowPageControl2(int PageSize, int PageCount, int catagoryid, string filename)
        {
            string ss = "";
            string name = System.Web.HttpContext.Current.Request["name"].ToString();//获取当前用户名
            string[] heidsp = System.Web.HttpContext.Current.Request.QueryString.ToString().Split('&');
            string newsp = "";
            int currentpage = 1;
            if (System.Web.HttpContext.Current.Request["page"] != null)
            {
                currentpage = System.Convert.ToInt16(System.Web.HttpContext.Current.Request["page"].ToString());
            }
            for (int i = 0; i < heidsp.Length; i++)
            {
                string s = heidsp[i].ToString();
                string[] values = s.Split('=');
                if (values[0].ToString() != "")
                {
                    if (values[0].ToLower() != "page")
                    {
                        newsp = newsp + values[0] + "=" + values[1] + "&";
                    }
                }
            }
            // The target is the application path plus the given file name, e.g. "/site" and "list"
            // give "/site/list".
            string url = System.Web.HttpContext.Current.Application["Path"] + "/" + filename;
            string hrefUrl = System.Web.HttpUtility.HtmlEncode(url);
            string scriptUrl = System.Web.HttpUtility.JavaScriptStringEncode(url);
            string scriptQuery = System.Web.HttpUtility.JavaScriptStringEncode(newsp);

            ss += "<form id=\"f1\" method=get onsubmit=\"document.location = '" + scriptUrl + "?" + scriptQuery + "Page='+ document.all.sp.value;return false;\">";
            if (currentpage <= 1)
            {
                ss += "首页  上页 ";
            }
            else
            {
                // Links have no extension here, e.g. on page 2 "first" and "previous" both point
                // to "/site/list/1".
                ss = ss + " <A HREF='" + hrefUrl + "/1'>首页</A>  ";
                ss = ss + " <A HREF='" + hrefUrl + "/" + (currentpage - 1) + "'>上页</A>  ";
            }
            if (currentpage >= PageCount)
            {
                ss += "下页  尾页";
            }
            else
            {
                ss = ss + "  <A HREF='" + hrefUrl + "/" + (currentpage + 1) + "'>下页</A> ";
                ss = ss + "  <A HREF='" + hrefUrl + "/" + PageCount + "'>尾页</A>";
            }
            ss = ss + " 页次：" + currentpage + "/" + PageCount + "页";
            ss = ss + " 每页记录数" + PageSize.ToString();
            // Choosing an option navigates to "<url>/<n>"; the trailing empty literal adds no
            // extension.
            ss = ss + " 转到 <select id=\"sp\" name=\"sp\" onchange=\"javascript:window.location = '" + scriptUrl + "/'+ this.options[this.selectedIndex].value+'';\">";

            string Select = "";
            for (int i = 1; i <= PageCount; i++)
            {
                if (currentpage == i)
                {
                    Select = "selected";
                }
                else
                {
                    Select = "";
                }

                ss = ss + "<option value=" + i + " " + Select + ">" + i + "</option>";

            }
            ss = ss + "</select>";
            ss = ss + "</form>";
            return ss;

        }
        #endregion
    }                     
}
