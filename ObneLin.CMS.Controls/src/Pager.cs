/*
 * Renders a numbered page navigation bar as one HTML div built in a string. The current page is
 * kept in session state under a fixed key and moved by the query string. A pager=N parameter jumps
 * to page N, and flag=first/pre/next/last steps from the stored page, clamped to 1..PageAll.
 * CurrentPageIndex does that update and must be read earlier in the request than Render, because
 * rendHtml uses the pageIndex field as it stands. Appearance settings live in ViewState, with each
 * getter supplying the default, while PageAll is a plain field that must be set on every request.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ObneLin.CMS.Controls
{
    [ToolboxData("<{0}:Pager runat=\"server\"></{0}:Pager>")]
    public class Pager : System.Web.UI.Control
    {
        #region 基本元素定义
        /// <summary>
        /// These fields hold defaults and are overwritten by their getters; rendHtml copies the
        /// property values into them before writing markup.
        /// </summary>
        private int pageSize = 10;
        private int numberCount = 5;
        /// <summary>
        /// Upper bound for next and last and for the number links; it is not kept in ViewState, so
        /// it starts at 5 on every request.
        /// </summary>
        private int pageAll = 5;
        /// <summary>
        /// Holds the last flag read from the query string; only getPageIndex reads it.
        /// </summary>
        private string flag = "first";
        private string cssClass = "green";
        private string cssCurrent = "current";
        private string first = "首页";
        private string pre = "<上一页";
        private string next = "下一页>";
        private string last = "末页";
        private bool isShowFirst = true;
        private bool isShowLast = true;
        private bool isShowNumber = true;
        private bool isShowGo = true;
        /// <summary>
        /// Kept in the visitor's session by CurrentPageIndex, so "pre" and "next" step from the
        /// page this visitor is on.
        /// </summary>
        private int pageIndex = 1;
        #endregion

        public Pager()
        {
        }

        #region 属性定义
        [Category("Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Description("每页显示数量")]
        [DefaultValue(10)]
        public int PageSize
        {
            get
            {
                // Resets to 10 and then overrides from ViewState, so the result is either the
                // stored value or the default; the other ViewState-backed properties below follow
                // the same pattern.
                pageSize = 10;
                if (ViewState["pageSize"] != null)
                {
                    // The stored boxed int is turned into text and parsed back, which returns the
                    // same number.
                    pageSize = int.Parse(ViewState["pageSize"].ToString());
                }
                return pageSize;
            }
            set
            {
                ViewState["pageSize"] = value;
                pageSize = value;
            }
        }

        /// <summary>
        /// Read-only. Each read re-evaluates the query string and may move the page
        /// index.
        /// </summary>
        [DefaultValue(1)]
        [Category("Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Browsable(false)]
        public int CurrentPageIndex
        {
            get
            {
                // Session is null when session state is off for the page; the index then starts
                // from the field value 1 and is not stored.
                System.Web.SessionState.HttpSessionState session = System.Web.HttpContext.Current.Session;
                // The key is the same for every Pager in the session, so two pagers share one
                // index; the is-int check skips a missing value.
                if (session != null && session["Pager.pageIndex"] is int)
                    pageIndex = (int)session["Pager.pageIndex"];
                // Example: stored 3 with ?flag=next and PageAll 5 gives 4, which is saved back;
                // the same request again gives 5, then stays 5. Two reads within one request
                // advance twice, since the second starts from what the first saved.
                int result = getPageIndex();
                if (session != null)
                    session["Pager.pageIndex"] = result;
                return result;
            }
        }

        [Description("显示的数字个数")]
        [DefaultValue(5)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Category("Appearance")]
        public int NumberCount
        {
            get
            {
                numberCount = 5;
                if (ViewState["numberCount"] != null)
                {
                    numberCount = int.Parse(ViewState["numberCount"].ToString());
                }
                return numberCount;
            }
            set
            {
                ViewState["numberCount"] = value;
                numberCount = value;
            }
        }

        [PersistenceMode(PersistenceMode.Attribute)]
        [Browsable(false)]
        [Category("Appearance")]
        public int PageAll
        {
            get
            {
                // Set it from the total page count on every request before CurrentPageIndex is
                // read; otherwise next and last clamp to 5.
                return pageAll;
            }
            set
            {
                pageAll = value;
            }
        }

        [PersistenceMode(PersistenceMode.Attribute)]
        [Browsable(false)]
        [Category("Appearance")]
        private HttpRequest Request
        {
            get
            {
                return HttpContext.Current.Request;
            }
        }

        [Category("Appearance")]
        [Description("div样式类名")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DefaultValue("green")]
        public string CssClass
        {
            get
            {
                cssClass = "green";
                if (ViewState["cssClass"] != null)
                {
                    cssClass = ViewState["cssClass"].ToString();
                }
                return cssClass;
            }
            set
            {
                cssClass = value;
                ViewState["cssClass"] = value;
            }
        }

        [PersistenceMode(PersistenceMode.Attribute)]
        [Category("Appearance")]
        [Description("当前显示的样式类名")]
        [DefaultValue("current")]
        public string CssCurrent
        {
            get
            {
                cssCurrent = "current";
                if (ViewState["current"] != null)
                {
                    cssCurrent = ViewState["current"].ToString();
                }
                return cssCurrent;
            }
            set
            {
                cssCurrent = value;
                ViewState["current"] = value;
            }
        }

        [DefaultValue("首页")]
        [Category("Appearance")]
        [Description("首页按钮显示的内容")]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string First
        {
            get
            {
                first = "首页";
                if (ViewState["first"] != null)
                {
                    first = ViewState["first"].ToString();
                }
                return first;
            }
            set
            {
                first = value;
                ViewState["first"] = value;
            }
        }

        [DefaultValue("<上一页")]
        [Category("Appearance")]
        [Description("上一页按钮显示的内容")]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string Pre
        {
            get
            {
                // This default lacks the bracket found in the field initializer; rendHtml reads
                // this getter only when ViewState holds a value, so the bracketed initial text is
                // what appears by default. Next behaves the same way.
                pre = "上一页";
                if (ViewState["pre"] != null)
                {
                    pre = ViewState["pre"].ToString();
                }
                return pre;
            }
            set
            {
                pre = value;
                ViewState["pre"] = value;
            }
        }

        [DefaultValue("下一页>")]
        [Category("Appearance")]
        [Description("下一页按钮显示的内容")]
        [PersistenceMode(PersistenceMode.Attribute)]
        public string Next
        {
            get
            {
                next = "下一页";
                if (ViewState["next"] != null)
                {
                    next = ViewState["next"].ToString();
                }
                return next;
            }
            set
            {
                next = value;
                ViewState["next"] = value;
            }
        }

        [Category("Appearance")]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Description("末页显示的内容")]
        [DefaultValue("末页")]
        public string Last
        {
            get
            {
                last = "末页";
                if (ViewState["last"] != null)
                {
                    last = ViewState["last"].ToString();
                }
                return last;
            }
            set
            {
                last = value;
                ViewState["last"] = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Description("是否显示首页")]
        public bool IsShowFirst
        {
            get
            {
                isShowFirst = true;
                if (ViewState["isShowFirst"] != null)
                {
                    // bool.Parse accepts the True/False text that ToString gives for the stored
                    // bool.
                    isShowFirst = bool.Parse(ViewState["isShowFirst"].ToString());
                }
                return isShowFirst;
            }
            set
            {
                isShowFirst = value;
                ViewState["isShowFirst"] = value;
            }
        }

        [DefaultValue(true)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [Category("Appearance")]
        [Description("是否显示末页")]
        public bool IsShowLast
        {
            get
            {
                isShowLast = true;
                if (ViewState["isShowLast"] != null)
                {
                    isShowLast = bool.Parse(ViewState["isShowLast"].ToString());
                }
                return isShowLast;
            }
            set
            {
                isShowLast = value;
                ViewState["isShowLast"] = value;
            }
        }

        [PersistenceMode(PersistenceMode.Attribute)]
        [Category("Appearance")]
        [Description("是否显示数字")]
        [DefaultValue(true)]
        public bool IsShowNumber
        {
            get
            {
                isShowNumber = true;
                if (ViewState["isShowNumber"] != null)
                {
                    isShowNumber = bool.Parse(ViewState["isShowNumber"].ToString());
                }
                return isShowNumber;
            }
            set
            {
                ViewState["isShowNumber"] = value;
                isShowNumber = value;
            }
        }

        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("是否显示跳转")]
        [PersistenceMode(PersistenceMode.Attribute)]
        public bool IsShowGo
        {
            get
            {
                isShowGo = true;
                if (ViewState["isShowGo"] != null)
                {
                    isShowGo = bool.Parse(ViewState["isShowGo"].ToString());
                }
                return isShowGo;
            }
            set
            {
                isShowGo = value;
                ViewState["isShowGo"] = value;
            }
        }
        #endregion

        #region 页码计算
        private int getPageIndex()
        {
            // A plain visit with neither parameter resets the index to 1, discarding the session
            // value.
            if (Request.QueryString["pager"] == null && Request.QueryString["flag"] == null)
            {
                pageIndex = 1;
                return pageIndex;
            }
            if (Request.QueryString["pager"] == null && Request.QueryString["flag"] != null)
            {
                // Flags compare case-sensitively; a flag such as "Next" matches none of the
                // branches below.
                flag = Request.QueryString["flag"].ToString();
                if (flag == "first")
                {
                    pageIndex = 1;
                    return pageIndex;
                }
                if (flag == "pre")
                {
                    // Stepping back from page 1 gives 0, which is raised back to 1.
                    pageIndex--;
                    if (pageIndex > 0)
                    {
                        return pageIndex;
                    }
                    pageIndex = 1;
                    return pageIndex;
                }
                if (flag == "next")
                {
                    pageIndex++;
                    // Stepping past PageAll is held at PageAll; with PageAll 5 and stored 5 the
                    // result stays 5.
                    if (pageIndex <= pageAll)
                    {
                        return pageIndex;
                    }
                    pageIndex = pageAll;
                    return pageIndex;
                }
                if (flag == "last")
                {
                    // Last depends entirely on PageAll being set on this request.
                    pageIndex = pageAll;
                    return pageIndex;
                }
            }
            // An unknown flag falls through to here and returns the stored index unchanged; so
            // does a request carrying both pager and flag.
            if (Request.QueryString["pager"] != null && Request.QueryString["flag"] == null)
            {
                // Convert.ToInt32 throws FormatException for non-numeric text, and the number is
                // not checked against 1..PageAll, so ?pager=9 with PageAll 5 yields 9.
                pageIndex = Convert.ToInt32(Request.QueryString["pager"].ToString());
            }
            return pageIndex;
        }
        #endregion

        #region 输出
        /// <summary>
        /// Refreshes the backing fields from the properties (Pre and Next only when ViewState holds
        /// them), then reads the fields. It also uses the stored index without calling
        /// getPageIndex.
        /// </summary>
        public string rendHtml()
        {
            StringBuilder sb = new StringBuilder();
            // Going through the getters lets values stored in ViewState on earlier requests reach
            // the markup.
            numberCount = NumberCount;
            cssClass = CssClass;
            cssCurrent = CssCurrent;
            first = First;
            last = Last;
            isShowFirst = IsShowFirst;
            isShowLast = IsShowLast;
            isShowNumber = IsShowNumber;
            isShowGo = IsShowGo;
            if (ViewState["pre"] != null)
            {
                pre = Pre;
            }
            if (ViewState["next"] != null)
            {
                next = Next;
            }
            // Every link is a bare query string, so it reloads the current page with only flag or
            // pager set; other query parameters are not carried over.
            sb.Append("<div class=" + cssClass + ">");
            int i, start;
            if (isShowFirst)
            {
                sb.Append(" <a href=\"?flag=first\"><span >" + first + "</span></a>");
            }
            // The previous and next links are written no matter how the Show flags are set.
            sb.Append("<a href=\"?flag=pre\"><span>" + pre + "</span></a>");
            if (isShowNumber)
            {
                // For 1 ≤ pageIndex ≤ PageAll exactly one branch below applies; an index of 0,
                // below it or above PageAll writes no number links. In this branch, numberCount 5
                // with PageAll 3 gives links 1 to 3, and with PageAll 20 gives 1 to 5.
                if (pageIndex == 1)
                {
                    sb.Append("<a href=\"?pager=1\"><span class=" + cssCurrent + ">1</span></a>");
                    for (i = 1; i < numberCount && i < pageAll; i++)
                    {
                        sb.Append("<a href=\"?pager=" + (i + 1) + "\"><span>" + (i + 1) + "</span></a>");
                    }
                    // The ellipsis link points at # and follows the numbers in every branch, even
                    // when the last page is already listed.
                    sb.Append("  <a href=\"#\"><span>……</span></a>");
                }
                if (pageIndex > 1 && pageIndex < pageAll)
                {
                    // The window starts at the current page. With page 3 and numberCount 5 the
                    // links are 3 to 7, cut off at pageAll.
                    start = pageIndex;
                    sb.Append("<a href=\"?pager=" + start + "\"><span class=" + cssCurrent + ">" + start + "</span></a>");
                    for (i = start + 1; i < start + numberCount && i <= pageAll; i++)
                    {
                        sb.Append("<a href=\"?pager=" + i + "\"><span>" + i + "</span></a>");
                    }
                    sb.Append("  <a href=\"#\"><span>……</span></a>");
                }
                if (pageIndex == pageAll && pageIndex > 1)
                {
                    // Fixed offset of 4, independent of numberCount. With pageAll 10 the links
                    // are 6 to 10, with the "current" class on the last page. With pageAll below
                    // 5, start is held at 1.
                    start = pageIndex - 4;
                    if (start < 1)
                    {
                        start = 1;
                    }
                    // Links before the current page run from start up to pageIndex - 1; the
                    // current page is written separately with the current class.
                    for (i = start; i < pageIndex; i++)
                    {
                        sb.Append("<a href=\"?pager=" + i + "\"><span>" + i + "</span></a>");
                    }
                    sb.Append("<a href=\"?pager=" + pageIndex + "\"><span class=" + cssCurrent + ">" + pageIndex + "</span></a>");
                    sb.Append("  <a href=\"#\"><span>……</span></a>");
                }
            }
            sb.Append(" <a href=\"?flag=next\"><span>" + next + "</span></a>");
            if (isShowLast)
            {
                sb.Append(" <a href=\"?flag=last\"><span>" + last + "</span></a>");
            }
            if (isShowGo)
            {
                // The jump box always starts at 1 rather than at the current page; the button's
                // click calls a client function named go.
                sb.Append("<input type=\"text\" value=\"1\"/>");
                sb.Append("<input  type=\"button\" value=\"Go\" onclick=\"go()\"/>");
            }
            sb.Append("</div>");
            return sb.ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Output comes from rendHtml alone, so child controls added to this control are not
        /// rendered.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            string html = rendHtml();
            writer.Write(html);
        }
        #endregion
    }
}
