/*
 * Lists announcements from t_placard a page at a time, restricted to the SiteID supplied by
 * BasePage and optionally to titles starting with the keyword. The first request binds page one
 * and sets up the pager; pager clicks, the Query button and the bulk operation rebind through
 * QueryStr. GetPassed is public so the markup can turn the stored status into a label, and the
 * bulk operation deletes the ticked rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using ObneLin.CMS.SqlServerTask;
using System.Data;
using log4net;

namespace ObneLin.CMS.Web.Admin
{
    public partial class PlacardList : ObneLin.CMS.BLL.Page.BasePage
    {
        /// <summary>
        /// 每页显示的记录数
        /// </summary>
        private int PageSize = 10;
        st_placard dal = new st_placard();
        st_class dd = new st_class();
        private ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// Both counts are filled by GetListPage through its ref parameters during BindData;
        /// RecordCount is then given to the pager.
        /// </summary>
        private int RecordCount;
        private int PageCount;
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData(QueryStr());
                // BindData has already used the PageSize field, so the pager is set to the same
                // size to keep its links in step.
                this.AspNetPager1.PageSize = PageSize;
                this.AspNetPager1.GroupingText = "";
                this.AspNetPager1.PrevPageText = "上一页";
                this.AspNetPager1.NextPageText = "下一页";
                this.AspNetPager1.FirstPageText = "首页";
                this.AspNetPager1.LastPageText = "尾页";
                this.AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                this.AspNetPager1.CurrentPageIndex = 1;
                this.AspNetPager1.AlwaysShow = true;
            }
        }
        /// <summary>
        /// Fetches one page of t_placard ordered by id descending at the pager's current index,
        /// then binds the rows and hands the total count to the pager.
        /// </summary>
        private void BindData(string sql)
        {
            sCommon common = new sCommon();
            DataSet ds = common.GetListPage("id", "*", "t_placard " + sql, "order by id desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
            int cnt = ds.Tables[0].Rows.Count;
            AspNetPager1.RecordCount = RecordCount;
        }
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Move")
            {
                Response.Write("<script language='javascript'>alert('参数错误');</script>");
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "up")
            {
                //上升
                HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                // The value from hfid is parsed to an integer and back to text, so only an integer
                // reaches the id filter, and a non-numeric value throws FormatException first.
                string ArticleID = Convert.ToInt32(hfid.Value).ToString();
                DataSet ds = dal.GetList("id=" + ArticleID);
                int OrderID = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "down")
            {
                //下降
                HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                string ArticleID = Convert.ToInt32(hfid.Value).ToString();
                DataSet ds = dal.GetList("id=" + ArticleID);
                int OrderID = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "build")
            {
            }
        }
        /// <summary>
        /// A status of "0" shows 已审核; any other value, including null, shows 未审核.
        /// </summary>
        public string GetPassed(string Passed)
        {
            if (Passed == "0")
            {
                return "已审核";
            }
            else
            {
                return "未审核";
            }
        }
        /// <summary>
        /// Adds the delete confirmation to lkDel on data items only, because header and footer
        /// items do not contain that control.
        /// </summary>
        protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
        {
            ListItemType type = e.Item.ItemType;
            if (type == ListItemType.Item || type == ListItemType.AlternatingItem)
            {
                LinkButton lk = new LinkButton();
                lk = (LinkButton)e.Item.FindControl("lkDel");
                lk.Attributes.Add("onclick", "return confirm('确定要删除该公告吗？')");
            }
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        /// <summary>
        /// SiteID is inserted without quotes, so site 2 with the keyword "notice" gives " where 1=1
        /// and siteid = 2 and title like 'notice%'"; the site filter is always present, and quotes
        /// in the keyword are doubled.
        /// </summary>
        private string QueryStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" where 1=1");
            sb.Append(" and siteid = " + SiteID);
            if (txtKeyWord.Text.Trim() != "")
            {
                sb.Append(" and title like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Value "1" deletes each ticked row on the current page, using the ID stored in its hfid
        /// field, and then rebinds once; value "0" does nothing.
        /// </summary>
        protected void btOK_Click(object sender, EventArgs e)
        {
            if (ddloperation.SelectedValue == "0")
            {
            }
            else if (ddloperation.SelectedValue == "1")
            {
                //删除操作
                foreach (RepeaterItem item in Repeater1.Items)
                {
                    CheckBox checkbox = (CheckBox)item.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)item.FindControl("hfid");
                    if (checkbox.Checked)
                    {
                        int id = Convert.ToInt32(hfid.Value);
                        dal.Delete(id);
                    }
                }
                BindData(QueryStr());
            }
        }

    }
}
