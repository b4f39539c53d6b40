/*
 * Renders one page of an article's comments, newest first and five per page, plus a numbered pager
 * whose links call a client-side getPage function. Page_Load reads page and id from the request,
 * BindData fetches that page through sCommon.GetListPage and binds the repeater, and GenPager
 * builds the links from the total count the query returns.
 */
namespace ObneLin.CMS.Web.sm.ascx
{
    using ObneLin.CMS.SqlServerTask;
    using System;
    using System.Data;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Comment1 : Page
    {
        private int id = 0;
        private int page = 1;
        private int PageCount = 0;
        private int PageSize = 5;
        private int RecordCount = 0;
        protected Literal litpage;
        protected Repeater commentRepeater;

        public void BindData(int id)
        {
            sCommon dal = new sCommon();
            DataSet ds = null;
            StringBuilder strWhere = new StringBuilder();
            // The article id is written as a quoted literal into the WHERE text that is passed
            // along with the table name.
            strWhere.Append(" articleid='" + id + "' ");
            ds = dal.GetListPage("id", "*", "T_COMMENT where " + strWhere.ToString(), "  order by addtime desc", this.PageSize, this.page, ref this.RecordCount, ref this.PageCount);
            this.commentRepeater.DataSource = ds;
            this.commentRepeater.DataBind();
            this.litpage.Text = this.GenPager(this.page, this.PageSize, this.RecordCount);
        }

        public string GenPager(int page, int pageSize, int count)
        {
            StringBuilder pagestr = new StringBuilder();
            // Links come in groups of ten. With 120 comments at 5 per page there are 24 pages;
            // page 13 gives nStart 11, links 11 to 20 with 13 shown as plain text, then first and
            // previous-group links (to 10), and next-group (21) and last (24) links. A count of 0
            // gives no pages and an empty string.
            int pagecount = (int)Math.Ceiling((double)(((double)count) / ((double)pageSize)));
            int nStart = (((page - 1) / 10) * 10) + 1;
            for (int n = nStart; (n <= pagecount) && (n < (nStart + 10)); n++)
            {
                if (n == page)
                {
                    pagestr.Append("<span title='当前页'>[" + n.ToString() + "]</span>");
                    continue;
                }
                pagestr.Append("<a href='javascript:getPage(" + n + ")' title='第" + n.ToString() + "页'>[" + n.ToString() + "]</a>");
            }
            if (nStart > 1)
            {
                // Two inserts at position 0 leave the first-page link ahead of the previous-group
                // link.
                pagestr.Insert(0, "<a href='javascript:getPage(" + (nStart - 1).ToString() + ")' title='第" + (nStart - 1).ToString() + "页'>&lt;&lt;</a>");
                pagestr.Insert(0, "<a href='javascript:getPage(" + 1.ToString() + ")' title='首页'>|&lt;&lt;</a>");
            }
            if ((nStart + 10) <= pagecount)
            {
                pagestr.Append("<a href='javascript:getPage(" + (nStart + 10).ToString() + ")' title='第" + (nStart + 10).ToString() + "页'>&gt;&gt;</a>");
                pagestr.Append("<a href='javascript:getPage(" + pagecount.ToString() + ")' title='第" + pagecount.ToString() + "页（末页）'>&gt;&gt;|</a>");
            }
            return pagestr.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both page and id are required in the request and must be numeric.
            this.page = Convert.ToInt32(base.Request["page"].ToString());
            this.id = Convert.ToInt32(base.Request["id"].ToString());
            if (!base.IsPostBack)
            {
                this.BindData(this.id);
            }
        }
    }
}
