/*
 * Shows announcement records from dbt_board in DataList1, 15 per page, and AspNetPager1 supplies
 * the page number. BindUser loads every row and pages them in memory through PagedDataSource.
 * Deleting a record and changing page both call BindUser again.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;


using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class board_list : System.Web.UI.Page
    {
        dbt_board dal = new dbt_board();
        private int PageSize;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields do not survive between requests, so PageSize is set on each one, and postback
            // rebinds need it.
            PageSize = 15;
            //绑定数据
            if (!this.Page.IsPostBack)
            {
                // The first bind runs before the pager is configured, so it reads whatever index
                // the pager starts with, and the clamp in BindUser keeps that valid.
                BindUser();
                AspNetPager1.PageSize = PageSize;
                AspNetPager1.GroupingText = "";
                AspNetPager1.PrevPageText ="上一页";
                AspNetPager1.NextPageText = "下一页";
                AspNetPager1.FirstPageText = "首页";
                AspNetPager1.LastPageText = "尾页";
                AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                AspNetPager1.CurrentPageIndex = 1;
                AspNetPager1.AlwaysShow = true;
            }
        }

        #region 绑定数据


        private void BindUser()
        {
            DataSet ds = dal.GetList("");
            int recordcount =ds.Tables[0].Rows.Count;
            // The pager draws its page links from the full row count.
            AspNetPager1.RecordCount = recordcount;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ds.Tables[0].DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = PageSize;
            // The pager counts pages from 1 and PagedDataSource from 0. For example, with 40 rows
            // PageCount is 3, and a pager index of 5 gives min(5,3)-1 = 2, the page of rows 31–40.
            // Max(0, …) keeps the index from going below zero.
            pds.CurrentPageIndex = Math.Max(0, Math.Min(AspNetPager1.CurrentPageIndex, pds.PageCount) - 1);
            DataList1.DataSource = pds;
            DataList1.DataBind();

        }
        #endregion

        protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                // DataKeys is indexed by the clicked item's position on the current page.
                int ID = Convert.ToInt32(DataList1.DataKeys[e.Item.ItemIndex].ToString());
                dal.Delete(ID);
                // Deleting the only row on the last page shrinks PageCount, and the clamp then
                // shows the previous page. For example, 31 rows become 30, so page 3 falls back to
                // page 2.
                BindUser();
            }
        }
        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton lkDel = (LinkButton)e.Item.FindControl("lkDel");  //获取删除按钮控件
                // Cancelling the confirm returns false, so the delete postback is not sent.
                lkDel.Attributes.Add("onclick", "return confirm('你确定要删除该公告吗？')");
            }
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // BindUser reads the pager's current index to pick the page.
            BindUser();
        }
    }
}
