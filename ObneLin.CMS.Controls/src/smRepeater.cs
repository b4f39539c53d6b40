/*
 * Binds the Repeater to one page of articles fetched through st_article.GetArticle, filtered by
 * the string properties set on the control. Bind is the entry point: initPager sets the page size
 * from DisplayItemCount and the page number from the query string, then the query runs, its
 * DataSet becomes the DataSource and is bound, and the total is copied to the pager. The query
 * fills RecordCount and PageCount by ref. During binding, the ItemDataBound handler writes text
 * into the FileOwner and FileName controls of each data row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    /// Repeater that lists articles one page at a time, taking the page number from the "page"
    /// query parameter.
    /// </summary>
    public class smRepeater : Repeater
    {
        /// <summary>
        /// Created with the control; Bind sets its PageSize, CurrentPage and RecordCount on every
        /// call.
        /// </summary>
        private smPager myPager = new smPager();
        #region 参数定义
        /// <summary>
        /// Both start at 0 and are overwritten by GetArticle on each Bind.
        /// </summary>
        private int RecordCount = 0;
        private int PageCount = 0;
        private string _strsql = "";

        public string StrSql
        {
            get { return _strsql; }
            set { _strsql = value; }
        }


        private string _classid = "";

        public string ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private string _specialid = "0";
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
        private string _orders = "new";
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
        private string _commend = "0";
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
        private string _istop = "0";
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
        private string _flash = "0";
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
        private string _head = "0";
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
        private string _siteid = "0";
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
        /// Kept as a string because GetArticle takes it as is, but it is also parsed to an int for
        /// the page size. It must therefore hold digits, for example "10" for ten rows per page.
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
        #endregion

        /// <summary>
        /// The pager uses DisplayItemCount per page, the same as the query. A non-numeric
        /// "page" value makes int.Parse throw.
        /// </summary>
        public void initPager()
        {

            // Convert.ToInt32 on a null string gives 0, while a non-numeric string throws
            // FormatException.
            myPager.PageSize = Convert.ToInt32(DisplayItemCount);
            // A missing "page" gives 1, and ?page=3 gives 3. No upper or lower bound is applied
            // here.
            myPager.CurrentPage = HttpContext.Current.Request.QueryString["page"] == null ?
                1 : int.Parse(HttpContext.Current.Request.QueryString["page"]);
        }
        /// <summary>
        /// Returns the total number of matching records. The store fills RecordCount and PageCount
        /// by ref.
        /// </summary>
        public int Bind()
        {
            initPager();
            // The handler is added on every Bind call, so binding twice on one instance runs it
            // twice per row. Because it writes fixed text, the output stays the same.
            ItemDataBound += new RepeaterItemEventHandler(BlogRepeater_ItemDataBound);
            sCommon bll = new sCommon();
            st_article myarticle = new st_article();
            // DisplayItemCount must be numeric, because Convert.ToInt32 throws otherwise. Null
            // gives 0.
            int pageSize = Convert.ToInt32(DisplayItemCount);
            // The requested page and its size go in, and the matching rows come back. RecordCount
            // and PageCount receive the totals across all pages.
            DataSet ds = myarticle.GetArticle(this.ClassID, this.SpecialID, this.IsTop,
                this.Flash, this.Commend, this.Head, this.Orders, this.DisplayItemCount, this.Type,
                pageSize, myPager.CurrentPage, ref RecordCount, ref PageCount);
            this.DataSource = ds;
            // DataBind raises ItemDataBound for each row, so the handler has to be attached before
            // this call.
            this.DataBind();
            // RecordCount is copied to the pager only after the query has filled it.
            myPager.RecordCount = RecordCount;
            // This is the count for the whole filter, not the number of rows on this page.
            return RecordCount;
        }
        #region SmallDetailsBinding

        /// <summary>
        /// Writes fixed text into the FileOwner and FileName controls for every row, whatever the
        /// row's data.
        /// </summary>
        private void BlogRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items have no data row, so only item and
            // alternating-item rows are handled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                // Binding to a DataSet makes each DataItem a DataRowView from its first table, so
                // this cast holds for that source.
                DataRowView rowv = (DataRowView)e.Item.DataItem;
                if (rowv != null)
                {
                    // FindControl returns null when the template has no control with this ID, so
                    // each control is checked before it is written.
                    Literal FileOwner = (Literal)e.Item.FindControl("FileOwner");
                    if (FileOwner != null)
                    {
                        FileOwner.Text = "测试外文件名";
                    }
                    HyperLink FileName = (HyperLink)e.Item.FindControl("FileName");
                    if (FileName != null)
                    {
                        FileName.Text = "dddddddd";
                        FileName.ToolTip = "cccccccccccccccccc";
                        FileName.NavigateUrl = "aaa.aspx";
                    }
                }
            }
        }
        #endregion
    }
}
