/*
 * Lists checked articles for a category and its subcategories, twenty to a page. Page_Load reads
 * classid and commend from the request, sets up the URL-paged pager and binds on the first
 * request, then data-binds the whole page so markup expressions see basepath and classname.
 * BindData builds the where clause, looks up the category name, runs the paged query and writes a
 * summary of record count, page count and current page into the pager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Template;

using ObneLin.CMS.Controls;
using Wuqi.Webdiyer;
namespace ObneLin.CMS.Web.it.ascx
{
    public class list : System.Web.UI.UserControl
    {
        protected head head1;
        protected Literal Literal1;
        protected Repeater rep1;
        protected AspNetPager AspNetPager1;
        protected ObneLin.CMS.Controls.Article a1;
        protected ObneLin.CMS.Controls.Article Article1;
        protected foot foot1;

        public string basepath = "";
        private int RecordCount = 0;
        private int PageCount = 0;
        private int PageSize = 20;

        public string classid = "";
        public string classname = "";

        private string commend = "0";
       

     

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, before binding, so BindData and the page-change handler see
            // the current query values.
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
                basepath = SysConfig.BasePath;

                this.AspNetPager1.PageSize = PageSize;
                this.AspNetPager1.GroupingText = "";
                this.AspNetPager1.PrevPageText = "上一页";
                this.AspNetPager1.NextPageText = "下一页";
                this.AspNetPager1.FirstPageText = "首页";
                this.AspNetPager1.LastPageText = "尾页";

                this.AspNetPager1.CurrentPageIndex = 1;
                this.AspNetPager1.AlwaysShow = true;
                this.AspNetPager1.UrlPaging = true;

                Literal1.Text = Engine.GetClass(classid);
                BindData(classid);
            }

            // Runs after BindData so classname and basepath are set before the page's binding
            // expressions are evaluated.
            this.Page.DataBind();
        }


        //绑定数据
        private void BindData(string classid)
        {
            st_article dal = new st_article();
            string strWhere = " where ischeck=1 ";
            // Only the presence of the parameter is checked, so any commend value, even "0", turns
            // the filter on.
            if (Request["commend"] != null)
            {
                commend = Request["commend"].ToString();
                strWhere += " and commend=1";
            }

            if (!string.IsNullOrEmpty(Request["classid"]))
            {
                // The request value must be numeric, since Convert.ToInt32 throws FormatException
                // otherwise. The subcategory match works as in the admin list: for cid 5, ",1,5,"
                // matches "%,5,%" but ",1,15," does not.
                int cid = Convert.ToInt32(classid);
                strWhere += " and ( classid=" + cid + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + cid + ",%') )";

                //取分类名称
                st_class dd = new st_class();
                DataSet dsClass = dd.GetList("classid=" + cid);
                // classname stays empty when the category does not exist.
                if (dsClass.Tables[0].Rows.Count > 0)
                {
                    classname = dsClass.Tables[0].Rows[0]["classname"].ToString();
                }
            }


            //查询分页数据
            ObneLin.CMS.SqlServerTask.sCommon obj = new ObneLin.CMS.SqlServerTask.sCommon();
            DataSet ds = obj.GetListPage("id", "*", "t_article " + strWhere, " order by id desc", PageSize, this.AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);

            rep1.DataSource = ds;
            rep1.DataBind();

            this.AspNetPager1.RecordCount = RecordCount;
            AspNetPager1.CustomInfoHTML = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
            // PageCount here is the pager's own count from RecordCount and PageSize, so 45 records
            // at 20 per page give 3.
            AspNetPager1.CustomInfoHTML += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 当前页：<font color=\"red\"><b>" + AspNetPager1.CurrentPageIndex.ToString() + "</b></font>";
        }


        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(classid);
        }
    }
}
