using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    /// A pager rendered as plain links that carry the page number as "page" in the query string.
    /// </summary>
    public class smPager : System.Web.UI.WebControls.WebControl
    {
        private int _pageSize = 10;
        private int _currentPage = 1;

        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value > 0 ? value : 10; }
        }

        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        public int RecordCount { get; set; }

        /// <summary>
        /// The address the page links are built on; its own "page" value is replaced.
        /// </summary>
        public string PageLink { get; set; }

        private string Link(int page)
        {
            string url = Regex.Replace(PageLink ?? "", @"([?&])page=[^&]*&?", "$1").TrimEnd('&', '?');
            return url + (url.Contains("?") ? "&" : "?") + "page=" + page;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            int pageCount = (RecordCount + PageSize - 1) / PageSize;
            if (pageCount < 1) pageCount = 1;
            int current = Math.Min(Math.Max(CurrentPage, 1), pageCount);
            StringBuilder sb = new StringBuilder();
            sb.Append("<div class=\"smpager\">共" + RecordCount + "条 " + current + "/" + pageCount + "页 ");
            sb.Append(current > 1 ? "<a href=\"" + Link(1) + "\">首页</a> <a href=\"" + Link(current - 1) + "\">上一页</a> " : "首页 上一页 ");
            for (int i = 1; i <= pageCount; i++)
            {
                sb.Append(i == current ? "<b>" + i + "</b> " : "<a href=\"" + Link(i) + "\">" + i + "</a> ");
            }
            sb.Append(current < pageCount ? "<a href=\"" + Link(current + 1) + "\">下一页</a> <a href=\"" + Link(pageCount) + "\">尾页</a>" : "下一页 尾页");
            sb.Append("</div>");
            writer.Write(sb.ToString());
        }
    }
}
