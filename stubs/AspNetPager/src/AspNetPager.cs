// Plain stand-in written for the ObneLin CMS project. It replaces the third-party
// pager control that the pages reference as Wuqi.Webdiyer.AspNetPager, and it only has
// the members this project's code uses (see /work/shared/notes/compile-gaps.md §1c).
// It is not the original product and does not copy its code or behaviour in detail.
using System;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>When the page-number box with its go button is shown.</summary>
    public enum ShowInputBox
    {
        Never = 0,
        Always = 1
    }

    /// <summary>
    /// Pager: renders first / prev / numbered / next / last links and, optionally, a page-number
    /// box with a go button. Links are postbacks (argument = page number), or plain "?page=N"
    /// links when UrlPaging is true. Raises PageChanged after CurrentPageIndex has been changed.
    /// </summary>
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        private const int NumericButtonCount = 10;
        private const string PageKey = "page";

        public AspNetPager() : base(HtmlTextWriterTag.Div) { }

        /// <summary>Raised when the user picked another page; CurrentPageIndex already holds it.</summary>
        public event EventHandler PageChanged;

        // ---- state (kept in ViewState so it survives postbacks) ----

        /// <summary>1-based index of the current page.</summary>
        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        /// <summary>ceiling(RecordCount / PageSize); 0 when there are no records.</summary>
        public int PageCount
        {
            get
            {
                int size = PageSize, count = RecordCount;
                if (size <= 0 || count <= 0) return 0;
                return (count + size - 1) / size;
            }
        }

        /// <summary>false: render nothing when there is at most one page.</summary>
        public bool AlwaysShow
        {
            get { object o = ViewState["AlwaysShow"]; return o != null && (bool)o; }
            set { ViewState["AlwaysShow"] = value; }
        }

        /// <summary>true: the links are "?page=N" URLs instead of postbacks.</summary>
        public bool UrlPaging
        {
            get { object o = ViewState["UrlPaging"]; return o != null && (bool)o; }
            set { ViewState["UrlPaging"] = value; }
        }

        public ShowInputBox ShowInputBox
        {
            get { object o = ViewState["ShowInputBox"]; return o == null ? ShowInputBox.Never : (ShowInputBox)o; }
            set { ViewState["ShowInputBox"] = value; }
        }

        /// <summary>HTML written as is before the links.</summary>
        public string CustomInfoHTML
        {
            get { return (string)ViewState["CustomInfoHTML"] ?? ""; }
            set { ViewState["CustomInfoHTML"] = value; }
        }

        /// <summary>When not empty, the pager is wrapped in a fieldset with this legend.</summary>
        public string GroupingText
        {
            get { return (string)ViewState["GroupingText"] ?? ""; }
            set { ViewState["GroupingText"] = value; }
        }

        public string FirstPageText { get { return Text("FirstPageText", "First"); } set { ViewState["FirstPageText"] = value; } }
        public string PrevPageText { get { return Text("PrevPageText", "Prev"); } set { ViewState["PrevPageText"] = value; } }
        public string NextPageText { get { return Text("NextPageText", "Next"); } set { ViewState["NextPageText"] = value; } }
        public string LastPageText { get { return Text("LastPageText", "Last"); } set { ViewState["LastPageText"] = value; } }

        private string Text(string key, string fallback)
        {
            string s = (string)ViewState[key];
            return string.IsNullOrEmpty(s) ? fallback : s;
        }

        // ---- events ----

        protected virtual void OnPageChanged(EventArgs e)
        {
            EventHandler h = PageChanged;
            if (h != null) h(this, e);
        }

        /// <summary>URL paging: take the page number from the query string ("page").</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!UrlPaging || Page == null) return;
            int n;
            if (!int.TryParse(Page.Request.QueryString[PageKey], NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || n < 1)
                return;
            int count = PageCount;
            if (count > 0 && n > count) n = count;
            if (n == CurrentPageIndex) return;
            CurrentPageIndex = n;
            OnPageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Postback from a page link (argument = page number) or from the go button
        /// (no argument: the number is read from the posted page-number box).
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            string value = eventArgument;
            if (string.IsNullOrEmpty(value) && Page != null)
                value = Page.Request.Form[InputName];
            int n;
            if (!int.TryParse((value ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return;
            int count = PageCount;
            if (n > count) n = count;
            if (n < 1) n = 1;
            CurrentPageIndex = n;
            OnPageChanged(EventArgs.Empty);
        }

        // ---- rendering ----

        private string InputName { get { return UniqueID + "_input"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!AlwaysShow && PageCount <= 1) return;
            string legend = GroupingText;
            if (legend.Length == 0) { base.Render(writer); return; }
            writer.RenderBeginTag(HtmlTextWriterTag.Fieldset);
            writer.RenderBeginTag(HtmlTextWriterTag.Legend);
            writer.WriteEncodedText(legend);
            writer.RenderEndTag();
            base.Render(writer);
            writer.RenderEndTag();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = CurrentPageIndex;

            string info = CustomInfoHTML;
            if (info.Length > 0)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "pager-info");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(info);
                writer.RenderEndTag();
                writer.Write("&nbsp; ");
            }

            RenderLink(writer, FirstPageText, 1, current > 1);
            RenderLink(writer, PrevPageText, current - 1, current > 1);

            if (count > 0)
            {
                int end = Math.Min(count, Math.Max(current, 1) + NumericButtonCount / 2 - 1);
                int start = Math.Max(1, end - NumericButtonCount + 1);
                end = Math.Min(count, start + NumericButtonCount - 1);
                if (start > 1) RenderLink(writer, "...", start - 1, true);
                for (int i = start; i <= end; i++)
                {
                    if (i == current)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "pager-current");
                        writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                        writer.Write(i.ToString(CultureInfo.InvariantCulture));
                        writer.RenderEndTag();
                        writer.Write(" ");
                    }
                    else
                    {
                        RenderLink(writer, i.ToString(CultureInfo.InvariantCulture), i, true);
                    }
                }
                if (end < count) RenderLink(writer, "...", end + 1, true);
            }

            RenderLink(writer, NextPageText, current + 1, current < count);
            RenderLink(writer, LastPageText, count, current < count);

            if (ShowInputBox == ShowInputBox.Always)
                RenderInputBox(writer, current);
        }

        /// <summary>A link to page n, or plain text (class pager-disabled) when not enabled.</summary>
        private void RenderLink(HtmlTextWriter writer, string text, int n, bool enabled)
        {
            if (enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, PageHref(n));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "pager-disabled");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.Write(text); // the page texts may hold HTML (e.g. "&lt;&lt;" or an image)
            writer.RenderEndTag();
            writer.Write(" ");
        }

        private string PageHref(int n)
        {
            if (Page == null) return "#";
            string arg = n.ToString(CultureInfo.InvariantCulture);
            return UrlPaging ? PageUrl(arg) : Page.ClientScript.GetPostBackClientHyperlink(this, arg, true);
        }

        /// <summary>The current URL with its "page" value replaced by pageText (other values kept as sent).</summary>
        private string PageUrl(string pageText)
        {
            string raw = Page.Request.RawUrl ?? "";
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            var sb = new StringBuilder(path).Append('?');
            if (q >= 0)
            {
                foreach (string part in raw.Substring(q + 1).Split('&'))
                {
                    if (part.Length == 0) continue;
                    int eq = part.IndexOf('=');
                    string key = eq < 0 ? part : part.Substring(0, eq);
                    if (string.Equals(key, PageKey, StringComparison.OrdinalIgnoreCase)) continue;
                    sb.Append(part).Append('&');
                }
            }
            return sb.Append(PageKey).Append('=').Append(pageText).ToString();
        }

        /// <summary>A quoted JavaScript string literal holding no HTML-special character.</summary>
        private static string JsString(string s)
        {
            var sb = new StringBuilder("'");
            foreach (char c in s)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "/?=%._~:-+,;_".IndexOf(c) >= 0)
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
            }
            return sb.Append('\'').ToString();
        }

        private void RenderInputBox(HtmlTextWriter writer, int current)
        {
            string boxId = ClientID + "_input";
            string buttonId = ClientID + "_btn";

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, boxId);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, current.ToString(CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Size, "3");
            // Enter in the box presses this pager's go button, not the form's first button.
            writer.AddAttribute("onkeydown",
                "if(event.keyCode==13){document.getElementById('" + buttonId + "').click();return false;}");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.Write(" ");

            writer.AddAttribute(HtmlTextWriterAttribute.Id, buttonId);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "Go");
            if (UrlPaging && Page != null)
            {
                // Navigate to the "?page=N" URL built from the box.
                string url = JsString(PageUrl("__N__"));
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                    "var n=parseInt(document.getElementById('" + boxId + "').value,10);" +
                    "if(n>0)location.href=" + url + ".replace('__N__',n);return false;");
            }
            else
            {
                // A submit named after the control: the postback reaches RaisePostBackEvent,
                // which reads the box's posted value.
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
