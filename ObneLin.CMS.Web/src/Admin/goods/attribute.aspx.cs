/*
 * Pages through product attributes, optionally narrowed to one product class chosen from a
 * drop-down. BindClass puts an "all" entry valued "0" ahead of the site's classes, and BindData
 * treats "0" as no class filter. BindData then builds the WHERE text, fetches one page and writes
 * the record count, page count and current page into the pager's info text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.BLL;

namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class attribute : BasePage
    {
        int RecordCount=0;
        int PageSize = 20;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                BindClass();
                AspNetPager1.PageSize = PageSize;
                 AspNetPager1.GroupingText = "";
                 AspNetPager1.PrevPageText = "上一页";
                 AspNetPager1.NextPageText = "下一页";
                 AspNetPager1.FirstPageText = "首页";
                 AspNetPager1.LastPageText = "尾页";
                 AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                 // Page 1 is set before the first BindData, which reads the pager's current page
                 // index.
                 AspNetPager1.CurrentPageIndex = 1;
                 AspNetPager1.AlwaysShow = true;
                BindData(ddlgoodsclass.SelectedValue);
            }
            
        }

        //绑定产品分类
        private void BindClass()
        {
            ddlgoodsclass.Items.Clear();
            ddlgoodsclass.SiteID = this.SiteID.ToString();
            ddlgoodsclass.Items.Add(new ListItem("全部", "0"));
            ddlgoodsclass.Bind();
        }
        private void BindData(string goodstype)
        {
            string where = " 1=1";
            if (goodstype != "0")
            {
                where = where + " and attr_type='" + goodstype.Replace("'", "''") + "' ";
            }

            sCommon com = new sCommon();
            // This overload takes the condition without a "where" keyword, for example " 1=1 and
            // attr_type='7' " for class value 7.
            DataSet ds = com.GetListPage("t_attribute", "attr_id", "*", true, where, ref RecordCount, PageSize, AspNetPager1.CurrentPageIndex);
            repattribute.DataSource = ds;
            repattribute.DataBind();

            AspNetPager1.RecordCount = RecordCount;
            AspNetPager1.CustomInfoHTML = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
            // PageCount is read after RecordCount is assigned, so it reflects this query: 45
            // records at 20 per page give 3 pages.
            AspNetPager1.CustomInfoHTML += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 当前页：<font color=\"red\"><b>" + AspNetPager1.CurrentPageIndex.ToString() + "</b></font>";
        }

    
        //页面切换
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
        }

        protected void ddlgoodsclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinds with the pager's current page index left as it was.
            BindData(ddlgoodsclass.SelectedValue);
        }
    }
}
