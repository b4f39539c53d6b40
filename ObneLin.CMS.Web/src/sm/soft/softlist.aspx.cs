/*
 * Lists downloads for a class and its subclasses, optionally only recommended ones, through the
 * rep11 Soft control and a pager. Page_Load reads classid and commend from the request and fills
 * the navigation text on first load. BindData then builds a where clause that rep11 uses for its
 * query, and the count rep11 returns sets up smPager1. Page.DataBind runs on every request,
 * postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Template;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Controls;

namespace ObneLin.CMS.Web.sm.soft
{
    public partial class softlist : System.Web.UI.Page
    {
        private int RecordCount = 0;
        private int PageCount = 0;
        /// <summary>
        /// Five items per page, as the Soft list shows; the pager uses this value to split the list.
        /// </summary>
        private int PageSize = 5;
        public string classid = "";
        private string commend = "0";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["classid"] != null)
            {
                classid = Request["classid"].ToString();
            }

            if (Request["commend"] != null)
            {
                commend = Request["commend"].ToString();
            }
            if (!this.Page.IsPostBack)
            {
                litnavition.Text = Engine.GetClass(classid);
                BindData(classid);
            }
            this.Page.DataBind();
        }
        private void BindData(string classid)
        {
            // Starting with "where 1=1" lets each filter that applies be appended with " and".
            string strwhere = " where 1=1 ";
            if (Request["commend"] != null)
            {
                commend = Request["commend"].ToString();
                // Any commend value, even 0, turns on the commend=1 filter, because only its
                // presence is tested.
                strwhere = strwhere + " and commend=1";
            }
            if (Request["classid"] != null)
            {
                int classNo;
                // A classid that fails to parse becomes 0, and that 0 is what enters the SQL text.
                int.TryParse(classid, out classNo);
                // Wrapping parentpath in commas makes the match cover whole ids only: for
                // parentpath "1,5" and class 5, the text ",1,5," matches "%,5,%", while class 15
                // does not.
                strwhere = strwhere + " and ( classid=" + classNo + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + classNo + ",%') )";
            }
            this.rep11.ClassID = classid;
            this.rep11.StrSql = strwhere;
            // RecordCount is still 0 here, because Bind sets it on the next line.
            this.rep11.DisplayItemCount = this.RecordCount.ToString();
            this.RecordCount = this.rep11.Bind();
            smPager1.RecordCount = this.RecordCount;
            // No page value means page 1; a non-numeric value throws.
            smPager1.CurrentPage = System.Web.HttpContext.Current.Request.QueryString["page"] == null ? 1 : int.Parse(System.Web.HttpContext.Current.Request.QueryString["page"]);
            smPager1.PageSize = PageSize;
            smPager1.PageLink = Request.RawUrl;
        }
    }
}
