using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    /// Builds pager HTML from the "pager" and "flag" query parameters. It has no Web Forms control
    /// state.
    /// </summary>
    public class lyPager
    {
        /// <summary>
        /// 每页可以显示的信息
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        /// <summary>
        /// 当前的页数
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                System.Web.SessionState.HttpSessionState session = System.Web.HttpContext.Current.Session;
                if (session != null && session["lyPager.pageIndex"] is int)
                    pageIndex = (int)session["lyPager.pageIndex"];
                int result = getPageIndex();
                if (session != null)
                    session["lyPager.pageIndex"] = result;
                return result;
            }
        }


        public int NumberCount
        {
            get { return numberCount; }
            set { numberCount = value; }
        }

        public int PageAll
        {
            get { return pageAll; }
            set { pageAll = value; }
        }

        private HttpRequest Request
        {
            get { return System.Web.HttpContext.Current.Request; }
        }

        public string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        public string CssCurrent
        {
            get { return cssCurrent; }
            set { cssCurrent = value; }
        }

        public string First
        {
            get { return first; }
            set { first = value; }
        }

        public string Pre
        {
            get { return pre; }
            set { pre = value; }
        }

        public string Next
        {
            get { return next; }
            set { next = value; }
        }

        public string Last
        {
            get { return last; }
            set { last = value; }
        }

        private int pageSize = 10;//页大小
        private int numberCount = 5;//显示页码数量
        private int pageAll = 1;//总页数
        private string flag = "first";

        private string cssClass = "green";


        //默认值//当前页应该放置的样式//
        private string cssCurrent = "current";
        //第一次//前一页//后一页//最后一页
        private string first = "首页", pre = "上一页", next = "下一页", last = "末页";

        //私有变量：当前第几页
        private int pageIndex = 1;

        /// <summary>
        /// With no parameters, the page is 1. "flag" alone moves relative to the stored page: "pre"
        /// stops at 1 and "next" stops at pageAll. "pager" alone is stored as given, so a value
        /// outside 1..pageAll is still returned, and a non-numeric one throws.
        /// </summary>
        private int getPageIndex()
        {
            if (Request.QueryString["pager"] == null && Request.QueryString["flag"] == null)
            {
                pageIndex = 1;
                return pageIndex;
            }
            if (Request.QueryString["pager"] == null && Request.QueryString["flag"] != null)
            {
                flag = Request.QueryString["flag"].ToString();
                if (flag == "first")
                {
                    pageIndex = 1;
                    return pageIndex;
                }
                if (flag == "pre")
                {
                    pageIndex--;
                    if (pageIndex > 0)
                        return pageIndex;
                    if (pageIndex <= 0)
                    {
                        pageIndex = 1;
                        return pageIndex;
                    }
                }
                if (flag == "next")
                {
                    pageIndex++;
                    if (pageIndex <= pageAll)
                        return pageIndex;
                    if (pageIndex > pageAll)
                    {
                        pageIndex = pageAll;
                        return pageIndex;
                    }
                }
                if (flag == "last")
                {
                    pageIndex = pageAll;
                    return pageIndex;
                }
            }
            // When both parameters are present, neither is applied and the stored page is
            // returned.
            if (Request.QueryString["pager"] != null && Request.QueryString["flag"] == null)
            {
                pageIndex = System.Convert.ToInt32(Request.QueryString["pager"].ToString());
                if (pageIndex == 1)
                {
                    return pageIndex;
                }
                if (pageIndex > 1 && pageIndex <= pageAll)
                {
                    return pageIndex;
                }
            }
            return pageIndex;
        }

        /// <summary>
        /// Reads the pageIndex field directly, so CurrentPageIndex must be read first for the
        /// current request to be reflected.
        /// </summary>
        public string rendHtml()
        {
            StringBuilder str = new StringBuilder(); ;
            str.Append("<div class=" + cssClass + ">");
            str.Append(" <a href=\"?flag=first\"><span >" + first + "</span></a>");
            str.Append("<a href=\"?flag=pre\"><span>" + pre + "</span></a>");
            // The first page shows numbers 1..numberCount, and none past pageAll.
            if (pageIndex == 1)//如果是第一页则只显示下面的页码
            {
                str.Append("<a href=\"?pager=1\"><span class=" + cssCurrent + ">1</span></a>");
                for (int i = 1; i < numberCount && i < pageAll; i++)
                {
                    str.Append("<a href=\"?pager=" + (i + 1) + "\"><span>" + (i + 1) + "</span></a>");
                }
                str.Append("  <a href=\"#\"><span>……</span></a>");
            }
            if (pageIndex > 1 && pageIndex < pageAll)
            {

                int mainPage = pageIndex;//主页数字 
                int showpage = 3;//有两个数字没用显示
                str.Append("<a href=\"?pager=" + mainPage + "\"><span class=" + cssCurrent + ">" + mainPage + "</span></a>");
                int count = mainPage + 1;
                // A middle page shows numberCount numbers starting from itself, and none past
                // pageAll. For example, pageIndex 3 with numberCount 5 shows 3..7.
                for (int i = count; i < (mainPage + numberCount) && i <= pageAll; i++)
                {
                    str.Append("<a href=\"?pager=" + i + "\"><span>" + i + "</span></a>");
                    showpage++;
                    count++;
                }
                str.Append("  <a href=\"#\"><span>……</span></a>");//必函有一个尾页

            }
            if (pageIndex == pageAll && pageIndex > 1)
            {
                // On the last page the numbers start 4 below it. For example, pageAll 10 shows
                // 6..10, and numbers below 1 or above pageAll are not shown.
                int mainPage = Math.Max(1, pageIndex - 4);//主页数字 
                int showpage = 3;//显示了几个页码数字
                str.Append("<a href=\"?pager=" + mainPage + "\"><span" + (mainPage == pageIndex ? " class=" + cssCurrent : "") + ">" + mainPage + "</span></a>");
                int count = mainPage + 1;
                for (int i = count; i < (mainPage + numberCount) && i <= pageAll; i++)
                {
                    str.Append("<a href=\"?pager=" + i + "\"><span" + (i == pageIndex ? " class=" + cssCurrent : "") + ">" + i + "</span></a>");
                    showpage++;
                    count++;
                }
                str.Append("  <a href=\"#\"><span>……</span></a>");
            }
            str.Append(" <a href=\"?flag=next\"><span>" + next + "</span></a>");
            str.Append(" <a href=\"?flag=last\"><span>" + last + "</span></a>");

            // The text box always starts at 1. go() is expected to be defined on the page.
            str.Append("<input type=\"text\" value=\"1\"/>");
            str.Append("<input  type=\"button\" value=\"Go\" onclick=\"go()\"/>");
            str.Append("</div>");

            return str.ToString();
        }

    }
}
