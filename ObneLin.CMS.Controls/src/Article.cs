/*
 * Renders one article, or a filtered list of articles, through a Repeater whose item template the
 * page supplies. OnLoad calls Bind on the first request only. Bind runs a single-row query when
 * ArticleID is not "0", and otherwise passes the string filters to the data layer's article query.
 * For each bound row, the item handler splits the decoded body on "[page]" markers to show one
 * page plus page-number links. It also looks up the previous and next article in the same classid
 * to fill two hyperlinks, skipping that work when "lithtml", "hlprev" or "hlnext" is missing from
 * the template.
 */
using System;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.BLL;
using ObneLin.CMS.Config;


namespace ObneLin.CMS.Controls
{
    public class Article : Repeater
    {
        /// <summary>
        /// Data-access object used by the item handler for the previous/next lookups; Bind creates
        /// its own local instance for the main query.
        /// </summary>
        st_article dal = new st_article();

        /// <summary>
        /// "0" means not set: Bind switches to single-article mode only when this differs from "0".
        /// </summary>
        private string _ArticleID = "0";
        /// <summary>
        /// These string filters default to "0" and are passed, as strings, unchanged to GetArticle,
        /// so how "0" is read is decided by that query.
        /// </summary>
        private string _ClassID = "0";
        private string _specialid = "0";
        /// <summary>
        /// Sort key handed to GetArticle; defaults to "new".
        /// </summary>
        private string _orders = "new";
        private string _commend = "0";
        private string _istop = "0";
        private string _flash = "0";
        private string _head = "0";
        private string _siteid = "0";


        public string ArticleID
        {
            get
            {
                return this._ArticleID;
            }
            set
            {
                this._ArticleID = value;
            }
        }
        public string ClassID
        {
            get
            {
                return this._ClassID;
            }
            set
            {
                this._ClassID = value;
            }
        }
        public string SpecialID
        {
            get
            {
                return this._specialid;
            }
            set
            {
                this._specialid = value;
            }
        }
        private string _CatagoryID;

        public string CatagoryID
        {
            get { return _CatagoryID; }
            set { _CatagoryID = value; }
        }
        public string Orders
        {
            get
            {
                return this._orders;
            }
            set
            {
                this._orders = value;
            }
        }
        private int _Action;

        public int Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private int _date;

        public int Date
        {
            get { return _date; }
            set { _date = value; }
        }
        private string _type;

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Commend
        {
            get
            {
                return this._commend;
            }
            set
            {
                this._commend = value;
            }
        }
        public string IsTop
        {
            get
            {
                return this._istop;
            }
            set
            {
                this._istop = value;
            }
        }
        public string Flash
        {
            get
            {
                return this._flash;
            }
            set
            {
                this._flash = value;
            }
        }
        public string Head
        {
            get
            {
                return this._head;
            }
            set
            {
                this._head = value;
            }
        }
        public string SiteID
        {
            get
            {
                return _siteid;
            }
            set
            {
                _siteid = value;
            }
        }
        /// <summary>
        /// Row limit passed as a string to GetArticle in list mode; the single-article query does
        /// not use it.
        /// </summary>
        private string displayItemCount = "10";
        public string DisplayItemCount
        {
            get
            {
                return displayItemCount;
            }
            set
            {
                displayItemCount = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Binding runs only on the first request, so a postback does not query the articles
            // again.
            if (!Page.IsPostBack)
            {
                Bind();
            }
        }
        public void Bind()
        {

            // The handler is attached before DataBind so it sees every item created from the
            // DataSource.
            ItemDataBound += new RepeaterItemEventHandler(this.Repeater_ItemDataBound);
            st_article dal = new st_article();

            DataSet ds = null;
            if (_ArticleID != "0")
            {
                int id;
                // If ArticleID does not parse as an integer, TryParse leaves id at 0 and the
                // filter becomes " id=0"; only the parsed int, never the raw string, reaches the
                // filter text.
                int.TryParse(_ArticleID, out id);
                ds = dal.GetList(" id=" + id);
            }
            else
            {
                // List mode: the filters and DisplayItemCount go to the data layer exactly as they
                // were set on the control.
                ds = dal.GetArticle(this.ClassID, this.SpecialID, this.IsTop, this.Flash, this.Commend, this.Head, this.Orders, this.DisplayItemCount, this.Type);
            }
            this.DataSource = ds;
            this.DataBind();
        }

        private void Repeater_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            ListItemType lit = e.Item.ItemType;

            // Header, footer and separator items carry no DataItem; drv is only read inside the
            // Item/AlternatingItem branch below.
            DataRowView drv = (DataRowView)e.Item.DataItem;

            if (lit == ListItemType.Item || lit == ListItemType.AlternatingItem)
            {

                Literal lithtml = (Literal)e.Item.FindControl("lithtml");
                Literal litpage = (Literal)e.Item.FindControl("litpage");

                if (lithtml != null)
                {
                    // litpage is handed on without a null check, so a template that has lithtml
                    // must also have litpage.
                    this.content(drv["content"].ToString(), ref lithtml, ref litpage);
                }
                //标题导航
                HyperLink hlprev = (HyperLink)e.Item.FindControl("hlprev");
                HyperLink hlnext = (HyperLink)e.Item.FindControl("hlnext");
                if (hlprev != null)
                {
                    // Asks for the neighbouring article in the same classid with direction
                    // "front"; only the first returned row is used, linking to showarticle.aspx by
                    // its id and showing its title.
                    DataSet ds = dal.GetNextOrFront(drv["id"].ToString(), drv["classid"].ToString(), "front");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow myRow = ds.Tables[0].Rows[0];
                        hlprev.NavigateUrl = "~/showarticle.aspx?id=" + myRow["id"].ToString();
                        hlprev.Text = myRow["title"].ToString();
                    }
                    else
                    {
                        // With no neighbour, NavigateUrl keeps whatever the template gave it and
                        // only the fixed text is shown.
                        hlprev.Text = "暂时没有了";
                    }
                }
                if (hlnext != null)
                {
                    // Same lookup with direction "next" for the following article.
                    DataSet ds = dal.GetNextOrFront(drv["id"].ToString(), drv["classid"].ToString(), "next");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow myRow = ds.Tables[0].Rows[0];
                        hlnext.NavigateUrl = "~/showarticle.aspx?id=" + myRow["id"].ToString();
                        hlnext.Text = myRow["title"].ToString();
                    }
                    else
                    {
                        hlnext.Text = "暂时没有了";
                    }
                }
            }
        }
        /// <summary>
        /// 处理对应的标签
        /// </summary>
        private void content(string str, ref Literal lithtml, ref Literal litpage)
        {
            //str 内容 
            //将内容保存到string b
            string b = HttpContext.Current.Server.HtmlDecode(str);
            //分页标记
            string[] a = new string[] { "[page]" };
            //判断共有几篇文章
            int count = b.Split(a, StringSplitOptions.None).Length;

            //[page]位置
            int pos = 0;
            //开始位置
            int start = 0;
            // StrPos keeps the marker position found on the matching pass and bounds the substring
            // taken for that page.
            int StrPos = 0;
            int i = 0;
            //提示文字
            string msg = "";
            // Params covers the query string, form, cookies and server variables; a missing or
            // empty "page" value means page 1.
            string PageNum = HttpContext.Current.Request.Params["page"];
            if (PageNum == "" || PageNum == null)
            {
                PageNum = "1";
            }
            // int.Parse throws on a non-numeric page value. When the text has markers, a number
            // above the page count matches no pass of the loop, so msg stays empty. When no marker
            // lies past the first character, every pass sets msg to the whole text.
            int n = int.Parse(PageNum);
            //计算第n篇起始位置和结束位置
            for (i = 0; i <= count; i++)
            {
                //获得[page]起始位置
                pos = b.IndexOf("[page]", start + 6);
                //判断是否存在[page]
                if (b.IndexOf("[page]") <= 0)
                {
                    //不存在时，内容为显示内容
                    msg = b;
                }
                else
                {
                    //截取部分内容 
                    StrPos = pos;
                    //判断第n篇是否存在
                    if (n == i + 1)
                    {
                        //若存在只有一篇文章时
                        if (n == 1)
                        {
                            // Page 1 matches on the first pass, while start is still 0, so the
                            // substring runs from 0 and is StrPos characters long.
                            msg = b.Substring(start, StrPos);
                            break;
                        }
                        //有多篇文章时，最后一篇文章
                        else if (n == count)
                        {
                            // The last page skips the six characters of the "[page]" marker at
                            // start and runs to the end of the text.
                            msg = b.Substring(start + 6, b.Length - (start + 6));
                            break;
                        }
                        else
                        {
                            // A middle page runs from just past the marker at start up to the next
                            // marker at StrPos.
                            msg = b.Substring(start + 6, StrPos - (start + 6));
                            break;
                        }
                    }
                    else
                    {
                        //赋值str的起始位置为先前pos
                        start = pos;
                    }
                }
            }//END For
            ///分页页码HTML模版
            string _ClassID = ArticleID;
            // StrTab stays empty when the text contains no marker (count is 1), so litpage is
            // cleared in that case.
            string StrTab = "";
            if (count > 1)
            {
                // Numbers run from 1 to count. A next-page link follows that points to n+1, or to
                // count on the last page; for example, count 3 and n 3 link to page 3.
                for (i = 1; i <= count; i++)
                {
                    // The current page is bold and unlinked; each other page links to ?id= plus
                    // the local _ClassID (which holds ArticleID) and &page=i, relative to the
                    // current URL.
                    if (i == n)
                        StrTab = StrTab + "<b>["
                            + i + "]</b> ";

                    else
                        StrTab = StrTab + "<a href=?id="
                            + _ClassID + "&page="
                            + i + ">" + "["
                            + i + "]"
                            + "</a> ";

                }
                //若为最后一页时
                if (n + 1 > count)
                    StrTab = StrTab + "<a href=?id="
                        + _ClassID + "&page="
                        + count
                        + ">" + "[下一页]"
                        + "</a></p>";
                else
                    StrTab = StrTab + "<a href=?id="
                        + _ClassID + "&page="
                        + (n + 1)
                        + ">" + "[下一页]"
                        + "</a></p>";
            }
            //输出结果
            lithtml.Text = msg;
            // Both literals are rewritten on every bind, so the item shows the page chosen by the
            // current request.
            litpage.Text = StrTab;
        }

    }
}
